// Passed by _QualifyData as the cup-draw mail's expiry, where CompetitionManager passes 7 for the same mails.
public enum StaffRole
{
    BoardMember = 7
}
