/*
 * Shows one button for each player in the user's club squad whose IsInjured() returns true, and
 * ties every button to physioPanel. Enabling the card refreshes the shared card data, then clears
 * and rebuilds the list from the current squad. Disabling it clears the list again.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaffDataCardInjuredPlayers : StaffDataCardExtraBase
{
    public GameObject injuredPlayerBtnPrefab;
    public RectTransform injuriesParent;
    public RectTransform jobsPosition;
    public float jobGap;
    public PhysioPopUp physioPanel;
    public ScrollList playerList;

    private void OnEnable()
    {
        UpdateCardData();
        SetupInjuredPlayers();
    }

    private void OnDisable()
    {
        ClearInjuredPlayers();
    }

    private void SetupInjuredPlayers()
    {
        // Clearing before populating means a rebuild never adds to buttons left over from an
        // earlier pass.
        ClearInjuredPlayers();
        PopulatePlayersList();
    }

    private void ClearInjuredPlayers()
    {
        playerList.ClearList(true);
    }

    private void PopulatePlayersList()
    {
        // The squad is read fresh on every rebuild, so changes to injuries show the next time the
        // card is enabled.
        List<Player> myPlayers = GameController.Instance.GetMyClub()._squadController.GetPlayers();

        for (int i = 0; i < myPlayers.Count; i++)
        {
            if (myPlayers[i].IsInjured())
            {
                GameObject obj = Instantiate(injuredPlayerBtnPrefab);
                InjuredPlayerBtn job = obj.GetComponent<InjuredPlayerBtn>();

                job.SetTargetPanel(physioPanel);
                job.SetPlayer(myPlayers[i]);
                obj.transform.parent = injuriesParent;

                RectTransform rect = job.GetComponent<RectTransform>();
                rect.offsetMin = new Vector2(jobsPosition.offsetMin.x, jobsPosition.offsetMin.y);
                rect.offsetMax = new Vector2(jobsPosition.offsetMax.x, jobsPosition.offsetMax.y);
                // Each button copies jobsPosition's offsets and is moved down by jobGap times the
                // squad index i. For example, with jobGap 40, the player at index 3 sits 120 units
                // below jobsPosition.
                rect.anchoredPosition = new Vector2(jobsPosition.anchoredPosition.x, jobsPosition.anchoredPosition.y - (jobGap * i));

                playerList.AddItem(obj);
            }
        }
    }
}
