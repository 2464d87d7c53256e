/*
 * Queues warning messages and feeds them one at a time, oldest first, into the warning pop-up
 * obtained from PanelManager. NewWarning appends a warning and shows it at once only when the
 * pop-up is idle; otherwise the entry waits until ShowNextWarning is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// This class queues warnings and shows them in the warning pop up panel
/// </summary> 
public class WarningPopUpList
{
	static List<WarningEntry> warnings;
	static WarningsPopUp popUp;
	
	static bool initialised = false;

	public static void HardReset()
	{
        warnings = null;
        popUp = null;
    	initialised = false;
	}

	public static void Initialise()
	{
		// Repeat calls do nothing until HardReset clears the flag.
		if(initialised) return;

        warnings = new List<WarningEntry>();
		popUp = PanelManager.Instance.GetWarningPopUp();
		initialised = true;
	}

	public static void NewWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade = false, Player player = null, Staff staff = null)
	{
		if(!initialised)
		{
			Initialise();
		}
		WarningEntry warning = new WarningEntry();
		warning.titleText = title;
		warning.messageText = message;
		warning.avatarSeed = avatar;
		warning.isPlayer = isPlayer;
		warning.willOfferTierUpgrade = offerTierUpgrade;
		warning.player = player;
		warning.staff = staff;
		
		warnings.Add(warning);

		if(popUp == null)
		{
			popUp = PanelManager.Instance.GetWarningPopUp();
		}

		if(!popUp.IsActive())
		{
			ShowNextWarning();
		}
	}

	public static void ShowNextWarning()
	{
		// Also returns quietly if nothing was ever initialised, since only NewWarning or
		// Initialise create the list.
		if(!initialised || warnings == null || warnings.Count <= 0)
		{
			return;
		}
		WarningEntry warning = warnings[0];
		
		if(warning == null)
			return;
		
		if(popUp == null)
		{
			popUp = PanelManager.Instance.GetWarningPopUp();
		}

		popUp.ShowWarning(warning.titleText, warning.messageText, warning.avatarSeed, warning.isPlayer, warning.willOfferTierUpgrade, warning.player, warning.staff);		
		// The entry leaves the queue once it is handed to the pop-up, so the next call shows the
		// following warning.
		warnings.Remove(warning);
	}
}
