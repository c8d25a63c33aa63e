/*
 * Button handler that starts Level01 at normal time speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class buttonpress : MonoBehaviour
{
	public void Letsgo()
    {
    	SceneManager.LoadScene("Level01"); 
        Time.timeScale = 1f;  
    }
}
