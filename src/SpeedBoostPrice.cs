/*
 * Shows the speed boost price on this object's Text, in white when the coins cover it and red
 * otherwise, after loading any saved price.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedBoostPrice : MonoBehaviour
{
    private Text SpeedBoostPriceText;
    /// <summary>
    /// Static, so all instances share it; it is 200 unless Start finds a saved value.
    /// </summary>
    public static int SpeedPrice = 200;

    void Start()
    {
        SpeedBoostPriceText = gameObject.GetComponent<Text>();
        if(PlayerPrefs.HasKey("SpeedPrice"))
        {
            SpeedPrice = PlayerPrefs.GetInt("SpeedPrice");
        }
    }

    void Update()
    {
        if(CoinQuantiy.CoinsQuant >= SpeedPrice)
        {
            SpeedBoostPriceText.color = Color.white;
        }
        else
        {
            SpeedBoostPriceText.color = Color.red;
        }
        SpeedBoostPriceText.text = SpeedPrice.ToString();
    }
}
