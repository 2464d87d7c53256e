/*
 * Lists the non-null youth players in the scroll list when the panel manager brings the panel in,
 * and clears the list on dismissal. A pressed entry hands its player to PlayerPressed, which shows
 * the youth info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcademyManager_Panel : BasePanel
{
    public ScrollList _scrollList;

    public ProspectListEntry _entryPrefab;

    public PlayerInfo_Panel _youthInfoPanel;

	public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            
			for (int i = 0; i < YouthManager._youthPlayers.Length; i++)
			{
				// Empty slots in the youth array are skipped, so the list can be shorter than the
				// array.
				if (YouthManager._youthPlayers[i] != null)
				{
                    ProspectListEntry staffListEntryPrefab = (ProspectListEntry)Instantiate(_entryPrefab);
					staffListEntryPrefab.SetPlayer(YouthManager._youthPlayers[i], this);
					_scrollList.AddItem(staffListEntryPrefab.gameObject);
				}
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
        _youthInfoPanel.SetPlayer(player);
        _youthInfoPanel.BringIn();
    }
}
