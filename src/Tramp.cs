/*
 * Spawns a TrampPr 50 units ahead of myplayer every 8 to 10 seconds. Touching an object tagged
 * "cube" sets tr, and Update then holds the Dvigenie speed on this object at 10 until timer2 runs
 * out, then restores 5.
 */
using UnityEngine;

public class Tramp : MonoBehaviour 
{

    public float timer = 1.0f;
    public float timer2 = 2.0f;
    public float mintime = 8.0f;
    public float maxtime = 10.0f;
    public float mintime2 = 2.0f;
    public float maxtime2 = 4.0f;
    public float x;
    public float z;
    public float min;
    public float max;
    public bool tr;
    public GameObject TrampPr;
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
            // The z rolled on the previous spawn is used here, so the first spawn uses the field's
            // starting value.
            Instantiate(TrampPr, new Vector3(myplayer.transform.position.x + 50, 0.5102063f, z), Quaternion.Euler(270f, 270f, 0));
            z = Random.Range(-30f, 30f);
            timer = Random.Range(mintime, maxtime);
        }
		
		if(tr == true)
		{
			timer2 -= Time.deltaTime;
            if (timer2 >= 0)
			{
                GetComponent<Dvigenie>().speed = 10;
			}
			else
			{
				tr = false;
				GetComponent<Dvigenie>().speed = 5;
				// timer2 is reset to 1.0 rather than to its starting value of 2.0, so only the
				// first boost lasts 2 seconds.
				timer2 = 1.0f;
			}
		}

	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "cube")
        {
            Debug.Log("Skorost+");
			tr = true;
        }

    }
}
