/*
 * Pushes the rigidbody along x with a small constant force each physics step; once past x = 900 it
 * is stopped and put back at a fixed point, so the motion loops.
 */
using UnityEngine;

public class Cinematic : MonoBehaviour
{
	public Rigidbody rb;
	public bool switched;
	public AudioSource music;
	float force = 0.1f;
    void FixedUpdate()
    {
    	rb.AddForce(force, 0, 0);
        if (transform.position.x > 900f)
    	{
    		rb.velocity = new Vector3(0, 0, 0);
			transform.position = new Vector3(-10.5f, 2.45f, 0f);
    	}
    }

	
}
