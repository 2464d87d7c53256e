/// <summary>
/// Five game plans, numbered 0 to 4 in declared order, from VeryDefensive to AllOutAttack.
/// </summary>
public enum GamePlan
{
    VeryDefensive,
    Cautious,
    Normal,
    Attacking,
    AllOutAttack
}
