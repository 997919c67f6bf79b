// Stand-in for NGUI's widgets: a label keeps its text, a sprite only is there or is not.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour { }
