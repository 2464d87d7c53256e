/*
 * A form for starting a scout search with age, position and contract dropdowns. Awake builds the
 * option lists from localized strings. A language change rebuilds the lists and empties the
 * dropdowns, so SetupOptions refills them the next time the manager brings the panel in.
 * SearchClicked rejects a position that already has a search and works out a target rating range
 * from the club, scout and manager ratings. It then adds a PlayerSearchRequest, dismisses the
 * panel and shows a scout ticker-tape message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ScoutSearch_Panel : BasePanel {

    /// <summary>
    /// Filled with typeOptions, while _typeDD gets contractOptions; each dropdown's index is cast
    /// straight into search parameters.
    /// </summary>
    [SerializeField] private Dropdown _ageDD;
    [SerializeField] private Dropdown _posDD;
    [SerializeField] private Dropdown _typeDD;
    [SerializeField] private Text _maxSearchText;

    /// <summary>
    /// posOptions must follow the first nine PlayingPosition values in order, since the selected
    /// index is cast to that enum.
    /// </summary>
    List<string> posOptions;
    List<string> typeOptions;
    List<string> contractOptions;

    public override void Awake()
    {
        // The lists are built before anything else so SetupOptions has strings to add the first
        // time the panel is brought in.
        SetupOptionsStrings();

        base.Awake();

        // The subscription is removed in OnDestroy, so the static event does not keep calling a
        // destroyed panel.
        SettingsPanel.OnChangeLanguageAction += OnChangeLanguage;
    }

    private void OnDestroy()
    {
        SettingsPanel.OnChangeLanguageAction -= OnChangeLanguage;
    }

    public override void BringIn(bool calledByManager = false)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            SetupOptions();
        }
    }

    void SetupOptionsStrings()
    {
        posOptions = new List<string>()
            { ScriptLocalization.GKGoalkeepers,
            ScriptLocalization.CBCentreBacks,
            ScriptLocalization.FBFullBacks,
            ScriptLocalization.CDMDefensiveMids,
            ScriptLocalization.CMCentreMids,
            ScriptLocalization.WMWideMids,
            ScriptLocalization.CAMAttackingMids,
            ScriptLocalization.WFWideForwards,
            ScriptLocalization.CFCentreForwards
        };

        typeOptions = new List<string>()
            { ScriptLocalization.Any,
            ScriptLocalization.EstablishedPlayers,
            ScriptLocalization.EstablishedPlayersOlder,
            ScriptLocalization.PotentialPlayers
        };

        contractOptions = new List<string>()
            { ScriptLocalization.Transfer,
            ScriptLocalization.Loan
        };
    }

    void OnChangeLanguage()
    {
        SetupOptionsStrings();

        if (_ageDD != null)
        {
            if (_ageDD.options.Count > 0)
            {
                // The dropdowns are cleared rather than refilled; SetupOptions refills only empty
                // dropdowns, so the new language appears on the next manager-driven BringIn.
                _ageDD.ClearOptions();
            }
        }

        if (_posDD != null)
        {
            if (_posDD.options.Count > 0)
            {
                _posDD.ClearOptions();
            }
        }

        if (_typeDD != null)
        {
            if (_typeDD.options.Count > 0)
            {
                _typeDD.ClearOptions();
            }
        }
    }

    void SetupOptions()
    {
        // Setup drop downs if required
        if(_ageDD.options.Count == 0)
        {
            _ageDD.ClearOptions();

            // The age dropdown gets typeOptions (Any, established, older established, potential),
            // so its value runs from 0 to 3.
            _ageDD.AddOptions(typeOptions);
        }

        if (_posDD.options.Count == 0)
        {
            _posDD.ClearOptions();

            _posDD.AddOptions(posOptions);
        }

        if (_typeDD.options.Count == 0)
        {
            _typeDD.ClearOptions();

            _typeDD.AddOptions(contractOptions);
        }
    }

    public void SearchClicked()
    {
        // The chosen position index doubles as the PlayingPosition key used to detect duplicate
        // searches.
        if(TransferMarket.DoesScoutSearchAlreadyExist((PlayingPosition)_posDD.value))
        {
            // The warning shows the scout's avatar, read through the club's staff controller.
            PanelManager.Instance.ShowWarning(ScriptLocalization.SearchAlreadyActive, ScriptLocalization.AlreadySearchingForPlayersChangeCriteria,
                GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout)._avatarID);

            return;
        }

        bool canSearchImmediately;

        // The search is added either way; the remaining count only chooses which ticker message
        // follows.
        if (TransferMarket.GetRemainingScoutSearches() <= 0)
        {
            canSearchImmediately = false;
        }
        else
        {
            canSearchImmediately = true;
        }


        Club c = GameController.Instance.GetMyClub();

        // Average of three ratings plus 6, limited to club rating -3..+5. Example: club 70, scout
        // 60, manager 65 gives 195/3 + 6 = 71, which is inside 67..75, so 71.
        int targetMod = (c.GetClubRating() + c._staffController.GetStaffMember(StaffType.Scout).Rating + c._staffController.GetStaffMember(StaffType.Manager).Rating) / 3 + 6;

        if (targetMod < c.GetClubRating() - 3)
            targetMod = c.GetClubRating() - 3;

        if (targetMod > c.GetClubRating() + 5)
            targetMod = c.GetClubRating() + 5;

        // Added after the limits, so the result can exceed club rating +5. Example: club 85, scout
        // 90, manager 90 gives 88 + 6 = 94, limited to 90, then 105.
        if (targetMod > 80)
        {
            targetMod += 15;
        }

        

        // Index 0 of the contract dropdown is Transfer. The age choice travels as a
        // PlayingPosition in the backup-position slot, which SearchDisplay reads back as an age
        // label. The range is min(targetMod-7, 80) to targetMod, with twice the remaining transfer
        // budget; for targetMod 105 this gives 80 to 105.
        if (_typeDD.value == 0) // First Team
        {
            TransferMarket.AddScoutSearch(new PlayerSearchRequest(GameController.Instance.GetMyClub(), (PlayingPosition)_posDD.value, (PlayingPosition)_ageDD.value,
            TransferPrio.FirstString, Mathf.Min(targetMod - 7, 80), targetMod, c._financeController.GetRemainingTransferBudget(true) * 2));
        }
        else
        {
            // Example: remaining wage budget 50,000 and average wage 12,000 give min(50,000,
            // 30,000) = 30,000.
            int wageBudget = Mathf.Min(c._financeController.GetRemainingWageBudget(true), (int)(c._financeController.GetAveragePlayerWageBill() * 2.5f));

            // The loan range is min(targetMod-5, 80) to targetMod+2.
            TransferMarket.AddScoutSearch(new PlayerSearchRequest(GameController.Instance.GetMyClub(), (PlayingPosition)_posDD.value, (PlayingPosition)_ageDD.value,
            TransferPrio.Reserve, Mathf.Min(targetMod - 5, 80), targetMod + 2, wageBudget));
        }

        // Dismissed before the ticker message is queued.
        Dismiss();


        if (canSearchImmediately)
        {
            // Both messages pass the position index and the SpeedUpScout base price.
            PanelManager.Instance.ShowTickerTapeMessage(c.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchStart, ScriptLocalization.NormalSearch, ScriptLocalization.QuickSearch, 0, _posDD.value, StoreManager.GetBasePrice(StoreManager.PurchaseID.SpeedUpScout));
        }
        else
        {
            PanelManager.Instance.ShowTickerTapeMessage(c.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchTooBusy, ScriptLocalization.CancelSearch, ScriptLocalization.QuickSearch, 0, _posDD.value, StoreManager.GetBasePrice(StoreManager.PurchaseID.SpeedUpScout));
        }
    }
}
