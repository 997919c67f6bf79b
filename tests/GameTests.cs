/*
 * Drives the scene through Scene.Run and checks positions, speeds, labels, sprites, drawn GUI and
 * printed output. xUnit makes a new GameTests for each test, so each test starts from a freshly
 * built Scene. The constructor sends console output into a StringWriter, where sounds and log
 * lines can be searched. Place drops a clone of a prefab onto the sheep, so the next frame's
 * trigger check finds the two overlapping.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test for each thing the game does, through the start's scene and the player loop.
public class GameTests
{
    readonly Scene scene = new Scene();
    readonly StringWriter output = new StringWriter();

    public GameTests() => Console.SetOut(output);

    Vector3 Sheep => scene.sheep.transform.position;
    float Speed => scene.sheep.GetComponent<Dvigenie>().speed;
    /// <summary>
    /// Prefix matching also catches clones, which Instantiate names with a (Clone) suffix. Prefabs
    /// are not in the scene, so they are never counted.
    /// </summary>
    Vector3[] At(string name) => Object.FindObjectsOfType<Collider>().Where(c => c.gameObject.name.StartsWith(name)).Select(c => c.transform.position).ToArray();
    string Label(string name) => Object.FindObjectsOfType<UILabel>().Single(l => l.gameObject.name == name).text;
    void Tap(float x, float y, int frames) => scene.Run(frames, KeyCode.None, true, x, y);
    void Place(GameObject prefab) => Object.Instantiate(prefab, Sheep, Quaternion.Euler(0, 0, 0));

    // A tap in the top quarter starts the round without steering.
    void Begin() => Tap(400, 550, 1);

    [Fact]
    public void TapStartsTheRoundAndTheSheepRuns()
    {
        scene.Run(60);
        Assert.Equal(NGameMenu.SGStates.Menu, NGameMenu.Instance.State);
        Assert.Equal("Tap to start", Label("menu"));
        Assert.Equal(0, Sheep.x);
        Begin();
        scene.Run(60);
        Assert.Equal(NGameMenu.SGStates.Started, NGameMenu.Instance.State);
        // Speed 5 for 60 frames of 1/60 s gives x of about 5.
        Assert.Equal(5, Sheep.x, 0.1);
    }

    [Fact]
    public void ArrowKeysSteerTwentyUnitsASecondUpToTheEdges()
    {
        Begin();
        scene.Run(30, KeyCode.LeftArrow);
        // Left for 30 frames, half a second, gives z = 10, so the sheep steers 20 units a second.
        // Holding right for 300 frames would carry it far past -35, but it stops there.
        Assert.Equal(10, Sheep.z, 0.1);
        scene.Run(300, KeyCode.RightArrow);
        Assert.Equal(-35, Sheep.z);
    }

    [Fact]
    public void TouchSteersByScreenSideButNotFromTheTopQuarter()
    {
        Begin();
        // The left half of the 800-wide screen moves z up and the right half moves it down. Thirty
        // frames give +10, then 60 frames at x=700 take it 20 units to -10. The last tap, at
        // y=500, lies above 450, in the top quarter, so z stays.
        Tap(100, 100, 30);
        Assert.Equal(10, Sheep.z, 0.1);
        Tap(700, 200, 60);
        Assert.Equal(-10, Sheep.z, 0.1);
        Tap(100, 500, 30);
        Assert.Equal(-10, Sheep.z, 0.1);
    }

    [Fact]
    public void GroundLaysASegmentEach80UnitsAndRemovesPassedOnesAfter50Seconds()
    {
        scene.Run(10);
        // After 10 frames without starting, 7 segments lie ahead of x=0. Moving the sheep to 59
        // adds none, but 60 lays one more, which reaches x=640.
        Assert.Equal(7, At("ground").Count(p => p.x > 0));
        scene.sheep.transform.position = new Vector3(59, 1, 0);
        scene.Run(1);
        Assert.Equal(7, At("ground").Count(p => p.x > 0));
        scene.sheep.transform.position = new Vector3(60, 1, 0);
        scene.Run(1);
        Assert.Equal(640, At("ground").Max(p => p.x));
        scene.Run(50 * 60);
        // Fifty seconds later nine ground objects remain. With the sheep moved past 80, another 50
        // seconds and a frame leave none behind x=80.
        Assert.Equal(9, At("ground").Length);
        scene.sheep.transform.position = new Vector3(81, 1, 0);
        scene.Run(50 * 60 + 1);
        Assert.Equal(80, At("ground").Min(p => p.x));
    }

    [Fact]
    public void ObstaclesSpawnInTheSideBandsAndStopTheSheepUntilItSteersOut()
    {
        Begin();
        scene.Run(65);
        Vector3[] obstacles = At("obstacle");
        Assert.Equal(6, obstacles.Length);
        Assert.All(obstacles, p => Assert.True(p.z >= -35 && p.z <= -16 || p.z >= 15 && p.z <= 34));
        // Six obstacles share three distances ahead, two to each row, and all fall in the side
        // bands. Placing one on the sheep stops it, and steering left frees it again.
        Assert.Equal(new[] { 55f, 155f, 205f }, obstacles.Select(p => MathF.Round(p.x)).Distinct().OrderBy(x => x));
        Place(scene.obstacle);
        scene.Run(30);
        Assert.Equal(0, Speed);
        Assert.Contains("Pregrada", output.ToString());
        scene.Run(15, KeyCode.LeftArrow);
        Assert.Equal(5, Speed);
    }

    [Fact]
    public void CatsChaseAndEachHitCostsALifeAndAHeartDownToNone()
    {
        scene.Run(65);
        Assert.Empty(At("cat"));
        Begin();
        scene.Run(1);
        Vector3[] cats = At("cat");
        Assert.Equal(3, cats.Length);
        // No cats appear in the menu, and one frame after the start three stand 49 to 50 units
        // ahead.
        Assert.All(cats, p => Assert.InRange(p.x - Sheep.x, 49, 50));
        for (int hit = 1; hit <= 4; hit++)
        {
            Place(scene.cat);
            scene.Run(1);
            // Each clone placed on the sheep is one hit. The sprites go 2, 1, 0 and stay at 0 on
            // the fourth hit, while Life reaches -1.
            Assert.Equal(Math.Max(3 - hit, 0), Object.FindObjectsOfType<UISprite>().Length);
        }
        Assert.Equal(-1, scene.sheep.GetComponent<ProtPyav>().Life);
        scene.sheep.transform.position = new Vector3(20, 1, 0);
        scene.Run(1);
        Assert.DoesNotContain(At("cat"), p => p.x < 10);
    }

    [Fact]
    public void BonusesSpawnAheadAndScoreWhenTouched()
    {
        scene.Run(65);
        Assert.Equal(new[] { 100f, 200f, 300f }, At("bonus").Select(p => p.x).OrderBy(x => x));
        Place(scene.bonus);
        scene.Run(2);
        Assert.Equal("1", Label("score"));
        Assert.Contains("sound: bonus8", output.ToString());
        Assert.Equal(3, At("bonus").Length);
    }

    [Theory]
    [InlineData(2f, "win2", "You won: new best score!", 2f)]
    [InlineData(1f, "loose2", "You lost", 1f)]
    public void WithNoLivesLeftOnlyAScoreAboveTheBestWinsAndIsSaved(float score, string sound, string result, float best)
    {
        // PlayerPrefs writes to a file that outlives the test, so the best score is set to 1
        // first. A score of 2 beats it and is saved, while a score of 1 only ties, loses and
        // leaves 1.
        PlayerPrefs.SetFloat("topPoints", 1);
        Begin();
        scene.sheep.GetComponent<Bonus>().plus = score;
        for (int hit = 0; hit < 3; hit++) Place(scene.cat);
        scene.Run(5);
        Assert.Equal(result, Label("menu"));
        Assert.Contains("sound: " + sound, output.ToString());
        Assert.Equal(best, PlayerPrefs.GetFloat("topPoints"));
        Assert.Equal(best.ToString(), Label("best"));
        float x = Sheep.x;
        // Once the round has ended, the sheep no longer moves.
        scene.Run(30);
        Assert.Equal(x, Sheep.x);
    }

    [Fact]
    public void PadsSpawnAheadAndBoostToTenForTwoSecondsThenOne()
    {
        Begin();
        scene.Run(65);
        Vector3 pad = At("pad").Single();
        // The pad spawns about 50 units ahead, on the middle line.
        Assert.Equal(Sheep.x + 50, pad.x, 0.5);
        Assert.Equal(0, pad.z);
        Place(scene.pad);
        scene.Run(2);
        Assert.Equal(10, Speed);
        scene.Run(100);
        Assert.Equal(10, Speed);
        // At 102 frames the speed is still 10, and at 127 it is back to 5, so the first boost ends
        // near two seconds. The second pad's boost has ended within 67 frames.
        scene.Run(25);
        Assert.Equal(5, Speed);
        Place(scene.pad);
        scene.Run(2);
        Assert.Equal(10, Speed);
        scene.Run(65);
        Assert.Equal(5, Speed);
    }

    [Fact]
    public void TouchingTheCubeSetsSpeed15UntilTrampTakesOver()
    {
        Begin();
        Place(scene.pad);
        scene.Run(1);
        // The frame of the touch reads 15, and the next frame 10.
        Assert.Equal(15, Speed);
        scene.Run(1);
        Assert.Equal(10, Speed);
    }

    [Fact]
    public void AgeRatingSplashShowsForFiveSecondsOnlyInKorean()
    {
        Application.systemLanguage = SystemLanguage.Korean;
        scene.Run(1);
        Assert.Equal(new[] { "texture splash", "texture korean", "label 12세 미만은 이용할 수 없는 게임물" }, GUI.drawn);
        // 303 frames in all, just over five seconds, clear the splash. The static language is
        // shared with other tests and must be reset here, and a new Scene under another language
        // draws nothing.
        scene.Run(302);
        Assert.Empty(GUI.drawn);
        Application.systemLanguage = SystemLanguage.Unknown;
        new Scene().Run(1);
        Assert.Empty(GUI.drawn);
    }
}
