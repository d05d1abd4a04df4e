/*
 * Drives the player through scripted input, touches and triggers, then checks its motion, jumps,
 * kunai throws, damage, pickups, death, level saves and sounds. Each test first runs at least one
 * frame before acting, so the scene has started and loaded its saves. Hit points, kunai, coins,
 * level and death live in static fields, so the tests read and set them on the types rather than
 * on the player instance. Sounds are checked by counting named clips on the ninja's AudioSource.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : NewRun
{
    readonly PlayerCTRL player;
    readonly GameObject ninja;

    public PlayerTests()
    {
        player = Scene.Player();
        ninja = player.gameObject;
    }

    /// <summary>
    /// Counts how many recorded plays on the ninja's AudioSource carry the given clip name, so a
    /// test can tell a sound played exactly once.
    /// </summary>
    int Played(string clip)
    {
        return ninja.GetComponent<AudioSource>().played.Count(played => played.name == clip);
    }

    [Fact]
    public void WalksBothWaysWithKeysAndButtonsFacingTheWayItGoes()
    {
        Input.Hold(KeyCode.LeftArrow, true);
        Scene.Run(0.5f);
        Input.Hold(KeyCode.LeftArrow, false);
        // Half a second of holding left moves the player to -10, a speed of 20 units per second.
        Assert.Equal(-10, ninja.transform.position.x, 3);
        Assert.False(player.isFacingRight);
        Assert.Equal(-1, ninja.transform.localScale.x);

        // Starting from -10, one second of the right button at 20 per second reaches 10; the extra
        // second after release must add nothing, so the player stops when the button is let go.
        player.OnPointerDownRight();
        Scene.Run(1);
        player.OnPointerUpRight();
        Scene.Run(1);
        Assert.Equal(10, ninja.transform.position.x, 3);
        Assert.True(player.isFacingRight);
        Assert.Equal(1, ninja.transform.localScale.x);
    }

    [Fact]
    public void JumpsFromTheGroundAndOnceMoreInTheAirAfterJumpTime()
    {
        Rigidbody2D body = ninja.GetComponent<Rigidbody2D>();
        Scene.Run(Scene.Frame);
        Input.Press(KeyCode.UpArrow);
        Scene.Run(Scene.Frame);
        Assert.False(player.isGrounded);
        Assert.Equal(15, body.velocity.y, 3);

        // A second press right after the first jump leaves the forced -5 velocity alone, so no air
        // jump is allowed yet.
        body.velocity = new Vector2(0, -5);
        Input.Press(KeyCode.UpArrow);
        Scene.Run(Scene.Frame);
        Assert.Equal(-5, body.velocity.y);
        // After 0.2 seconds a press gives 15 again, the one air jump; a third press must leave -5
        // unchanged.
        Scene.Run(0.2f);
        Input.Press(KeyCode.UpArrow);
        Scene.Run(Scene.Frame);
        Assert.Equal(15, body.velocity.y, 3);
        body.velocity = new Vector2(0, -5);
        Input.Press(KeyCode.UpArrow);
        Scene.Run(0.3f);
        Assert.Equal(-5, body.velocity.y);

        Scene.Touch(ninja, Scene.Thing("Ground"));
        Assert.True(player.isGrounded);
    }

    [Fact]
    public void TheTouchJumpLocksAfterTwoUntilGroundContact()
    {
        Rigidbody2D body = ninja.GetComponent<Rigidbody2D>();
        Scene.Run(Scene.Frame);
        // The first call jumps from the ground, the second gives the air jump at 15, and the third
        // must do nothing until the ground is touched again.
        player.DoubleJump();
        body.velocity = new Vector2(0, -5);
        player.DoubleJump();
        Assert.Equal(15, body.velocity.y, 3);
        body.velocity = new Vector2(0, -5);
        player.DoubleJump();
        Assert.Equal(-5, body.velocity.y);

        Scene.Touch(ninja, Scene.Thing("Ground"));
        player.DoubleJump();
        Assert.Equal(15, body.velocity.y, 3);
    }

    [Fact]
    public void ThrowsAKunaiTheWayItFacesWhileAnyAreLeft()
    {
        Probe.On(player.fireR);
        Probe.On(player.fireL);
        // Two kunai are enough for both throws and should leave the count at zero.
        KunaiQuantity.KunaiQuant = 2;
        Scene.Run(Scene.Frame);
        Input.Press(KeyCode.S);
        Scene.Run(Scene.Frame);
        Assert.True(ninja.GetComponent<Animator>().GetBool("isAttacked"));
        Input.Hold(KeyCode.LeftArrow, true);
        Scene.Run(Scene.Frame);
        player.Fire();
        Input.Press(KeyCode.S);
        Scene.Run(Scene.Frame);
        player.Fire();
        Scene.Run(1);

        Assert.Equal(0, KunaiQuantity.KunaiQuant);
        // Copies are expected in throw order: -90 about z while facing right, then 90 after
        // turning left.
        Assert.Equal(new[] { Quaternion.Euler(0, 0, -90), Quaternion.Euler(0, 0, 90) }, Probe.Copies("Kunai").Select(kunai => kunai.transform.rotation));
        Assert.Equal(2, Played("KunaiThrow"));
        Assert.False(ninja.GetComponent<Animator>().GetBool("isAttacked"));
    }

    [Theory]
    [InlineData("Arrow1", false, 75, true)]
    [InlineData("SndArrow2", false, 75, true)]
    [InlineData("Arrow2", false, 75, false)]
    [InlineData("DarkKunai", false, 65, true)]
    [InlineData("Spikes", true, 60, true)]
    [InlineData("SuperSpikes", true, 0, true)]
    public void EachHitCostsItsAmountAndShowsOnTheSliderAndHud(string tag, bool isCollision, int hp, bool flashes)
    {
        Text hud = Scene.Hud<HP>();
        Scene.Run(Scene.Frame);
        // Spikes rows arrive as collisions with a scene object; the other rows arrive as triggers
        // by tag.
        if (isCollision)
        {
            Scene.Touch(ninja, Scene.Thing(tag));
        }
        else
        {
            Scene.Trigger(ninja, tag);
        }
        Scene.Run(Scene.Frame);

        Assert.Equal(hp, PlayerCTRL.hp);
        Assert.Equal(hp, player.HPInd.value);
        Assert.Equal(hp.ToString(), hud.text);
        Assert.Equal(flashes ? Color.red : Color.white, ninja.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void NoHitHurtsUntilRedTimeHasPassed()
    {
        Scene.Run(Scene.Frame);
        Scene.Trigger(ninja, "Arrow1");
        Scene.Run(Scene.Frame);
        Scene.Trigger(ninja, "DarkKunai");
        Scene.Touch(ninja, Scene.Thing("Spikes"));
        // Starting from 100, only the first hit costs 25; the kunai and spikes inside the 1.9
        // seconds of red time are ignored.
        Scene.Run(1.9f);
        Assert.Equal(75, PlayerCTRL.hp);
        Assert.Equal(Color.red, ninja.GetComponent<Renderer>().material.color);

        // By 2.1 seconds the red has worn off, so the next arrow brings 75 down to 50.
        Scene.Run(0.2f);
        Assert.Equal(Color.white, ninja.GetComponent<Renderer>().material.color);
        Scene.Trigger(ninja, "Arrow1");
        Assert.Equal(50, PlayerCTRL.hp);
    }

    [Theory]
    [InlineData("EnemyZombie", typeof(ZombieCTRL))]
    [InlineData("EnemyArcherLeft", typeof(ShootArch))]
    [InlineData("EnemyArcherRight", typeof(ShootArchRight))]
    [InlineData("MZombie", typeof(MZombieCTRL))]
    [InlineData("EnemyNinja", typeof(NinjaEnemyCTRL))]
    [InlineData("EnemyArcher2Left", typeof(LeftArcherCtrl))]
    [InlineData("EnemyArcher2Right", typeof(Archer2CTRL))]
    [InlineData("Enemy", typeof(ShootArch))]
    [InlineData("Enemy", typeof(ShootArchRight))]
    public void ALiveEnemysContactCosts20AndADeadOnesNothing(string tag, Type script)
    {
        // dynamic lets one line set isDied on whichever script type the row supplies.
        dynamic enemy = Enemy(script, tag, 100);
        Scene.Run(Scene.Frame);
        Scene.Touch(ninja, enemy.gameObject);
        Assert.Equal(80, PlayerCTRL.hp);

        // Waiting past the red time means a second live hit would count, so an unchanged 80 shows
        // the dead enemy is what costs nothing.
        Scene.Run(2.1f);
        enemy.isDied = true;
        Scene.Touch(ninja, enemy.gameObject);
        Assert.Equal(80, PlayerCTRL.hp);
        Assert.True(player.canGetHit);
    }

    [Fact]
    public void PicksUpCoinsKunaiAndHearts()
    {
        Scene.Run(Scene.Frame);
        // A heart brings 50 up to 75, and the coin and kunai pickups each add 10.
        PlayerCTRL.hp = 50;
        Scene.Touch(ninja, Scene.Thing("GoldCoin"));
        Scene.Touch(ninja, Scene.Thing("KunaiGet"));
        Scene.Touch(ninja, Scene.Thing("Heart"));

        Assert.Equal(10, CoinQuantiy.CoinsQuant);
        Assert.Equal(10, KunaiQuantity.KunaiQuant);
        Assert.Equal(75, PlayerCTRL.hp);
        Assert.Equal(1, Played("CoinTake"));
    }

    [Fact]
    public void DiesOnLandingAndTheLosePanelStopsTimeAfterDieAnimTime()
    {
        Panel panel = Scene.Panels();
        Scene.Run(Scene.Frame);
        Input.Press(KeyCode.UpArrow);
        Scene.Run(Scene.Frame);
        PlayerCTRL.hp = 10;
        Scene.Trigger(ninja, "DarkKunai");
        // The kunai takes the last 10 hit points while the player is in the air, yet death waits
        // for landing.
        Scene.Run(0.5f);
        Assert.Equal(0, PlayerCTRL.hp);
        Assert.False(PlayerCTRL.isDied);

        Scene.Touch(ninja, Scene.Thing("Ground"));
        Scene.Run(Scene.Frame);
        Assert.True(PlayerCTRL.isDied);
        Assert.Equal(0, PlayerCTRL.speed);
        Assert.Equal(1, Played("NinjaDie"));
        // The lose panel must still be hidden at 1.9 seconds and shown by 2.1, then time stops.
        Scene.Run(1.9f);
        Assert.False(panel.lose.activeSelf);
        Scene.Run(0.2f);
        Assert.True(panel.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheEndSavesAndWalksOnAndTheWallUnlocksTheNextLevel()
    {
        Panel panel = Scene.Panels();
        PlayerCTRL.i = 1;
        Scene.Run(Scene.Frame);
        CoinQuantiy.CoinsQuant = 30;
        Scene.Trigger(ninja, "End");
        // The end trigger stops the camera at once and saves coins, level and i in the same step.
        Assert.False(CameraMove.canMove);
        Assert.Equal((30, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("i")));

        Scene.Run(1);
        // With no key held the player still walks 20 units in the second after the end.
        Assert.Equal(20, ninja.transform.position.x, 3);
        Scene.Touch(ninja, Scene.Thing("Wall"));
        Scene.Run(Scene.Frame);
        Assert.Equal(2, PlayerCTRL.level);
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
        Assert.True(panel.win.activeSelf);
    }

    [Fact]
    public void OnlyTheWallAfterTheEndOfTheNewestLevelUnlocksAnother()
    {
        // Saved levels start at 3 and must stay 3: touching the wall before the end must not win,
        // and winning after the end must not raise the level.
        PlayerPrefs.SetInt("Levels", 3);
        PlayerCTRL.i = 1;
        Scene.Run(Scene.Frame);
        Scene.Touch(ninja, Scene.Thing("Wall"));
        Assert.False(Panel.isWon);

        Scene.Trigger(ninja, "End");
        Scene.Touch(ninja, Scene.Thing("Wall"));
        Assert.True(Panel.isWon);
        Assert.Equal(3, PlayerCTRL.level);
        Assert.Equal(3, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void StartLoadsTheSavesAndSpaceErasesThem()
    {
        PlayerPrefs.SetInt("Coins", 50);
        PlayerPrefs.SetInt("Levels", 3);
        PlayerPrefs.SetInt("Hp", 60);
        PlayerPrefs.SetInt("Speed", 30);
        PlayerPrefs.SetInt("Damage", 40);
        // The string "false" must turn the player's sound down to zero volume.
        PlayerPrefs.SetString("Sfx", "false");
        Scene.Run(Scene.Frame);
        Assert.Equal((50, 3, 60, 30, 40), (CoinQuantiy.CoinsQuant, PlayerCTRL.level, PlayerCTRL.hp, PlayerCTRL.speed, PlayerCTRL.Damage));
        Assert.Equal(0, ninja.GetComponent<AudioSource>().volume);

        // Space must delete the saved coins and reset hit points to 100 in the same frame.
        Input.Press(KeyCode.Space);
        Scene.Run(Scene.Frame);
        Assert.False(PlayerPrefs.HasKey("Coins"));
        Assert.Equal(100, PlayerCTRL.hp);
    }

    [Fact]
    public void EachEnemysDeathSoundPlaysOnce()
    {
        GameObject[] enemies =
        {
            Enemy(typeof(ZombieCTRL), "EnemyZombie", 30).gameObject,
            Enemy(typeof(ShootArch), "EnemyArcherLeft", 30).gameObject,
            Enemy(typeof(NinjaEnemyCTRL), "EnemyNinja", 30).gameObject,
        };
        Scene.Run(Scene.Frame);
        // Eight rounds of kunai hits, 0.1 seconds apart, keep hitting each enemy after it should
        // be dead, so a repeated death sound would show up in the counts.
        for (int hit = 0; hit < 8; hit++)
        {
            foreach (GameObject enemy in enemies)
            {
                Scene.Trigger(enemy, "Kunai");
            }
            Scene.Run(0.1f);
        }

        Assert.Equal((1, 1, 1), (Played("FemaleDie"), Played("ArcherDie"), Played("DarkNinjaDie")));
    }
}
