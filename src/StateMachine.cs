/*
 * Keeps one instance of each registered state type, makes one of them current and forwards named
 * events to it. Register must run for a type before Init, or before an event result can switch to
 * that type. Attach must run before DelayEvent, which starts its coroutine on the owner. A state
 * change always disposes the old state before the new state's Init receives the parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's flow: registered states, one current at a time. Init enters a state (the old one is
/// disposed first); Event goes to the current state, and its answer may change the state.
/// </summary>
public class StateMachine
{
    private static StateMachine _instance;
    public static StateMachine Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StateMachine();
            }
            return _instance;
        }
    }

    private MonoBehaviour _owner;
    private Dictionary<Type, State> _states = new Dictionary<Type, State>();
    private State _current;

    public MonoBehaviour owner
    {
        get { return _owner; }
    }

    public State currentState
    {
        get { return _current; }
    }

    public void Attach(MonoBehaviour owner)
    {
        _owner = owner;
    }

    public void Register<T>() where T : State, new()
    {
        // A second Register for the same type keeps the first instance, so that state's fields are
        // not reset.
        if (_states.ContainsKey(typeof(T)))
        {
            return;
        }
        T state = new T();
        state.machine = this;
        _states.Add(typeof(T), state);
    }

    public void Init<T>(params object[] eventParams) where T : State
    {
        ChangeState(typeof(T), eventParams);
    }

    public void Event(string eventName, params object[] eventParams)
    {
        if (_current == null)
        {
            DaltaVo.LogError("StateMachine: no state for event " + eventName);
            return;
        }
        IEventResult result = _current.HandleEvent(eventName, eventParams);
        // A null answer keeps the current state; any other answer goes to ChangeState with the
        // answer's type and parameters, which disposes the state that answered.
        if (result != null)
        {
            ChangeState(result.stateType, result.eventParams);
        }
    }

    public void DelayEvent(float delay, string eventName, params object[] eventParams)
    {
        _owner.StartCoroutine(DelayEventRoutine(delay, eventName, eventParams));
    }

    private IEnumerator DelayEventRoutine(float delay, string eventName, object[] eventParams)
    {
        // After the wait, the event goes to whatever state is current then, not to the state that
        // was current when DelayEvent was called.
        yield return new WaitForSeconds(delay);
        Event(eventName, eventParams);
    }

    public bool IsCurrentState<T>() where T : State
    {
        // Only an exact type match counts, so an instance of a subclass of T gives false.
        return _current != null && _current.GetType() == typeof(T);
    }

    internal bool IsCurrent(State state)
    {
        return _current == state;
    }

    internal void ChangeState(Type stateType, object[] eventParams)
    {
        State next;
        if (!_states.TryGetValue(stateType, out next))
        {
            // An unregistered type only logs, and the current state stays in place without being
            // disposed.
            DaltaVo.LogError("StateMachine: state not registered: " + stateType.Name);
            return;
        }
        if (_current != null)
        {
            _current.Dispose();
        }
        // _current is set before Init, so during its own Init a state already counts as current
        // for IsCurrent, and an Event raised inside Init goes to it.
        _current = next;
        next.Init(eventParams);
    }
}
