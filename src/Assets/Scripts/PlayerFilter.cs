/*
 * Holds player-search criteria. The defaults are an empty name, ages and ratings of 0–100, no
 * position, and shortlistedBy set to -1.
 */
using UnityEngine;

public class PlayerFilter
{
    public string _name = string.Empty;
    public bool _interested = true;
    public int _minAge = 0;
    public int _maxAge = 100;
    public int _minRating = 0;
    public int _maxRating = 100;
    public PlayingPosition _playingPosition = PlayingPosition.None;
    public PlayStyle _playStyle = PlayStyle.max;
    public PlayerFilterStatus _status = PlayerFilterStatus.any;
    public int shortlistedBy = -1;
    public bool transferWindowNotShortlist = true;
    public int sortOrder = 0;
}
