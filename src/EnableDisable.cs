using UnityEngine;

public class EnableDisable : MonoBehaviour
{

    /// <summary>
    /// ON and OFF switch this component's own GameObject active and inactive.
    /// </summary>
    public void ON()
    {
        this.gameObject.SetActive(true);
    }

    public void OFF()
    {
        this.gameObject.SetActive(false);

    }
	
}
