using UnityEngine;

/// <summary>
/// Shows only the detail child named by the weapon type.
/// </summary>
public class WeaponDetails : MonoBehaviour
{
    public void SetVisible(string type)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(transform.GetChild(i).name == type);
        }
    }
}
