/// <summary>
/// Values kept across scene loads: the current vehicle, whether the level was opened by a rewarded
/// video, and whether the menu is showing for the first time since launch.
/// </summary>
public static class GameConstants
{
    public static int vehicleNo;
    public static bool isWatchVideoPlayLevel;
    public static bool GameJustStarted = true;
}
