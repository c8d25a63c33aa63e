/*
 * Keeps this object 4.5 units back along x and 1 unit above the player every frame.
 */
using UnityEngine;

public class Chase : MonoBehaviour
{
    public Transform playerpos;
    private Vector3 offset = new Vector3(-4.5f, 1f, 0f);
    void Update(){
     transform.position = playerpos.position + offset;    
    }

}
