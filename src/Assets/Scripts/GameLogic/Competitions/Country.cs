// The countries of the game. The 14 league countries come first in the order of
// CompetitionManager.InitialiseLeagues and CompetitionDisplay_Panel.GetSpriteIndex (0..13),
// which is also the index AvatarManager.SetCountryBadge((int)country) is given.
// Max stands for "no country". Saved as a byte (Club, User).
public enum Country
{
    Argentina,
    Brazil,
    England,
    France,
    Germany,
    Italy,
    Mexico,
    Netherlands,
    Portugal,
    Russia,
    Scotland,
    Spain,
    Turkey,
    US,
    Austria,
    Belgium,
    Croatia,
    Czech_Republic,
    Denmark,
    Greece,
    Poland,
    ROI,
    Romania,
    Serbia,
    Sweden,
    Switzerland,
    Ukraine,
    Wales,
    World,
    Max
}
