/*
 * Shows a skill's saved value plus one on the label each time the object is enabled, so a stored 0
 * displays as 1.
 */
using UnityEngine;

public class RecalcSkill : MonoBehaviour
{
    public string SkillName;
    public void Start()
    {
        OnEnable();
    }
    public void OnEnable()
    {
        Debug.Log(SkillName + " Added");
        Debug.Log(SkillName + " is " + PlayerPrefs.GetInt(SkillName));
        GetComponent<UILabel>().text = "" + (PlayerPrefs.GetInt(SkillName)+1);
        

    }
}
