/*
 * Builds a squad screen of four groups (goalkeepers, defenders, midfielders and forwards), each a
 * header followed by a grid of SquadDisplayPanel_Entry rows. When the panel manager brings the
 * panel in, it refreshes squad statuses, destroys the old rows and sets a flag. The next Update
 * then rebuilds every group and sets the container height to their total. The club shown is the
 * one given to SetClub, or the player's own club when none is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SquadList_Panel : BasePanel
{
    [SerializeField]
    private RectTransform _container;

    [SerializeField]
    private SquadDisplayPanel_Entry _entryPrefab;

    [SerializeField]
    private RectTransform _headerGK;

    [SerializeField]
    private RectTransform _headerDef;

    [SerializeField]
    private RectTransform _headerMid;

    [SerializeField]
    private RectTransform _headerAtk;

    [SerializeField]
    private GridLayoutGroup _gridGK;

    [SerializeField]
    private GridLayoutGroup _gridDef;

    [SerializeField]
    private GridLayoutGroup _gridMid;

    [SerializeField]
    private GridLayoutGroup _gridAtk;

    /// <summary>
    /// Every row created by UpdateDisplay, kept so the next manager-driven BringIn can destroy them
    /// all before a rebuild.
    /// </summary>
    private List<SquadDisplayPanel_Entry> _entries = new List<SquadDisplayPanel_Entry>();

    /// <summary>
    /// Set by BringIn and cleared by Update after one rebuild, so each manager-driven BringIn leads
    /// to exactly one rebuild.
    /// </summary>
    private bool _awaitingUpdate;

    /// <summary>
    /// Null means the player's own club; passing null to SetClub returns to that default.
    /// </summary>
    private Club _club;

    //###################################################################################################################
    public void SetClub(Club club)
    {
        _club = club;
    }

    //###################################################################################################################
    private Club GetClub()
    {
        return _club != null ? _club : GameController.Instance.GetMyClub();
    }
    
    //###################################################################################################################
    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);

        // Only calls from the panel manager refresh and rebuild; other calls do nothing beyond the
        // base BringIn.
        if (calledByManager)
        {
            if (GetClub() != null)
            {
                GetClub()._squadController.UpdateSquadStatuses();
            }

            if (_entries.Count > 0)
            {
                for (int i = _entries.Count - 1; i >= 0; i--)
                {
                    Destroy(_entries[i].gameObject);
                }

                // The list is cleared after the destroys so it holds no rows from the previous
                // build.
                _entries.Clear();
            }

            // The rebuild is deferred to Update rather than done here.
            _awaitingUpdate = true;
        }
    }

    //###################################################################################################################
    public override void Update()
    {
        if (_awaitingUpdate)
        {
            UpdateDisplay();
            _awaitingUpdate = false;
        }

    }

    //###################################################################################################################
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();
    }

    //###################################################################################################################
    private void UpdateDisplay()
    {
        // Running height of the content: each header adds 50 and each grid its computed height,
        // and the final total becomes the container height.
        float contentHeight = 0;

        List<Player> players = GetClub()._squadController.GetPlayers();

        _headerGK.anchoredPosition = new Vector2(10, -contentHeight);
        contentHeight += 50;

        //GK group
        List<Player> goalKeepers = players.FindAll(p => p.GetRole() == PlayerRole.GoalKeeper).OrderByDescending(p => p.Overall).ToList();

        // Columns that fit across the container. One spacing is added back because n cells need
        // only n-1 gaps. Example: width 600, padding 10+10, spacing 10, cell 140 gives
        // (600-20+10)/150 = 3.93, truncated to 3 columns.
        int xCount = (int)((_container.rect.width - (_gridGK.padding.left + _gridGK.padding.right) + _gridGK.spacing.x) / (_gridGK.cellSize.x + _gridGK.spacing.x));

        // A container narrower than one cell gives 0 columns, which would divide by zero below, so
        // at least one column is used.
        if (xCount == 0) { xCount = 1; }

        RectTransform gridRT = _gridGK.GetComponent<RectTransform>();
        // Grid height is the number of rows times the cell height, plus vertical spacing times
        // count/xCount in integer division. Example: 5 keepers, 3 columns, cell height 100 and
        // spacing 10 give 2 rows, 200 + 10*1 = 210.
        gridRT.sizeDelta = new Vector2(_container.rect.width, (_gridGK.cellSize.y * Mathf.Ceil((float)goalKeepers.Count / xCount)) + (_gridGK.spacing.y * (goalKeepers.Count / xCount)));
        // Each grid gets the same offset of 0, -40. Only the headers are placed using
        // contentHeight.
        gridRT.anchoredPosition = new Vector2(0, -40);
        contentHeight += gridRT.sizeDelta.y;

        for (int i = 0; i < goalKeepers.Count; i++)
        {
            SquadDisplayPanel_Entry newEntry = Instantiate(_entryPrefab);
            // Parenting to the grid lets its GridLayoutGroup place the row.
            newEntry.transform.SetParent(_gridGK.transform);

            newEntry.SetPlayer(goalKeepers[i]);

            _entries.Add(newEntry);
        }

        //Def group
        _headerDef.anchoredPosition = new Vector2(10, -contentHeight);
        contentHeight += 50;

        // Defenders are sorted alphabetically by position name, then by Overall with the highest
        // first within each position. Midfielders and forwards use the same ordering.
        List<Player> defs = players.FindAll(p => p.GetRole() == PlayerRole.Defender).OrderBy(p => p.Position.ToString()).ThenByDescending(p => p.Overall).ToList();

        xCount = (int)((_container.rect.width - (_gridDef.padding.left + _gridDef.padding.right) + _gridDef.spacing.x) / (_gridDef.cellSize.x + _gridDef.spacing.x));

        if (xCount == 0) { xCount = 1; }

        gridRT = _gridDef.GetComponent<RectTransform>();
        // Same height formula as the goalkeeper grid, using this grid's own cell size and spacing.
        gridRT.sizeDelta = new Vector2(_container.rect.width, (_gridDef.cellSize.y * Mathf.Ceil((float)defs.Count / xCount)) + (_gridDef.spacing.y * (defs.Count / xCount)));
        gridRT.anchoredPosition = new Vector2(0, -40);
        contentHeight += gridRT.sizeDelta.y;

        for (int i = 0; i < defs.Count; i++)
        {
            SquadDisplayPanel_Entry newEntry = Instantiate(_entryPrefab);
            newEntry.transform.SetParent(_gridDef.transform);

            newEntry.SetPlayer(defs[i]);

            _entries.Add(newEntry);
        }


        //Mid group
        _headerMid.anchoredPosition = new Vector2(10, -contentHeight);
        contentHeight += 50;

        List<Player> mids = players.FindAll(p => p.GetRole() == PlayerRole.Midfielder).OrderBy(p => p.Position.ToString()).ThenByDescending(p => p.Overall).ToList();

        xCount = (int)((_container.rect.width - (_gridMid.padding.left + _gridMid.padding.right) + _gridMid.spacing.x) / (_gridMid.cellSize.x + _gridMid.spacing.x));

        if (xCount == 0) { xCount = 1; }

        gridRT = _gridMid.GetComponent<RectTransform>();
        gridRT.sizeDelta = new Vector2(_container.rect.width, (_gridMid.cellSize.y * Mathf.Ceil((float)mids.Count / xCount)) + (_gridMid.spacing.y * (mids.Count / xCount)));
        gridRT.anchoredPosition = new Vector2(0,-40);
        contentHeight += gridRT.sizeDelta.y;

        for (int i = 0; i < mids.Count; i++)
        {
            SquadDisplayPanel_Entry newEntry = Instantiate(_entryPrefab);
            newEntry.transform.SetParent(_gridMid.transform);

            newEntry.SetPlayer(mids[i]);

            _entries.Add(newEntry);
        }

        //Atk group
        _headerAtk.anchoredPosition = new Vector2(10, -contentHeight);
        contentHeight += 50;

        List<Player> forwards = players.FindAll(p => p.GetRole() == PlayerRole.Forward).OrderBy(p => p.Position.ToString()).ThenByDescending(p => p.Overall).ToList();

        xCount = (int)((_container.rect.width - (_gridAtk.padding.left + _gridAtk.padding.right) + _gridAtk.spacing.x) / (_gridAtk.cellSize.x + _gridAtk.spacing.x));

        if (xCount == 0) { xCount = 1; }

        gridRT = _gridAtk.GetComponent<RectTransform>();
        gridRT.sizeDelta = new Vector2(_container.rect.width, (_gridAtk.cellSize.y * Mathf.Ceil((float)forwards.Count / xCount)) + (_gridAtk.spacing.y * (forwards.Count / xCount)));
        gridRT.anchoredPosition = new Vector2(0, -40);
        contentHeight += gridRT.sizeDelta.y;

        for (int i = 0; i < forwards.Count; i++)
        {
            SquadDisplayPanel_Entry newEntry = Instantiate(_entryPrefab);
            newEntry.transform.SetParent(_gridAtk.transform);

            newEntry.SetPlayer(forwards[i]);

            _entries.Add(newEntry);
        }

        // Only the height changes; the container keeps its current width.
        _container.sizeDelta = new Vector2(_container.sizeDelta.x, contentHeight);
    }
    
}
