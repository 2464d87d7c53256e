// Friendly = 0: FixtureGenerator never sets _fixtureType on friendlies, so the default must read as Friendly.
// Saved as a byte by Fixture.
public enum FixtureType
{
    Friendly,
    League,
    DomCup,
    Champs,
    Euro,
    Playoffs
}
