/// <summary>
/// One queued warning of WarningPopUpList, shown in turn by the warning pop up panel
/// </summary>
public class WarningEntry
{
	public string titleText;
	public string messageText;
	public int avatarSeed;
	public bool isPlayer;
	public bool willOfferTierUpgrade;
	/// <summary>
	/// Reference fields default to null, so an entry may carry a player, a staff member or neither.
	/// </summary>
	public Player player;
	public Staff staff;
}
