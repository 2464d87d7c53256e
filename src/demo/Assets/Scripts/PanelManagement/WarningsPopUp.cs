/*
 * Modal warning popup. ShowWarning halts game advance, fills in the title, body and avatar,
 * dressing the avatar in the club colours for players. It sets the tier-upgrade and bribe buttons,
 * stores the optional player or staff member, and then brings the panel in. Navigation buttons are
 * disabled on a manager-driven bring-in and enabled again once the dismiss completes. OnDismiss
 * then moves on to WarningPopUpList's next warning, while OnWarningBypass opens an agent-bribe
 * ticker-tape message for the stored player, or for the staff member when there is no player.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningsPopUp : BasePanel 
{
    public Text titleText;
    public Text bodyText;
    public GameObject upgradeTierBtn;
    public Avatar warningAvatar;
    public GameObject bribeButton;

    public Player paramPlayer;
    public Staff paramStaff;

    public override void BringIn(bool calledByManager)
    {   
        base.BringIn(calledByManager);
        if (calledByManager)
        {                    
            PanelManager.Instance.EnableNavButtons(false);
        }
    }

    public void ShowWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade = false, Player player = null, Staff staff = null)
    {
        // Game advance is halted before anything is shown.
        GameController.Instance.HaltAdvance();

        if (titleText != null)
        {
            titleText.text = title;
        }

        if (bodyText != null)
        {
            bodyText.text = message;
        }

        if (warningAvatar != null)
        {
            warningAvatar.SetFromSeed(avatar);
             
            if(isPlayer)
            {   
                Club myClub = GameController.Instance.GetMyClub();
                if (myClub != null)
                {
                    warningAvatar.SetPlayerClothes(1, Utils.HexToColor(myClub.Color1), Utils.HexToColor(myClub.Color2));
                }
            }
            
        }

        if (upgradeTierBtn != null)
        {
            upgradeTierBtn.SetActive(offerTierUpgrade);
        }

        // Both fields are overwritten on every call, so values from an earlier warning are cleared
        // when none are passed.
        paramPlayer = player;   
        paramStaff = staff;

        if (bribeButton != null)
        {
            // A bribe is offered only when a player or staff member was passed in.
            if (paramPlayer != null || paramStaff != null)
            {
                bribeButton.SetActive(true);
            }
            else 
            {
                bribeButton.SetActive(false);
            }
        }

        BringIn();
    }

    public void OnDismiss()
    {
        Dismiss();
        WarningPopUpList.ShowNextWarning();
    }

    public override void DismissCompleteEvent()
    {       
        // Navigation is enabled again before the base dismiss handling runs.
        PanelManager.Instance.EnableNavButtons(true);
        base.DismissCompleteEvent();
    }

    public void OnWarningBypass()
    {
        Dismiss();

        if (paramPlayer != null)
        {
            // The player takes priority over staff. The preferred playstyle minus 1 is passed
            // first, and the ID is cast to int.
            PanelManager.Instance.ShowTickerTapeMessage(paramPlayer.PreferredPlaystyle - 1, TickerTapeEntry.TickerTapePanelType.AgentBribe, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes,-1, (int)paramPlayer._pID);
        }
        else if (paramStaff != null)
        {
            PanelManager.Instance.ShowTickerTapeMessage(paramStaff.PreferredPlaystyle - 1, TickerTapeEntry.TickerTapePanelType.AgentBribe, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes,-1, (int)paramStaff.StaffID);
        }
    }
}
