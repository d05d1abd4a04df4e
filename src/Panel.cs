/*
 * Shows the pause, lose and win panels from static flags that other scripts set, and controls
 * Time.timeScale for pause and loss.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel : MonoBehaviour
{
    public GameObject pause;
    public GameObject lose;
  public GameObject win;
    public static bool isPaused = false;
    public static bool isLost;
    public static bool isWon;

    void Start()
    {
        pause.SetActive(false);
        lose.SetActive(false);
        win.SetActive(false);
    }

    void Update()
    {
        if (isPaused)
        {
            Time.timeScale = 0;
            pause.SetActive(true);


        }
        else if (!isPaused)
        {
            Time.timeScale = 1;
            pause.SetActive(false);
        }

        // Checked after the pause branch so a loss sets timeScale back to 0 even though the
        // not-paused branch just set it to 1.
        if (isLost)
        {
            Time.timeScale = 0;
            lose.SetActive(true);
        }

        if (isWon)
        {
            win.SetActive(true);
        }
    }
}
