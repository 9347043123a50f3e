/*
 * A MonoBehaviour with no fields or messages; adding it changes nothing.
 */
using UnityEngine;

public class HangarPartSlider : MonoBehaviour
{
}
