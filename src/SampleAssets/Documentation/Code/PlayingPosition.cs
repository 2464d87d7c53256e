// Player positions in the order of ScoutSearch_Panel's position dropdown ((PlayingPosition)_posDD.value);
// TransferMarket loops 0..8 over them, None excluded.
public enum PlayingPosition
{
    GK,
    CB,
    FB,
    CDM,
    CM,
    WM,
    CAM,
    WF,
    CF,
    None
}
