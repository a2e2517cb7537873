/// <summary>
/// Holds the record stage in a static field, which GameMaster loads and saves.
/// </summary>
public static class PlayerStats
{
    public static int recordStage;
}
