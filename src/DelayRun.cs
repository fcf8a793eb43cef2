/*
 * Runs a callback after a delay through DelayTickOBJ, and Run registers one with the engine. The
 * constructor defaults isOnce to false, but Run defaults it to true. With isOnce the callback
 * fires once and unregisters; otherwise it fires on every tick after the delay.
 */
using PrireLin;

public class DelayRun : DelayTickOBJ{
    private DelayFun _data;
    private bool _isRunOnce;

    public DelayRun(float time, DelayFun delayFun, bool isOnce = false)
        : base(time) 
    {
        _data = delayFun;
        _isRunOnce = isOnce;
    }

    public override void DelayUpdate()
    {
        _data(this);
        if (_isRunOnce)
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
        }
    }

    public static void Run(float time,DelayFun delayFun, bool isOnce = true)
    {
        ZALMERIOBaseEngine.AddTickObject(new DelayRun(time,delayFun,isOnce));
    }
}
