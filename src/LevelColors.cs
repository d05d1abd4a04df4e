/*
 * Colors level buttons 2 to 10 white when unlocked and red when locked, using the saved Levels
 * value when nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelColors : MonoBehaviour
{
    public Image[] levels;
    Color redded = Color.red;
    void Start()
    {
        if (PlayerPrefs.GetInt("Levels") != 0)
        {
            PlayerCTRL.level = PlayerPrefs.GetInt("Levels");
        }
        // Indexes 2 to 10 directly, so levels needs at least 11 entries; entries 0 and 1 are never
        // recolored.
        for (int i = 2; i <= 10; i++)
        {
            if (PlayerCTRL.level >= i)
            {
                levels[i].color = Color.white;
            }
            else if(PlayerCTRL.level < i)
            {
                levels[i].color = Color.red;
            }
        }
        print(123);
        print(PlayerCTRL.level);

    }


    void Update()
    {
        
    }
}
