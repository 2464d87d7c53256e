// Indexes FinanceController's sponsorship arrays (length 6); the new-game set-up skips index 5 (naming rights).
public enum SponsorshipType
{
    Kit,
    ShirtS,
    Partner1,
    Partner2,
    Partner3,
    NamingRights,
    max
}
