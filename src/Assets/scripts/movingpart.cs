/*
 * Moves the rigidbody back and forth along z between about 4 and -4, with side tracking the
 * current direction.
 */
using UnityEngine;

public class movingpart : MonoBehaviour
{	
	bool side= true;
	public Rigidbody rb;
    void FixedUpdate()
    {	
    	if(transform.position.z < 4f && side == true){
    		// In the 3.5 to 4 band, velocity is zeroed and side flips, so the lower block also
    		// runs in this same step.
    		if(transform.position.z > 3.5 && transform.position.z < 4f){
    			rb.velocity = new Vector3(0, 0, 0);
    			side = false;

    		}
    		rb.AddForce(0, 0, 15);
    	}
    	if(transform.position.z > -3.9 && side == false){ // other side
    		if(transform.position.z < -3.5&& transform.position.z > -4f){
    			rb.velocity = new Vector3(0, 0, 0);
    			side = true;

    		}
    		rb.AddForce(0, 0, -15);
    	}	

    
    }
}
