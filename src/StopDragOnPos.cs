using UnityEngine;

public class StopDragOnPos : MonoBehaviour
{


    void FixedUpdate()
    {
    }
}
