namespace PrireLin.Interfaces
{
    /// <summary>
    /// An object that ZALMERIOBaseEngine updates once per frame.
    /// </summary>
    public interface ITickObject
    {
        void Update();
    }
}
