/*
 * Assigns the given bitmap font to the attached label at start.
 */
using UnityEngine;

public class SetLabelToAll : MonoBehaviour
{
    public UIFont font;
    void Start()
    {
        GetComponent<UILabel>().bitmapFont = font;
    }
    void Update()
    {

    }
}
