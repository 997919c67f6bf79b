/*
 * Records the mouse position each frame and sorts it into a screen quarter, which Dvigenie reads
 * for steering.
 */
using UnityEngine;

public class touch : MonoBehaviour 
{
    public float x;
    public float y;
    public int quarter;


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

        x = Input.mousePosition.x;
        y = Input.mousePosition.y;

        // mousePosition has y growing upward, so 1 is top-right, 2 bottom-right, 3 bottom-left and
        // 4 top-left. A point exactly on a midline keeps the previous quarter.
        if (Mathf.Abs(x) > Screen.width / 2 && Mathf.Abs(y) > Screen.height / 2) 
        {
            quarter = 1;
        }
        if (Mathf.Abs(x) > Screen.width / 2 && Mathf.Abs(y) < Screen.height / 2)
        {
            quarter = 2;
        }
        if (Mathf.Abs(x) < Screen.width / 2 && Mathf.Abs(y) < Screen.height / 2)
        {
            quarter = 3;
        }
        if (Mathf.Abs(x) < Screen.width / 2 && Mathf.Abs(y) > Screen.height / 2)
        {
            quarter = 4;
        }
	}
}
