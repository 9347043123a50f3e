/*
 * Holds a vector and a texture, and removes this component on its first physics step.
 */
using UnityEngine;

public class PosDirection : MonoBehaviour
{
    public Vector3 got;
    public Texture aTexture;
    void Start()
    {
    }
    void FixedUpdate()
    {
        Destroy(this);
    }
}
