/*
 * Moves the player forward along x while the menu state is Started and alive is set, and steers it
 * sideways toward z = 35 or z = -35 with the arrow keys or a held mouse button. For a steer, cube
 * is first placed at the player's x and y, and the player then moves toward it at 20 units per
 * second. Touch input is read from the quarter that the touch component on myplayer computes, so
 * Start must find that component. An obstacle trigger zeroes the forward speed and leaving it sets
 * the speed to 5.
 */
using UnityEngine;

public class Dvigenie : MonoBehaviour 
{
	
	private Vector3 StartPosition;
	private Vector3 TargetPosition;
	public float range;
    private int quarter; 
    private touch mytouch;
    public float time = 0.1f;
    public bool alive = true;
	public float speed = 1f;
	public float stop = 1f;
    public GameObject cube;
    public float delta;


    public GameObject myplayer;


    

	// Use this for initialization
	void Start () 
	{
        mytouch = myplayer.GetComponent<touch>();
		StartPosition = transform.position;
		TargetPosition = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		delta = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	if (NGameMenu.Instance.State == NGameMenu.SGStates.Started && alive == true)
		{
            // stop scales the forward speed on top of speed, so either one at 0 halts forward
            // motion.
            transform.Translate(Vector3.right*speed*Time.deltaTime * stop, Space.World);
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // Copying the player's x and y into the target leaves only z different, so this
                // step moves the player sideways only.
                cube.transform.position = new Vector3(transform.position.x, transform.position.y, 35);
                float step = 20 * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, step);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                cube.transform.position = new Vector3(transform.position.x, transform.position.y, -35);
                float step = 20 * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, step);
            }         
          
            quarter = mytouch.quarter;
			
			if(Input.GetMouseButton(0))
			{
                // Presses in the top quarter of the screen are ignored, for example above y = 810
                // on a screen 1080 pixels high.
                if (Input.mousePosition.y <= Screen.height * 0.75f)
                {
                    // In touch, quarters 1 and 2 are the right half of the screen, so a press
                    // there steers toward -35, the same way as the right arrow.
                    if (quarter == 1 || quarter == 2)
                    {
                        cube.transform.position = new Vector3(transform.position.x, transform.position.y, -35);
                        float step = 20 * Time.deltaTime;
                        transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, step);
                    }
                    if (quarter == 3 || quarter == 4)
                    {
                        cube.transform.position = new Vector3(transform.position.x, transform.position.y, 35);
                        float step = 20 * Time.deltaTime;
                        transform.position = Vector3.MoveTowards(transform.position, cube.transform.position, step);
                    }
                }
			}
		}
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Preg")
        {
            Debug.Log("Pregrada");
            speed = 0f;

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Preg")
        {
            Debug.Log("Pregrada");
            // Leaving an obstacle always sets the speed to 5, so it replaces any boost set by Cube
            // or Tramp.
            speed = 5f;


        }


    }
}
