/*
 * Refreshes card data and builds a scrolling list of buttons for players on the transfer shortlist
 * whose shortlisting staff type matches this card's, clearing the list when the card is disabled.
 * Each button gets the physio panel as its target and its player, is parented under scoutedParent,
 * is placed from jobsPosition stepped down by jobGap, and is then added to the scroll list.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardScoutedPlayers : StaffDataCardExtraBase
{
    public GameObject scoutedPlayerBtnPrefab;
    public RectTransform scoutedParent;
    public RectTransform jobsPosition;
    public float jobGap;
    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupScoutedPlayers();
    }

    private void OnDisable()
    {
        ClearScoutedPlayers();
    }

    private void SetupScoutedPlayers()
    {
        // Clearing first keeps a repeat setup from stacking duplicate buttons.
        ClearScoutedPlayers();
        PopulatePlayersList();
    }

    private void ClearScoutedPlayers()
    {
        playerList.ClearList(true);
    }

    private void PopulatePlayersList()
    {
        List<int> scoutedIDs = TransferMarket.GetShortlistedPlayerIDs();
        // Keeps only players whose ID is on the shortlist, so an empty shortlist yields no
        // buttons.
        List<Player> myPlayers = DataManager.Instance.Players.FindAll(p => scoutedIDs.Contains(p._pID));

        for (int i = 0; i < myPlayers.Count; i++)
        {
            // _staffType comes from the base class, so only players shortlisted by this staff type
            // get a button.
            if (TransferMarket.GetShortlistedBy(myPlayers[i]) == _staffType)
            {
                GameObject obj = Instantiate(scoutedPlayerBtnPrefab);
                ScoutedPlayerBtn job = obj.GetComponent<ScoutedPlayerBtn>();

                job.SetTargetPanel(physioPanel);
                job.SetPlayer(myPlayers[i]);
                obj.transform.parent = scoutedParent;

                RectTransform rect = job.GetComponent<RectTransform>();
                rect.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rect.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                // The step uses the loop index over all shortlisted players: with jobGap 40 and i
                // 3, the button sits 120 units below jobsPosition.
                rect.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - (jobGap * i));

                playerList.AddItem(obj);
            }
        }
    }
}
