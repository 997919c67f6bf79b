/*
 * Whenever a random 1 to 2 second timer runs out, places six obstacles ahead of myplayer at
 * distances of 50, 150 and 200. Each distance gets one obstacle in the left band and one in the
 * right band, so the middle lane between -15 and 15 is left open.
 */
using UnityEngine;

public class Pregrada : MonoBehaviour 
{
    public float timer = 1.0f;
    public float mintime = 1.0f;
    public float maxtime = 2.0f;
    public GameObject Preg;
    public float z;
    public float z11;
    public float z12;
    public float z2;
    public float z21;
    public float z22;
    public GameObject myplayer;


    
	// Use this for initialization
	void Start () 
	{
       

	}
	
	// Update is called once per frame
	void Update () 
	{
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // With int arguments, Random.Range excludes the upper bound, so z is a whole number
            // from -35 to -16.
            z = Random.Range(-35, -15);
            Instantiate(Preg,new Vector3(myplayer.transform.position.x + 50, 1.5f, z), Quaternion.Euler(0, 0, 0));
			z11 = Random.Range(-35, -15);
            Instantiate(Preg,new Vector3(myplayer.transform.position.x + 150, 1.5f, z11), Quaternion.Euler(0, 0, 0));
			z12 = Random.Range(-35, -15);
            Instantiate(Preg, new Vector3(myplayer.transform.position.x + 200, 1.5f, z12), Quaternion.Euler(0, 0, 0));
			// The right band works the same way and gives whole numbers from 15 to 34.
			z2 = Random.Range(15, 35);
            Instantiate(Preg, new Vector3(myplayer.transform.position.x + 50, 1.5f, z2), Quaternion.Euler(0, 0, 0));
			z21 = Random.Range(15, 35);
            Instantiate(Preg, new Vector3(myplayer.transform.position.x + 150, 1.5f, z21), Quaternion.Euler(0, 0, 0));
			z22 = Random.Range(15, 35);
            Instantiate(Preg, new Vector3(myplayer.transform.position.x + 200, 1.5f, z22), Quaternion.Euler(0, 0, 0));
            // The float overload includes both bounds, so the wait runs from mintime to maxtime.
            timer = Random.Range(mintime, maxtime);
        }
	}

	
}
