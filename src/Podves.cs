/*
 * Manages one weapon slot in a loadout screen. Each slot reads its weapon name from PlayerPrefs
 * under a key built from its slot number and shows only the matching child of WeaponHolder. A
 * dragged weapon entering the slot's trigger previews that weapon. Leaving the trigger restores
 * the previous weapon, or, when none is stored, saves the dragged weapon and asks the Weaponary on
 * WeaponH to reset. Slots numbered above the saved opened-slot count are locked and show the buy
 * control; pressing a locked slot opens the buy window, while pressing an unlocked one opens
 * weapon details.
 */
using UnityEngine;
using System.Collections.Generic;

public class Podves : MonoBehaviour
{
    public GameObject buy;
    public GameObject buyWindow;
    public List<Transform> wepons;
    private string Type;
    public GameObject WeponHolder;
    public string prev;

    public int PodvesNomber = 1;
    public bool JustAir;
    void Awake()
    {
        // Guarantees that at least two slots count as opened. Awake runs before the lock check in
        // Start, so slots numbered 1 and 2 always start unlocked.
        if (PlayerPrefs.GetInt("OpenedWeaponSlot")<2)
        {
            PlayerPrefs.SetInt("OpenedWeaponSlot",2);
        }
    }
    Color startColor;
    public bool locked;
    void  Start()
    {
        
       
        if (buy != null)
        {
            // A slot is locked when its number exceeds the opened count. For example, with 2
            // opened, slot 3 is locked and slot 2 is not.
            if (PlayerPrefs.GetInt("OpenedWeaponSlot")<PodvesNomber)
            {
                locked = true;
                buy.SetActive(true);
            }
            else
            {
                buy.SetActive(false);
                locked = false;
            }
        }

        // The widget's starting color is kept here so that OnTriggerExit can restore the button's
        // default color.
        startColor = GetComponent<UIWidget>().color;
        Activate();
    }

    void Activate()
    {
        
        // The key is offset by one from the slot number, so slot 1 reads WEP2.
        string key = "WEP" + (PodvesNomber + 1);
        Type = PlayerPrefs.GetString(key);
        // Each call appends the holder's children to the list again. SetImage then reads the first
        // childCount entries by index, so those entries must line up with the children.
        for (int i = 0; i < WeponHolder.transform.childCount; i++)
        {
            wepons.Add(WeponHolder.transform.GetChild(i));
        }
        SetImage();
    }

    public void SetImage()
    {
        // Shows only the children whose name equals Type; if no child matches, all of them are
        // hidden.
        for (int i = 0; i < WeponHolder.transform.childCount; i++)
        {
            if (wepons[i].name == Type)
            {
                wepons[i].gameObject.SetActive(true);
            }
            else
            {
                wepons[i].gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // For air-only or locked slots, the collider's first child must be named AA or AAbig, and
        // a locked slot rejects every weapon. A rejected weapon tints the widget red and leaves
        // Type unchanged.
        if (JustAir || locked)
        {
            if (other.transform.GetChild(0).name != "AA" && other.transform.GetChild(0).name != "AAbig" || locked)
            {
                GetComponent<UIWidget>().color = Color.red;
                prev = Type;
                Type = prev;
            }
            else
            {
                GetComponent<UIWidget>().color = Color.green;
                // The Dragger two parents above the collider is told that this slot is its drop
                // target.
                other.transform.parent.parent.GetComponent<Dragger>().UnderTrigger = gameObject;
                prev = Type;
                Type = other.transform.GetChild(0).name;

                SetImage();
            }
        }
        else
        {
            GetComponent<UIWidget>().color = Color.green;
            
                other.transform.parent.parent.GetComponent<Dragger>().UnderTrigger = gameObject;
                prev = Type;
                Type = other.transform.GetChild(0).name;

                SetImage();

        }
    }

    void OnTriggerExit(Collider other)
    {

        // Restores the button's default color to the widget color captured in Start, and clears
        // the Dragger's drop target.
        GetComponent<UIButton>().defaultColor = startColor;
        other.transform.parent.parent.GetComponent<Dragger>().UnderTrigger = null;

        
            // A stored previous weapon becomes the shown weapon again.
            if (prev != null)
            {
                Type = prev;
                SetImage();
            }
        // Only when no previous value exists is the entered weapon persisted under the slot's key
        // and the Weaponary reset.
        if (prev == null)
        {
            
        Type = other.transform.GetChild(0).name;
        SetImage();
            string key = "WEP" + (PodvesNomber + 1);
        PlayerPrefs.SetString(key, other.transform.GetChild(0).name);
            GameObject.Find("WeaponH").GetComponent<Weaponary>().ReSet();
        }
    }
    public void ButtonPress()
    {
        if (locked)
        {
            buyWindow.SetActive(true);
        }
        if (!locked)
        {
            // An unlocked slot passes its current weapon name to the WeaponDetails object.
            GameObject.Find("WeaponDetails").GetComponent<WeaponDetails>().SetVisible(Type);
        }
    }

    /// <summary>
    /// Re-evaluates the lock against the saved opened-slot count, using the same rule as Start.
    /// </summary>
    public void ReLock()
    {
        Debug.Log("opened slot  = "+ PlayerPrefs.GetInt("OpenedWeaponSlot"));
        if (PlayerPrefs.GetInt("OpenedWeaponSlot") < PodvesNomber)
        {
            locked = true;
            buy.SetActive(true);
        }
        else
        {
            buy.SetActive(false);
            locked = false;
        }
    }
}
