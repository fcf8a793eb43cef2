/// <summary>
/// Item ids of the chat horns; the world horn is the 207006 item SpeakerIconView counts.
/// </summary>
public enum SpeakerItemID
{
    WORLD = 207006,
}
