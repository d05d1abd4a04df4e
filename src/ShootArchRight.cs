/*
 * Same archer logic as the left-facing version: wakes within 45 units of the player on x, then
 * refreshes health, dies once, drops loot and fires on a timer. Arrows spawn rotated -90 degrees
 * about z. Going out of range does not reset lastShootTime here, so after waking the next shot
 * waits for the remaining interval. Kunai hits subtract PlayerCTRL.Damage, and death sets the
 * shared PlayerCTRL.archDied flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootArchRight : MonoBehaviour
{
public GameObject coins;
public GameObject kunai;
    public GameObject arrowL;
    public GameObject Archer;
    Animator anim;
public Transform ArrowRespawn;
    public Slider HpAr;
    public bool isDied = false;
    public bool alive = false;
    int hp = 75;
    /// <summary>
    /// Zero lets the first shot fire on the first awake frame once Time.time reaches ShootTime.
    /// </summary>
    float lastShootTime = 0f;
    public float ShootTime = 1.66667f;
    public float DiedTime = 0f;
    /// <summary>
    /// Stamped once when hp first reaches zero while awake.
    /// </summary>
    float DyingTime;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // The slider maximum becomes the starting hp of 75.
        HpAr.maxValue = hp;
    }

    // Update is called once per frame
    void Update()
    {
        // An offset (archer x minus player x) from -45 to 45 wakes it; one beyond puts it to sleep.
        if (Archer.transform.position.x - PlayerCTRL.player.transform.position.x<=45 && Archer.transform.position.x - PlayerCTRL.player.transform.position.x>=-45)
        {
            alive = true;
            anim.SetBool("isAttacked", true);
        }
        else if (Archer.transform.position.x - PlayerCTRL.player.transform.position.x > 45 || Archer.transform.position.x - PlayerCTRL.player.transform.position.x < -45)
        {
            // lastShootTime keeps its value, so the interval keeps running while asleep.
            alive = false;
            anim.SetBool("isAttacked", false);
        }
        if (alive == true)
        {
            HpAr.value = hp;
            // The isDied guard keeps the loot and timestamp from repeating.
            if (hp <= 0 && isDied == false)
            {
                PlayerCTRL.archDied = true;
                isDied = true;
                if (isDied == true)
                {
                    DyingTime = Time.time;
                }
                    anim.SetBool("isDied", true);
                // Integer range with an exclusive top yields 0, 1 or 2 coins.
                int randomCoinCount = Random.Range(0, 3);
                // Always 0, so a kunai always drops.
                int randomKunai = Random.Range(0,1);
                for (int i = 0;i < randomCoinCount;i ++)
                {
                    CreateCoins();
                }
                if (randomKunai == 0)
                {
                    CreateKunai();
                }
                
            }
            // The archer is removed only once DiedTime seconds have passed and the player is
            // within range.
            if (Time.time - DyingTime >= DiedTime && isDied == true)
            {
                Destroy(Archer);
                
            }
            if (Time.time - lastShootTime >= ShootTime && isDied == false)
            {
                lastShootTime = Time.time;
                LArrowShoot();
            }
        }
    }


    void LArrowShoot()
    {
        // The -90 degree Z rotation mirrors the left archer's arrow.
        Instantiate(arrowL, ArrowRespawn.position, Quaternion.Euler(0, 0, -90));
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Kunai")
        {
            // hp can go below zero; the death check uses <= 0.
            hp -= PlayerCTRL.Damage;
        }

    }
    void CreateCoins()
    {
        int xCord = Random.Range(0, 4);
        Vector3 pos = Archer.transform.position + new Vector3(xCord, 0, 0);
        Instantiate(coins, pos, Quaternion.identity);


    }
    void CreateKunai()
    {
        // Loot lands 0 to 3 units to the right of the archer.
        int xCord = Random.Range(0, 4);
        Vector3 pos = Archer.transform.position + new Vector3(xCord, 0, 0);
        Instantiate(kunai, pos, Quaternion.identity);
    }

}
