using UnityEngine;

/// <summary>
/// The mission message box. The game's text table for the keys is not part of this code, so the
/// key itself is shown.
/// </summary>
public class MessageSys : MonoBehaviour
{
    public GameObject Box;
    public UILabel Text;

    public void ShowMessage(string key)
    {
        Box.SetActive(true);
        Text.text = key;
    }
}
