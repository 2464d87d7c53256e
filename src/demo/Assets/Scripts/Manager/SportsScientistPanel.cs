/*
 * When its manager brings the panel in, it shows the sports scientist's avatar and name and the
 * squad fitness as a rounded percentage. It then adds one PlayerAdvice_Display row for each squad
 * player, least fit first. DismissCompleteEvent clears the rows, so each managed bring-in starts
 * from an empty list. PlayerPressed opens the player info panel on the given player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sports scientist's screen: the squad's fitness and the players ordered from the least fit,
/// each row (PlayerAdvice_Display) showing fitness and match sharpness.
/// </summary>
public class SportsScientistPanel : BasePanel
{
    public Avatar _scientistAvatar;
    public Text _scientistName;
    public Text _squadFitnessText;

    public ScrollList _scrollList;
    public PlayerAdvice_Display _playerPrefab;

    public PlayerInfo_Panel _playerInfoPanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Only a bring-in driven by the manager rebuilds the content, and any other bring-in
        // leaves it as it is.
        if (calledByManager)
        {
            Club myClub = GameController.Instance.GetMyClub();
            if (myClub == null)
            {
                return;
            }

            Staff scientist = myClub.GetStaffMember(StaffType.SportsScientist);
            if (scientist != null)
            {
                if (_scientistAvatar != null)
                {
                    _scientistAvatar.SetFromSeed(scientist._avatarID);
                }
                if (_scientistName != null)
                {
                    _scientistName.text = scientist.Name;
                }
            }

            if (_squadFitnessText != null)
            {
                // For example, a squad fitness of 87.6 shows as "88%".
                _squadFitnessText.text = Mathf.RoundToInt(myClub._squadController.GetSquadFitness()).ToString() + "%";
            }

            // The sort runs on a copy, so the order of the squad controller's own list stays
            // unchanged.
            List<Player> squad = new List<Player>(myClub._squadController.GetPlayers());
            squad.Sort((p1, p2) => p1.Fitness.CompareTo(p2.Fitness));

            for (int i = 0; i < squad.Count; i++)
            {
                PlayerAdvice_Display display = Instantiate(_playerPrefab);
                display.SetParent(this);
                display.SetPlayer(squad[i]);
                _scrollList.AddItem(display.gameObject);
            }
        }
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
        _scrollList.ClearList(true);
    }

    public void PlayerPressed(Player player)
    {
        _playerInfoPanel.SetPlayer(player);
        _playerInfoPanel.BringIn();
    }
}
