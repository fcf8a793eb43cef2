/*
 * Provides a shared publish/subscribe hub where listeners are registered per context object and
 * event name. Events are either invoked at once with Trigger or queued with Dispatch and delivered
 * later, in queue order, when Update runs. Listeners sit in a Hashtable that maps each context to
 * a dictionary from event names to lists of EventReference. An EventReference wraps a delegate
 * either directly or through a weak reference to its target. Triggering walks a copy of the
 * matching list, invokes each live delegate with the data array and drops once-only listeners
 * afterwards. Update also periodically sweeps out entries whose weakly held targets were
 * collected.
 */
using System.Collections;
using System.Collections.Generic;
using PrireLin.Log;
using PrireLin.Interfaces;
using UnityEngine;

namespace PrireLin.Managers
{
    using Time = UnityEngine.Time;
    /// <summary>
    /// This is internal class, it used to encapsulate the name and data of the event.
    /// </summary>
    internal class Event
    {
        /// <summary>
        /// Immutable carrier for a queued dispatch: context and name select the listener list when
        /// Update replays it, and data is passed through unchanged as the argument array.
        /// </summary>
        private object _context;
        private string _name;
        private object[] _data;

        /// <summary>
        /// Event Constructor
        /// </summary>
        /// <param name="name">Event name</param>
        /// <param name="data">Event data</param>
        public Event(object context, string name, object[] data)
        {
            _context = context;
            this._name = name;
            this._data = data;
        }


        public object context
        {
            get { return _context; }
        }
        /// <summary>
        /// Event name
        /// </summary>
        public string name
        {
            get { return _name; }
        }

        /// <summary>
        /// Event data
        /// </summary>
        public object[] data
        {
            get { return _data; }
        }
    }

    /// <summary>
    /// This is internal class, it used to encapsulate the event listener to invoke the weak reference garbage collection.
    /// </summary>
    internal class EventReference
    {
        /// <summary>
        /// Weak mode keeps only a WeakReference to the delegate's target plus the delegate type and
        /// method, so the subscriber object can be garbage-collected. Strong mode keeps the
        /// delegate itself in _listener. Each instance uses exactly one of the two modes.
        /// </summary>
        private System.WeakReference _weakReference;
        private System.Delegate _listener;
        private System.Type _type;
        private System.Reflection.MethodInfo _method;
        private bool _isOnce;

        public EventReference(System.Delegate listener, bool useWeakReference, bool isOnce)
        {
            // Delegates to static methods have a null Target, so they fall back to strong storage
            // even when a weak reference is requested, since there is no instance to hold weakly.
            if (useWeakReference && listener.Target != null)
            {
                _weakReference = new System.WeakReference(listener.Target);
                _type = listener.GetType();
                _method = listener.Method;
            }
            else
            {
                _listener = listener;
            }
            _isOnce = isOnce;
        }

        /// <summary>
        /// Event listener
        /// </summary>
        public System.Delegate listener
        {
            // In weak mode each access builds a new delegate from the saved type, method and live
            // target. It still compares equal with == to the originally registered delegate,
            // because delegate equality checks target and method. Null means the target was
            // collected; the trigger loop skips such entries and _GCWeakReference removes them.
            get
            {
                if (_listener != null)
                {
                    return _listener;
                }
                else if (_weakReference != null)
                {
                    var target = _weakReference.Target;
                    return target != null ? System.Delegate.CreateDelegate(_type, target, _method) : null;
                }
                return null;
            }
        }

        public bool isOnce
        {
            get
            {
                return _isOnce;
            }
        }
    }

    /// <summary>
    /// Event Manager
    /// </summary>
    public class EventManager : ITickObject
    {
        /// <summary>
        /// Re-exports three GameEvent names as constants on the manager so callers can pass them as
        /// event names.
        /// </summary>
        public const string EVENT_SCENE_PREPARED = GameEvent.SCENE_PREPARED, EVENT_SCENE_INITED = GameEvent.SCENE_INITED, EVENT_GET_HERO_INFO = GameEvent.GET_HERO_INFO;
        /// <summary>
        /// Seconds of accumulated frame time between sweeps of collected weak listeners;
        /// _weakReferenceGCTime counts up to it in Update and is reset on each sweep.
        /// </summary>
        public float weakReferenceGCDelay = 30f;
        private float _weakReferenceGCTime = 0f;

        /// <summary>
        /// Limit event queue processing time?
        /// </summary>
        public bool LimitQueueProcessing = false;
        /// <summary>
        /// Event queue processing time has limited, the time period is QueueProcessTime
        /// </summary>
        public float QueueProcessTime;

        /// <summary>
        /// Instance of EventManager
        /// </summary>
        private static EventManager _instance;

        /// <summary>
        /// Lazily creates the shared manager on first access. The static AddListener, Trigger and
        /// Dispatch helpers read _instance directly rather than this property, so they rely on the
        /// instance having been created beforehand.
        /// </summary>
        public static EventManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Maps each context object, by its Equals and GetHashCode, to a Dictionary&lt;string,
        /// List&lt;EventReference&gt;&gt; of event names to listener lists. Removal paths delete
        /// lists and context entries once they become empty.
        /// </summary>
        private Hashtable _listenerTable = new Hashtable();
        /// <summary>
        /// FIFO of Event objects filled by _DispatchEvent and drained by Update; both enqueue and
        /// dequeue take lockObject.
        /// </summary>
        private Queue _eventQueue = new Queue();
        private object lockObject = new object();

        public EventManager()
        {
        }

        /// <summary>
        /// Registers the manager through ZALMERIOBaseEngine.AddTickObject as an ITickObject.
        /// Dispatch only queues events, and they are delivered when Update runs.
        /// </summary>
        public void Init()
        {
            ZALMERIOBaseEngine.AddTickObject(this);
        }

        /// <summary>
        /// Two-level lookup, context first, then event name. With createIfNotExist false it returns
        /// null at whichever level is missing and changes nothing. With true it creates the missing
        /// context table and empty list, so the caller must add to that list or an empty entry
        /// stays behind.
        /// </summary>
        private List<EventReference> _GetEventListenerList(object context, string eventName, bool createIfNotExist = false)
        {
            if (!_listenerTable.ContainsKey(context))
            {
                if (createIfNotExist)
                {
                    _listenerTable.Add(context, new Dictionary<string, List<EventReference>>());
                }
                else
                {
                    return null;
                }
            }

            // The stored value is the Dictionary created in this method; IDictionary gives the
            // same key lookups.
            var listenerList = _listenerTable[context] as IDictionary<string, List<EventReference>>;
            if (!listenerList.ContainsKey(eventName))
            {
                if (createIfNotExist)
                {
                    listenerList[eventName] = new List<EventReference>();
                }
                else
                {
                    return null;
                }
            }
            return listenerList[eventName];
        }

        /// <summary>
        /// Has event listener?
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public static bool HasListener(object context, string eventName, System.Delegate listener)
        {
            return instance.HasEventListener(context, eventName, listener);
        }

        /// <summary>
        /// Has event listener?
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public bool HasEventListener(object context, string eventName, System.Delegate listener)
        {
            // Returns true only if a registered entry currently yields a delegate equal to
            // listener. A weak entry whose target was collected yields null and so never matches a
            // live delegate.
            if (!_listenerTable.ContainsKey(context))
            {
                return false;
            }
            var listeners = _GetEventListenerList(context, eventName);
            if (listeners == null)
            {
                return false;
            }
            if (!listeners.Exists(l => { return l.listener == listener; }))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Add event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        /// <param name="useWeakReference">Use weak reference</param>
        /// <param name="isOnce">Only emit once ?</param>
        public static bool AddListener<T>(object context, string eventName, T listener, bool useWeakReference = false, bool isOnce = false)
        {
            // The listener is converted with 'as System.Delegate', so a T that is not a delegate
            // becomes null and is rejected by _AddEventListener with an error log; the instance
            // AddEventListener<T> below behaves the same.
            return _instance._AddEventListener(context, eventName, (listener as System.Delegate), useWeakReference, isOnce);
        }

        /// <summary>
        /// Add event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        /// <param name="useWeakReference">Use weak reference</param>
        /// <param name="isOnce">Only emit once ?</param>
        public static bool AddListener(object context, string eventName, EventListener listener, bool useWeakReference = false, bool isOnce = false)
        {
            return _instance._AddEventListener(context, eventName, listener, useWeakReference, isOnce);
        }


        /// <summary>
        /// Add event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        /// <param name="useWeakReference">Use weak reference</param>
        /// <param name="isOnce">Only emit once ?</param>
        public bool AddEventListener<T>(object context, string eventName, T listener, bool useWeakReference = false, bool isOnce = false)
        {
            return this._AddEventListener(context, eventName, (listener as System.Delegate), useWeakReference, isOnce);
        }

        /// <summary>
        /// Add event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        /// <param name="useWeakReference">Use weak reference</param>
        /// <param name="isOnce">Only emit once ?</param>
        public bool AddEventListener(object context, string eventName, EventListener listener, bool useWeakReference = false, bool isOnce = false)
        {
            return this._AddEventListener(context, eventName, listener, useWeakReference, isOnce);
        }

        /// <summary>
        /// Rejects a null context, a null listener or an empty event name with an error log and
        /// false. A second registration of an equal delegate for the same context and name is
        /// refused. Each delegate therefore appears at most once per list, and the useWeakReference
        /// and isOnce flags of the first registration stay in effect.
        /// </summary>
        private bool _AddEventListener(object context, string eventName, System.Delegate listener, bool useWeakReference = false, bool isOnce = false)
        {
            if (context == null || listener == null || string.IsNullOrEmpty(eventName))
            {
                PrireLin.Log.Logger.Error(string.Empty, "Event Manager: AddListener failed due to no listener or event name specified.");
                return false;
            }

            // The list is created before the duplicate check; a duplicate attempt finds the
            // existing non-empty list and leaves it unchanged.
            var eventListenerList = _GetEventListenerList(context, eventName, true);
            if (eventListenerList.Exists((l) => { return l.listener == listener; }))
            {
                PrireLin.Log.Logger.Error(string.Empty, "Event Manager: Listener: " + listener.GetType().ToString() + " is already in list for event: " + eventName);
                return false;
            }

            eventListenerList.Add(new EventReference(listener, useWeakReference, isOnce));
            return true;
        }

        /// <summary>
        /// Remove event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public static bool RemoveListener<T>(object context, string eventName, T listener)
        {
            return instance._RemoveEventListener(context, eventName, listener as System.Delegate);
        }

        /// <summary>
        /// Remove event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public static bool RemoveListener(object context, string eventName, EventListener listener)
        {
            return instance._RemoveEventListener(context, eventName, listener);
        }

        /// <summary>
        /// Remove event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public bool RemoveEventListener(object context, string eventName, EventListener listener)
        {
            return this._RemoveEventListener(context, eventName, listener);
        }

        /// <summary>
        /// Remove event listener
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="listener">Listener</param>
        public bool RemoveEventListener<T>(object context, string eventName, T listener)
        {
            return _RemoveEventListener(context, eventName, listener as System.Delegate);
        }

        /// <summary>
        /// Finds the first entry whose delegate equals listener and removes it. It then prunes the
        /// event-name entry when its list empties, and the context entry when its table empties.
        /// Returns false when the context, event name or listener is not found.
        /// </summary>
        private bool _RemoveEventListener(object context, string eventName, System.Delegate listener)
        {
            if (!_listenerTable.ContainsKey(context))
            {
                return false;
            }


            var listeners = _GetEventListenerList(context, eventName);
            if (listeners == null)
            {
                return false;
            }

            var l = listeners.Find((ll) => { return ll.listener == listener; });

            if (l == null)
            {
                return false;
            }

            listeners.Remove(l);

            if (listeners.Count <= 0)
            {
                var event_table = _listenerTable[context] as IDictionary<string, List<EventReference>>;
                event_table.Remove(eventName);
                if (event_table.Count <= 0)
                {
                    _listenerTable.Remove(context);
                }
            }

            return true;
        }

        /// <summary>
        /// Trigger event
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="data">Event data</param>
        public static bool Trigger(object context, string eventName, params object[] data)
        {
            return _instance._TriggerEvent(context, eventName, data);
        }

        /// <summary>
        /// Trigger event
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="data">Event data</param>
        public bool TriggerEvent(object context, string eventName, params object[] data)
        {
            return _TriggerEvent(context, eventName, data);
        }

        private bool _TriggerEvent(object context, string eventName, object[] data)
        {
            // A context with no listeners at all is logged at debug level. A context that has
            // listeners, but none for eventName, returns false silently.
            if (!_listenerTable.ContainsKey(context))
            {
                PrireLin.Log.Logger.Debug(string.Empty, "Event Manager: Event \"" + eventName + "\" triggered has no listeners!");
                return false;
            }
            List<EventReference> listeners = _GetEventListenerList(context, eventName);
            if (listeners == null)
            {
                return false;
            }

            // Iterates over a copy, so listeners that add or remove subscriptions, including the
            // isOnce removal below, do not alter the list being walked. A listener removed by an
            // earlier callback still runs this time, because it is already in the copy.
            new List<EventReference>(listeners).ForEach((l) =>
            {
                var listener = l.listener;
                if (listener != null)
                {
                    try
                    {
                        // EventListener delegates are called directly with the data array. Any
                        // other delegate goes through DynamicInvoke, which spreads data as
                        // positional arguments, so its parameters must match data. For example,
                        // Trigger(ctx, "hit", 5, "a") passes {5, "a"} and suits a two-parameter
                        // Action<int, string>.
                        if ((listener as EventListener) != null)
                        {
                            (listener as EventListener)(data);
                        }
                        else
                        {
                            listener.DynamicInvoke(data);
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Exceptions from a listener are logged and do not stop the remaining
                        // listeners. This includes argument mismatches and the
                        // TargetInvocationException wrapping from DynamicInvoke.
                        PrireLin.Log.Logger.Error("EventManager:TriggerEvent", e.ToString());
                    }

                    // Once-only listeners are removed after their first invocation, whether or not
                    // it threw. Removal matches by delegate equality, so it also works for the
                    // rebuilt delegate of a weak entry.
                    if (l.isOnce)
                    {
                        _RemoveEventListener(context, eventName, listener);
                    }
                }
            });
            // True means a listener list was found, not that any listener ran successfully.
            return true;
        }

        /// <summary>
        /// Dispatch event
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="data">Event data</param>
        public static bool Dispatch(object context, string eventName, params object[] data)
        {
            return _instance._DispatchEvent(context, eventName, data);
        }

        /// <summary>
        /// Dispatch event
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="data">Event data</param>
        public bool DispatchEvent(object context, string eventName, params object[] data)
        {
            return _DispatchEvent(context, eventName, data);
        }

        /// <summary>
        /// Only checks that the context has some listener at enqueue time. The event name is
        /// checked later, when Update replays the event through _TriggerEvent, and Update discards
        /// that result. For an unknown context it returns false and queues nothing.
        /// </summary>
        private bool _DispatchEvent(object context, string eventName, object[] data)
        {
            if (!_listenerTable.ContainsKey(context))
            {
                return false;
            }

            lock (lockObject)
            {
                _eventQueue.Enqueue(new Event(context, eventName, data));
            }
            return true;
        }

        /// <summary>
        /// Should not call directly
        /// </summary>
        public void Update()
        {
            // With LimitQueueProcessing on, each replayed event adds the frame's Time.deltaTime to
            // timeUsage. The loop stops once timeUsage exceeds QueueProcessTime, leaving the rest
            // for later frames. Example: deltaTime 0.016 and QueueProcessTime 0.05 give totals of
            // 0.016, 0.032, 0.048 and 0.064. Four events are processed, then the next check
            // returns.
            var timeUsage = 0f;
            while (_eventQueue.Count > 0)
            {
                if (LimitQueueProcessing)
                {
                    if (timeUsage > QueueProcessTime)
                    {
                        // Returning here also skips advancing the weak-reference sweep timer below
                        // for this frame.
                        return;
                    }

                }

                Event evt = null;
                lock (lockObject)
                {
                    // Dequeues under the same lock as Dispatch's enqueue, so removals are
                    // serialised with Dispatch calls and FIFO order is kept.
                    evt = (_eventQueue.Dequeue() as Event);
                }
                //asyn process :keep event order
                _TriggerEvent(evt.context, evt.name, evt.data);


                if (LimitQueueProcessing)
                    timeUsage += Time.deltaTime;
            }

            // The sweep timer advances by frame time only after the queue is drained. With the
            // default delay of 30, a sweep runs on the first frame whose total passes 30, and the
            // count then restarts from zero.
            _weakReferenceGCTime += Time.deltaTime;
            if (_weakReferenceGCTime > weakReferenceGCDelay)
            {
                _weakReferenceGCTime = 0f;
                _GCWeakReference();
            }
        }

        /// <summary>
        /// Counts event-name entries across all contexts, not individual listeners. Two contexts,
        /// each with listeners for three names, give 6 whatever the list lengths.
        /// </summary>
        public int EventCount
        {
            get
            {
                var count = 0;
                foreach (Dictionary<string, List<EventReference>> eventSet in _listenerTable.Values)
                {
                    foreach (List<EventReference> listeners in eventSet.Values) { count++; }
                }
                return count;
            }
        }

        /// <summary>
        /// Removes each entry whose weak target is gone, meaning listener returns null. It then
        /// drops event names whose lists became empty and contexts whose tables became empty.
        /// Deletions are gathered into gcList, removeKeyList and removeContextList and applied
        /// after each enumeration, because a dictionary or Hashtable cannot be modified while it is
        /// enumerated.
        /// </summary>
        private void _GCWeakReference()
        {
            List<EventReference> gcList = new List<EventReference>();
            List<string> removeKeyList = new List<string>();
            List<object> removeContextList = new List<object>();
            foreach (DictionaryEntry entry in _listenerTable)
            {
                var event_table = entry.Value as IDictionary<string, List<EventReference>>;
                foreach (var eventset in event_table)
                {
                    var list = eventset.Value;
                    list.ForEach((l) =>
                   {
                       if (l.listener == null)
                       {
                           gcList.Add(l);
                       }
                   });

                    // gcList is reused for each list and cleared after it, so it only holds
                    // entries of the list currently being pruned.
                    gcList.ForEach((l) =>
                  {
                      list.Remove(l);
                  });
                    gcList.Clear();
                    if (list.Count <= 0)
                    {
                        removeKeyList.Add(eventset.Key);
                    }
                }

                removeKeyList.ForEach((d) =>
               {
                   event_table.Remove(d);
               });
                removeKeyList.Clear();
                if (event_table.Count <= 0)
                {
                    removeContextList.Add(entry.Key);
                }
            }

            removeContextList.ForEach((t) =>
          {
              _listenerTable.Remove(t);
          });
            removeContextList.Clear();

        }

        /// <summary>
        /// Drops all listeners and pending events and clears the shared reference. The next access
        /// to instance then builds a fresh manager that has not gone through Init.
        /// </summary>
        public void OnApplicationQuit()
        {
            _listenerTable.Clear();
            _eventQueue.Clear();
            _instance = null;
        }

        /// <summary>
        /// Leaves all tables unchanged. It only logs, through DaltaVo.LogError, each event name
        /// with its listener count, then each listener's target and method name.
        /// </summary>
        public void Reset()
        {
            foreach (DictionaryEntry entry in _listenerTable)
            {
                var event_table = entry.Value as IDictionary<string, List<EventReference>>;
                foreach (var eventset in event_table)
                {
                    DaltaVo.LogError("EventManager Reset List:  " + eventset.Key + "      eventRef:  " + eventset.Value.Count);
                    var list = eventset.Value;
                    list.ForEach(l => { DaltaVo.LogError(l.listener.Target + "        listener    " + l.listener.Method.Name); });
                }
            }
        }
    }
}
