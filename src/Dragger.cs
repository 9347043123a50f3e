using UnityEngine;

/// <summary>
/// A weapon icon in the hangar, dragged by NGUI. Released over a slot, it clears the slot's prev,
/// so the slot's OnTriggerExit saves the weapon, and it goes back to where it started.
/// </summary>
public class Dragger : MonoBehaviour
{
    public GameObject UnderTrigger;
    Vector3 startPos;

    void Start()
    {
        startPos = transform.localPosition;
    }

    void OnDrag(Vector2 delta)
    {
        transform.localPosition += (Vector3)delta;
    }

    void OnPress(bool pressed)
    {
        if (pressed) return;
        if (UnderTrigger != null)
        {
            UnderTrigger.GetComponent<Podves>().prev = null;
        }
        transform.localPosition = startPos;
    }
}
