// Staff roles. 0..9 in the order of StaffTransferFilter_Panel's role filter and the
// myClubStaffDataCards[10] arrays indexed by (int)Position; Max/Count = the number of roles.
public enum StaffType
{
    Manager,
    AssistantManager,
    Coach,
    Physiotherapist,
    AcademyManager,
    Scout,
    CommercialManager,
    SportsScientist,
    OverseasScout,
    U23Manager,
    Max,
    Count = Max,
    NONE,
    Owner,
    FanRep
}
