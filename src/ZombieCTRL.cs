/*
 * Drives a zombie that walks left each frame, mirrors itself and reverses on Flip triggers, and
 * loses PlayerCTRL.Damage hp per Kunai hit. At zero hp it stops, drops one or two coins, plays its
 * death animation and destroys itself after DiedTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieCTRL : MonoBehaviour
{
    public GameObject coins;

    public Rigidbody2D zombie;
    public float speed = 4.0f;
    private int hp = 100;
    public Slider HpZomb;

    private Animator anim;

    public float ZombieFlipTime;
    private float LastFlipTime;

    public float DiedTime;
    private float DyingTime;
    public bool isDied;

    void Start()
    {
        zombie = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        HpZomb.value = hp;

        zombie.transform.position += Vector3.left * speed * Time.deltaTime;

        // The isDied check lets this block run only once, so coins spawn and the death time is
        // recorded a single time.
        if(hp <= 0 && isDied == false)
        {
            PlayerCTRL.femaleDied = true;
            speed = 0;
            isDied = true;
            if(isDied == true)
            {
                DyingTime = Time.time;
                // The int overload of Random.Range excludes its max, so this gives 1 or 2 coins.
                int numb_of_coins = Random.Range(1, 3);
                for (int a = 0; a < numb_of_coins; a++)
                {
                    CreateCoins();
                }
            }
            anim.SetBool("isDied", true);
        }

        // DyingTime is set only on death, so the isDied check keeps a living zombie from being
        // destroyed.
        if((Time.time - DyingTime) >= DiedTime && isDied == true)
        {
            Destroy(gameObject);
        }

    }
    private void FlipZombie()
    {
        zombie.transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        speed = speed * -1;
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.tag == "Kunai")
        {
            hp -= PlayerCTRL.Damage;
        }
        if(collision.tag == "Flip")
        {
            FlipZombie();
        }
    }

    private void CreateCoins()
    {
        // A whole-unit offset of 0 to 3 to the right spreads the coins apart.
        int randomx = Random.Range(0, 4);
        Vector3 CoinsPos = zombie.transform.position + new Vector3(randomx, 0.0f, 0.0f);
        Instantiate(coins, CoinsPos, Quaternion.identity);
    }
}
