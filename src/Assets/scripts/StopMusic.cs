/*
 * Maps a command string to the level music: ded stops it, pause pauses it and resume plays it. Any
 * other string is ignored.
 */
using UnityEngine;

public class StopMusic : MonoBehaviour
{
    public AudioSource Level;
    public void Control(string input)
    {
       if (input == "ded")
        {
            Level.Stop();
        }
        else if (input == "pause")
        {
            Level.Pause();
        }
        else if (input == "resume")
        {
            Level.Play();
        }
    }
}
