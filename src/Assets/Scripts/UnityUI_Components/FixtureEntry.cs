/*
 * Shows one fixture row in a managed scroll list, or a divider row with a round name instead.
 * UpdateData, which the list calls when it creates or recycles the row, casts the data to Fixture
 * and passes it to SetFixture. SetFixture either switches to divider mode or fills each text and
 * badge field that is assigned. It null-checks every display field, so a prefab can wire only the
 * fields it uses. The last fixture shown (not a divider) is kept for OutputFixtureLog.
 */
using UnityEngine;
using UnityEngine.UI;



public class FixtureEntry : ManagedScrollItem
{
    //Display fields
    public Text _homeTeam;
    public Text _awayTeam;
    public Text _date;
    public Text _homeScore;
    public Text _awayScore;
    public Text _competitionName;
    public Text _roundName;
    public Text _dividerText;

    //Data
    private Fixture _fixture;

    public RectTransform _rect;
    public ClubBadge _homeBadge;
    public ClubBadge _awayBadge;
    public CompetitionBadge _compBadge;

    //Holders
    public GameObject _fixtureHolder;
    public GameObject _dividerHolder;

    public override RectTransform GetRect()
    {
        return _rect;
    }

    /// <summary>
    /// The cast yields null for data that is not a Fixture, and SetFixture then ignores it, so data
    /// of the wrong type leaves the row showing its previous content.
    /// </summary>
    public override void UpdateData<T>(T data)
    {
        if (data != null)
        {
            SetFixture(data as Fixture);
        }
    }

    /// <summary>
    /// Destroys the whole GameObject, not just this component; ManagedScrollList.ClearList calls
    /// this when it clears with destroyItems set.
    /// </summary>
    public override void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetFixture(Fixture fixture)
    {
        if (fixture == null)
            return;

        // A GameID of -500 makes this a divider row that shows only the round name for the
        // fixture's competition and round, and _fixture is left unchanged.
        if (fixture.GameID == -500)
        {
            SetAsDivider(CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round));
            return;
        }
        
        // A recycled row may have shown a divider before, so the fixture layout is switched back
        // on and the divider hidden.
        if(_fixtureHolder != null)
        {
            if (!_fixtureHolder.activeSelf)
                _fixtureHolder.SetActive(true);
        }

        if(_dividerHolder != null)
        {
            if (_dividerHolder.activeSelf)
                _dividerHolder.SetActive(false);
        }

        _fixture = fixture;

        if (_homeTeam != null)
        {
            // A missing team shows "???" in the name field, and the matching badge below is
            // hidden.
            if (fixture._homeTeam != null)
            {
                _homeTeam.text = fixture._homeTeam.ClubName;
            }
            else
            {
                _homeTeam.text = "???";
            }
        }

        if(_awayTeam != null)
        {
            if(fixture._awayTeam != null)
            {
                _awayTeam.text = fixture._awayTeam.ClubName;
            }
            else
            {
                _awayTeam.text = "???";
            }
        }

        if(_homeBadge != null)
        {
            if(fixture._homeTeam != null)
            {
                _homeBadge.gameObject.SetActive(true);
                _homeBadge.SetBadge(_fixture._homeTeam);
            }
            else
            {
                _homeBadge.gameObject.SetActive(false);
            }
        }

        if (_awayBadge != null)
        {
            if (fixture._awayTeam != null)
            {
                _awayBadge.gameObject.SetActive(true);
                _awayBadge.SetBadge(_fixture._awayTeam);
            }
            else
            {
                _awayBadge.gameObject.SetActive(false);
            }
        }

        if(_compBadge != null)
        {
            _compBadge.SetCompetition(_fixture.CompetitionID);
        }

        if (_date != null)
        {
            _date.text = fixture.GameDate;
        }

        if(_competitionName != null)
        {
            _competitionName.text = CompetitionManager.GetShortCompetitionName(fixture.CompetitionID);
        }

        if(_roundName != null)
        {
            
            // Round names appear only for competition IDs longer than three characters and not
            // exactly five: IDs of length 4 or 6 get a round name, and lengths 3 or 5 get an empty
            // field.
            if(fixture.CompetitionID.Length > 3 && fixture.CompetitionID.Length != 5)
            {
                _roundName.text = CompetitionManager.GetRoundName(fixture.CompetitionID, fixture.Round).ToString();
            }
            else
            {
                _roundName.text = string.Empty;
            }
        }

        // A played fixture that went to penalties shows only the penalty counts in brackets, such
        // as "(4)" and "(3)", not the goals. An unplayed fixture clears both score fields, so a
        // recycled row keeps no old score.
        if (fixture._played)
        {
            if (fixture.WentToPenalties())
            {
                if (_homeScore != null)
                {
                    _homeScore.text = string.Format("({0})", fixture._homePenalties.ToString());
                }
                if (_awayScore != null)
                {
                    _awayScore.text = string.Format("({0})", fixture._awayPenalties.ToString());
                }
            }
            else
            {
                if (_homeScore != null)
                {
                    _homeScore.text = fixture._homeScore.ToString();
                }
                if (_awayScore != null)
                {
                    _awayScore.text = fixture._awayScore.ToString();
                }
            }
        }
        else
        {
            if (_homeScore != null)
            {
                _homeScore.text = string.Empty;
            }
            if (_awayScore != null)
            {
                _awayScore.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Hides the fixture layout and shows the divider text; nothing changes when no divider holder
    /// is assigned.
    /// </summary>
    public void SetAsDivider(string roundName)
    {
        if(_dividerHolder != null)
        {
            if (_fixtureHolder.activeSelf)
                _fixtureHolder.SetActive(false);
            
            if (!_dividerHolder.activeSelf)
                _dividerHolder.SetActive(true);

            _dividerText.text = roundName;
        }
    }

    public void OutputFixtureLog()
    {
        _fixture.LogFixtureStats();
    }
}
