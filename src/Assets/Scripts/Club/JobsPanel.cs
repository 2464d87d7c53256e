/// <summary>
/// A screen listing job buttons (JobButton): told which club's job the user picked
/// </summary>
public interface JobsPanel
{
    void SelectClub(Club club);
}
