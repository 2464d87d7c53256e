// None first: a new player is unallocated until SquadController.UpdateSquadStatuses runs
// (GetFirstTeamSquad: "Is there anyone unallocated?"). Saved as a byte by Player.
public enum SquadStatus
{
    None,
    FirstString,
    Reserves,
    Prospects,
    Surplus
}
