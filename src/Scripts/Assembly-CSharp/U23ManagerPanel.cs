/*
 * Fills a scroll list with one prospect entry per player in the club's U23 squad, and shows the
 * U23 manager's avatar, name and the squad count. Entries are added only when the panel manager
 * brings the panel in, and all of them are removed once dismissal completes. Pressing a player
 * opens the player info panel for that player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The U23 manager's screen: the club's players outside the first team squad, as AcademyManager_Panel lists the prospects.
/// </summary>
public class U23ManagerPanel : BasePanel
{
    public ScrollList _scrollList;

    public ProspectListEntry _entryPrefab;

    public PlayerInfo_Panel _playerInfoPanel;

    public Avatar _managerAvatar;
    public Text _managerName;
    public Text _squadCountText;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Content is built only for a bring-in by the panel manager; any other call only runs the
        // base bring-in.
        if (calledByManager)
        {
            Club myClub = GameController.Instance.GetMyClub();
            if (myClub == null)
            {
                // With no club, nothing is filled in, not even the count.
                return;
            }

            Staff u23Manager = myClub.GetStaffMember(StaffType.U23Manager);
            // With no U23 manager, the avatar and name keep whatever they showed before.
            if (u23Manager != null)
            {
                if (_managerAvatar != null)
                {
                    _managerAvatar.SetFromSeed(u23Manager._avatarID);
                }
                if (_managerName != null)
                {
                    _managerName.text = u23Manager.Name;
                }
            }

            List<Player> u23Squad = myClub._squadController.GetU23Squad();
            if (u23Squad == null)
            {
                // A null squad is treated as empty, so the count shows 0 and no entries are made.
                u23Squad = new List<Player>();
            }

            if (_squadCountText != null)
            {
                _squadCountText.text = u23Squad.Count.ToString();
            }

            for (int i = 0; i < u23Squad.Count; i++)
            {
                ProspectListEntry entry = (ProspectListEntry)Instantiate(_entryPrefab);
                // The entry is given the player together with this panel.
                entry.SetPlayer(u23Squad[i], this);
                _scrollList.AddItem(entry.gameObject);
            }
        }
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();
        // BringIn only adds entries and never clears them, so this clear is what keeps a second
        // showing from listing every player twice.
        _scrollList.ClearList(true);
    }

    public void PlayerPressed(Player player)
    {
        // The player is set before the info panel is brought in, so it opens with that player's
        // data.
        _playerInfoPanel.SetPlayer(player);
        _playerInfoPanel.BringIn();
    }
}
