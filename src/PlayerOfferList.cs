using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// All offers made for one player (the offeree), keyed by player ID in TransferMarket.
/// The offeree is relinked from that key by TransferMarket.Load.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class PlayerOfferList
{
    /// <summary>
    /// Not saved; it is null until Load sets it from the dictionary key.
    /// </summary>
    public Player offeree;
    [JsonProperty]
    public List<PlayerTransferOffer> offers = new List<PlayerTransferOffer>();
}
