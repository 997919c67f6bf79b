/*
 * Spawns bonus pickups ahead of this object on a random timer, counts the ones it touches, and
 * shows the count beside a best score stored in PlayerPrefs. When ProtPyav runs timerdeath down,
 * the score is judged against the stored best and the menu is told the round was won or lost.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
    public float timer = 1.0f;
    public float mintime = 3.0f;
    public float maxtime = 5.0f;
    public float z;
    public float z1;
    public float z2;
    public float plus;
	public GameObject bonusi;
    public float timerdeath = 0.01f;
	public float topPoints;
	public UILabel mypoints;
    public UILabel mytoppoints;
    bool roundOver;
	
	// Use this for initialization
	void Start () {
        roundOver = false;
        // GetFloat returns 0 when the key has never been saved, so the first round is won with any
        // score above 0.
        topPoints = PlayerPrefs.GetFloat("topPoints");
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // Each spawn uses the z rolled the last time the timer fired, and the new value is
            // rolled afterwards, so the first wave uses the fields' starting values.
            Instantiate(bonusi, new Vector3(transform.position.x + 100, 0.5f, z), Quaternion.Euler(270f, 0, 0));
            z = Random.Range(-35f, 35.0f);
            Instantiate(bonusi, new Vector3(transform.position.x + 200, 0.5f, z1), Quaternion.Euler(270f, 0, 0));
            z1 = Random.Range(-35f, 35.0f);
            Instantiate(bonusi, new Vector3(transform.position.x + 300, 0.5f, z2), Quaternion.Euler(270f, 0, 0));
            z2 = Random.Range(-35f, 35.0f);
            // The next wave comes after a random wait, for example 3 to 5 seconds with the default
            // limits.
            timer = Random.Range(mintime, maxtime);
        }
        mypoints.text = plus.ToString();
        mytoppoints.text = topPoints.ToString();
        // timerdeath drops only after ProtPyav sees no lives left; roundOver ensures the result
        // fires once.
        if (timerdeath <= 0)
        {
			// A score equal to the best counts as a loss.
			if(plus > topPoints)
			{
                if (!roundOver)
				{
					PlayerPrefs.SetFloat("topPoints", plus);
					topPoints = plus;
					SoundPlayer.PlaySound("win2");
					NGameMenu.Instance.OnWon();
					roundOver = true;
				}
			}
            else
            {
                if (!roundOver)
				{
                    SoundPlayer.PlaySound("loose2");
					NGameMenu.Instance.OnLost();
					roundOver = true;
				}
            }

        }
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "bonus")
        {
            Debug.Log("bonus");
			SoundPlayer.PlaySound("bonus8");
            // Each bonus collected adds exactly one point, and the pickup is removed so it cannot
            // count twice.
            plus = plus + 1;
            Destroy(col.gameObject);
        }
    }
}
