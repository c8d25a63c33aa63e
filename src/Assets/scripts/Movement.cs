/*
 * Drives the player's rigidbody and handles pausing. FixedUpdate pushes forward along x and
 * applies sideways force on z from the A and D keys. On Escape, Update toggles the pause UI,
 * cursor, time scale and music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movement : MonoBehaviour
{
    public Rigidbody rb;
    public Image Fade;
    public Text score;
    public Text Paused;
    public Image Exit;
    public Button exit;
    public Text ExiT;
    StopMusic music;

    float fwdforce = 20f;
    float latforce = 30f;
    public bool IsPaused = false;
    Vector3 savevelocity; 

    void FixedUpdate()
    {
     // Forward force is 15 on Level02, 10 on Level04 and 20 elsewhere. It is only added while x
     // velocity is under 120, so speed levels off near that cap.
     if (SceneManager.GetActiveScene().name == "Level02" && rb.velocity.x < 120)
     {
        rb.AddForce((fwdforce-5f),0,0);
     }
     else if (SceneManager.GetActiveScene().name == "Level04" && rb.velocity.x < 120)
     {
        rb.AddForce((fwdforce-10f), 0, 0);

     }
     else if(rb.velocity.x < 120)
     {
        rb.AddForce(fwdforce,0,0);
     }
     if(Input.GetKey("a"))  // Adds sideways force for movement
     {
     	rb.AddForce(0, 0, latforce);
     	
     }
     if (Input.GetKey("d"))
     {
     	rb.AddForce(0, 0 , -latforce);
     }
    }

    public void Update()
    {
    	if (Input.GetKeyDown(KeyCode.Escape))  // Pauses the game
    	{
    		// The cursor object must exist in the scene, or pausing throws.
    		cursor c;                            
    		c = FindObjectOfType<cursor>();

    		if(IsPaused == false){	// makes the text and buttons to be appear
    			
    			c.mouse("Pause");
    			ExiT.enabled = true;
    			Exit.enabled = true;
				exit.enabled = true;
    			Paused.enabled = true;
    			score.enabled = false;
    			Fade.enabled = true;
                Time.timeScale = 0f;
    			IsPaused = true;
                // Velocity is saved before it is zeroed, so resuming gives back the exact speed
                // the player had.
                savevelocity = rb.velocity;
                rb.velocity = new Vector3(0, 0, 0); //holds the player still
                music = FindObjectOfType<StopMusic>();
                music.Control("pause"); // pauses the music
    		}
    		else if (IsPaused == true){ // removes all the elements and resumes the game
    			
    			// Any name other than Pause or Menu hides the cursor; Level01 just selects that
    			// branch.
    			c.mouse("Level01");
    			ExiT.enabled = false;
    			Exit.enabled = false;
				exit.enabled = false;
    			Paused.enabled = false;
    			score.enabled = true;
    			Fade.enabled = false;
                Time.timeScale = 1;
    			IsPaused = false;
                rb.velocity = savevelocity;
                music = FindObjectOfType<StopMusic>();
                music.Control("resume"); // resumes the music
    		}
    	}
    }

}
