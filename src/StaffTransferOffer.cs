using Newtonsoft.Json;

/// <summary>
/// One club's offer for a staff member, waiting in StaffTransferMarket until ProcessOffers resolves it.
/// The club is saved by ID and relinked by StaffTransferMarket.Load.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class StaffTransferOffer
{
    // the AI club's search the offer answers (null for the user's offers)
    public StaffTransferMarket.StaffSearchRequest _linkedRequest;
    /// <summary>
    /// -1 means no linked search. The request object itself is not saved.
    /// </summary>
    [JsonProperty]
    public int _linkedRequestID = -1;
    /// <summary>
    /// Not saved. It is rebuilt from _clubID.
    /// </summary>
    public Club _club;
    [JsonProperty]
    public int _clubID = -1;
    [JsonProperty]
    public int _wageAmount;
    [JsonProperty]
    public int _feeAmount;
}
