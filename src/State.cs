using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// What a state's OnEvent may answer: the state to change to and the parameters it starts with.
/// </summary>
public interface IEventResult
{
    Type stateType { get; }
    object[] eventParams { get; }
}

/// <summary>
/// The answer "change to state T with these parameters".
/// </summary>
public class EventResult<T> : IEventResult where T : State
{
    private object[] _eventParams;

    public Type stateType
    {
        get { return typeof(T); }
    }

    public object[] eventParams
    {
        get { return _eventParams; }
    }

    public static EventResult<T> Create(params object[] eventParams)
    {
        EventResult<T> result = new EventResult<T>();
        result._eventParams = eventParams ?? new object[0];
        return result;
    }
}

/// <summary>
/// One state of the StateMachine: OnInit on entry, OnEvent for each event while it is current,
/// OnDispose on leaving. Coroutines run on the machine's owner.
/// </summary>
public abstract class State
{
    internal StateMachine machine;

    public void Init(object[] eventParams)
    {
        OnInit(eventParams ?? new object[0]);
    }

    public void Dispose()
    {
        OnDispose();
    }

    public IEventResult HandleEvent(string eventName, object[] eventParams)
    {
        return OnEvent(eventName, eventParams ?? new object[0]);
    }

    protected abstract void OnInit(params object[] eventParams);

    protected abstract void OnDispose();

    protected abstract IEventResult OnEvent(string eventName, params object[] eventParams);

    /// <summary>
    /// Runs an event on this state at once, if it is still the current state.
    /// </summary>
    protected void TriggerEvent(string eventName, params object[] eventParams)
    {
        if (machine == null || !machine.IsCurrent(this))
        {
            DaltaVo.LogError("TriggerEvent on a state that is not current: " + eventName + ",self:" + GetType().Name);
            return;
        }
        machine.Event(eventName, eventParams);
    }

    protected void DelayTriggerEvent(float delay, string eventName, params object[] eventParams)
    {
        StartCoroutine(DelayTrigger(delay, eventName, eventParams));
    }

    private IEnumerator DelayTrigger(float delay, string eventName, object[] eventParams)
    {
        yield return new WaitForSeconds(delay);
        TriggerEvent(eventName, eventParams);
    }

    protected void StartCoroutine(IEnumerator routine)
    {
        machine.owner.StartCoroutine(routine);
    }

    protected void ChangeState<T>(params object[] eventParams) where T : State
    {
        machine.ChangeState(typeof(T), eventParams);
    }
}
