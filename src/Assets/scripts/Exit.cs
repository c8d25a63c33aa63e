/*
 * Button handler that logs and quits; Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void exit(){

        Debug.Log ("Exit");
        Application.Quit();
    }

   
}
