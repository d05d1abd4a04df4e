/*
 * Controls the player: movement from arrow keys or on-screen buttons, jumping and double jumping,
 * and throwing kunai. It also handles health with a red invulnerability window after hits, pickups
 * and finishing a level. Start loads saved coins, level, hp, speed, damage and sound settings from
 * PlayerPrefs, and Update polls input and timers each frame. The collision and trigger handlers
 * apply damage and pickups. Enemy scripts read the static player and Damage, and set the static
 * death flags that Update turns into one sound each.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCTRL : MonoBehaviour
{
    public static int speed = 20;
    public float jump = 750;
    public float DieAnimTime = 2;
    public float ThrowingAnimTime = 1;
    public bool isFacingRight = true;
    public bool isGrounded = true;
    public bool canDoubleJump = true;
    public bool canJump = true;
    public static int hp = 100;
    public bool canGetHit = true;
    public float RedTime = 2f;
    Renderer PlayerRenderer;
    Color StColor = Color.white;
    Color HitColor = Color.red;
    public static int level = 1;
    Animator anim;
    /// <summary>
    /// Static so enemy scripts can read the player's position for their range checks; set in Start.
    /// </summary>
    public static Rigidbody2D player;
    public GameObject ninja;
    public GameObject fireR;
    public GameObject fireL;
    public Transform fireSpawn;
    public Transform respawn;
    public Slider HPInd;
    float YPos;
    /// <summary>
    /// Compared with level when the end Wall is reached; a new level is unlocked only when they
    /// match.
    /// </summary>
    public static int i;
    public int j;
    public float jumpTime;
    float LastJump;
    float DieTime;
    float ThrowTime;
    float ChangeTime;
    public static bool isDied;

    AudioSource PlayerSounds;
    public AudioClip NinjaDie;
    public AudioClip ArShot;
    public AudioClip DarkKunai;
    public AudioClip KunaiThrow;
    public AudioClip GetInjure;
    public AudioClip FemaleDie;
    public AudioClip ArcherDie;
    public AudioClip DarkNinjaDie;
    public AudioClip CoinTake;


    public bool isFired;
    float AttackPeriod;
    public static bool moveRight;
    public static bool moveLeft;
    public bool isReded;
    public bool haveEnded;
    /// <summary>
    /// Static and read by the enemy scripts' kunai hit handlers; the default 25 takes a 200-hp
    /// enemy down in eight hits.
    /// </summary>
    public static int Damage = 25;
    public static bool femaleDied;
    public static bool archDied;
    public static bool ninDied;
    public static int SpeedLevel = 1;
    void Start()
    {

        player = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        anim.SetBool("IsWalked", false);
        PlayerRenderer = GetComponent<Renderer>();
        HPInd.maxValue = hp;
        YPos = player.transform.position.y;
        print(hp);

        CoinQuantiy.CoinsQuant = PlayerPrefs.GetInt("Coins");
        if (PlayerPrefs.HasKey("Levels"))
        {
            level = PlayerPrefs.GetInt("Levels");
        }
        // A saved hp of 0 counts as missing; in that case the current hp is written to the key and
        // read back.
        if (PlayerPrefs.HasKey("Hp") && PlayerPrefs.GetInt("Hp") != 0)
        {

            hp = PlayerPrefs.GetInt("Hp");
           
        }
        else
        {
            PlayerPrefs.SetInt("Hp", hp);
            hp = PlayerPrefs.GetInt("Hp");
        }
        if (PlayerPrefs.HasKey("Speed"))
        {
            speed = PlayerPrefs.GetInt("Speed");
            print(speed+"FSDFSSFD");
        }

        if(PlayerPrefs.HasKey("Damage"))
        {
            Damage = PlayerPrefs.GetInt("Damage");

        }


        PlayerSounds = GetComponent<AudioSource>();
        // Anything but the exact string "false", including an unset key, leaves effects audible.
        if (PlayerPrefs.GetString("Sfx") != "false")
        {
            PlayerSounds.volume = 1;
        }
        else
        {
            PlayerSounds.volume = 0;

        }

    }
    public void MoveRight()
    {
        player.transform.position += Vector3.right * speed * Time.deltaTime;
        if (isGrounded)
        {
            anim.SetBool("IsWalked", true);
        }


        if (!isFacingRight && !Panel.isPaused)
        {
            Flip();

        }
    }
    public void MoveLeft()
    {
        player.transform.position += Vector3.left * speed * Time.deltaTime;
        if (isGrounded)
        {
            anim.SetBool("IsWalked", true);
        }
        if (isFacingRight && !Panel.isPaused)
        {
            Flip();
        }
    }

    void Update()
    {
        float moveVal = Input.GetAxis("Horizontal");

        // Clamped before being published so the HP display and slider never get a negative value.
        if (hp < 0)
        {
            hp = 0;
        }
        HP.HpQuantity = hp;

        HPInd.value = hp;
        // Clears IsWalked on each grounded frame; MoveRight or MoveLeft later in the same frame
        // set it again, so the walk animation stays on only while moving.
        if (isGrounded)
        {
            anim.SetBool("IsGrounded", true);
            anim.SetBool("IsWalked", false);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space clears every saved preference and resets hp to 100.
            PlayerPrefs.DeleteAll();
            hp = 100;
        }


        if(moveRight)
        {
            MoveRight();
        }
        else if(moveLeft)
        {
            MoveLeft();
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            MoveRight();
        }


        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            MoveLeft();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) && isGrounded)
        {
            Jump();
            LastJump = Time.time;
        }
        // Jump has just set isGrounded false and LastJump equals Time.time, so this test can pass
        // on the same frame only when jumpTime is 0 or less. Zeroing vertical velocity makes the
        // second jump's height independent of the current fall or rise speed.
        if (Input.GetKeyDown(KeyCode.UpArrow) && !isGrounded && canDoubleJump  && Time.time - LastJump >= jumpTime)
        {
            player.velocity = new Vector2(player.velocity.x, 0);
            Jump();
            canDoubleJump = false;
            LastJump = Time.time;
        }

        if (Input.GetKeyDown(KeyCode.S) && KunaiQuantity.KunaiQuant > 0)
        {
            Fire();
        }
        // While isDied stays set, this fires every DieAnimTime seconds, each time raising isLost
        // for Panel again.
        if (isDied && (Time.time - DieTime >= DieAnimTime))
        {
            DieTime = Time.time;
            Panel.isLost = true;
            anim.SetBool("IsDied", false);

        }

        // Requires isGrounded, so a player whose hp reaches 0 in the air dies only on landing.
        if (hp <= 0 && !isDied && isGrounded)
        {
            PlayerSounds.PlayOneShot(NinjaDie);
            Die();


        }

        // GetHit clears canGetHit; this records the start of the red window on the next frame, and
        // after RedTime seconds (2 by default) the next block restores the color and hittability.
        if (canGetHit == false && !isReded)
        {
            isReded = true;
            ChangeTime = Time.time;
        }
        if ((Time.time - ChangeTime >= RedTime) && canGetHit == false && isReded)
        {
            isReded = false;
            canGetHit = true;
            PlayerRenderer.material.color = StColor;
        }

        // After the End trigger, the player keeps walking right until the Wall collision completes
        // the level.
        if(haveEnded)
        {
            MoveRight();
        }


        if(isFired)
        {
            if(Time.time - AttackPeriod>= 0.6666667f)
            {
                anim.SetBool("isAttacked", false);
                isFired = false;
            }
            
        }

        // Enemy scripts set these static flags on death; each is played once here and then
        // cleared.
        if(femaleDied)
        {
            PlayerSounds.PlayOneShot(FemaleDie);
            femaleDied = false;
        }
        if(archDied)
        {
            PlayerSounds.PlayOneShot(ArcherDie);
            archDied = false;
            
        }
        if(ninDied)
        {
            PlayerSounds.PlayOneShot(DarkNinjaDie);
            ninDied = false;

        }



    }
    void Flip()
    {
        isFacingRight = !isFacingRight;
        player.transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            isGrounded = true;
            anim.SetBool("IsGrounded", true);
            canJump = true;
        }

        // Spikes also count as ground so the player can jump off them; damage applies only outside
        // the invulnerability window.
        if (collision.gameObject.tag == "Spikes" && canGetHit == true)
        {
            isGrounded = true;
            canJump = true;
            hp -= 40;
            GetHit();
        }
        if (collision.gameObject.tag == "SuperSpikes" && canGetHit == true)
        {
            isGrounded = true;
            GetHit();
            hp = 0;
        }



        // Each tag needs its listed component on the colliding object; Enemy needs either archer's.
        // A dead enemy deals no contact damage.
        if (((collision.gameObject.tag == "EnemyZombie") && canGetHit == true && !collision.gameObject.GetComponent<ZombieCTRL>().isDied) ||
            (((collision.gameObject.tag == "EnemyArcherLeft") && canGetHit == true && !collision.gameObject.GetComponent<ShootArch>().isDied) ||
            (((collision.gameObject.tag == "EnemyArcherRight") && canGetHit == true && !collision.gameObject.GetComponent<ShootArchRight>().isDied) ||
            (((collision.gameObject.tag == "MZombie") && canGetHit == true && !collision.gameObject.GetComponent<MZombieCTRL>().isDied) ||
            (((collision.gameObject.tag == "EnemyNinja") && canGetHit == true && !collision.gameObject.GetComponent<NinjaEnemyCTRL>().isDied) ||
            (((collision.gameObject.tag == "EnemyArcher2Left") && canGetHit == true && !collision.gameObject.GetComponent<LeftArcherCtrl>().isDied) ||
            (((collision.gameObject.tag == "EnemyArcher2Right") && canGetHit == true && !collision.gameObject.GetComponent<Archer2CTRL>().isDied) ||
            (((collision.gameObject.tag == "Enemy") && canGetHit == true && collision.gameObject.GetComponent<ShootArch>() != null && !collision.gameObject.GetComponent<ShootArch>().isDied) ||
                        ((collision.gameObject.tag == "Enemy") && canGetHit == true && collision.gameObject.GetComponent<ShootArchRight>() != null && !collision.gameObject.GetComponent<ShootArchRight>().isDied)))))))))
        {
            // GetHit runs before the 20 damage, so the hp it logs is the value before this hit.
            GetHit();
            
            hp -= 20;
            
        }

        if(collision.gameObject.tag == "GoldCoin")
        {
            PlayerSounds.PlayOneShot(CoinTake);

            CoinQuantiy.CoinsQuant += 10;

        }

        if(collision.gameObject.tag == "KunaiGet")
        {
            KunaiQuantity.KunaiQuant += 10;
        }

        // No upper limit is applied here, so hp can exceed the slider maximum set in Start.
        if(collision.gameObject.tag == "Heart")
        {
            hp += 25;
        }

        if(collision.gameObject.tag=="Wall")
        {
            if(haveEnded)
            {
                print(31312);
                // When i equals level, level rises by one and is saved; otherwise only the win
                // panel is shown.
                if(i == level)
                {
                    level++;
                    
                    PlayerPrefs.SetInt("Levels", level);
                    PlayerPrefs.Save();
                }
                Panel.isWon = true;
            }
                


        }

    }

    void Jump()
    {
        // Adds an upward force of jump (750 by default) and re-arms the double jump for the next
        // airborne press.
        player.AddForce(new Vector2(0, jump));
        isGrounded = false;
        anim.SetBool("IsGrounded", false);
        canDoubleJump = true;
    }
    /// <summary>
    /// Each call jumps while canJump holds; j counts calls and every second one clears canJump. For
    /// example, j=1 jumps, and j=2 jumps and then blocks, until a Ground collision sets canJump
    /// again.
    /// </summary>
    public void DoubleJump()
    {
        if (canJump)
        {
            player.velocity = new Vector2(player.velocity.x, 0);
            Jump();
            j++;
            if (j % 2 == 0 && j != 0)
            {
                canJump = false;
            }
        }
    }
    public void Fire()
    {
        if (KunaiQuantity.KunaiQuant > 0)
        {
            // Picks the prefab and rotation by facing: fireR at -90 degrees when facing right,
            // fireL at 90 when facing left.
            if (isFacingRight)
            {
                Instantiate(fireR, fireSpawn.position, Quaternion.Euler(0, 0, -90));

            }

            else if (!isFacingRight)
            {
                Instantiate(fireL, fireSpawn.position, Quaternion.Euler(0, 0, 90));
            }
            PlayerSounds.PlayOneShot(KunaiThrow);

            AttackPeriod = Time.time;
            isFired = true;
            anim.SetBool("isAttacked", true);
            KunaiQuantity.KunaiQuant--;


        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Each arrow or enemy kunai tag below is ignored during the invulnerability window.
        if (collision.tag == "Arrow1"&& canGetHit == true)
        {

            PlayerSounds.PlayOneShot(ArShot);
            hp -= 25;
            GetHit();
        }
        // Arrow2 deals damage without calling GetHit, so it starts no red window and repeated
        // Arrow2 hits all land.
        if (collision.tag == "Arrow2" && canGetHit == true)
        {

            PlayerSounds.PlayOneShot(ArShot);
            hp -= 25;

        }
        if (collision.tag == "SndArrow2" && canGetHit == true)
        {
            PlayerSounds.PlayOneShot(ArShot);
            hp -= 25;
            GetHit();
        }
        // Stops the camera, starts the auto-walk toward the Wall, and saves coins, level and i.
        if (collision.tag == "End")
        {
            CameraMove.canMove = false;
            haveEnded = true;
            PlayerPrefs.SetInt("Coins", CoinQuantiy.CoinsQuant);
            PlayerPrefs.SetInt("Levels", level);
            PlayerPrefs.SetInt("i", i);
            PlayerPrefs.Save();


        }

        if(collision.tag == "DarkKunai"&& canGetHit == true)
        {
            PlayerSounds.PlayOneShot(DarkKunai);
            hp -= 35;
            GetHit();
        }
    }
    void Die()
    {
        anim.SetBool("IsDied", true);
        isDied = true;
        print("Died");
        DieTime = Time.time;
        // speed is static, so zero stops MoveRight and MoveLeft until Start loads a saved Speed.
        speed = 0;
    }
    public void OnPointerDownRight()
    {
        // The pointer handlers only set static flags; Update does the moving while a flag is held.
        moveRight = true;
    }
    public void OnPointerUpRight()
    {
        moveRight = false;
    }
    public void OnPointerDownLeft()
    {
        moveLeft = true;
    }
    public void OnPointerUpLeft()
    {
        moveLeft = false;
    }
    void GetHit()
    {
        PlayerRenderer.material.color = HitColor;
        print("GotHit");
        print(hp);
        canGetHit = false;


        PlayerSounds.PlayOneShot(GetInjure);
    }
}
