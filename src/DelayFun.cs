/// <summary>
/// What DelayRun calls once its delay has passed; it gets the DelayRun, so it can remove itself.
/// </summary>
public delegate void DelayFun(DelayRun delayRun);
