/*
 * Each frame writes the static coin count into the Text that Start finds on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinQuantiy : MonoBehaviour
{
    private Text CoinsQuantText;
    public static int CoinsQuant;

    void Start()
    {
        CoinsQuantText = gameObject.GetComponent<Text>();
    }

    void Update()
    {
        CoinsQuantText.text = CoinsQuant.ToString();
    }
}
