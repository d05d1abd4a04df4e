/*
 * Hides this object once the static isMax flag becomes true.
 */
using UnityEngine;

public class SpeedMaxLevel : MonoBehaviour
{
    public static bool isMax = false;

    void Start()
    {
     
    }

    void Update()
    {
        if(isMax == true)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
