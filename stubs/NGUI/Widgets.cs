// Stand-in for the NGUI interface framework: the widgets' values only; nothing is drawn. NGUI sends
// clicks and presses with SendMessage("OnClick") and SendMessage("OnPress", bool): the host does that.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}
