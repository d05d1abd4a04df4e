/*
 * Each frame writes the static kunai count into the Text that Start finds on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class KunaiQuantity : MonoBehaviour
{
    private Text KunaiQuantText;
    public static int KunaiQuant;

    void Start()
    {
        KunaiQuantText = gameObject.GetComponent<Text>();
    }

    void Update()
    {
        KunaiQuantText.text = KunaiQuant.ToString();
    }
}
