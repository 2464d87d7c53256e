/*
 * Holds the staff search dropdowns and turns their chosen indexes into StaffFilter values before
 * asking the transfer market panel to search again. FilterAwake must run first, because it builds
 * the localized option lists and subscribes to language changes. FilterBringIn then fills any
 * empty dropdown from those lists. A language change rebuilds the lists and empties the dropdowns,
 * so the next FilterBringIn refills them in the new language. Each list's order has to match the
 * case numbers in UpdateSearch_Pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaffTransferFilter_Panel : BasePanel
{
    [SerializeField] private Dropdown _staffPosition;
    [SerializeField] private Dropdown _contractStatus;
    [SerializeField] private Dropdown _staffRating;
    [SerializeField] private Dropdown _interestedInClub;
    [SerializeField] private Dropdown _playStyle;
    [SerializeField] private Dropdown _sortValues;

    List<string> positionOptions;
    List<string> contractOptions;
    List<string> ratingsOptions;
    List<string> interestedOptions;
    List<string> playStyleOptions;
    List<string> sortOptions;

    /// <summary>
    /// Called from StaffTransferMarket_Panel.Awake. Until this runs, the option lists are null and
    /// SetupOptions has nothing to add.
    /// </summary>
    public void FilterAwake()
    {
        SetupOptionsStrings();
        SettingsPanel.OnChangeLanguageAction += OnChangeLanguage;
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the static language event from calling back into a destroyed panel.
        SettingsPanel.OnChangeLanguageAction -= OnChangeLanguage;
    }

    /// <summary>
    /// Only dropdowns that are empty get filled, so a selection the user has already made is kept
    /// between visits.
    /// </summary>
    public void FilterBringIn()
    {
        SetupOptions();
    }

    /// <summary>
    /// Each list is read again from ScriptLocalization on every call, so it always reflects the
    /// current language.
    /// </summary>
    private void SetupOptionsStrings()
    {
        // Position indexes 0 to 9 map to StaffType values in UpdateSearch_Pressed, in this same
        // order.
        positionOptions = new List<string>{
            I2.Loc.ScriptLocalization.Manager,
            I2.Loc.ScriptLocalization.Assistant_Manager,
            I2.Loc.ScriptLocalization.Head_Coach,
            I2.Loc.ScriptLocalization.Physiotherapist,
            I2.Loc.ScriptLocalization.Academy_Manager,
            I2.Loc.ScriptLocalization.Head_Scout,
            I2.Loc.ScriptLocalization.Commercial_Manager,
            I2.Loc.ScriptLocalization.SportsScientist,
            I2.Loc.ScriptLocalization.OverseasScout,
            I2.Loc.ScriptLocalization.U23Manager
        };

        contractOptions = new List<string>{
            I2.Loc.ScriptLocalization.All,
            I2.Loc.ScriptLocalization.Undercontract,
            I2.Loc.ScriptLocalization.FreeAgent
        };

        // The rating ranges are literal text and are not localized. Index 0 means any rating, and
        // indexes 1 to 5 match the min and max pairs set in UpdateSearch_Pressed.
        ratingsOptions = new List<string>{
            I2.Loc.ScriptLocalization.Any,
            "0 - 55",
            "56 - 65",
            "66 - 75",
            "76 - 85",
            "85 +"
        };

        // There is no "any" choice here. Index 0 (yes) sets _interested to true and index 1 (no)
        // sets it to false.
        interestedOptions = new List<string>{
            I2.Loc.ScriptLocalization.BtnYes,
            I2.Loc.ScriptLocalization.BtnNo
        };

        playStyleOptions = new List<string>{
            I2.Loc.ScriptLocalization.Any,
            I2.Loc.ScriptLocalization.Passing,
            I2.Loc.ScriptLocalization.Direct,
            I2.Loc.ScriptLocalization.Long_Ball,
            I2.Loc.ScriptLocalization.Counter_Attack
        };

        sortOptions = new List<string>{
            I2.Loc.ScriptLocalization.HighToLow,
            I2.Loc.ScriptLocalization.LowToHigh
        };
    }

    /// <summary>
    /// The six dropdowns are handled independently. Each is filled only when it has zero options,
    /// which is the state left by OnChangeLanguage or a fresh dropdown.
    /// </summary>
    private void SetupOptions()
    {
        if (_staffPosition.options.Count == 0)
        {
            _staffPosition.ClearOptions();
            _staffPosition.AddOptions(positionOptions);
        }

        if (_contractStatus.options.Count == 0)
        {
            _contractStatus.ClearOptions();
            _contractStatus.AddOptions(contractOptions);
        }

        if (_staffRating.options.Count == 0)
        {
            _staffRating.ClearOptions();
            _staffRating.AddOptions(ratingsOptions);
        }

        if (_interestedInClub.options.Count == 0)
        {
            _interestedInClub.ClearOptions();
            _interestedInClub.AddOptions(interestedOptions);
        }
        if (_sortValues.options.Count == 0)
        {
            _sortValues.ClearOptions();
            _sortValues.AddOptions(sortOptions);
        }

        if (_playStyle.options.Count == 0)
        {
            _playStyle.ClearOptions();
            _playStyle.AddOptions(playStyleOptions);
        }
    }

    /// <summary>
    /// The dropdowns are emptied rather than refilled here. The Count == 0 checks in SetupOptions
    /// then repopulate them from the new strings on the next FilterBringIn.
    /// </summary>
    private void OnChangeLanguage()
    {
        SetupOptionsStrings();

        if (_staffPosition.options.Count > 0)
            _staffPosition.ClearOptions();
        if (_contractStatus.options.Count > 0)
            _contractStatus.ClearOptions();
        if (_staffRating.options.Count > 0)
            _staffRating.ClearOptions();
        if (_interestedInClub.options.Count > 0)
            _interestedInClub.ClearOptions();
        if (_sortValues.options.Count > 0)
            _sortValues.ClearOptions();
        if (_playStyle.options.Count > 0)
            _playStyle.ClearOptions();
    }

    /// <summary>
    /// Each dropdown index is translated into a filter field. An index with no matching case leaves
    /// that field as it was. After the switches, the StaffTransferMarket_Panel found in the scene
    /// is asked to RefineSearch.
    /// </summary>
    public void UpdateSearch_Pressed()
    {
        StaffFilter tempFilter = StaffTransferMarket_Panel._filter;

        switch (_staffPosition.value)
        {
            case 0:
                tempFilter._staffRole = StaffType.Manager;
                break;
            case 1:
                tempFilter._staffRole = StaffType.AssistantManager;
                break;
            case 2:
                tempFilter._staffRole = StaffType.Coach;
                break;
            case 3:
                tempFilter._staffRole = StaffType.Physiotherapist;
                break;
            case 4:
                tempFilter._staffRole = StaffType.AcademyManager;
                break;
            case 5:
                tempFilter._staffRole = StaffType.Scout;
                break;
            case 6:
                tempFilter._staffRole = StaffType.CommercialManager;
                break;
            case 7:
                tempFilter._staffRole = StaffType.SportsScientist;
                break;
            case 8:
                tempFilter._staffRole = StaffType.OverseasScout;
                break;
            case 9:
                tempFilter._staffRole = StaffType.U23Manager;
                break;
        }

        // The contract status is stored as fixed English text whatever the display language is.
        switch (_contractStatus.value)
        {
            case 0:
                tempFilter.contractStatus = "All";
                break;
            case 1:
                tempFilter.contractStatus = "Under Contract";
                break;
            case 2:
                tempFilter.contractStatus = "Free Agent";
                break;
        }

        // Each index sets a min and max rating pair. For example, index 2 ("56 - 65") gives
        // _minRating 56 and _maxRating 65, and index 0 gives the full 0 to 100 range.
        switch (_staffRating.value)
        {
            case 0:
                tempFilter._minRating = 0;
                tempFilter._maxRating = 100;
                break;
            case 1:
                tempFilter._minRating = 0;
                tempFilter._maxRating = 55;
                break;
            case 2:
                tempFilter._minRating = 56;
                tempFilter._maxRating = 65;
                break;
            case 3:
                tempFilter._minRating = 66;
                tempFilter._maxRating = 75;
                break;
            case 4:
                tempFilter._minRating = 76;
                tempFilter._maxRating = 85;
                break;
            case 5:
                tempFilter._minRating = 85;
                tempFilter._maxRating = 100;
                break;
        }

        switch (_interestedInClub.value)
        {
            case 0:
                tempFilter._interested = true;
                break;
            case 1:
                tempFilter._interested = false;
                break;
        }

        // The "Any" entry at index 0 maps to PlayStyle.max. Indexes 1 to 4 map to specific play
        // styles.
        switch (_playStyle.value)
        {
            case 0:
                tempFilter._playStyle = PlayStyle.max;
                break;
            case 1:
                tempFilter._playStyle = PlayStyle.Possession;
                break;
            case 2:
                tempFilter._playStyle = PlayStyle.Direct;
                break;
            case 3:
                tempFilter._playStyle = PlayStyle.LongBall;
                break;
            case 4:
                tempFilter._playStyle = PlayStyle.Counter;
                break;
        }

        // The dropdown index is copied directly: 0 is high to low and 1 is low to high, matching
        // how RefineSearch treats sortOrder.
        switch (_sortValues.value)
        {
            case 0:
                tempFilter.sortOrder = 0;
                break;
            case 1:
                tempFilter.sortOrder = 1;
                break;
        }

        (FindObjectOfType(typeof(StaffTransferMarket_Panel)) as StaffTransferMarket_Panel).RefineSearch();
    }
}
