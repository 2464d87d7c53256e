/*
 * Drives a pitch view on the match dashboard from match engine events. While the panel is shown it
 * listens to the engine. On each match update it counts which third of the pitch the ball is in,
 * refreshes the percentage labels, and lights chevrons showing how far the team on the ball has
 * advanced, fading between the home and away chevron groups when possession changes. Kickoff,
 * corner, shot and substitution handlers set a one-shot flag so that the next update refreshes
 * only the labels. Arrows mark events, some after coroutine delays, and the shootout and
 * skip-match states stop the regular updates.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MatchDisplayPanel_Pitch : MatchDisplayPanel
{
    /// <summary>
    /// The visible chevron group is chosen by fading these alphas in SwitchTo. Kickoff sets both to
    /// 0 and a penalty shootout sets both to 1.
    /// </summary>
    public CanvasGroup _homeChevronContainer;
    public CanvasGroup _awayChevronContainer;

    /// <summary>
    /// UpdateChevrons reads indices 0 to 2, and every event arrow is anchored on index 2, so each
    /// array needs at least three images.
    /// </summary>
    public Image[] _homeChevrons;
    public Image[] _awayChevrons;

    public Image _homeBaseChevron;
    public Image _awayBaseChevron;

    public DisplayArrow _homeArrow;
    public DisplayArrow _awayArrow;

    public PitchDisplay_Sub _subDisplay;
    public PitchDisplay_Card _cardDisplay;
    /// <summary>
    /// One-shot flag set by Kickoff, CornerGiven, ShotMade and SubMade. The next UpdateChevrons
    /// still tallies and relabels, then clears the flag and returns before it touches possession or
    /// chevrons.
    /// </summary>
    bool skipUpdate = false;
    /// <summary>
    /// Set only by SkipMatch and never cleared, so from then on most handlers return at once.
    /// </summary>
    bool skippingMatch = false;

    public GameObject _kickoffDisplay;

    public Text _leftThird;
    public Text _middleThird;
    public Text _rightThird;

    /// <summary>
    /// Samples of ball position, one per UpdateChevrons call that gets past the skip check.
    /// GetThirdsPosessions and the labels turn them into percentages.
    /// </summary>
    int _leftThirdCount = 0;
    int _middleThirdCount = 0;
    int _rightThirdCount = 0;

    /// <summary>
    /// Team index whose chevrons are showing. The starting value of -1 makes the first update for
    /// team 0 or 1 count as a change of possession, so its group fades in.
    /// </summary>
    int _teamInPos = -1;

    /// <summary>
    /// Set by PenaltyShootout. PanelBringIn checks it to leave regular-play events unsubscribed,
    /// and ShotMade and GoalScored use it to pick the shootout display.
    /// </summary>
    bool _shootout = false;

    public override void SetEngine(MatchEngine engine)
    {
        base.SetEngine(engine);
    }

    /// <summary>
    /// The arrows get club names first. Then one UpdateChevrons runs straight away, which also adds
    /// a sample to the third tallies, and only after that are the handlers attached.
    /// </summary>
    public override void PanelBringIn()
    {
        _homeArrow.SetTeam(engine.GetTeam(0)._manager.GetClub().ClubName); // Update club in possession container
        _awayArrow.SetTeam(engine.GetTeam(1)._manager.GetClub().ClubName); // Update club in possession container

        UpdateChevrons();

        // Once a shootout has begun, a later bring-in attaches only the shot, goal, shootout and
        // skip handlers.
        if (!_shootout)
        {
            engine.MatchUpdated_Event += UpdateChevrons;
            engine.CornerGiven_Event += CornerGiven;
            engine.FoulEvent += FoulEvent;
            engine.SubstitutionEvent += SubMade;
            engine.Kickoff_Event += Kickoff;
        }

        engine.ShotMade_Event += ShotMade;
        engine.GoalScored_Event += GoalScored;

        engine.PenaltyShootout_Event += PenaltyShootout;
        engine.SkipMatch_Event += SkipMatch;
    }
    /// <summary>
    /// Detaches every handler that PanelBringIn may have attached. Removing a delegate that was
    /// never added, as after a shootout, has no effect on a C# event.
    /// </summary>
    public override void PanelDismiss()
    {
        engine.MatchUpdated_Event -= UpdateChevrons;
        engine.ShotMade_Event -= ShotMade;
        engine.GoalScored_Event -= GoalScored;
        engine.CornerGiven_Event -= CornerGiven;
        engine.FoulEvent -= FoulEvent;
        engine.SubstitutionEvent -= SubMade;
        engine.Kickoff_Event -= Kickoff;
        engine.PenaltyShootout_Event -= PenaltyShootout;
        engine.SkipMatch_Event -= SkipMatch;
    }

    /// <summary>
    /// The division is done on ints before the result becomes a float, so each value is a truncated
    /// whole percentage. For counts of 1, 1 and 1 it returns 33, 33 and 33. Callers need at least
    /// one tallied sample, because a zero total makes the integer division throw.
    /// </summary>
    public void GetThirdsPosessions(out float leftThird, out float middleThird, out float rightThird)
    {
        int total = _leftThirdCount + _middleThirdCount + _rightThirdCount;
        leftThird = (_leftThirdCount * 100) / total;
        middleThird = (_middleThirdCount * 100) / total;
        rightThird = (_rightThirdCount * 100) / total;
    }

    void UpdateChevrons()
    {
        if (skippingMatch)
        {
            return;
        }

        // Thirds are split at y below 10, 10 to 17, and 18 or above.
        int yPos = engine.GetBallPos(true).y;
        int teamOnBall = engine._teamOnBall;

        // Get third possessions
        if (teamOnBall == 0) // Home
        {
            if (yPos < 10) // Left third
            {
                _leftThirdCount++;
            }
            else if (yPos < 18) // Middle Third
            {
                _middleThirdCount++;
            }
            else // Right Third
            {
                _rightThirdCount++;
            }
        }
        else // Away
        {
            if (yPos < 10) // Left third
            {
                _rightThirdCount++;
            }
            else if (yPos < 18) // Middle Third
            {
                _middleThirdCount++;
            }
            else // Right Third
            {
                _leftThirdCount++;
            }
        }

        // Update UI
        int total = _leftThirdCount + _middleThirdCount + _rightThirdCount;
        _leftThird.text = ((_leftThirdCount * 100) / total).ToString() + "%";
        _middleThird.text = ((_middleThirdCount * 100) / total).ToString() + "%";
        _rightThird.text = ((_rightThirdCount * 100) / total).ToString() + "%";

        // Skip this update if we need to
        if (skipUpdate)
        {
            skipUpdate = false;
            return;
        }

        bool possessionChanged = false;

        // Highest chevron newly lit in this call. It stays -1 when nothing new was lit, and then
        // the arrow is left as it is.
        int lastActivatedChevronIndex = -1;

        if (teamOnBall == 0) // First Team
        {
            // On a change of possession the panel fades to this team's group, hides the other
            // arrow and clears this team's chevrons, so they light again from the current ball
            // position.
            if (_teamInPos != 0) // Possession has change to home team
            {
                SwitchTo(0);
                _teamInPos = 0;
                _awayArrow.Hide();
                possessionChanged = true;
                // Hide all other chevrons
                for (int i = 0; i < _homeChevrons.Length; i++)
                {
                    _homeChevrons[i].enabled = false;
                }
            }
            // The thresholds are cumulative: y above 8 lights chevron 0, above 14 also lights 1,
            // and above 21 also lights 2. For example, after a change of possession y=16 lights 0
            // and 1, so the last index is 1 and the arrow shows Attacking. Within one possession,
            // chevrons are only ever turned on.
            if (yPos > 8)
            {
                if (!_homeChevrons[0].enabled)
                {
                    _homeChevrons[0].enabled = true;
                    lastActivatedChevronIndex = 0;
                }
                if (yPos > 14)
                {
                    if (!_homeChevrons[1].enabled)
                    {
                        _homeChevrons[1].enabled = true;
                        lastActivatedChevronIndex = 1;
                    }
                    if (yPos > 21)
                    {
                        if (!_homeChevrons[2].enabled)
                        {
                            _homeChevrons[2].enabled = true;
                            lastActivatedChevronIndex = 2;
                        }
                    }
                }
            }

            // Only a newly lit chevron 0 or 1 moves the arrow. Newly lighting chevron 2 leaves the
            // arrow where it was.
            if (lastActivatedChevronIndex == 0)
            {
                _homeArrow.SetEvent(_homeChevrons[lastActivatedChevronIndex].transform, DisplayArrow.DisplayEvent.Possession, string.Empty);
            }
            if (lastActivatedChevronIndex == 1)
            {
                _homeArrow.SetEvent(_homeChevrons[lastActivatedChevronIndex].transform, DisplayArrow.DisplayEvent.Attacking, string.Empty);
            }
        }
        else if (teamOnBall == 1) // Second Team
        {
            if (_teamInPos != 1) // Possession has change to away team
            {
                SwitchTo(1);
                _teamInPos = 1;
                _homeArrow.Hide();
                possessionChanged = true;
                // Hide all other chevrons
                for (int i = 0; i < _awayChevrons.Length; i++)
                {
                    _awayChevrons[i].enabled = false;
                }
            }
            if (yPos > 8)
            {
                if (!_awayChevrons[0].enabled)
                {
                    _awayChevrons[0].enabled = true;
                    lastActivatedChevronIndex = 0;
                }
                if (yPos > 14)
                {
                    if (!_awayChevrons[1].enabled)
                    {
                        _awayChevrons[1].enabled = true;
                        lastActivatedChevronIndex = 1;
                    }
                    if (yPos > 21)
                    {
                        if (!_awayChevrons[2].enabled)
                        {
                            _awayChevrons[2].enabled = true;
                            lastActivatedChevronIndex = 2;
                        }
                    }
                }
            }
            else
            {
                _awayArrow.Hide();
            }
            if (lastActivatedChevronIndex == 0)
            {
                _awayArrow.SetEvent(_awayChevrons[lastActivatedChevronIndex].transform, DisplayArrow.DisplayEvent.Possession, string.Empty);
            }
            if (lastActivatedChevronIndex == 1)
            {
                _awayArrow.SetEvent(_awayChevrons[lastActivatedChevronIndex].transform, DisplayArrow.DisplayEvent.Attacking, string.Empty);
            }
        }

        // The extra engine delay is requested only on a change of possession.
        if (possessionChanged)
        {
            engine.AddDelay(0.2f);
        }
    }
    /// <summary>
    /// Shows the kickoff overlay and hides both chevron groups. The skip flag makes the next engine
    /// update change only the labels, and the coroutine redraws the chevrons itself once the
    /// overlay is gone.
    /// </summary>
    void Kickoff()
    {
        if (skippingMatch)
        {
            return;
        }

        skipUpdate = true;
        _kickoffDisplay.SetActive(true);
        _homeChevronContainer.alpha = 0;
        _awayChevronContainer.alpha = 0;

        StartCoroutine(KickoffDelay());
    }
    /// <summary>
    /// skippingMatch is checked once, when the coroutine starts. Otherwise it waits 0.8 seconds,
    /// hides the overlay and runs a full UpdateChevrons.
    /// </summary>
    IEnumerator KickoffDelay()
    {
        if (skippingMatch)
        {
            yield return null;
        }
        else
        {
            yield return new WaitForSeconds(0.8f);
            _kickoffDisplay.SetActive(false);
            UpdateChevrons();
        }
    }
    /// <summary>
    /// StopAllCoroutines cancels any running fades, the kickoff wait and pending DelayedChange
    /// arrows. Both groups are left visible with no chevrons lit. Detaching UpdateChevrons freezes
    /// the thirds labels, while the other regular handlers stay attached until the panel is
    /// dismissed.
    /// </summary>
    void PenaltyShootout()
    {
        _shootout = true;
        StopAllCoroutines();
        _homeChevronContainer.alpha = 1;
        _awayChevronContainer.alpha = 1;
        _homeBaseChevron.enabled = false;
        _awayBaseChevron.enabled = false;
        for (int i = 0; i < _awayChevrons.Length; i++)
        {
            _awayChevrons[i].enabled = false;
        }
        for (int i = 0; i < _homeChevrons.Length; i++)
        {
            _homeChevrons[i].enabled = false;
        }
        _homeArrow.Hide();
        _awayArrow.Hide();

        engine.MatchUpdated_Event -= UpdateChevrons;
    }
    /// <summary>
    /// Team index 0 gets the home arrow and any other value gets the away arrow, in both cases
    /// anchored on the deepest chevron.
    /// </summary>
    void CornerGiven(int teamIndex)
    {
        if (skippingMatch)
        {
            return;
        }
        if (teamIndex == 0)
        {
            _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Corner, string.Empty);
        }
        else
        {
            _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Corner, string.Empty);
        }
        skipUpdate = true;
    }
    /// <summary>
    /// The side is worked out from the victim's squad. A card greater than 0 is shown against the
    /// challenger, and a penalty arrow goes on the fouled side's deepest chevron. This handler
    /// leaves the skip flag unchanged.
    /// </summary>
    void FoulEvent(bool isPenalty, int card, Player challenger, Player victim)
    {
        if (skippingMatch)
        {
            return;
        }

        bool isHomeTeam = engine.GetTeam(0) == victim._squadRef;

        if (card > 0)
        {
            _cardDisplay.ShowCardDisplay(challenger, card);
        }
        if (isPenalty)
        {
            if (isHomeTeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyGiven, string.Empty);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyGiven, string.Empty);
            }
        }
    }

    /// <summary>
    /// Team values other than 0 and 1 start no fade.
    /// </summary>
    public void SwitchTo(int team)
    {
        if (team == 0)
        {
            StartCoroutine(Fade(_homeChevronContainer, _awayChevronContainer));
        }
        else if (team == 1)
        {
            StartCoroutine(Fade(_awayChevronContainer, _homeChevronContainer));
        }
    }
    /// <summary>
    /// The outgoing group fades out only if it is visible, for example not after Kickoff set its
    /// alpha to 0, and then the incoming group fades in. Each loop advances by one frame's
    /// deltaTime, and the clamp to 1 lets the loop end on the frame the tween reaches or passes 1.
    /// </summary>
    IEnumerator Fade(CanvasGroup fadeIn, CanvasGroup fadeOut)
    {
        float value = 0;
        float time = 0;

        if (fadeOut.alpha > 0)
        {
            while (value < 1)
            {
                time += Time.deltaTime;
                value = Tweener.Tween(Tweener.Type.None, time, 0, 1, 0.1f);
                if (value > 1) { value = 1; }
                fadeOut.alpha = 1 - value;
                yield return null;
            }
        }

        value = 0;
        time = 0;

        while (value < 1)
        {
            time += Time.deltaTime;
            value = Tweener.Tween(Tweener.Type.None, time, 0, 1, 0.1f);
            if (value > 1) { value = 1; }
            fadeIn.alpha = value;
            yield return null;
        }
    }
    /// <summary>
    /// A shot that is on target but is not a goal is shown as Save. A shootout penalty hides the
    /// other arrow, shows PenaltyTaken with the name, then Save or Miss after 1 second, and
    /// returns. A penalty in open play shows PenaltyTaken and falls through to Save or Miss after
    /// 0.5 seconds. A corner shot starts two coroutines timed from now, showing Shot at 0.75
    /// seconds and Save or Miss at 1.5 seconds. Any other shot shows Shot at once and the result
    /// after 0.5 seconds.
    /// </summary>
    void ShotMade(Player striker, bool onTarget, ShotType shotType)
    {
        if (skippingMatch)
        {
            return;
        }

        skipUpdate = true;
        bool isHomeTeam = engine.GetTeam(0) == striker._squadRef;

        if (shotType == ShotType.Penalty)
        {
            if (_shootout)
            {
                if (isHomeTeam)
                {
                    _awayArrow.Hide();
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
                else
                {
                    _homeArrow.Hide();
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }

                if (onTarget)
                {
                    StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Save, 1f, string.Empty));
                }
                else
                {
                    StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Miss, 1f, string.Empty));
                }
                return;
            }
            else
            {
                if (isHomeTeam)
                {
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
                else
                {
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + striker.PlayerName);
                }
            }
        }
        else if (shotType == ShotType.Corner)
        {
            StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Shot, 0.75f, " - " + striker.PlayerName));
            if (onTarget)
            {
                StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Save, 1.5f, string.Empty));
            }
            else
            {
                StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Miss, 1.5f, string.Empty));
            }
            return;
        }
        else
        {
            if (isHomeTeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + striker.PlayerName);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + striker.PlayerName);
            }
        }

        // Delay the onTarget for human playout
        if (onTarget)
        {
            StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Save, 0.5f, string.Empty));
        }
        else
        {
            StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Miss, 0.5f, string.Empty));
        }
    }
    /// <summary>
    /// Follows the same layout as ShotMade but ends on Goal with the scorer's name. A shootout
    /// penalty shows Goal after 1 second, and a corner shows Shot at 0.75 seconds and Goal at 1
    /// second, both timed from now. Other shots show Shot at once and Goal after 0.5 seconds.
    /// Unlike ShotMade, this handler leaves the skip flag unchanged.
    /// </summary>
    void GoalScored(Player scorer, ShotType shotType)
    {
        if (skippingMatch)
        {
            return;
        }

        bool isHomeTeam = engine.GetTeam(0) == scorer._squadRef;

        if (shotType == ShotType.Penalty)
        {
            if (shotType == ShotType.Penalty)
            {
                if (_shootout)
                {
                    if (isHomeTeam)
                    {
                        _awayArrow.Hide();
                        _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                    else
                    {
                        _homeArrow.Hide();
                        _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }

                    StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Goal, 1f, " - " + scorer.PlayerName));
                    return;
                }
                else
                {
                    if (isHomeTeam)
                    {
                        _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                    else
                    {
                        _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                    }
                }
            }
            else
            {
                if (isHomeTeam)
                {
                    _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                }
                else
                {
                    _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.PenaltyTaken, " - " + scorer.PlayerName);
                }
            }
        }
        else if (shotType == ShotType.Corner)
        {
            StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Shot, 0.75f, " - " + scorer.PlayerName));
            StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Goal, 1f, " - " + scorer.PlayerName));
            return;
        }
        else
        {
            if (isHomeTeam)
            {
                _homeArrow.SetEvent(_homeChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + scorer.PlayerName);
            }
            else
            {
                _awayArrow.SetEvent(_awayChevrons[2].transform, DisplayArrow.DisplayEvent.Shot, " - " + scorer.PlayerName);
            }
        }

        StartCoroutine(DelayedChange(isHomeTeam, DisplayArrow.DisplayEvent.Goal, 0.5f, " - " + scorer.PlayerName));
    }
    /// <summary>
    /// Always anchors on the deepest chevron of the chosen side. A pending change is dropped if
    /// PenaltyShootout calls StopAllCoroutines before its delay ends.
    /// </summary>
    IEnumerator DelayedChange(bool home, DisplayArrow.DisplayEvent evt, float delay, string extraText)
    {
        yield return new WaitForSeconds(delay);

        if (home)
        {
            _homeArrow.SetEvent(_homeChevrons[2].transform, evt, extraText);
        }
        else
        {
            _awayArrow.SetEvent(_awayChevrons[2].transform, evt, extraText);
        }
    }

    /// <summary>
    /// Sets the skip flag and hands both players to the substitution display.
    /// </summary>
    void SubMade(Player on, Player off)
    {
        if (skippingMatch)
        {
            return;
        }

        skipUpdate = true;
        bool isHomeTeam = engine.GetTeam(0) == on._squadRef;

        _subDisplay.ShowSubDisplay(on, off);
    }

    /// <summary>
    /// The handlers stay attached after this call, so later events reach them and return early on
    /// the flag. Both base chevrons, every chevron and both arrows are hidden.
    /// </summary>
    void SkipMatch()
    {
        skippingMatch = true;
        _homeArrow.Hide();
        _homeBaseChevron.enabled = false;
        for (int i = 0; i < _homeChevrons.Length; i++)
        {
            _homeChevrons[i].enabled = false;
        }
        _awayArrow.Hide();
        _awayBaseChevron.enabled = false;
        for (int i = 0; i < _awayChevrons.Length; i++)
        {
            _awayChevrons[i].enabled = false;
        }
    }
}
