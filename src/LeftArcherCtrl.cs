/*
 * Drives a stationary archer enemy that wakes when the player is within about 45 units
 * horizontally. While awake it shoots two arrows per cycle and takes kunai damage. On death it
 * drops loot and removes itself. Update does the range test first, and the death, destroy and
 * shooting steps below run only while alive is true. It reads PlayerCTRL.player and
 * PlayerCTRL.Damage and reports its death through the static PlayerCTRL.archDied flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftArcherCtrl : MonoBehaviour
{
    
    public GameObject coins;
    public GameObject kunai;
    public GameObject LArrow;
    public GameObject SndLArrow;
    public GameObject Archer;
    public GameObject heart;
    Animator anim;
    public Transform ArrowRespawn;
    public Slider HpAr;
    public bool isDied;
    /// <summary>
    /// Starts at 200 and also becomes the slider maximum; with the default Damage of 25 it takes
    /// eight kunai hits to reach zero.
    /// </summary>
    private int hp = 200;
    public int z = 90;
    public bool alive;
    public float ShootTime = 1.66667f;
    private float lastShootTime;
    public float DiedTime ;
    private float DyingTime ;
    private float SndShootTime;

    public bool canSndShoot;

    public float SndShootPeriod = 1.6666666f;

    void Start()
    {
        anim = GetComponent<Animator>();
        HpAr.maxValue = hp;
    }

    void Update()
    {
        // dx is archer x minus player x. Any dx from -45 to 45 activates the archer.
        if ((Archer.transform.position.x - PlayerCTRL.player.transform.position.x <= 45) && (Archer.transform.position.x - PlayerCTRL.player.transform.position.x >= -45))
        {
            alive = true;
            anim.SetBool("isAttacked", true);
        }
        else if ((Archer.transform.position.x - PlayerCTRL.player.transform.position.x > 46) || (Archer.transform.position.x - PlayerCTRL.player.transform.position.x < -45))
        {
            // Deactivates when dx is above 46 or below -45. A dx between 45 and 46 keeps whatever
            // state the archer already had.
            alive = false;
            anim.SetBool("isAttacked", false);

        }
        // Everything below sits inside this block, so an archer that dies and is then left out of
        // range is not destroyed, and does not shoot, until the player returns.
        if (alive)
        {
            HpAr.value = hp;
            // The isDied check makes this branch run once, so loot drops once and DyingTime is not
            // pushed back each frame.
            if (hp <= 0 && !isDied)
            {
                PlayerCTRL.archDied = true;
                isDied = true;
                if (isDied)
                {
                    DyingTime = Time.time;
                }
                anim.SetBool("isDied", true);
                // The int Random.Range upper bound is exclusive, so this gives 0 to 2 coins,
                // randomKunai is always 0 (a kunai always drops) and a heart drops half the time.
                int randomCoinCount = Random.Range(0, 3);
                int randomKunai = Random.Range(0, 1);
                int randomHeart = Random.Range(0, 2);
                for (int i = 0; i < randomCoinCount; i++)
                {
                    CreateCoins();
                }

                if (randomKunai == 0)
                {
                    CreateKunai();
                }
                if (randomHeart == 0)
                {
                    CreateHeart();
                }

            }

            if ((Time.time - DyingTime >= DiedTime) && isDied)
            {
                Destroy(Archer);

            }
            // lastShootTime starts at 0, so the first arrow fires as soon as the archer is active
            // and Time.time exceeds ShootTime; after that it fires once per ShootTime.
            if (Time.time - lastShootTime >= ShootTime && !isDied)
            {
                lastShootTime = Time.time;
                ArrowShoot();

                // Arms a delayed second arrow. With the defaults, a first arrow at t=10 schedules
                // the second for t≥11.6667, and the next first arrow is due at t≥11.66667, so the
                // two land on nearly the same frame.
                SndShootTime = Time.time;
                canSndShoot = true;
            }

            if (canSndShoot)
            {
                if (Time.time - SndShootTime >= SndShootPeriod)
                {
                    SArrowShoot();
                    canSndShoot = false;
                }
            }
        }

    }
    void ArrowShoot()
    {
        Instantiate(LArrow, ArrowRespawn.position, Quaternion.Euler(0, 0, z));
    }

    void SArrowShoot()
    {
        Instantiate(SndLArrow, ArrowRespawn.position, Quaternion.Euler(0, 0, z));
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Kunai")
        {
            // No lower bound is applied here; hp can go below zero, which still satisfies the hp
            // <= 0 test in Update.
            hp -= PlayerCTRL.Damage;
        }
    }
    void CreateCoins()
    {
        int randomx = Random.Range(0, 4);
        Vector3 pos = Archer.transform.position + new Vector3(randomx, 0, 0);

        Instantiate(coins, pos, Quaternion.identity);

    }
    void CreateKunai()
    {
        int randomx = Random.Range(0, 4);
        Vector3 pos = Archer.transform.position + new Vector3(randomx, 0, 0);
        Instantiate(kunai, pos, Quaternion.identity);
    }
    void CreateHeart()
    {
        int HeartRange = Random.Range(0, 2);
        Vector3 pos = Archer.transform.position + new Vector3(HeartRange, 0, 0);
        Instantiate(heart, pos, Quaternion.identity);
    }

}
