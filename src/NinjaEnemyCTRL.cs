/*
 * Drives a stationary ninja enemy that activates when the player is within 45 units horizontally
 * and throws a kunai every ShootTime seconds. It takes kunai damage, and after dying it sets
 * PlayerCTRL.ninDied and destroys itself once DiedTime passes. Unlike the archer, it drops no
 * loot.
 */
using UnityEngine;
using UnityEngine.UI;

public class NinjaEnemyCTRL : MonoBehaviour
{
    public GameObject Ninja;
    public GameObject Kunai;

    Animator anim;
    public Transform KunaiRespawn;
    public Slider HpAr;
    public bool isDied;
    private int hp = 200;
    public int z = 90;
    public bool alive;
    public float ShootTime = 1.66667f;
    float lastShootTime;
    public float DiedTime;
    float DyingTime;

    void Start()
    {
        anim = GetComponent<Animator>();
        HpAr.maxValue = hp;
    }

    void Update()
    {
        // Same range test as the archer. Any dx from -45 to 45 activates it.
        if ((Ninja.transform.position.x - PlayerCTRL.player.transform.position.x <= 45) && (Ninja.transform.position.x - PlayerCTRL.player.transform.position.x >= -45))
        {
            alive = true;

            anim.SetBool("isAttacked", true);

        }
        else if ((Ninja.transform.position.x - PlayerCTRL.player.transform.position.x > 45) || (Ninja.transform.position.x - PlayerCTRL.player.transform.position.x < -45))
        {
            // Resetting to 0 makes the first throw happen on the frame the player comes back in
            // range, since Time.time minus 0 already exceeds ShootTime once play has run that
            // long.
            lastShootTime = 0;
            alive = false;
            anim.SetBool("isAttacked", false);
        }


        if (alive)
        {
            HpAr.value = hp;
            // Guarded by isDied so the death step, including recording DyingTime, runs only once.
            if (hp <= 0 && !isDied)
            {
                 PlayerCTRL.ninDied = true;
                isDied = true;
                if(isDied)
                {
                    DyingTime = Time.time;
                }
                
                anim.SetBool("isDied", true);
               

            }
            if ((Time.time - DyingTime >= DiedTime) && isDied)
            {
                Destroy(Ninja);

            }


            if (Time.time - lastShootTime >= ShootTime && !isDied)
            {
                lastShootTime = Time.time;
                KunaiShoot();

            }
        }
    }

    void KunaiShoot()
    {
        // Spawns at KunaiRespawn, rotated z degrees about the Z axis.
        Instantiate(Kunai, KunaiRespawn.position, Quaternion.Euler(0, 0, z));
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Kunai")
        {
            hp -= PlayerCTRL.Damage;
        }
    }
}
