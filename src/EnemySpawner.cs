/*
 * Spawns enemies stage by stage on a coroutine: each stage's waves are placed in a pattern around
 * a random point across the screen width, and the next stage starts only once every live enemy is
 * gone. Spawner drives the timing and progress saving, SpawnWave picks the wave centre, and
 * SpawnPattern turns that centre into one position per prefab slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [System.Serializable]
    public class Stage
    {
        public Wave[] waves;
    }
    [System.Serializable]
    public class Wave
    {
        public GameObject[] enemyPrefabs;

        public float timeToNextWave;

    }
    [System.Serializable]
    public class SpawnPattern
    {
        public float radius = 0.5f;
        public float angle = 1;

        public Vector3[] GetWaveSpawnPoints(Vector3 centralPoint, int spawnPointsCount)
        {
            Vector3[] points = new Vector3[spawnPointsCount];

            for (int i = 0; i < spawnPointsCount; i++)
            {
                // Points go round the upper half of the circle at angle, 2·angle and so on. For
                // example, with angle 1, radius 0.5 and 5 slots, slots 0–2 sit at 1, 2 and 3
                // radians, slot 3 is the centre and slot 4 is at 4 radians.
                if (angle * (i + 1) <= Mathf.PI)
                {
                    points[i] = new Vector3(centralPoint.x + radius * Mathf.Cos(angle * (i + 1)), centralPoint.y + radius * Mathf.Sin(angle * (i + 1)));
                }
                else
                {
                    points[i] = centralPoint;
                    // This branch fills every remaining slot before returning. Once the while loop
                    // has run, i equals spawnPointsCount, and the outer loop's increment ends the
                    // for loop.
                    i += 1;

                    if (i == spawnPointsCount) return points;

                    points[i] = new Vector3(centralPoint.x + radius * Mathf.Cos(angle * (spawnPointsCount - 1)), centralPoint.y + radius * Mathf.Sin(angle * (spawnPointsCount - 1)));
                    i += 1;

                    if (i == spawnPointsCount) return points;

                    while (i < spawnPointsCount)
                    {
                        points[i] = new Vector3(centralPoint.x + radius * Mathf.Cos(angle * (i - 1)), centralPoint.y + radius * Mathf.Sin(angle * (i - 1)));
                        i += 1;
                    }
                }
            }

            return points;
        }
    }

    public float spawnMargin = 0.3f;

    public Stage[] stages;

    public float timeBeforeStages;

    public SpawnPattern spawnPattern;

    public Transform spawnPoint;

    /// <summary>
    /// Одновременно живых врагов
    /// </summary>
    [HideInInspector]
    public int enemiesAlive;

    public int startStage;

    private void Start()
    {
        StartCoroutine(Spawner());
    }

    IEnumerator Spawner()
    {
        // Nothing spawns until the game has started.
        while (!GameMaster.Instance.gameStarted)
        {
            yield return null;
        }

        if (!Debug.isDebugBuild)
        {
            // Outside debug builds, the inspector value is ignored and play resumes at the saved
            // record stage.
            startStage = PlayerStats.recordStage;
        }

        for (int i = startStage; i < stages.Length; i++)
        {
            if (i > PlayerStats.recordStage)
            {
                PlayerStats.recordStage = i;
                GameMaster.Instance.SavePlayerData();
            }

            // Stage indices are zero-based, but the number shown to the player is one-based.
            UIManager.Instance.ShowNextStage(i + 1);
            yield return new WaitForSeconds(timeBeforeStages);

            foreach (Wave wave in stages[i].waves)
            {
                SpawnWave(wave);
                yield return new WaitForSeconds(wave.timeToNextWave);
            }

            // Waits until enemiesAlive drops to zero.
            while (enemiesAlive > 0)
            {
                yield return null;
            }
            yield return new WaitForSeconds(timeBeforeStages);
        }

        UIManager.Instance.GetComponent<GameFinishedMenu>().ShowFinishedMenu();
    }

    void SpawnWave(Wave wave)
    {
        // The right screen edge in world x, minus spawnMargin, gives a symmetric range for the
        // wave centre.
        float margin = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x - spawnMargin;

        Vector2 waveCenter = new Vector2(Random.Range(-margin, margin), spawnPoint.position.y);

        // One point is made per prefab slot, so spawnPoints lines up index-for-index with
        // enemyPrefabs.
        Vector3[] spawnPoints = spawnPattern.GetWaveSpawnPoints(waveCenter, wave.enemyPrefabs.Length);

        for (int i = 0; i < wave.enemyPrefabs.Length; i++)
        {
            SpawnEnemy(wave.enemyPrefabs[i], spawnPoints[i]);          
        }
    }
    void SpawnEnemy(GameObject enemy, Vector3 spawnPos)
    {
        // Null prefab slots are skipped, but they still take up their spawn position.
        if (enemy != null)
        {
            Instantiate(enemy, spawnPos, Quaternion.identity);
        }
    }
}
