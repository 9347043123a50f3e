/*
 * Starts the attached audio at a random point between 0 and maxlength seconds every time the
 * object is enabled.
 */
using UnityEngine;

public class RadioRandomPos : MonoBehaviour
{
    public AudioSource AS;
    public float maxlength = 1200;
    void OnEnable()
    {
        if (AS == null)
        {
            AS = GetComponent<AudioSource>();

        }
        GetComponent<AudioSource>().time = Random.Range(0.0f, maxlength);
    }
    void Update()
    {
    }
}
