/// <summary>
/// Tip ids of the task tips TaskShortcutInfo shows (TipsData ids; src/ gives no value: plain
/// declaration order).
/// </summary>
public enum TipsType
{
    TASKPROCESS,
    TASKFINISH,
}
