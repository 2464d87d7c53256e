/*
 * Shows a timed notification panel. Its Show and DoNotificationSave methods set the text and mode
 * flags and then call BringIn. Each frame, Update checks those flags against a shared on-screen
 * timer to save the game, close the panel after a delay, or keep it open until
 * DismissProcessingMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationPopUp : BasePanel
{
	public Text titleText;
	public Text messageText;
	/// <summary>
	/// Seconds counted from a manager-driven show, or from the end of the save. Update compares it
	/// with the close delay.
	/// </summary>
	private float timeOnScreen = 0.0f;
	private bool saveOnNotification = false;
	/// <summary>
	/// While this is true the timer can run out without closing the panel. Only
	/// DismissProcessingMessage clears it.
	/// </summary>
	private bool waitForDismiss = false;
	
	public override void BringIn ( bool calledByManager )
	{
		base.BringIn ( calledByManager );

		if ( calledByManager )
		{
			timeOnScreen = 0.0f;
		}
	}
	
	public void SetMessageText ( string newtitleText, string newMessageText )
	{
		titleText.text = newtitleText;
		messageText.text = newMessageText;
	}
	
	public void DoNotificationSave ()
	{
		SetMessageText ( I2.Loc.ScriptLocalization.SavingGame, "" );

		// Makes Update use the short 0.5 s delay and run the save when that delay expires.
		saveOnNotification = true;
		
		BringIn ();
	}

	public void ShowProcessingMessage()
	{
		SetMessageText ( I2.Loc.ScriptLocalization.LoadingGame, I2.Loc.ScriptLocalization.Please_note_Loading_times_can_take_longer_on_older );

		waitForDismiss = true;
		BringIn();
	}

	public void ShowImportingMessage()
	{
		SetMessageText ( I2.Loc.ScriptLocalization.Import, I2.Loc.ScriptLocalization.Please_note_Loading_times_can_take_longer_on_older );

		waitForDismiss = true;
		BringIn();
	}	
	
	public void ShowExportingMessage()
	{
		SetMessageText ( I2.Loc.ScriptLocalization.Export, I2.Loc.ScriptLocalization.Please_note_Loading_times_can_take_longer_on_older );

		waitForDismiss = true;
		BringIn();
	}

	public void DismissProcessingMessage()
	{
		waitForDismiss = false;
		Dismiss ();
	}
	
	/// <summary>
	/// Example for a save: after 0.5 s the game is written, the text becomes the saved message and
	/// the timer restarts. The flag is now false, so the 1.5 s delay applies and the panel closes
	/// about 2 s after it appeared, unless waitForDismiss is set.
	/// </summary>
	public override void Update ()
	{
		float closeTimer;
		if ( saveOnNotification )
		{
			closeTimer = 0.5f;
		}
		else
		{
			closeTimer = 1.50f;
		}
		
		timeOnScreen += Time.deltaTime;
		
		if ( timeOnScreen > closeTimer )
		{
			if ( saveOnNotification )
			{
				// Cleared before saving so the save runs once. Later frames fall into the dismiss
				// branch.
				saveOnNotification = false;
				PlayerPrefs.SetInt ( "ForceLoss", 0);
				DataManager.Instance.SaveGame();
				
				SetMessageText ( I2.Loc.ScriptLocalization.GameSaved, "" );
				timeOnScreen = 0f;
			}
			else
			{
				if ( !waitForDismiss )
				{
					Dismiss ();
				}
			}
		}
	}
}
