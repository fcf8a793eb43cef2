/// <summary>
/// Task kinds: TALK and GUIDE are target types (2 names the NPC to talk to in
/// TaskManager.GetTaskTargetInfo; GUIDE is a guess, the first target type with no count, 12);
/// daliyTask is a Taskcfg type (1 main, 2 guild and 4 bounty are taken; a guess, 3).
/// </summary>
public enum TaskType
{
    TALK = 2,
    GUIDE = 12,
    daliyTask = 3,
}
