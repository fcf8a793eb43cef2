/// <summary>
/// Notification keys: one is used as the type of the exchange request, the other as the name of the
/// success response.
/// </summary>
public class ExchangeActNotes 
{
    public const string EXCHANGE_GET_REWARD = "EXCHANGE_GET_REWARD";
    public const string EXCHANGE_GET_REWARD_RESP = "EXCHANGE_GET_REWARD_RESP";
}
