/// <summary>
/// Three serializable integers: eventNameloc, eventSubtitleloc and eventHintloc.
/// </summary>
[System.Serializable]
public class EventManagerEvent
{
    public int eventNameloc;
    public int eventSubtitleloc;
    public int eventHintloc;
}
