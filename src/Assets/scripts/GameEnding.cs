/*
 * Shows the death screen with the final score, then reloads the current scene. The gameHasEnded
 * flag stops repeated calls from reloading more than once.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;

public class GameEnding : MonoBehaviour
{	
	public Text Score;
	public Text YouDied;
	public Text BestScore;
	public Text score;
	public Image Panel;
	public BoxCollider end;
	public void Starting(float points){
		end.enabled = false;
		Score.enabled = false;
		YouDied.enabled = true; 
		BestScore.enabled = true;
		score.enabled = true;
		Panel.enabled = true;
		score.text = points.ToString("0");
		// Invoke uses scaled time, so with time at 0.5 this delay takes about 3 real seconds.
		Invoke("GameOver", 1.5f);
	}
	
	bool gameHasEnded = false; 
	void GameOver ()
	{
		if(gameHasEnded == false)
		{
			gameHasEnded = true; 
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			// Restores normal speed, because the death paths slowed time to 0.5.
			Time.timeScale = 1f;
		}
		
		
	}
}
