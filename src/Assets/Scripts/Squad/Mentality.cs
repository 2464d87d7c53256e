// Order of ForceTacticsPopUp's mentality options (Cautious, Balanced, Attacking) and the match dropdowns.
public enum Mentality
{
    Cautious,
    Balanced,
    Attacking
}
