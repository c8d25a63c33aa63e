/*
 * Button handler that loads the Menu scene and restores normal time, which pausing may have set to
 * 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_menu : MonoBehaviour
{
    Movement movement;
    public void MainMenu(){
        movement = FindObjectOfType<Movement>();
        SceneManager.LoadScene("Menu");
        Time.timeScale = 1f;
        
    }
}
