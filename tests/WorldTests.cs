/*
 * Checks moving parts of the world: map tiles placed one after another, a platform that reverses,
 * spikes that drop and rise, and a camera that follows the player until the end. Each test builds
 * its objects by hand, sets their fields, then runs scene time and reads positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : NewRun
{
    [Fact]
    public void TheFirstMapStandsAt0AndEachAssetStartAddsOne3244Further()
    {
        MapGenerate maps = new GameObject("Maps").AddComponent<MapGenerate>();
        // Nine map objects are offered; the probe lets the test find every copy named Map that the
        // generator places.
        maps.Maps = Enumerable.Range(0, 9).Select(n => Probe.On(Scene.Thing("Map")).gameObject).ToArray();
        maps.MapsIndex = new int[1];
        Scene.Run(0.1f);
        Scene.Trigger(maps.gameObject, "AssetStart");
        Scene.Run(0.1f);
        Scene.Trigger(maps.gameObject, "AssetStart");
        Scene.Run(0.1f);

        // Placed copies must sit 324.4 apart: the first at 0, then 324.4 and 648.8 after two
        // AssetStart triggers.
        Assert.Equal(new[] { 0, 324.4f, 648.8f }, Probe.Copies("Map").Select(map => map.transform.position.x));
    }

    [Fact]
    public void APlatformMovesAlongXAndTurnsAtFlip()
    {
        GameObject platform = Scene.Thing("Platform", 10);
        platform.AddComponent<Rigidbody2D>();
        // Starting at 10, one second at speedX 3 reaches 13.
        platform.AddComponent<MovePlatform>().speedX = 3;
        Scene.Run(1);
        Assert.Equal(13, platform.transform.position.x, 3);
        // After Flip the platform goes the other way: two seconds at 3 take it from 13 back to 7.
        Scene.Trigger(platform, "Flip");
        Scene.Run(2);
        Assert.Equal(7, platform.transform.position.x, 3);
    }

    [Fact]
    public void SpikesMoveDownWaitAndMoveBack()
    {
        SpikeMove spike = new GameObject("Spikes").AddComponent<SpikeMove>();
        spike.MoveSpikePeriod = 1;
        spike.SpikeWaitPeriod = 1;
        // With a one-second move and a one-second wait, the spikes are down at -5 by 1.1 seconds
        // and still there at 1.9.
        Scene.Run(1.1f);
        Assert.Equal(-5, spike.transform.position.y, 0.11);
        Scene.Run(0.8f);
        Assert.Equal(-5, spike.transform.position.y, 0.11);
        // By 3.1 seconds they must be back at 0, within 0.11.
        Scene.Run(1.2f);
        Assert.Equal(0, spike.transform.position.y, 0.11);
    }

    [Fact]
    public void TheCameraFollowsThePlayersXUntilTheEnd()
    {
        PlayerCTRL player = Scene.Player();
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<CameraMove>();
        Input.Hold(KeyCode.RightArrow, true);
        Scene.Run(1);
        // The camera must follow the player to about 20 while keeping y 5 and z -10.
        Assert.Equal((20, 5, -10), ((int)System.Math.Round(camera.transform.position.x), camera.transform.position.y, camera.transform.position.z));

        // After the end the camera stays at 20 while the player goes on to 60.
        Scene.Trigger(player.gameObject, "End");
        Scene.Run(1);
        Assert.Equal(20, camera.transform.position.x, 3);
        Assert.Equal(60, player.transform.position.x, 3);
    }
}
