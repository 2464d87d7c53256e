using UnityEngine;

/// <summary>
/// A live view on the active match (pitch, commentary) shown by ActiveMatch_Panel.
/// The match panel hands it the engine, then brings it in (subscribe to the engine's events) and dismisses it (unsubscribe).
/// </summary>
public abstract class MatchDisplayPanel : BasePanel
{
    public MatchEngine engine;

    public virtual void SetEngine(MatchEngine engine)
    {
        this.engine = engine;
    }

    public abstract void PanelBringIn();

    public abstract void PanelDismiss();

    /// <summary>
    /// Called when the user's changes were applied or a team's formation changed during the match.
    /// The views shown so far draw nothing from the line-ups, so there is nothing to refresh by default.
    /// </summary>
    public virtual void ChangesMade()
    {
    }
}
