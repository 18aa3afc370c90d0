/// <summary>
/// Names for the camera views, for whether play is running, and for the game's dialogs.
/// </summary>
public enum eCameraAngles
{
    Normal,
    steeringview
}

public enum egamestate
{
    play,
    nonplay
}

public enum eDialogs
{
    Success,
    Crashed,
    TimeOver,
    Paused
}
