using Config;

/// <summary>
/// A task's state as its dialog shows it (ConfigGroup.TASK_STATE_*): not yet taken (the button
/// accepts it), taken and running (the button continues it), done (the button claims the reward).
/// </summary>
public enum TaskStatus
{
    accepted = ConfigGroup.TASK_STATE_NONE,
    unFinished = ConfigGroup.TASK_STATE_ACCESS,
    finishi = ConfigGroup.TASK_STATE_FINISH,
}

/// <summary>
/// The same states as the daily task list names them.
/// </summary>
public enum TaskState
{
    accepted = ConfigGroup.TASK_STATE_NONE,
    unfinished = ConfigGroup.TASK_STATE_ACCESS,
    finished = ConfigGroup.TASK_STATE_FINISH,
}
