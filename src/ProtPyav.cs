using UnityEngine;

public class ProtPyav : MonoBehaviour
{
    public float timer = 1.0f;
    public float timer1 = 1.0f;
    public float mintime = 4.0f;
    public float maxtime = 6.0f;
    public float z;
    public float z1;
    public float z2;
    public float speed = 5f;
    public GameObject Prot;
    public GameObject myplayer;
    public int Life = 3;
    public UISprite perv;
    public UISprite vtor;
    public UISprite tret;
    private Vector3 endpos;
    public bool tr;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Setting the target on the prefab means every instantiated Cat copies it.
        Prot.GetComponent<Cat>().myplayer = myplayer;
        timer -= Time.deltaTime;
        if(tr == true)
        { 
            timer1 -=Time.deltaTime;
        }

        // Every 4 to 6 seconds of a running round, three enemies spawn 50 units ahead, one each in
        // the left, middle and right bands, so the menu can wait without a cat ending the round.
        if (timer <= 0 && NGameMenu.Instance.State == NGameMenu.SGStates.Started)
        {
            z = Random.Range(-35, -15);
            z1 = Random.Range(-15, 15);
            z2 = Random.Range(15, 35);
            Instantiate(Prot, new Vector3(myplayer.transform.position.x + 50, -1f, z), Quaternion.Euler(0, 0, 0));
            Instantiate(Prot, new Vector3(myplayer.transform.position.x + 50, -1f, z1), Quaternion.Euler(0, 0, 0));
            Instantiate(Prot, new Vector3(myplayer.transform.position.x + 50, -1f, z2), Quaternion.Euler(0, 0, 0));
            timer = Random.Range(mintime, maxtime);
        }
        // While lives are gone, Bonus.timerdeath drains each frame; from its default of 0.01, the
        // round ends within a frame or two.
        if(Life <= 0)
        {
            myplayer.GetComponent<Bonus>().timerdeath -= Time.deltaTime;
        }

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Prot")
        {
            Debug.Log("Protivnik");
            Life = Life - 1;
            // Each hit removes one heart sprite; hits past zero remove nothing more.
            if(Life == 2)
            {
                Destroy(perv);
            }

            if(Life == 1)
            {
                Destroy(vtor);
            }
            if(Life == 0)
            {
                Destroy(tret);
            }
        }

    }

}
