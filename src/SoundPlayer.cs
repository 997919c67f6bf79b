using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    // Plays the clip of that name from Resources/Sounds.
    public static void PlaySound(string name)
    {
        AudioSource.PlayClipAtPoint(Resources.Load("Sounds/" + name) as AudioClip, Vector3.zero);
    }
}
