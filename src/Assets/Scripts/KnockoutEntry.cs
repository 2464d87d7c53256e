/*
 * Fills one row of a knockout view with both clubs' badges and names, plus either a single-match
 * score or the scores of both legs. SetData picks the layout from whether a second leg is passed,
 * enabling one score holder and disabling the other so only one layout is visible. Unplayed
 * matches show dashes, and undecided clubs show a plain white badge and "???".
 */
using UnityEngine;
using UnityEngine.UI;

public class KnockoutEntry : MonoBehaviour
{
    public ClubBadge _homeBadge;
    public ClubBadge _awayBadge;
    public Text _homeTeamName;
    public Text _awayTeamName;

    public GameObject _oneLegHolder;
    public GameObject _twoLegHolder;

    public Text _olHomeScore;
    public Text _olAwayScore;

    public Text _tl1HomeScore;
    public Text _tl1AwayScore;
    public Text _tl2HomeScore;
    public Text _tl2AwayScore;

    /// <summary>
    /// firstLeg must not be null. Its home and away teams label the row even in a two-legged tie,
    /// so secondLeg's teams are never read.
    /// </summary>
    public void SetData(Fixture firstLeg, Fixture secondLeg = null)
    {
        if(firstLeg._homeTeam != null)
        {
            _homeBadge.SetBadge(firstLeg._homeTeam);
            _homeTeamName.text = firstLeg._homeTeam.ClubName;
        }
        else
        {
            // Placeholder badge for a side not yet decided, such as a winner still to be known.
            _homeBadge.SetBadge(0, Color.white, Color.white);
            _homeTeamName.text = "???";
        }
        if (firstLeg._awayTeam != null)
        {
            _awayBadge.SetBadge(firstLeg._awayTeam);
            _awayTeamName.text = firstLeg._awayTeam.ClubName;
        }
        else
        {
            _awayBadge.SetBadge(0, Color.white, Color.white);
            _awayTeamName.text = "???";
        }

        // A non-null secondLeg switches to the two-leg layout. The first leg's score is then
        // always shown plainly, because penalties are only checked on the second leg.
        if(secondLeg != null)
        {
            _oneLegHolder.SetActive(false);
            _twoLegHolder.SetActive(true);

            if (firstLeg._played)
            {
                _tl1HomeScore.text = firstLeg._homeScore.ToString();
                _tl1AwayScore.text = firstLeg._awayScore.ToString();
            }
            else
            {
                _tl1HomeScore.text = "-";
                _tl1AwayScore.text = "-";
            }

            if (secondLeg._played)
            {
                if(secondLeg.WentToPenalties())
                {
                    // The shown goals are the stored score minus the shoot-out count, which is
                    // then added in brackets. For example, homeScore 5 with homePenalties 4
                    // displays "1(4)".
                    _tl2HomeScore.text = (secondLeg._homeScore - secondLeg._homePenalties) + "(" + secondLeg._homePenalties + ")";
                    _tl2AwayScore.text = (secondLeg._awayScore - secondLeg._awayPenalties) + "(" + secondLeg._awayPenalties + ")";
                }
                else
                {
                    _tl2HomeScore.text = secondLeg._homeScore.ToString();
                    _tl2AwayScore.text = secondLeg._awayScore.ToString();
                }
            }
            else
            {
                _tl2HomeScore.text = "-";
                _tl2AwayScore.text = "-";
            }
        }
        else
        {
            _oneLegHolder.SetActive(true);
            _twoLegHolder.SetActive(false);

            // The single-match layout, where the one fixture may itself have gone to penalties.
            if (firstLeg._played)
            {
                if(firstLeg.WentToPenalties())
                {
                    // Same split as the second leg. For example, awayScore 3 with awayPenalties 2
                    // displays "1(2)".
                    _olHomeScore.text = (firstLeg._homeScore - firstLeg._homePenalties) + "(" + firstLeg._homePenalties + ")";
                    _olAwayScore.text = (firstLeg._awayScore - firstLeg._awayPenalties) + "(" + firstLeg._awayPenalties + ")";
                }
                else
                {
                    _olHomeScore.text = firstLeg._homeScore.ToString();
                    _olAwayScore.text = firstLeg._awayScore.ToString();
                }
            }
            else
            {
                // Dashes stand in for the score until the match is played.
                _olHomeScore.text = "-";
                _olAwayScore.text = "-";
            }
        }
    }
}
