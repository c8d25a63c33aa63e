using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
	public Text text;
	public Transform playerpos;
    
    // Update is called once per frame
    void Update()
    {
        // The score is the distance along x, rounded to a whole number.
        text.text = playerpos.position.x.ToString("0");
    }
}
