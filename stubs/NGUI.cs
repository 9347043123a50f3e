// Stand-in for NGUI, the user-interface kit the game was built with: a small working replacement
// of the widget members the game calls. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
    public UIFont bitmapFont;
}

public class UISprite : UIWidget { }

public class UIFont : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
    float mValue;

    /// <summary>The slider's position, from 0 to 1.</summary>
    public float value { get => mValue; set => mValue = Mathf.Clamp(value, 0, 1); }
}

public class UIPopupList : MonoBehaviour
{
    public string value;
}

public class UIButton : MonoBehaviour
{
    Color mDefaultColor = Color.white;

    /// <summary>The button's resting colour; setting it re-colours the widget on its object.</summary>
    public Color defaultColor
    {
        get => mDefaultColor;
        set
        {
            mDefaultColor = value;
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) widget.color = value;
        }
    }
}

public static class NGUIMath
{
    /// <summary>Where a world point seen by worldCam lies on the UI of uiCam, in the local space
    /// of relativeTo's parent, so it can be set as relativeTo's localPosition.</summary>
    public static Vector3 WorldToLocalPoint(Vector3 worldPos, Camera worldCam, Camera uiCam, Transform relativeTo)
    {
        Vector3 screen = worldCam.WorldToScreenPoint(worldPos);
        Vector3 ui = uiCam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
        return relativeTo.parent != null ? relativeTo.parent.InverseTransformPoint(ui) : ui;
    }
}
