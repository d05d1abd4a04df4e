/*
 * Checks the enemy scripts against a player standing at x 0. Each test builds an enemy through
 * NewRun.Enemy, which puts a Probe on every object the enemy shoots or drops. It then runs frames
 * and counts the copies the Probe lists by tag. Enemies are held as dynamic so that one test body
 * serves several script types, and every field it reads must exist on each of them.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : NewRun
{
    readonly PlayerCTRL player;

    /// <summary>
    /// This runs after NewRun has cleared the scene, so each test gets a fresh player at the
    /// default position 0.
    /// </summary>
    public EnemyTests()
    {
        player = Scene.Player();
    }

    /// <summary>
    /// It lands one Kunai hit per frame so the enemy's Update runs between hits, and it returns
    /// only once isDied is set.
    /// </summary>
    static void KunaiUntilDead(dynamic enemy)
    {
        while (!enemy.isDied)
        {
            Scene.Trigger(enemy.gameObject, "Kunai");
            Scene.Run(Scene.Frame);
        }
    }

    /// <summary>
    /// The body's scripts still run, and after the seconds given no more: it has left the scene.
    /// </summary>
    static void AssertRemovedAfter(Probe body, float seconds)
    {
        int frames = body.frames;
        Scene.Run(seconds);
        // A higher count proves the body was still running during those seconds.
        Assert.True(body.frames > frames);
        frames = body.frames;
        // A further second with no new frames shows that Engine.Step has dropped the body from the
        // scene.
        Scene.Run(1);
        Assert.Equal(frames, body.frames);
    }

    [Theory]
    [InlineData(typeof(ShootArch), 90)]
    [InlineData(typeof(ShootArchRight), -90)]
    public void AnArcherShootsInRangeAndDiesToKunaiDroppingLootOnce(Type script, float turn)
    {
        // At x 40 the archer is within 45 of the player, so it wakes and shoots.
        dynamic archer = Enemy(script, "EnemyArcherLeft", 40);
        archer.DiedTime = 1f;
        Probe body = Probe.On(archer.gameObject);
        Scene.Run(3.4f);
        Assert.True(archer.alive);
        Assert.Equal(2, Probe.Copies("Arrow1").Length);
        // The second arrow's rotation carries the turn given for each script: 90 for ShootArch and
        // -90 for ShootArchRight.
        Assert.Equal(Quaternion.Euler(0, 0, turn), Probe.Copies("Arrow1")[1].transform.rotation);

        // All three hits land before any frame runs.
        for (int hit = 0; hit < 3; hit++)
        {
            Scene.Trigger(archer.gameObject, "Kunai");
        }
        Scene.Run(0.5f);
        Assert.True(archer.isDied);
        // Coin drops go through Random, so only their range is checked, while the kunai drop is
        // exactly one.
        Assert.InRange(Probe.Copies("GoldCoin").Length, 0, 2);
        Assert.Single(Probe.Copies("KunaiGet"));
        int coins = Probe.Copies("GoldCoin").Length;
        AssertRemovedAfter(body, 1);
        // The counts hold after removal, so loot drops once and no arrow follows death.
        Assert.Equal(coins, Probe.Copies("GoldCoin").Length);
        Assert.Single(Probe.Copies("KunaiGet"));
        Assert.Equal(2, Probe.Copies("Arrow1").Length);
    }

    [Theory]
    [InlineData(typeof(ShootArch), "Arrow1")]
    [InlineData(typeof(ShootArchRight), "Arrow1")]
    [InlineData(typeof(Archer2CTRL), "Arrow2")]
    [InlineData(typeof(LeftArcherCtrl), "Arrow2")]
    [InlineData(typeof(NinjaEnemyCTRL), "DarkKunai")]
    public void AnEnemyBeyond45NeitherWakesNorShootsAndSleepsWhenThePlayerLeavesOnEitherSide(Type script, string shot)
    {
        dynamic enemy = Enemy(script, "Enemy", 50);
        Scene.Run(4);
        Assert.False(enemy.alive);
        Assert.Empty(Probe.Copies(shot));

        // At x 10 the player is 40 from the enemy and wakes it; at -10 the distance is 60 on the
        // other side, and the enemy sleeps again.
        player.transform.position = new Vector3(10, 0, 0);
        Scene.Run(Scene.Frame);
        Assert.True(enemy.alive);
        player.transform.position = new Vector3(-10, 0, 0);
        Scene.Run(Scene.Frame);
        Assert.False(enemy.alive);

        player.transform.position = new Vector3(10, 0, 0);
        Scene.Run(Scene.Frame);
        // The player is woken at 10 and then left 50 away to the right.
        player.transform.position = new Vector3(100, 0, 0);
        Scene.Run(Scene.Frame);
        Assert.False(enemy.alive);
    }

    [Theory]
    [InlineData(typeof(Archer2CTRL))]
    [InlineData(typeof(LeftArcherCtrl))]
    public void A2ArcherShootsVolleysOfTwoAndDropsLootOnce(Type script)
    {
        dynamic archer = Enemy(script, "EnemyArcher2Left", 40);
        // z sets the second arrow's turn, which is checked below.
        archer.z = 90;
        archer.SndShootPeriod = 0.5f;
        // By 1.7 s there is one Arrow2 and no second arrow; 0.6 s later the 0.5 s SndShootPeriod
        // has passed, giving one of each.
        Scene.Run(1.7f);
        Assert.Single(Probe.Copies("Arrow2"));
        Assert.Empty(Probe.Copies("SndArrow2"));
        Scene.Run(0.6f);
        Assert.Single(Probe.Copies("Arrow2"));
        Assert.Single(Probe.Copies("SndArrow2"));
        Assert.Equal(Quaternion.Euler(0, 0, 90), Probe.Copies("SndArrow2")[0].transform.rotation);

        KunaiUntilDead(archer);
        Scene.Run(1);
        Assert.InRange(Probe.Copies("GoldCoin").Length, 0, 2);
        Assert.Single(Probe.Copies("KunaiGet"));
        Assert.InRange(Probe.Copies("Heart").Length, 0, 1);
    }

    [Fact]
    public void TheNinjaThrowsDarkKunaiUntilItDiesAndIsRemoved()
    {
        dynamic ninja = Enemy(typeof(NinjaEnemyCTRL), "EnemyNinja", 30);
        ninja.DiedTime = 1f;
        Probe body = Probe.On(ninja.gameObject);
        Scene.Run(3.4f);
        Assert.Equal(2, Probe.Copies("DarkKunai").Length);
        Assert.Equal(Quaternion.Euler(0, 0, 90), Probe.Copies("DarkKunai")[0].transform.rotation);

        KunaiUntilDead(ninja);
        AssertRemovedAfter(body, 2);
        Assert.Equal(2, Probe.Copies("DarkKunai").Length);
    }

    [Theory]
    [InlineData(typeof(ZombieCTRL))]
    [InlineData(typeof(MZombieCTRL))]
    public void AZombieWalksTurnsAtFlipAndDropsCoinsWhenItDies(Type script)
    {
        dynamic zombie = Enemy(script, "EnemyZombie", 100);
        zombie.DiedTime = 1f;
        Probe body = Probe.On(zombie.gameObject);
        Scene.Run(1);
        // Over one second the zombie moves from 100 to 96, 4 units to the left.
        Assert.Equal(96, zombie.transform.position.x, 3);
        Scene.Trigger(zombie.gameObject, "Flip");
        Scene.Run(1);
        // After Flip it walks back to 100 in one second, with localScale.x mirrored to -1.
        Assert.Equal(100, zombie.transform.position.x, 3);
        Assert.Equal(-1, zombie.transform.localScale.x);

        KunaiUntilDead(zombie);
        AssertRemovedAfter(body, 2);
        int coins = Probe.Copies("GoldCoin").Length;
        Assert.InRange(coins, 1, 2);
        // A Heart is expected only from MZombieCTRL, and only when exactly one coin dropped.
        Assert.Equal(script == typeof(MZombieCTRL) && coins == 1 ? 1 : 0, Probe.Copies("Heart").Length);
    }

    [Fact]
    public void TheMZombieJumpsAtAWall()
    {
        dynamic zombie = Enemy(typeof(MZombieCTRL), "MZombie", 100);
        // One frame runs first so that the script's Start has run before the wall contact.
        Scene.Run(Scene.Frame);
        Scene.Touch(zombie.gameObject, Scene.Thing("Wall"));
        Assert.Equal(3, zombie.GetComponent<Rigidbody2D>().velocity.y, 3);
    }
}
