/*
 * After OnWinningCinematic sets haswon, pushes the rigidbody toward negative x each physics step,
 * with nothing to stop it.
 */
using UnityEngine;

public class WinCinematic : MonoBehaviour
{
	float force = 0.1f;
	bool haswon;
	public Rigidbody rb;
   

    public void OnWinningCinematic()
    {	
    		haswon = true;
    		
    }
    void FixedUpdate()
    {
    	if (haswon == true)
    	{
    		rb.AddForce(-force, 0, 0) ;
    		
    	}
    }
    
}
