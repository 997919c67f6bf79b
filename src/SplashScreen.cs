/*
 * When the system language is Korean, draws a full-screen texture, a small image and a fixed label
 * for five seconds through OnGUI. In any other language show is cleared in Start, and nothing is
 * drawn.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	private Texture splash;
	private Texture img;
	private Rect splashRect;
    private Rect labelRect;
    private Rect imgRect;
    private bool show = true;
    private float time = 5.0f;
	
	void Start () {
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
        splash = Resources.Load("CustomCode/img/splash") as Texture;
        img = Resources.Load("CustomCode/img/korean") as Texture;
        splashRect = new Rect(0, 0, Screen.width, Screen.height);
        // k is the shorter side of the screen, and the image is a square k/10 on each side, for
        // example 108 pixels on a 1920x1080 screen.
        int k = Mathf.Min(Screen.height, Screen.width);
        // On a 1920-pixel-wide screen the label starts at 960 - 192 = 768.
        labelRect = new Rect(Screen.width / 2 - Screen.width / 10, Screen.height / 2 - 50, Screen.width / 2, Screen.height / 5);
        imgRect = new Rect(Screen.width / 2 - 15, Screen.height / 2 - Screen.height / 4, k / 10, k / 10);
        }
        else
        {
            show = false;
        }
	}
	
	void Update () {
        // The countdown runs in every language, and it only ever clears show.
        if (time > 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            show = false;
        }
	}

	void OnGUI () {
		if(show == true)
		{
        GUI.DrawTexture(splashRect, splash);
        GUI.DrawTexture(imgRect, img);
        GUI.Label(labelRect, "12세 미만은 이용할 수 없는 게임물");
		}
    }	
}
