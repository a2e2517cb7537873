// The start: does the engine's part, building the scene that Unity would load and running its frames.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static EnemySpawner BuildScene()
    {
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        // AddComponent has already run Awake, which loads the record, before gameStarted is set.
        new GameObject("GameMaster").AddComponent<GameMaster>().gameStarted = true;
        var ui = new GameObject("UI");
        ui.AddComponent<UIManager>().stageText = ui.AddComponent<Text>();
        var menu = new GameObject("Finished menu");
        // Hidden at first; Main stops once it is shown, which prints "Finished menu shown".
        menu.SetActive(false);
        ui.AddComponent<GameFinishedMenu>().finishedMenu = menu;
        var enemy = new GameObject("Enemy");
        // Each call makes a new wave of four entries, one of them null; the tests expect three
        // Enemy lines per wave.
        EnemySpawner.Wave Wave() => new() { enemyPrefabs = [enemy, enemy, null, enemy], timeToNextWave = 2 };
        var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        spawner.spawnPattern = new();
        spawner.spawnPoint = new GameObject("Spawn point").transform;
        spawner.spawnPoint.position = new Vector3(0, 4);
        spawner.timeBeforeStages = 1;
        spawner.stages = [new() { waves = [Wave()] }, new() { waves = [Wave(), Wave()] }];
        return spawner;
    }

    public static void Main()
    {
        // Runs 0.02 s frames until the finished menu shows, so Main never returns if the game
        // never ends.
        BuildScene();
        while (!UIManager.Instance.GetComponent<GameFinishedMenu>().finishedMenu.activeSelf) MonoBehaviour.RunFrame(0.02f);
    }
}
