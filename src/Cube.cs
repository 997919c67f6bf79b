/*
 * When an object named "sheep2" enters this trigger, raises the player's Dvigenie speed to 15, for
 * as long as timer2 has not dropped below 0.
 */
using UnityEngine;

public class Cube : MonoBehaviour 
{
    public GameObject myplayer;
	public float timer2 = 2.0f;

    

	// Use this for initialization
	void Start () 
	{
        
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "sheep2")
        {
            Debug.Log("Skorost+");
            // timer2 falls by only one frame's time on each entry, so the boost keeps working for
            // many entries.
            timer2 -= Time.deltaTime;
            if (timer2 >= 0)
            {
                myplayer.GetComponent<Dvigenie>().speed = 15;
            }
        }

    }
}
