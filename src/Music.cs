/*
 * Each frame, shows On or Off to match the saved Sound string; any value other than "true" or
 * "false" changes nothing.
 */
using UnityEngine;

public class Music : MonoBehaviour
{

   public GameObject On;
    public GameObject Off;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetString("Sound") == "true")
        {
            On.SetActive(true);
            Off.SetActive(false);
        }
        else if (PlayerPrefs.GetString("Sound") == "false")
        {
            On.SetActive(false);
            Off.SetActive(true);
        }
    }
}
