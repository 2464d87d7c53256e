/*
 * When the panel manager brings the half-time panel in, fills its home and away player slots from
 * today's fixture, one club per array.
 */
using System.Collections.Generic;
using UnityEngine;
using MelriLio_Enums;
using I2.Loc;

public class HalfTime_Panel : BasePanel
{
    public HTPlayerDisplay[] _homePlayers;
    public HTPlayerDisplay[] _awayPlayers;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // A call not made by the manager only runs the base behaviour and leaves the slots as they
        // were.
        if (calledByManager)
        {
            Fixture fixture = GameController.Instance.GetTodaysFixture();

            SetPlayers(_homePlayers, fixture._homeTeam);
            SetPlayers(_awayPlayers, fixture._awayTeam);
        }
    }

    // the team's starting eleven and the substitutes who have come on so far, as the full-time ratings show them
    void SetPlayers(HTPlayerDisplay[] displays, Club club)
    {
        List<Player> players = new List<Player>(club._squadController.GetLastStartingEleven());
        // Substitutes with a recorded start time of 0 or more are kept, after the starters.
        players.AddRange(club._squadController.GetLastStartingSubs().FindAll(p => p._lastMatchStats._startTime >= 0));

        for (int i = 0; i < displays.Length; i++)
        {
            // Slots past the end of the list get null; for example, 11 starters and 2 used subs
            // fill slots 0 to 12.
            displays[i].SetPlayer(i < players.Count ? players[i] : null);
        }
    }
}
