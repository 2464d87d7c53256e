// Indexes TransitionManager.m_transitions (length 2).
public enum TransitionPlacement
{
    BringIn,
    Dismiss
}
