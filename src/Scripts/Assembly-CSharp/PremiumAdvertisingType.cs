/// <summary>
/// Two premium advertising kinds, followed by max with value 2.
/// </summary>
public enum PremiumAdvertisingType
{
    ScoreboardPartner,
    DigitalPartner,
    max
}
