namespace PrireLin.Managers
{
    /// <summary>
    /// Listener of EventManager events and ProtocolManager messages: gets the event's data.
    /// </summary>
    public delegate void EventListener(params object[] args);
}
