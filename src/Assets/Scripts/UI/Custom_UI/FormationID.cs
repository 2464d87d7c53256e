// 16 formations, contiguous 0..15 (Random.Range(0, 16), "% 16"), in the order of
// FormationManager's midfielder/forward count tables.
public enum FormationID
{
    _352,
    _343,
    _334,
    _3412,
    _3421,
    _451,
    _442,
    _424,
    _442D,
    _4141,
    _433,
    _4231,
    _532,
    _4411,
    _541,
    _4321
}
