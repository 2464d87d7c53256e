/*
 * Routes main hub button presses to panels: board philosophy through a ticker message, resign
 * through its popup, and restart through the question popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainHubManager : MonoBehaviour 
{
	public ResignPopup resignPopUp;
	
	public void OnChangePhilosophy()
	{
		Club myClub = GameController.Instance.GetMyClub();
		
		if ( myClub != null )
		{
			// The club's current playing style is passed as an int. Nothing happens without a
			// club.
			PanelManager.Instance.ShowTickerTapeMessage( myClub, TickerTapeEntry.TickerTapePanelType.BoardSetPhilosophy, null, I2.Loc.ScriptLocalization.ButtonOkay, -1, (int)myClub.PlayingStyle );
		}
	}
	
	public void OnResign()
	{
		resignPopUp.BringIn ();
	}
	
	public void OnRestartGame ()
	{
		PanelManager.Instance.ShowSimpleQuestionPopUp ( SimpleQuestionPopUp.SimpleQuestions.RestartGame );
	}
}
