using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
public class ScratchR7
{
    static string Snap(Club c, User u)
    {
        var rewards = (System.Collections.IList)typeof(RewardsList).GetField("rewards", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return $"bal={c._financeController.Balance} gate={c._financeController._twGateIncome} morale={c._squadController.GetPlayers().Average(p => p.Morale):F2} mgr={c.GetStaffMember(StaffType.Manager).Morale} rep={u.GetReputation()} board={u.BoardConfidenceInYou} fans={u.FansConfidenceInYou} rec={u._currentClubRecords?._played} rewards={rewards.Count} lwgate={c._financeController._lwGateIncome} banned={c._squadController.GetPlayers().Count(p => p.IsSuspended())} mails={MailManager._pendingMail.Count} winbonus={u.GetWinBonus()} li={c.GetLeagueInfo()?.played}";
    }
    [Fact]
    public void Inspect()
    {
        HostGame.Run("new Sallormar Rovers");
        var m = typeof(MatchTests).GetMethod("ToMatchDay", BindingFlags.NonPublic | BindingFlags.Static);
        while (((string)m.Invoke(null, null)).Contains("(F)"))
        {
            HostGame.Run("advance", "press TeamSelection_Panel Confirm", "press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed",
                "press ActiveMatch_Panel Skip_Pressed", "wait 2", "press EndMatchPanel Continue", "wait 2", "press PMResults_Panel ContinuePressed");
        }
        Club c = GameController.Instance.GetMyClub(); User u = DataManager.Instance.CurrentUser;
        Console.WriteLine("before " + Snap(c, u));
        HostGame.Run("advance", "press TeamSelection_Panel Confirm", "press TodaysFixturesPanel Continue", "press SquadPreviewPanel OnBeginMatch", "wait 10", "press MatchDayPrePressConference OnNeutralResponse", "wait 10");
        Fixture f = GameController.Instance.GetTodaysFixture();
        Console.WriteLine("prep " + Snap(c, u));
        HostGame.Run("press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed", "press ActiveMatch_Panel Skip_Pressed", "wait 2");
        Console.WriteLine($"played={f._played} {f._homeTeam.ClubName} {f._homeScore}-{f._awayScore} {f._awayTeam.ClubName} home={f._homeTeam==c}");
        Console.WriteLine("after " + Snap(c, u));
        Console.WriteLine(HostGame.Run("press EndMatchPanel Continue", "wait 2"));
        Console.WriteLine(HostGame.Run("show"));
        Console.WriteLine(HostGame.Run("press PMResults_Panel ContinuePressed", "wait 2"));
        { var pmr = UnityEngine.Object.FindObjectOfType<PMResults_Panel>(); var conf = (PMPressConference_Panel)typeof(PMResults_Panel).GetField("_pressConfPanel", BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance).GetValue(pmr);
          Console.WriteLine("PMR conf=" + (conf != null) + " same=" + ((object)conf?.resultsPanel == pmr) + " active=" + conf?.gameObject.activeInHierarchy); }
        for (int i = 0; i < 4; i++) Console.WriteLine(HostGame.Run("show PMPressConference_Panel").Length + HostGame.Run("press PMPressConference_Panel OnAdvance", "wait 3"));
        Console.WriteLine("hub " + Snap(c, u));
        Console.WriteLine(HostGame.Run("advance 8"));
        Console.WriteLine("week " + Snap(c, u));
    }
}
