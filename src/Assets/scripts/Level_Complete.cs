/*
 * Runs the level-complete sequence. It disables the player's fall check and movement, shows the
 * completion panel and animation, and halves the time scale. After a delay it loads the next scene
 * by name: Level01 to Level03 each go to the following level, and any other scene returns to the
 * menu. Each loader sets time back to 1, since it was left at 0.5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_Complete : MonoBehaviour
{

	public Text Score;
    public Text Complete;
	public Image Panel;
	public Animation PanelWhite;
	string currentscene;
    Movement movement;
    Fall isdyingoffalling;
    public void Starting()
    {
    	isdyingoffalling = FindObjectOfType<Fall>();
    	isdyingoffalling.enabled = false;
    	movement = FindObjectOfType<Movement>();
        movement.enabled= false;
    	Score.enabled = false;
		Complete.enabled = true; 
		Panel.enabled = true;
    	PanelWhite.enabled = true;
		PanelWhite.Play();
        Time.timeScale = 0.5f;
    	currentscene = SceneManager.GetActiveScene().name;
    	if (currentscene == "Level01"){
    		// At half speed this 2-second Invoke takes about 4 real seconds.
    		Invoke("Level02", 2f);
    	}
    	else if (currentscene == "Level02"){
    		Invoke("Level03", 2f);
    	}
    	else if (currentscene == "Level03"){
    		Invoke("Level04", 2f);
    	}
    	else {
    		Invoke("ReturnMenu", 2f);
    	}
    }

    void ReturnMenu()
    {
    	SceneManager.LoadScene("Menu");
    	Time.timeScale = 1f;
    }
    void Level02()
    {
    	SceneManager.LoadScene("Level02");
    	Time.timeScale = 1f;
    }
    void Level03()
    {
    	SceneManager.LoadScene("Level03");
    	Time.timeScale = 1f;
    }
    void Level04()
    {
    	SceneManager.LoadScene("Level04");
    	Time.timeScale = 1f;
    }
    
}
