/// <summary>
/// A token's substitution mark: None shows no icon, Subbed the sub-off icon, AddedToStartingEleven
/// the sub-on icon.
/// </summary>
public enum MovementState
{
    None,
    Subbed,
    AddedToStartingEleven
}
