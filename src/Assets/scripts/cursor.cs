using UnityEngine;
using UnityEngine.SceneManagement;

public class cursor : MonoBehaviour
{
	void Awake(){
		mouse(SceneManager.GetActiveScene().name); //Makes sure the cursor is the correct visibility in the specific scene
	}

    /// <summary>
    /// Pause is passed as a pseudo scene name so that the pause menu also shows the cursor.
    /// </summary>
    public void mouse(string scenename){ // Detects what scene we are in
    	
    		if (scenename == "Pause" || scenename == "Menu") { // Menu needs to have visible cursor
     		Cursor.visible = true;
    	}
    		else{ 	//	All other scenes have invisble cursor
    		Cursor.visible = false;
    	}
    }
}
