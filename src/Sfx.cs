/*
 * Each frame, shows SfxOn or SfxOff to match the saved Sfx string; any value other than "true" or
 * "false" changes nothing.
 */
using UnityEngine;

public class Sfx : MonoBehaviour
{

    public GameObject SfxOn;
    public GameObject SfxOff;
    void Start()
    {
        
    }

    void Update()
    {
        if (PlayerPrefs.GetString("Sfx") == "true")
        {
            SfxOn.SetActive(true);
            SfxOff.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Sfx") == "false")
        {
            SfxOn.SetActive(false);
            SfxOff.SetActive(true);
        }

    }
}
