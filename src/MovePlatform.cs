/*
 * Slides a platform horizontally at speedX units per second through its Rigidbody2D and reverses
 * direction whenever its trigger touches a Flip-tagged collider.
 */
using UnityEngine;

public class MovePlatform : MonoBehaviour
{
    public GameObject Platform;
    public int speedX;
    public int speedY;
    float FlipXTime;
    public float FlipXPeriod;

    float FlipYTime;
    public float FlipYPeriod;
    
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves to the current position plus one frame's step, so a negative speedX after FlipX
        // moves it left.
        GetComponent<Rigidbody2D>().MovePosition(transform.position + Vector3.right * speedX * Time.deltaTime);
    }

    void FlipX()
    {

        speedX = speedX * -1;
    }

    void FlipY()
    {
        speedY *= -1;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Flip")
        {
            print("flippppppppppppppppp");
            FlipX();
            
        }
    }
}
