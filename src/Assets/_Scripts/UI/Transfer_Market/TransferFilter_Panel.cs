/*
 * Turns a set of filter dropdowns into a PlayerFilter for the transfer market search or the
 * shortlist. FilterAwake builds the localized option lists and subscribes to language changes, and
 * FilterBringIn then loads those lists into any dropdown that is still empty. On a language change
 * the lists are rebuilt and the dropdowns emptied, so the next FilterBringIn refills them in the
 * new language. The two button handlers call SetFilter, which reads each dropdown's selected index
 * and writes the matching values onto the filter, then pass the result on to the target panel.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransferFilter_Panel : BasePanel
{
    /// <summary>
    /// SetFilter reads the position, age, contract, rating and play-style dropdowns without null
    /// checks, so those must be assigned; interest, sort order and shortlisted-by are optional and
    /// skipped when unassigned.
    /// </summary>
    [SerializeField]
    Dropdown _playerPosition;

    [SerializeField]
    Dropdown _playerAge;

    [SerializeField]
    Dropdown _contractStatus;

    [SerializeField]
    Dropdown _playerRating;

    [SerializeField]
    Dropdown _interestedInClub;

    [SerializeField]
    Dropdown _playStyle;

    [SerializeField]
    Dropdown _sortOrder;

    [SerializeField]
    Dropdown _shortlistedBy;

    /// <summary>
    /// Cached option texts, rebuilt on each language change; the order of entries in each list is
    /// the index order that the switch statements in SetFilter depend on.
    /// </summary>
    List<string> posOptions;
    List<string> ageOptions;
    List<string> contractOptions;
    List<string> ratingsOptions;
    List<string> interestedOptions;
    List<string> playStyleOptions;
    List<string> sortOptions;
    List<string> shortlistedByOptions;

    public void FilterAwake()
    {
        // Must run before FilterBringIn, because SetupOptions reads the lists built here.
        SetupOptionsStrings();
        SettingsPanel.OnChangeLanguageAction += OnChangeLanguage;
    }

    public void FilternDestroy()
    {
        // Removes the handler added in FilterAwake; otherwise the static event keeps a reference
        // to this panel and keeps calling it.
        SettingsPanel.OnChangeLanguageAction -= OnChangeLanguage;
    }

    public void FilterBringIn()
    {
        SetupOptions();
    }

    void SetupOptionsStrings()
    {
        // Ten entries, Any followed by the nine positions, matching cases 0 to 9 in SetFilter;
        // inserting or reordering an entry shifts every index after it.
        posOptions = new List<string>()
        {
               ScriptLocalization.Any,
               ScriptLocalization.GKGoalkeepers,
               ScriptLocalization.FBFullBacks,
               ScriptLocalization.CBCentreBacks,
               ScriptLocalization.CDMDefensiveMids,
               ScriptLocalization.CMCentreMids,
               ScriptLocalization.CAMAttackingMids,
               ScriptLocalization.WMWideMids,
               ScriptLocalization.WFWideForwards,
               ScriptLocalization.CFCentreForwards
        };

        // Any and the two under-age labels are localized, while the numeric ranges are plain
        // strings that read the same in every language; the six entries match cases 0 to 5 in
        // SetFilter.
        ageOptions = new List<string>()
        {
            ScriptLocalization.Any,
            ScriptLocalization.Under18,
            ScriptLocalization.Under21,
            "21 - 25",
            "26 - 30",
            "31+"
        };

        contractOptions = new List<string>()
        {
            ScriptLocalization.All,
            ScriptLocalization.FreeAgents,
            ScriptLocalization.Transferlisted,
            ScriptLocalization.Loanable
        };

        // Five entries matching cases 0 to 4 of the rating switch; as with age, the numeric bands
        // are not localized.
        ratingsOptions = new List<string>()
        {
            ScriptLocalization.Any,
            ScriptLocalization.LessThan55,
            "56 - 69",
            "70 - 79",
            "80+"
        };

        // Yes comes first so that index 0 maps to interested = true in SetFilter.
        interestedOptions = new List<string>()
        {
            ScriptLocalization.BtnYes,
            ScriptLocalization.BtnNo
        };

        playStyleOptions = new List<string>()
        {
            ScriptLocalization.Any,
            ScriptLocalization.Passing,
            ScriptLocalization.Direct,
            ScriptLocalization.Long_Ball,
            ScriptLocalization.Counter_Attack
        };

         sortOptions = new List<string>()
        {
            ScriptLocalization.HighToLow,
            ScriptLocalization.LowToHigh
        };

        // Five entries matching cases 0 to 4 of the shortlisted-by switch.
        shortlistedByOptions = new List<string>()
        {
            ScriptLocalization.All,
            ScriptLocalization.You,
            ScriptLocalization._1stteammanager,
            ScriptLocalization.Head_Scout,
            ScriptLocalization.OverseasScout
        };
    }

    void SetupOptions()
    {
        // A dropdown that already has options is left alone, which keeps the user's selection
        // between openings; only an emptied dropdown is filled again.
        if(_playerPosition.options.Count == 0)
        {
            _playerPosition.ClearOptions();
            _playerPosition.AddOptions(posOptions);
        }

        if(_playerAge.options.Count == 0)
        {
            _playerAge.ClearOptions();
            _playerAge.AddOptions(ageOptions);
        }

        if(_contractStatus.options.Count == 0)
        {
            _contractStatus.ClearOptions();
            _contractStatus.AddOptions(contractOptions);
        }

        if(_playerRating.options.Count == 0)
        {
            _playerRating.ClearOptions();
            _playerRating.AddOptions(ratingsOptions);
        }

        if(_interestedInClub != null)
        {
            if(_interestedInClub.options.Count == 0)
            {
                _interestedInClub.ClearOptions();
                _interestedInClub.AddOptions(interestedOptions);
            }
        }

        if(_sortOrder != null)
        {
            if(_sortOrder.options.Count == 0)
            {
                _sortOrder.ClearOptions();
                _sortOrder.AddOptions(sortOptions);
            }
        }

        if(_playStyle.options.Count == 0)
        {
            _playStyle.ClearOptions();
            _playStyle.AddOptions(playStyleOptions);
        }

        if(_shortlistedBy != null)
        {
            if(_shortlistedBy.options.Count == 0)
            {
                _shortlistedBy.ClearOptions();
                _shortlistedBy.AddOptions(shortlistedByOptions);
            }
        }
    }

    void OnChangeLanguage()
    {
        // Rebuilds the texts from ScriptLocalization in the new language, then empties each
        // dropdown so that SetupOptions reloads it on the next FilterBringIn; until then the
        // dropdowns stay empty.
        SetupOptionsStrings();

        if(_playerPosition.options.Count > 0)
        {
            _playerPosition.ClearOptions();
        }

        if(_playerAge.options.Count > 0)
        {
            _playerAge.ClearOptions();
        }

        if(_contractStatus.options.Count > 0)
        {
            _contractStatus.ClearOptions();
        }

        if(_playerRating.options.Count > 0)
        {
            _playerRating.ClearOptions();
        }

        if(_interestedInClub != null)
        {
            if(_interestedInClub.options.Count > 0)
            {
                _interestedInClub.ClearOptions();
            }
        }

        if(_playStyle != null)
        {
            if(_playStyle.options.Count > 0)
            {
                _playStyle.ClearOptions();
            }
        }

        if(_sortOrder != null)
        {
            if(_sortOrder.options.Count > 0)
            {
                _sortOrder.ClearOptions();
            }
        }

        if(_shortlistedBy != null)
        {
            if(_shortlistedBy.options.Count > 0)
            {
                _shortlistedBy.ClearOptions();
            }
        }
    }

    PlayerFilter SetFilter()
    {
        // Starts from the shared filter held on TransferMarket_Panel, so any setting whose
        // dropdown index matches no case keeps the value it already had.
        var _tempFilter = TransferMarket_Panel._filter;
        _tempFilter.transferWindowNotShortlist = true; //We don't want the player to find any shortlisted players

        //Get the selected value
        switch (_playerPosition.value)
        {
            //Set the appropriate value for PlayingPosition
            case 0: //Any
                _tempFilter._playingPosition = PlayingPosition.None;
                break;
            case 1: //GK
                _tempFilter._playingPosition = PlayingPosition.GK;
                break;
            case 2: //FB
                _tempFilter._playingPosition = PlayingPosition.FB;
                break;
            case 3: //CB
                _tempFilter._playingPosition = PlayingPosition.CB;
                break;
            case 4: //CDM
                _tempFilter._playingPosition = PlayingPosition.CDM;
                break;
            case 5: //CM
                _tempFilter._playingPosition = PlayingPosition.CM;
                break;
            case 6: //CAM
                _tempFilter._playingPosition = PlayingPosition.CAM;
                break;
            case 7: //WM
                _tempFilter._playingPosition = PlayingPosition.WM;
                break;
            case 8: //WF
                _tempFilter._playingPosition = PlayingPosition.WF;
                break;
            case 9: //CF
                _tempFilter._playingPosition = PlayingPosition.CF;
                break;
        }

        //Get the selected value
        switch (_playerAge.value)
        {
            //Set the appropriate value for Age
            case 0: //Any
                // Any spans 0 to 100; for example index 3 sets 21 to 25 and index 5 sets 31 to
                // 100.
                _tempFilter._minAge = 0;
                _tempFilter._maxAge = 100;
                break;
            case 1: //Under 18s
                _tempFilter._minAge = 0;
                _tempFilter._maxAge = 17;
                break;
            case 2: //Under 21s
                _tempFilter._minAge = 0;
                _tempFilter._maxAge = 21;
                break;
            case 3: //21 to 25
                _tempFilter._minAge = 21;
                _tempFilter._maxAge = 25;
                break;
            case 4: //26 to 30
                _tempFilter._minAge = 26;
                _tempFilter._maxAge = 30;
                break;
            case 5: //31+
                _tempFilter._minAge = 31;
                _tempFilter._maxAge = 100;
                break;
        }

        switch(_contractStatus.value)
        {
            //Set the appropriate value for Playing Status
            case 0: //All
                _tempFilter._status = PlayerFilterStatus.All;
                break;
            case 1: //FreePlayersOnly
                _tempFilter._status = PlayerFilterStatus.Free;
                break;
            case 2: //Transfer listed
                _tempFilter._status = PlayerFilterStatus.Listed;
                break;
            case 3: //Loanable
                _tempFilter._status = PlayerFilterStatus.Loanable;
                break;
        }

        switch(_playerRating.value)
        {
            //Set the appropriate value for Rating
            case 0: //Any
                // Any spans 0 to 100; for example index 2, the "56 - 69" entry, sets a minimum of
                // 56 and a maximum of 69.
                _tempFilter._minRating = 0;
                _tempFilter._maxRating = 100;
                break;
            case 1: //<55
                _tempFilter._minRating = 0;
                _tempFilter._maxRating = 55;
                break;
            case 2: //56-69
                _tempFilter._minRating = 56;
                _tempFilter._maxRating = 69;
                break;
            case 3: //70-79
                _tempFilter._minRating = 70;
                _tempFilter._maxRating = 79;
                break;
            case 4: //80+
                _tempFilter._minRating = 80;
                _tempFilter._maxRating = 100;
                break;
        }

        if(_interestedInClub != null)
        {
            switch(_interestedInClub.value)
            {
                case 0: //Yes
                    _tempFilter._interested = true;
                    break;
                case 1: //No
                    _tempFilter._interested = false;
                    break;
            }
        }
        else
        {
            // Without the interest dropdown the filter never asks for interest in the user's club.
            _tempFilter._interested = false;
        }

        switch(_playStyle.value)
        {
            case 0: //Any
                // Any is stored as PlayStyle.max rather than as one of the four styles below.
                _tempFilter._playStyle = PlayStyle.max;
                break;
            case 1: //Passing
                _tempFilter._playStyle = PlayStyle.Possession;
                break;
            case 2: //Direct
                _tempFilter._playStyle = PlayStyle.Direct;
                break;
            case 3: //Long Ball
                _tempFilter._playStyle = PlayStyle.LongBall;
                break;
            case 4: //Counter
                _tempFilter._playStyle = PlayStyle.Counter;
                break;
        }

        if(_sortOrder != null) //May not be on this part of the shortlist UI
        {
            // Sort order and shortlisted-by are exclusive: with a sort dropdown present the
            // shortlisted-by code is set to -1, the same value its All entry uses, and the second
            // branch is skipped. When neither dropdown is assigned, both fields keep their earlier
            // values.
            _tempFilter.shortlistedBy = -1; 
            switch(_sortOrder.value)
            {
                case 0: //High to Low
                    _tempFilter.sortOrder = 0;
                    break;
                case 1: //Low to High
                    _tempFilter.sortOrder = 1;
                    break;
            }
        }
        else if(_shortlistedBy != null) //May not be on this part of the shortlist UI
        {
            // Reached only with no sort dropdown; sort order is fixed at 0, the code the
            // high-to-low entry uses above.
            _tempFilter.sortOrder = 0;

            switch(_shortlistedBy.value)
            {
                case 0: //All
                    // The codes -1, 10, 0, 5 and 8 are written as they stand; index 3, for
                    // instance, stores 5.
                    _tempFilter.shortlistedBy = -1; 
                    break;
                case 1: //You
                    _tempFilter.shortlistedBy = 10;
                    break;
                case 2: //1st team manager
                    _tempFilter.shortlistedBy = 0;
                    break;
                case 3: //Head scout
                    _tempFilter.shortlistedBy = 5;
                    break;
                case 4: //Overseas scout
                    _tempFilter.shortlistedBy = 8;
                    break;
            }
        }

        return _tempFilter;
    }

    public void UpdateSearch_Pressed()
    {
        // Builds the filter, then looks up the market panel by type at press time;
        // FindObjectOfType returns the first active one in the loaded scenes.
        PlayerFilter updatedFilter = SetFilter();

        var transferTarget = ((UnityEngine.Object) FindObjectOfType(typeof(TransferMarket_Panel))) as TransferMarket_Panel;

        transferTarget.RefineSearch();
    }

    public void RefineShortlistedPressed()
    {
        // Same lookup pattern as the search button, but the built filter is handed directly to the
        // shortlist panel's RefineList.
        PlayerFilter updatedFilter = SetFilter();

        var shortlistUI = ((UnityEngine.Object) FindObjectOfType(typeof(TransferMarketShortlist_Panel))) as TransferMarketShortlist_Panel;

        shortlistUI.RefineList(updatedFilter);
    }

    public void OnSearchByName()
    {
        
    }
}
