using UnityEngine;

public class NGameMenu : MonoBehaviour
{
    public enum SGStates { Menu, Started, Won, Lost }

    public static NGameMenu Instance;
    public SGStates State = SGStates.Menu;
    public UILabel label;

	// Use this for initialization
	void Start ()
	{
        Instance = this;
        label.text = "Tap to start";
	}

	// Update is called once per frame
	void Update ()
	{
        // In the menu a touch or click starts the round.
        if (State == SGStates.Menu && Input.GetMouseButton(0))
        {
            State = SGStates.Started;
            label.text = "";
        }
	}

    public void OnWon()
    {
        State = SGStates.Won;
        label.text = "You won: new best score!";
    }

    public void OnLost()
    {
        State = SGStates.Lost;
        label.text = "You lost";
    }
}
