/*
 * When this object hits a collider tagged Ending, it shows the level-complete screen and starts
 * the winning cinematic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
    Level_Complete victory;
    WinCinematic winningcinematic;
    void OnCollisionEnter(Collision collisionInfo){
        // Both lookups run on every collision, but they are only used when the tag matches, so
        // both objects must be in the scene by then.
        victory = FindObjectOfType<Level_Complete>();
        winningcinematic = FindObjectOfType<WinCinematic>();
        if (collisionInfo.collider.tag == "Ending"){
            victory.Starting();
            winningcinematic.OnWinningCinematic();
        }        
    }
    

}
