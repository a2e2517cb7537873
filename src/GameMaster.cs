/*
 * Registers itself as Instance on Awake, loading the saved record stage into PlayerStats;
 * SavePlayerData stores it back.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour
{
    public static GameMaster Instance;

    public bool gameStarted;

    private void Awake()
    {
        Instance = this;
        PlayerStats.recordStage = PlayerPrefs.GetInt("recordStage");
    }

    public void SavePlayerData()
    {
        PlayerPrefs.SetInt("recordStage", PlayerStats.recordStage);
    }
}
