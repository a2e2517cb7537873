/*
 * Plays games on the scene Program builds and checks the printed lines. Play captures Console,
 * sets the debug flag and saved record, builds and adjusts a scene, then runs 1000 frames of 0.02
 * s, which is 20 s of game time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemySpawnerTests
{
    static string[] Play(bool debugBuild, int record, int enemiesAlive = 0, bool gameStarted = true)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Debug.isDebugBuild = debugBuild;
        PlayerPrefs.SetInt("recordStage", record);
        // Set before the first RunFrame, so before any Start runs.
        Program.BuildScene().enemiesAlive = enemiesAlive;
        GameMaster.Instance.gameStarted = gameStarted;
        for (int frame = 0; frame < 1000; frame++) MonoBehaviour.RunFrame(0.02f);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void SpawnPointsGoRoundTheArcThenTakeTheCentre()
    {
        var points = new EnemySpawner.SpawnPattern().GetWaveSpawnPoints(new Vector3(1, 2), 6);
        Assert.Equal("1.27 2.42,0.79 2.45,0.51 2.07,1.00 2.00,1.14 1.52,0.67 1.62", string.Join(",", points.Select(p => $"{p.x:0.00} {p.y:0.00}")));
    }

    [Fact]
    public void AGameShowsEachStageItsWavesAndTheFinishedMenu()
    {
        var lines = Play(true, 0);
        Assert.Equal("Stage 1,Enemy,Enemy,Enemy,Stage 2,Enemy,Enemy,Enemy,Enemy,Enemy,Enemy,Finished menu shown", string.Join(",", lines.Select(line => line.Split(" at ")[0])));
        // line[10..^1] cuts "Enemy at (0.27, 4.00)" to "0.27, 4.00"; Chunk(3) groups each wave's
        // three enemies.
        foreach (var wave in lines.Where(line => line.StartsWith("Enemy")).Select(line => line[10..^1].Split(", ").Select(float.Parse).ToArray()).Chunk(3))
        {
            Assert.InRange(wave[2][0], -2.5125f, 2.5125f);
            // A y of 4 is the spawn point height that BuildScene sets.
            Assert.Equal(4, wave[2][1]);
            Assert.Equal(wave[2][0] + 0.27f, wave[0][0], 0.011f);
        }
    }

    [Fact]
    public void ReleaseBuildsStartAtTheRecordWhichIsSavedOnlyWhenBeaten()
    {
        Assert.Equal("Stage 2", Play(false, 1)[0]);
        // Playing both stages from record 0 saves 1; a record of 5 is not beaten, so 5 stays.
        Play(true, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("recordStage"));
        Assert.Equal("Stage 1", Play(true, 5)[0]);
        Assert.Equal(5, PlayerPrefs.GetInt("recordStage"));
    }

    [Fact]
    public void StagesWaitForTheGameToStartAndWhileEnemiesAreAlive()
    {
        Assert.Empty(Play(true, 0, 0, false));
        Program.Main(); // lets it play out
        // With one enemy alive and nothing removing it, stage 2 never shows.
        Assert.DoesNotContain("Stage 2", Play(true, 0, 1));
    }
}
