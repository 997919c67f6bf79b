/*
 * Chases myplayer in a straight line each frame and turns to face it, then destroys itself once it
 * is more than 10 units behind the player on x.
 */
using UnityEngine;

public class Cat : MonoBehaviour 
{
	public float speed = 3f;
	public float stop = 1f;
	public bool animate = true; //Проигрывать анимацию
    public float idTime;
	public AnimationClip run;
	public bool flag = true;
    private Vector3 startpos;
    private Vector3 startpos1;
    private Vector3 endpos;
    private Vector3 endpos1;
    private Vector3 needpos;
    public bool flag1;
    public bool flag2;
    public float range;
    public float range1;
    public float dead = 1.0f;
    public float speedpov;
    public GameObject myplayer;
    public Transform myplayer1;

	// Use this for initialization
	void Start () 
	{
        startpos = transform.position;
        needpos = endpos;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // MoveTowards never overshoots, so the cat stops on the player rather than passing it.
        transform.position = Vector3.MoveTowards(transform.position, myplayer.transform.position, speed * Time.deltaTime);
        transform.LookAt(myplayer.transform);
        // For example, with the player at x = 100, a cat at x = 89 is destroyed.
        if(transform.position.x < myplayer.transform.position.x - 10)
        {
            Destroy(gameObject);
        }
        
        
	}
}
