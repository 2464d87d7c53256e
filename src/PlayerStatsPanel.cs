/*
 * Builds a league leaderboard of player season stats. The user picks a country and a tier, and the
 * panel collects every squad player from clubs in that league. It sorts them in descending order
 * by the chosen stat and shows the top 20 as PlayerStatsEntry rows, reusing rows that already
 * exist. Selection changes only set a flag, and LateUpdate does at most one rebuild per frame. The
 * panel reselects the user's own league on its first show, and again after the user returns home
 * or presses back.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One leaderboard row; tapping it opens whichever player data card fits the player's relationship
/// to the user's club.
/// </summary>
public class PlayerStatsEntry : MonoBehaviour
{
    public Avatar _avatar;
    public Text _overall;
    public Text _position;
    public Text _playerName;
    public Text _club;
    public Text _played;
    public Text _goals;
    public Text _gpg;
    public Text _shots;
    public Text _assists;
    public Text _passingAccuracy;
    public Text _fouls;
    [SerializeField]
    private ClubBadge _badge;

    public PlayerInfo_Panel playerDataCard;
    public PlayerInfo_Panel youthPlayerDataCard;
    public PlayerInfo_Panel myPlayerDataCards;

    private Player player;

    /// <summary>
    /// The player must have a club, because the club name is read without a null check.
    /// </summary>
    public void SetPlayer(Player p)
    {
        player = p;

        PlayerSeasonStats stats = p.GetSeasonStats();

        _avatar.SetFromSeed(p._avatarID);
        _avatar.SetPlayerClothes(p.GetKitStyle(), p.GetKitColor(1), p.GetKitColor(2));
        _overall.text = p.GetRoundedOverallRating().ToString();
        _position.text = p.Position.ToString();
        _playerName.text = p.PlayerName;
        _club.text = p.GetClub().ClubName;
        _played.text = stats._matchesPlayed.ToString();
        _goals.text = stats._goals.ToString();
        // Goals per game shows up to two decimals, for example 7 goals in 10 matches shows "0.7";
        // with no matches it shows "0".
        _gpg.text = stats._matchesPlayed > 0 ? ((float)stats._goals / (float)stats._matchesPlayed).ToString("0.##") : "0";
        _shots.text = stats._shots.ToString();
        _assists.text = stats._assists.ToString();
        // The accuracy percentage keeps up to two decimals, so 2 of 3 passes shows 66.67. With no
        // attempts it shows the not-applicable text.
        _passingAccuracy.text = (stats._successfulPasses + stats._failedPasses) > 0 ? ((float)stats._successfulPasses / (float)(stats._successfulPasses + stats._failedPasses) * 100f).ToString("0.##") : ScriptLocalization.NotApplicable;
        _fouls.text = stats._fouls.ToString();

        if(_badge != null)
        {
            _badge.SetBadge(p.GetClub());
        }
    }
    public void OnSelectPlayer()
    {
        OnSelectPlayerCard(player);
    }

    private void OnSelectPlayerCard(Player selectedPlayer)
    {
        if(selectedPlayer == null)
        {
            return;
        }


        // A ClubID of -10 routes the player to the youth data card.
        if (selectedPlayer.ClubID == -10)
        {
            if (youthPlayerDataCard != null)
            {
                youthPlayerDataCard.SetPlayer(selectedPlayer);
                youthPlayerDataCard.BringIn();
            }
        }
        else
        {
            Club myClub = GameController.Instance.GetMyClub();
           
            if (myClub != null)
            {
                // Players at the user's club, or loaned out from it, open the user's own card. The
                // early return keeps the general card from opening as well.
                if (selectedPlayer.GetClub() == myClub || myClub._squadController.IsLoanedOutFromThisClub(selectedPlayer))
                {
                    if (myPlayerDataCards != null)
                    {
                        myPlayerDataCards.SetPlayer(selectedPlayer);
                        myPlayerDataCards.BringIn();
                    }
                    return;
                }
            }

            if (playerDataCard != null)
            {
                playerDataCard.SetPlayer(selectedPlayer);
                playerDataCard.BringIn();
            }
        }
    }
}

public class PlayerStatsPanel : BasePanel
{
    /// <summary>
    /// Values are dropdown indices, because PopulateList casts _statSelect.value directly. The stat
    /// dropdown only offers the first five, so PassingAccuracy and Fouls can't be picked from it.
    /// </summary>
    public enum StatType
    { 
        Played = 0,
        Assists,
        Shots,
        Goals,
        GoalsPerGame,
        PassingAccuracy,
        Fouls
    }
  
    public PlayerStatsEntry _entryPrefab;
    public ScrollList _playerList;
    private bool _needsUpdate;

    private StatType _sortType = StatType.Goals;

    public Dropdown _countryDropdown;
    public Dropdown _tierSelect;
    public Dropdown _statSelect;

    /// <summary>
    /// Order of first appearance in the league list; dropdown index i maps to activeCountries[i].
    /// </summary>
    List<Country> activeCountries = new List<Country>();

    private Country _country = Country.England;
    private int _tier = 1;

    public Text currentCompetitionText;
    public CompetitionBadge currentBadge;
    public Sprite[] _countryIcons;
    public Image _countryImage;

    List<string> countryOptions, statOptions;

    /// <summary>
    /// False means the next manager-driven BringIn reselects the user's league and rebuilds the
    /// list.
    /// </summary>
    private bool listInitialised = false;

    public override void Awake()
    {
        base.Awake();
        // The handlers are registered on static events, so OnDestroy removes them to stop the
        // events calling a destroyed panel.
        HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
        SettingsPanel.OnChangeLanguageAction += OnChangeLanguage;
    }

    void OnDestroy()
    {
        HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
        SettingsPanel.OnChangeLanguageAction -= OnChangeLanguage;
    }

    void SetupOptions()
    {
        // Options are built only when a dropdown is empty, so clearing a dropdown is how a rebuild
        // is forced. The Contains check keeps countries unique even though the list is never
        // cleared.
        if (_countryDropdown.options.Count == 0)
        {
            countryOptions = new List<string>();

            for (int i = 0; i < CompetitionManager.Leagues.Count; i++)
            {
                if (!activeCountries.Contains(CompetitionManager.Leagues[i]._country))
                {
                    activeCountries.Add(CompetitionManager.Leagues[i]._country);
                }
            }

            for (int i = 0; i < activeCountries.Count; i++)
            {
                countryOptions.Add(CompetitionManager.GetCountryName(activeCountries[i]));
            }

            _countryDropdown.ClearOptions();
            _countryDropdown.AddOptions(countryOptions);
        }

        if (_statSelect.options.Count == 0)
        {
            statOptions = new List<string>()
            {
                ScriptLocalization.Played,
                ScriptLocalization.Assists,
                ScriptLocalization.SHOTS,
                ScriptLocalization.Goals,
                ScriptLocalization.GoalsPerGame
            };

            _statSelect.ClearOptions();
            _statSelect.AddOptions(statOptions);
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
            SetupOptions();

            if (!listInitialised)
            {
                // With no club, the panel falls back to the first country and tier. Otherwise it
                // selects the club's country, and the tier index is the club's tier minus one
                // because tiers start at 1. If the club's country isn't listed, the previous
                // selection stays.
                Club myClub = GameController.Instance.GetMyClub();
                if (myClub == null)
                {
                    _countryDropdown.value = (int)0;
                    _tierSelect.value = (int)0;
                }
                else
                {
                    for (int i = 0; i < activeCountries.Count; i++)
                    {
                        if (myClub.GetCountry() == activeCountries[i])
                        {
                            _countryDropdown.value = i;
                            _tierSelect.value = myClub.GetTier(false) - 1;
                            break;
                        }
                    }
                }

                // Tier options must be rebuilt for the chosen country before the list reads
                // _tierSelect.
                CountryChanged(false);
                PopulateList();
                listInitialised = true;
            }
        }
    }

    void OnChangeLanguage()
    {
        // Clearing after SetupOptions leaves both dropdowns empty, so the next manager-driven
        // BringIn rebuilds them with the new language's text.
        SetupOptions();

        if (_countryDropdown.options.Count > 0)
        {
            _countryDropdown.ClearOptions();
        }

        if (_statSelect.options.Count > 0)
        {
            _statSelect.ClearOptions();
        }
    }

    void ClearOnReturnHome()
    {
        listInitialised = false;
    }

    /// <summary>
    /// Rebuilds tier options from the league IDs for tiers 1 through the country's league count.
    /// resetTier moves the selection to the top tier when the user switches country.
    /// </summary>
    public void CountryChanged(bool resetTier)
    {
        if (_countryImage != null)
        {
            AvatarManager.Instance.SetCountryBadge((int)activeCountries[_countryDropdown.value], _countryImage);
        }

        _tierSelect.ClearOptions();
        _country = (Country)activeCountries[_countryDropdown.value];

        int tierCount = CompetitionManager.GetLeagueCountForCountry(_country);
        List<string> _tiers = new List<string>();
        for (int i = 0; i < tierCount; i++)
            _tiers.Add(CompetitionManager.GetLeagueID(_country, i + 1));
        _tierSelect.AddOptions(_tiers);

        if (resetTier)
        {
            _tierSelect.value = 0;
        }

        NeedsUpdate();
    }

    /// <summary>
    /// Lets callers request a rebuild without doing it at once; several requests in one frame cause
    /// a single PopulateList.
    /// </summary>
    public void NeedsUpdate()
    {
        _needsUpdate = true;
    }

    void LateUpdate()
    {
        if (_needsUpdate)
        {
            PopulateList();
            _needsUpdate = false;
        }
    }

    void PopulateList()
    {
       // The dropdown is zero-based, but tiers start at 1.
       _tier = _tierSelect.value + 1;
        _sortType = (StatType)_statSelect.value;

        List<Club> clubs = DataManager.Instance.Clubs.FindAll((c) => 
            (c.Country == _country && c.GetTier(false) == _tier));

        List<Player> players = new List<Player>();
        for (int i = 0; i < clubs.Count; i++)
        {
            players.AddRange(clubs[i]._squadController.GetPlayers());
        }

        // Each comparer compares p2 against p1, so the highest values come first.
        switch (_sortType)
        {
            case StatType.Played:
                players.Sort((p1, p2) => (p2.GetSeasonStats()._matchesPlayed.CompareTo(p1.GetSeasonStats()._matchesPlayed)));
                break;
            case StatType.Shots:
                players.Sort((p1, p2) => (p2.GetSeasonStats()._shots.CompareTo(p1.GetSeasonStats()._shots)));
                break;
            case StatType.Goals:
                players.Sort((p1, p2) => (p2.GetSeasonStats()._goals.CompareTo(p1.GetSeasonStats()._goals)));
                break;
            case StatType.GoalsPerGame:
                players.Sort((p1, p2) => (((float)p2.GetSeasonStats()._goals / (float)p2.GetSeasonStats()._matchesPlayed).CompareTo((float)p1.GetSeasonStats()._goals / (float)p1.GetSeasonStats()._matchesPlayed)));
                break;
            case StatType.Assists:
                players.Sort((p1, p2) => (p2.GetSeasonStats()._assists.CompareTo(p1.GetSeasonStats()._assists)));
                break;
            case StatType.PassingAccuracy:
                players.Sort((p1, p2) => (((float)p2.GetSeasonStats()._successfulPasses / (float)p2.GetSeasonStats()._failedPasses).CompareTo((float)p1.GetSeasonStats()._successfulPasses / (float)p1.GetSeasonStats()._failedPasses)));
                break;
            case StatType.Fouls:
                players.Sort((p1, p2) => (p2.GetSeasonStats()._fouls.CompareTo(p1.GetSeasonStats()._fouls)));
                break;
        }

        // At most 20 rows are shown. New rows are created only when the list has fewer items than
        // needed; otherwise existing rows are overwritten in place.
        for (int i = 0; i < 20 && i < players.Count; i++)
        {
            if (i >= _playerList.Count())
            {
                PlayerStatsEntry entry = Instantiate<PlayerStatsEntry>(_entryPrefab);
                entry.SetPlayer(players[i]);
                _playerList.AddItem(entry.gameObject);
            }
            else
            {
                _playerList.GetItem(i).GetComponent<PlayerStatsEntry>().SetPlayer(players[i]);
            }
        }

        // The header badge and name come from the league for the current country and tier.
        League league = CompetitionManager.GetLeague(_country, _tier);
        if (currentBadge != null)
        {
            currentBadge.SetCompetition(league._compID);
        }

        if (currentCompetitionText != null)
        {
            currentCompetitionText.text = league.Name();
        }
    }

 	public void OnBack()
	{
		GoToLastPanel();
        // Resetting the flag makes the next visit start again from the user's own league.
        ClearOnReturnHome();
	}
}
