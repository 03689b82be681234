// Stand-in for the NGUI widgets that VisualSelection drives (outside code): they hold the values
// set on them and print them; drawing is the engine's, which does not run here.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1);
    public float fillAmount;
    public string spriteName = "";

    public float alpha
    {
        get => color.a;
        set => color.a = value;
    }

    public override string ToString() => "UISprite " + spriteName + " " + color + " fill " + Mathf.Text(fillAmount);
}

public class UISlider : MonoBehaviour
{
    public float value;
    public override string ToString() => "UISlider " + Mathf.Text(value);
}

public class UILabel : MonoBehaviour
{
    public string text = "";
    public override string ToString() => "UILabel \"" + text + "\"";
}
