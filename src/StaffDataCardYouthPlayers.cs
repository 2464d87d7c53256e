/*
 * Refreshes card data and builds a scrolling list with one button for each non-null entry in
 * YouthManager._youthPlayers, clearing the list when the card is disabled. Each button gets the
 * physio panel and its player, is parented under youthParent, and is offset from jobsPosition by
 * jobGap per array index.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardYouthPlayers : StaffDataCardExtraBase
{
    public GameObject youthPlayerBtnPrefab;
    public RectTransform youthParent;
    public RectTransform jobsPosition;
    public float jobGap;
    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupYouthPlayers();
    }

    private void OnDisable()
    {
        ClearYouthPlayers();
    }

    private void SetupYouthPlayers()
    {
        // Clearing first keeps a repeat setup from stacking duplicate buttons.
        ClearYouthPlayers();
        PopulatePlayersList();
    }

    private void ClearYouthPlayers()
    {
        playerList.ClearList(true);
    }

    private void PopulatePlayersList()
    {
        Player[] myPlayers = YouthManager._youthPlayers;

        for (int i = 0; i < myPlayers.Length; i++)
        {
            // Null slots are skipped, but i still counts them, so with jobGap 40 the player in
            // slot 2 sits 80 units below jobsPosition.
            if (myPlayers[i] != null)
            {
                GameObject obj = Instantiate(youthPlayerBtnPrefab);
                YouthPlayerBtn job = obj.GetComponent<YouthPlayerBtn>();

                job.SetTargetPanel(physioPanel);
                job.SetPlayer(myPlayers[i]);
                obj.transform.parent = youthParent;

                RectTransform rect = job.GetComponent<RectTransform>();
                rect.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rect.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                rect.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - (jobGap * i));

                playerList.AddItem(obj);
            }
        }
    }
}
