// Order of ForceTacticsPopUp's pressing options (Low, Balanced, High) and the match dropdowns; Staff.Tactic is 0..2.
public enum DefensiveTactic
{
    DropOff,
    Balanced,
    HighPressing,
    Offside
}
