/*
 * Lets the user impose a formation and two mentality settings on a staff member. SetStaff must run
 * before OnAccept, which reads the staff field. Awake builds both option lists from localized
 * strings. BringIn adds them only to a dropdown that is still empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForceTacticsPopUp : BasePanel 
{
	public Avatar avatar;
	public Dropdown formation;
	public Dropdown inPosMentality;
	public Dropdown outPosMentality;

	private Staff staff;
	private StaffDataCard staffdataCard;

	private List<string> inPosMentalityOpts;
	private List<string> outPosMentalityOpts;

	public override void Awake()
	{
		inPosMentalityOpts = new List<string>(new string[]{
			I2.Loc.ScriptLocalization.Cautious,
			I2.Loc.ScriptLocalization.Balanced,
			I2.Loc.ScriptLocalization.Attacking});
		outPosMentalityOpts = new List<string>(new string[]{
			I2.Loc.ScriptLocalization.Low_Pressing,
			I2.Loc.ScriptLocalization.Balanced,
			I2.Loc.ScriptLocalization.High_Pressing});
		base.Awake();
	}

    public override void BringIn(bool calledByManager)
    {
		base.BringIn(calledByManager);

        if (calledByManager)
        {
			SetupOptions();
        }
    }

	private void SetupOptions()
	{
		// Options are added only when the dropdown has none, so repeated BringIn calls don't
		// duplicate them.
		if(inPosMentality.options.Count == 0)
		{
			inPosMentality.ClearOptions();
			inPosMentality.AddOptions(inPosMentalityOpts);
		}

		if(outPosMentality.options.Count == 0)
		{
			outPosMentality.ClearOptions();
			outPosMentality.AddOptions(outPosMentalityOpts);
		}
	}

	public void SetStaff(Staff staffMember, StaffDataCard datacard)
	{
		staff = staffMember;
		staffdataCard = datacard;
	}
	public void OnAccept()
	{
		// A Personality above 3 refuses: only the disagree message is shown and the staff member
		// is left unchanged. For example, 4 refuses and 3 agrees.
		if(staff.Personality > 3)
		{
			PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsDisagree, null, I2.Loc.ScriptLocalization.ButtonOkay);

		} else
		{
			PanelManager.Instance.ShowTickerTapeMessage(staff, TickerTapeEntry.TickerTapePanelType.ManagerForceTacticsAgree, null, I2.Loc.ScriptLocalization.ButtonOkay);
			// Dropdown indices are stored as they are, so option order is the stored value: 0
			// Cautious or Low pressing, 1 Balanced, 2 Attacking or High pressing.
			staff.Mentality = (sbyte)inPosMentality.value;
			staff.Tactic = (sbyte)outPosMentality.value;
			staff.PreferredFormation = (FormationID)formation.value;
            MoraleManager.AdjustMoraleAfterForcingTactics(staff);

			// The data card is optional; if it has a tactical component, that display is refreshed
			// to show the new values.
			if(staffdataCard != null)
			{
				StaffDataCardTactical dataTactical = staffdataCard.GetComponent<StaffDataCardTactical>();
				if(dataTactical != null)
				{
					dataTactical.UpdateDisplayData();
				}
			}
		}

		Dismiss();
	}

}
