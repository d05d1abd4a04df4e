using UnityEngine;
using UnityEngine.UI;

public class HP : MonoBehaviour
{
    private Text HpQuantityText;
    // PlayerCTRL writes its hp here every frame.
    public static int HpQuantity;

    void Start()
    {
        HpQuantityText = gameObject.GetComponent<Text>();
    }

    void Update()
    {
        HpQuantityText.text = HpQuantity.ToString();
    }
}
