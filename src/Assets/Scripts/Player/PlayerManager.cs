/// <summary>
/// Declares an empty class that holds no state and has no behaviour.
/// </summary>
public class PlayerManager {
}
