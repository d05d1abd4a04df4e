using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: does Unity's part for a level and then the menu. It builds their objects, runs
// their frames with keys held and pressed as a player would, hands on the contacts that the
// physics would report and prints what the HUD, the panels and the menu show.

// The level menu sets the level being played.
PlayerCTRL.i = 1;
PlayerCTRL player = Scene.Player();
GameObject ninja = player.gameObject;
MapGenerate maps = ninja.AddComponent<MapGenerate>();
maps.Maps = Enumerable.Range(1, 9).Select(n => new GameObject("Map " + n)).ToArray();
maps.MapsIndex = new int[1];
Text hp = Scene.Hud<HP>();
Text coins = Scene.Hud<CoinQuantiy>();
Text kunai = Scene.Hud<KunaiQuantity>();
Panel panel = Scene.Panels();
GameObject camera = new GameObject("Main Camera");
camera.transform.position = new Vector3(0, 5, -10);
camera.AddComponent<CameraMove>();
ShootArch archer = Scene.Enemy<ShootArch>("EnemyArcherLeft", 60);
ZombieCTRL zombie = Scene.Enemy<ZombieCTRL>("EnemyZombie", 150);

void Show(string what)
{
    Console.WriteLine($"{what}: player x {ninja.transform.position.x:0.#}, camera x {camera.transform.position.x:0.#}, " +
        $"hp {hp.text}, coins {coins.text}, kunai {kunai.text}, lose panel {panel.lose.activeSelf}, win panel {panel.win.activeSelf}");
}

Input.Hold(KeyCode.RightArrow, true);
Scene.Run(1);
Input.Hold(KeyCode.RightArrow, false);
Show("walked right for a second");
Scene.Touch(ninja, Scene.Thing("KunaiGet"));
Scene.Run(0.1f);
Show("picked up kunai");
Input.Press(KeyCode.S);
Scene.Run(0.1f);
Input.Press(KeyCode.S);
Scene.Run(0.1f);
Show("threw two");
Scene.Trigger(ninja, "Arrow1");
Scene.Run(0.1f);
Show("the archer's arrow hit");
while (!archer.isDied)
{
    Scene.Trigger(archer.gameObject, "Kunai");
    Scene.Run(0.1f);
}
Console.WriteLine($"the archer died; the zombie walks at x {zombie.transform.position.x:0.#}");
Scene.Touch(ninja, Scene.Thing("GoldCoin"));
Scene.Run(0.1f);
Show("picked up a coin");
Scene.Trigger(ninja, "AssetStart");
Scene.Run(0.1f);
Console.WriteLine("the next map was added");
Scene.Trigger(ninja, "End");
Scene.Run(1);
Show("reached the End");
Scene.Touch(ninja, Scene.Thing("Wall"));
Scene.Run(0.1f);
Show("reached the Wall");
Console.WriteLine("sounds: " + string.Join(", ", ninja.GetComponent<AudioSource>().played.Select(clip => clip.name)));

// Another scene loads: the menu with the level buttons, the shop and the settings.
Engine.Unload();
LevelColors levels = new GameObject("Levels").AddComponent<LevelColors>();
levels.levels = Enumerable.Range(0, 11).Select(n => Scene.Ui<Image>()).ToArray();
Text speedLevel = Scene.Hud<SpeedBoost>();
Text price = Scene.Hud<SpeedBoostPrice>();
SpeedMaxLevel maxLevel = Scene.Hud<SpeedMaxLevel>().GetComponent<SpeedMaxLevel>();
(Music music, Sfx sfx) = Scene.Settings();
Scene.Run(Scene.Frame);
for (int level = 2; level <= 10; level++)
{
    Console.WriteLine($"level {level}: {(levels.levels[level].color.Equals(Color.white) ? "white, unlocked" : "red, locked")}");
}
Console.WriteLine($"speed: {speedLevel.text}, price {price.text} in {(price.color.Equals(Color.white) ? "white" : "red")}, " +
    $"max level shown {maxLevel.gameObject.activeSelf}; music on {music.On.activeSelf}, off {music.Off.activeSelf}; " +
    $"sfx on {sfx.SfxOn.activeSelf}, off {sfx.SfxOff.activeSelf}");
