/*
 * Walks a zombie enemy horizontally each frame, turning at Flip triggers and hopping when it bumps
 * a Wall, and takes kunai damage. On death it stops, drops loot, sets PlayerCTRL.femaleDied and
 * destroys itself after DiedTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MZombieCTRL : MonoBehaviour
{
    public GameObject coins;
    public GameObject heart;
    public Rigidbody2D Mzombie;
    public Slider HpZomb;
    private int hp = 200;
    public int jump = 150;
    public float speed = 4f;
    Animator anim;
     public  float ZombieFlipTime;
    float LastFlipTime;
    public float DiedTime;
    float DyingTime;
    public bool isDied;
    void Start()
    {
        Mzombie = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        HpZomb.maxValue = hp;
    }

    void Update()
    {
       
        HpZomb.value = hp;
        // With positive speed this walks left; FlipZombie negates speed, so the same line then
        // walks right.
        Mzombie.transform.position += Vector3.left * speed * Time.deltaTime;
        // Runs once: isDied blocks repeats, and setting speed to 0 freezes the walk line above.
        if(hp <= 0 && !isDied)
        {
            
            PlayerCTRL.femaleDied = true;
            speed = 0;
            isDied = true;

            if (isDied)
            {
                DyingTime = Time.time;
                // Gives one or two coins, and a heart only when a single coin dropped, so each
                // death yields either one coin plus a heart or two coins.
                int randomCoinCount = Random.Range(1, 3);
                for (int i = 0; i < randomCoinCount; i++)
                {
                    CreateCoins();
                }
                if(randomCoinCount == 1)
                {
                    CreateHeart();
                }
            }
            anim.SetBool("isDied", true);
        }
        if ((Time.time - DyingTime >= DiedTime) && isDied)
        {
            Destroy(gameObject);
            
        }
        
    }
    void FlipZombie()
    {
        // Mirrors the sprite by negating the x scale, keeping it in step with the direction change
        // below.
        Mzombie.transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        speed *= -1;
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
    void CreateCoins()
    {
        int randomx = Random.Range(0, 4);
        Vector3 pos = Mzombie.transform.position + new Vector3(randomx, 0, 0);

        Instantiate(coins, pos, Quaternion.identity);
        
    }

    void CreateHeart()
    {
        int HeartRange = Random.Range(0, 2);
        Vector3 pos = Mzombie.transform.position + new Vector3(HeartRange, 0, 0);
        Instantiate(heart, pos, Quaternion.identity);

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Wall")
        {
            Jump();
        }
    }
    void Jump()
    {
        // Applies an upward force of jump (150 by default) once per Wall contact.
        Mzombie.AddForce(new Vector2(0, jump));
    }
}
