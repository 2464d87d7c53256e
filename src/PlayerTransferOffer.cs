using System.ComponentModel;
using Newtonsoft.Json;

/// <summary>
/// One club's offer for a player, waiting in TransferMarket until ProcessOffers resolves it.
/// Club and linked search are saved by ID and relinked by TransferMarket.Load.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class PlayerTransferOffer
{
    /// <summary>
    /// Not saved; relinked from _linkedRequestID, where -1 means no linked search.
    /// </summary>
    public PlayerSearchRequest _linkedRequest;
    [JsonProperty, DefaultValue(-1)]
    public int _linkedRequestID = -1;
    /// <summary>
    /// Not saved; relinked from _clubID on load.
    /// </summary>
    public Club _club;
    [JsonProperty, DefaultValue(-1)]
    public int _clubID = -1;
    [JsonProperty]
    public int _wageAmount;
    [JsonProperty]
    public int _feeAmount;
}
