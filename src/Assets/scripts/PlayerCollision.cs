using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCollision : MonoBehaviour
{
    public Movement movement;
    GameEnding ko;
    public Fall hasdied;
    public bool HasDied = false;
    void OnCollisionEnter(Collision collisionInfo) // On Collision with different objects
    {
    	// HasDied blocks repeated hits. HasDiedcheck plays the sound, stops the music and starts
    	// the ending.
    	if(collisionInfo.collider.tag == "Obstacle" && HasDied == false){ // Detects collision with obstacle
            
    		HasDied = true;
            movement.enabled = false;    // Stops Movement
            Time.timeScale = 0.5f;  //Slows Down time by 50%
            hasdied.HasDiedcheck();
    		}

        if (collisionInfo.collider.tag == "Ramp" && HasDied == false){ // Detects collision with ramp
            // Hitting a ramp resets the rotation so the player stays upright.
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
    }
}
