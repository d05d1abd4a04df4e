using UnityEngine;
using UnityEngine.UI;

public class SpeedBoost : MonoBehaviour
{
    Text SpeedLevelText;
    // Start is called before the first frame update
    void Start()
    {
        SpeedLevelText = GetComponent<Text>();
        // Without a saved key the current SpeedLevel is kept.
        if (PlayerPrefs.HasKey("SpeedLevel"))
        {
            PlayerCTRL.SpeedLevel = PlayerPrefs.GetInt("SpeedLevel");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Levels up to 4 print with no space before LEVEL; above 4 the max flag is set.
        if (PlayerCTRL.SpeedLevel <= 4)
        {
            SpeedLevelText.text = PlayerCTRL.SpeedLevel + "LEVEL";
        }
        else
        {
            SpeedMaxLevel.isMax = true;
            SpeedLevelText.text = "   Max Level ";
        }
    }
}
