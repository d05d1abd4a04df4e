/*
 * Checks the screens around play: pause, win and lose panels and time scale, the HUD texts, level
 * colours in the menu, the speed shop and the music and sound switches. The panel and settings
 * scripts react to static flags and saved values on the next frame, so each test changes them and
 * then runs one frame before asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : NewRun
{
    [Fact]
    public void PausingStopsTimeAndTheLoseAndWinPanelsShowFromTheirFlags()
    {
        Panel panel = Scene.Panels();
        Scene.Run(Scene.Frame);
        Assert.False(panel.pause.activeSelf || panel.lose.activeSelf || panel.win.activeSelf);
        Panel.isPaused = true;
        Scene.Run(Scene.Frame);
        Assert.True(panel.pause.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Panel.isPaused = false;
        // Clearing pause and setting won must hide the pause panel, show the win panel and restore
        // time to 1.
        Panel.isWon = true;
        Scene.Run(Scene.Frame);
        Assert.False(panel.pause.activeSelf);
        Assert.True(panel.win.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Lost wins over won: with both flags set, time stops at 0.
        Panel.isLost = true;
        Scene.Run(Scene.Frame);
        Assert.True(panel.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheHudShowsHpCoinsAndKunaiWhileThePlayerWalksRight()
    {
        PlayerPrefs.SetInt("Coins", 30);
        PlayerCTRL player = Scene.Player();
        Text hp = Scene.Hud<HP>();
        Text coins = Scene.Hud<CoinQuantiy>();
        Text kunai = Scene.Hud<KunaiQuantity>();
        Input.Hold(KeyCode.RightArrow, true);
        Scene.Run(1);
        Scene.Touch(player.gameObject, Scene.Thing("KunaiGet"));
        Scene.Run(Scene.Frame);

        // One second of holding right at 20 units per second, plus the frame after the pickup with
        // the key still down, gives 20.4.
        Assert.Equal(20.4, player.transform.position.x, 3);
        Assert.Equal(("100", "30", "10"), (hp.text, coins.text, kunai.text));
    }

    [Fact]
    public void UnlockedLevelsShowWhiteAndLockedOnesRed()
    {
        // With four levels saved, images 2 to 4 must be white and 5 onwards red; images 0 and 1
        // are not checked.
        PlayerPrefs.SetInt("Levels", 4);
        LevelColors levels = new GameObject("Levels").AddComponent<LevelColors>();
        levels.levels = Enumerable.Range(0, 11).Select(n => Scene.Ui<Image>()).ToArray();
        Scene.Run(Scene.Frame);

        Assert.All(levels.levels[2..5], level => Assert.Equal(Color.white, level.color));
        Assert.All(levels.levels[5..], level => Assert.Equal(Color.red, level.color));
    }

    [Fact]
    public void TheShopShowsTheSpeedLevelOrMaxAndThePriceInTheColourOfTheCoins()
    {
        PlayerPrefs.SetInt("SpeedLevel", 3);
        PlayerPrefs.SetInt("SpeedPrice", 300);
        CoinQuantiy.CoinsQuant = 300;
        Text speedLevel = Scene.Hud<SpeedBoost>();
        Text price = Scene.Hud<SpeedBoostPrice>();
        GameObject maxLevel = Scene.Hud<SpeedMaxLevel>().gameObject;
        Scene.Run(Scene.Frame);
        Assert.Equal(("3LEVEL", "300", Color.white, true), (speedLevel.text, price.text, price.color, maxLevel.activeSelf));

        // One coin short of the 300 price turns it red, and speed level 5 replaces the level text
        // with the max text and hides the max-level object.
        CoinQuantiy.CoinsQuant = 299;
        PlayerCTRL.SpeedLevel = 5;
        Scene.Run(Scene.Frame);
        Assert.Equal(("   Max Level ", Color.red, false), (speedLevel.text, price.color, maxLevel.activeSelf));
    }

    [Fact]
    public void MusicAndSfxShowTheirOnOrOffObjectFromTheSaves()
    {
        (Music music, Sfx sfx) = Scene.Settings();
        // Each switch starts showing the wrong object, so the assertions prove the saves set both
        // objects of each pair.
        music.On.SetActive(false);
        sfx.SfxOff.SetActive(false);
        PlayerPrefs.SetString("Sound", "true");
        PlayerPrefs.SetString("Sfx", "false");
        Scene.Run(Scene.Frame);
        Assert.Equal((true, false, false, true), (music.On.activeSelf, music.Off.activeSelf, sfx.SfxOn.activeSelf, sfx.SfxOff.activeSelf));

        // Flipping both saves must flip every object on the next frame, not only at start.
        PlayerPrefs.SetString("Sound", "false");
        PlayerPrefs.SetString("Sfx", "true");
        Scene.Run(Scene.Frame);
        Assert.Equal((false, true, true, false), (music.On.activeSelf, music.Off.activeSelf, sfx.SfxOn.activeSelf, sfx.SfxOff.activeSelf));
    }
}
