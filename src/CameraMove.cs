using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// True while a level runs. PlayerCTRL clears it at the End trigger.
    /// </summary>
    public static bool canMove;

    void Start()
    {
        canMove = true;
    }

    void Update()
    {
        // Only x follows the player; y and z stay where the camera was put.
        if (canMove)
        {
            transform.position = new Vector3(PlayerCTRL.player.transform.position.x, transform.position.y, transform.position.z);
        }
    }
}
