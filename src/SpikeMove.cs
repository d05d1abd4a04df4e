/*
 * Moves a spike down for MoveSpikePeriod seconds, pauses for SpikeWaitPeriod seconds, then
 * reverses direction and repeats, so it moves back and forth.
 */
using UnityEngine;

public class SpikeMove : MonoBehaviour
{
    public int speed = 5;
    private float MoveSpikeTime;
    public float MoveSpikePeriod;
    private float SpikeWaitTime;
    public float SpikeWaitPeriod;
    public bool isWaiting;

    void Start()
    {
        MoveSpikeTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if((Time.time - MoveSpikeTime) < MoveSpikePeriod && isWaiting == false)
        {
            gameObject.transform.position += Vector3.down * speed * Time.deltaTime;
        }
        else if((Time.time - MoveSpikeTime) > MoveSpikePeriod && isWaiting == false)
        {
            isWaiting = true;
            SpikeWaitTime = Time.time;
        }
        // Negating speed makes the next move go up, then down, and so on; resetting MoveSpikeTime
        // starts the next move phase.
        if(isWaiting == true && (Time.time - SpikeWaitTime) >= SpikeWaitPeriod)
        {
            speed = speed * -1;
            isWaiting = false;
            MoveSpikeTime = Time.time;
        }
    }
}
