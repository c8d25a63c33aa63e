/*
 * Detects the player's death, either by dropping below height 0.5 or through a call to
 * HasDiedcheck. It then takes the x position as the score, stops the music and hands the score to
 * GameEnding. HasDied keeps the fall path from firing twice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fall : MonoBehaviour
{
	GameEnding Die;

	float score;
	public Movement movement;
	bool  HasDied;
	GameEnding ko;
	public AudioSource ded;
	public AudioSource fell;
	StopMusic music;

	void Start()
	{
		Die = FindObjectOfType<GameEnding>();
		music = FindObjectOfType<StopMusic>();
	}
	
    void Update()
    {
        if(transform.position.y <0.5f && !HasDied)
    	{	
    		HasDied = true;
    		// The distance along x is the score; GameEnding rounds it for display.
    		score = transform.position.x;
    		movement.enabled = false;
    		Time.timeScale = 0.5f;
    		fell.Play();
    		music.Control("ded");
    		Die.Starting(score);
            
    	}

    }
    
    public void HasDiedcheck()
    {
    	ded.Play();
    	HasDied = true;
    	score = transform.position.x;
    	music.Control("ded");
    	ko = FindObjectOfType<GameEnding>();
    	ko.Starting(score);
    }

}
