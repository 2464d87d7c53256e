using System.ComponentModel;
using Newtonsoft.Json;

/// <summary>
/// A club's search for a player (AI clubs' transfer searches and the user's scout searches).
/// The club is saved by ID and relinked by TransferMarket.Load.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class PlayerSearchRequest
{
    [JsonProperty, DefaultValue(-1)]
    public int _requestID = -1;
    [JsonProperty, DefaultValue(PlayingPosition.None)]
    public PlayingPosition _position = PlayingPosition.None;
    // second choice position (scout searches use it to carry the age type)
    [JsonProperty, DefaultValue(PlayingPosition.None)]
    public PlayingPosition _backupPosition = PlayingPosition.None;
    [JsonProperty]
    public TransferPrio _requestPriority;
    [JsonProperty]
    public int _minRating;
    [JsonProperty]
    public int _targetRating;
    [JsonProperty]
    public int _maxPrice;
    [JsonProperty]
    public int _searchDuration;
    [JsonProperty, DefaultValue(true)]
    public bool _active = true;
    [JsonProperty, DefaultValue(-1)]
    public int _requesteeID = -1;
    /// <summary>
    /// Not saved; Load relinks it from _requesteeID.
    /// </summary>
    public Club _requestee;

    /// <summary>
    /// Used when loading, and keeps the -1 ID defaults.
    /// </summary>
    public PlayerSearchRequest()
    {
    }

    public PlayerSearchRequest(Club requestee, PlayingPosition position, PlayingPosition backupPosition, TransferPrio priority, int minRating, int targetRating, int maxPrice)
    {
        // Every request built here takes a fresh ID from TransferMarket.
        _requestID = TransferMarket.GetNextRequestID();
        _requestee = requestee;
        // -1 stands for no club, as in the field default.
        _requesteeID = requestee != null ? requestee.ClubID : -1;
        _position = position;
        _backupPosition = backupPosition;
        _requestPriority = priority;
        _minRating = minRating;
        _targetRating = targetRating;
        _maxPrice = maxPrice;
        _searchDuration = 0;
        _active = true;
    }
}
