/*
 * Controls an archer enemy that, while the player is within 45 units horizontally, fires paired
 * arrows on timers, loses health from Kunai-tagged triggers and, at zero health, plays a death
 * animation, drops random pickups and is destroyed after a delay. Update drives all of this from
 * Time.time stamps, and leaving range resets the shot timers and pauses firing and health-bar
 * updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class Archer2CTRL : MonoBehaviour
{
    public GameObject coins; //Fixed coin
    public GameObject kunai; //Fixed Kunai
    public GameObject Arrow; //Arrow before shooting the left player
    public GameObject SndArrow; //Arrow before shooting the left player
    public GameObject Archer; //Archer body
    public GameObject heart;
    Animator anim;
    public Transform ArrowRespawn; //Create Arrow
    float lastShootTime;//Launch time recorder
    float SndShootTime;
    public Slider HpAr;
    /// <summary>
    /// Starting hit points; Start copies this into the slider's maximum before any damage lands.
    /// </summary>
    int hp = 200;//Archer hit points
    private float DyingTime;
    public float DiedTime;
    public bool isDied;
    /// <summary>
    /// Seconds between main shots; each main shot also schedules the second arrow.
    /// </summary>
    public float ShootTime=1.66667f;//Shooting time interval
    public float SndShootPeriod=1.6666666f;
    public bool canSndShoot;
    public bool alive;
    public int z;

    // Start is called before the first frame update
    void Start()
    {
        anim=GetComponent<Animator>();
        HpAr.maxValue = hp;
    }

    // Update is called once per frame
    void Update()
    {
        //Judge distance
     if(Archer.transform.position.x - PlayerCTRL.player.transform.position.x <=45 && Archer.transform.position.x - PlayerCTRL.player.transform.position.x >= -45)
        {
            // Reached whenever the archer is at most 45 units from the player, on either side.
            alive = true;
            anim.SetBool("isAttacked", true);
        }        
     else if(Archer.transform.position.x - PlayerCTRL.player.transform.position.x > 45  || Archer.transform.position.x - PlayerCTRL.player.transform.position.x < -45)
        {
            // Zeroing the stamps lets the next in-range frame fire at once, provided Time.time
            // already exceeds ShootTime.
            lastShootTime = 0;
            SndShootTime = 0;
            alive = false;
            anim.SetBool("isAttacked", false);
        }

     if(alive)
        {
            HpAr.value = hp;
            // isDied lets this block run once, so loot and the death stamp are set a single time.
            if (hp <= 0&&!isDied)
            {
                PlayerCTRL.archDied = true;
                isDied = true;
                if (isDied)
                {
                    DyingTime=Time.time;
                }
                anim.SetBool("isDied", true); //Death animation
                // Integer Range excludes its maximum: 0 to 2 coins, a kunai value of only 0, and a
                // heart value of 0 or 1, so a heart drops half the time.
                int randomCoinCount=Random.Range(0,3);//Number of random coins
                int randomKunai = Random.Range(0, 1);//Random knife number
                int randomHeart=Random.Range(0, 2);
                //Drop props randomly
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

            // Destruction waits DiedTime seconds after the death stamp, and this check runs only
            // while the player stays in range.
            if (Time.time-DyingTime>=DiedTime &&isDied)
                Destroy(Archer);
            if (Time.time - lastShootTime >= ShootTime && !isDied)
            {
                lastShootTime = Time.time;
                ArrowShoot();
                SndShootTime = Time.time;
                canSndShoot = true;
            }

            // Runs after the main-shot block; if that block fired this frame it has just reset
            // SndShootTime, so this test fails until a later frame.
            if (canSndShoot && Time.time - SndShootTime >= SndShootPeriod)
            {
                SArrowShoot();
                canSndShoot = false;
            }

        }

    }

    private void ArrowShoot()
    {

        // Both arrow prefabs spawn at ArrowRespawn, rotated z degrees about the Z axis.
        Instantiate(Arrow, ArrowRespawn.position, Quaternion.Euler(0, 0, z));

    }
    private void SArrowShoot()
    {

        Instantiate(SndArrow, ArrowRespawn.position, Quaternion.Euler(0, 0, z));

    }

    //Hit archers to reduce health
    private void OnTriggerEnter2D(Collider2D collision)
    {
       
        if (collision.tag == "Kunai")
        {
           // hp has no lower bound and can go below zero; the death check uses <= 0.
           hp -= PlayerCTRL.Damage;
        }
    }
    private void CreateCoins()
    {

        // Offsets the drop 0 to 3 units along x, never to the left.
        int randomx = Random.Range(0, 4);
        Vector3 pos = new Vector3(Archer.transform.position.x + randomx, Archer.transform.position.y, Archer.transform.position.z);
        Instantiate(coins, pos, Quaternion.identity);
    }

    private void CreateKunai()
    {

        int randomx = Random.Range(0, 4);
        Vector3 pos = new Vector3(Archer.transform.position.x + randomx, Archer.transform.position.y, Archer.transform.position.z);
        Instantiate(kunai, pos, Quaternion.identity);

    }

    private void CreateHeart()
    {
        // Hearts land 0 or 1 unit to the right.
        int randomx = Random.Range(0, 2);
        Vector3 pos = new Vector3(Archer.transform.position.x +randomx, Archer.transform.position.y, Archer.transform.position.z);
        Instantiate(heart, pos, Quaternion.identity);
    }
}
