/*
 * Keeps every domestic league and cup, the two European competitions and friendlies in shared
 * static state, and routes any competition ID to the object that owns it. Lookups check "UEFA_1",
 * "UEFA_2" and "F" first, then Leagues by league or playoff ID, then Cups. InitialiseLoadedGame
 * must run before any lookup: it builds leagues, then cups, and for a saved game rebuilds league
 * tables from played fixtures. User-chosen competition names live in one array whose slots come
 * from a fixed walk over countries, leagues and cups. GetCompetitionIndex and the name serialiser
 * share that walk, and HandlePromotionRelegation drives the end-of-season changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every member reads or writes the same static collections, so whatever InitialiseLoadedGame
/// builds is seen by all callers until HardReset clears the lists.
/// </summary>
public static class CompetitionManager
{
    /// <summary>
    /// InitialiseLeagues appends to this list without clearing it, so a second call without
    /// HardReset leaves duplicates, and every FirstOrDefault lookup below keeps returning the first
    /// copy.
    /// </summary>
    public static List<League> Leagues = new List<League>();    
    /// <summary>
    /// InitialiseCups fills this list the same way; GetCupID, GetRoundCount, GetMatchCount and
    /// GetRoundName search it by ID or by country and cup tier.
    /// </summary>
    public static List<CupData> Cups = new List<CupData>();    

    /// <summary>
    /// Answers for ID "UEFA_1" in every router in this class; InitialiseLoadedGame restores it from
    /// save data rather than creating a new one.
    /// </summary>
    public static ChampionsLeague ChampsLeague = new ChampionsLeague();
    /// <summary>
    /// Answers for ID "UEFA_2"; like ChampsLeague, it is loaded for saved games and is not touched
    /// by HardReset.
    /// </summary>
    public static EuropaLeague EuroLeague = new EuropaLeague();

    /// <summary>
    /// Answers for ID "F"; GetCompetitionIndex gives friendlies no name slot, so they can never
    /// carry a user-set name.
    /// </summary>
    public static Friendlies friendlies = new Friendlies();

    /// <summary>
    /// Empties the league and cup lists so that a following InitialiseLoadedGame does not append a
    /// second copy; ChampsLeague, EuroLeague and friendlies keep whatever state they already hold.
    /// </summary>
    public static void HardReset()
    {
            if (Leagues != null)
            { Leagues.Clear(); }
            if (Cups != null)
            { Cups.Clear(); }
    }

    /// <summary>
    /// Builds the domestic structure for both new and loaded games; newGame only decides whether
    /// saved state is restored on top of the freshly built leagues and cups.
    /// </summary>
    public static void InitialiseLoadedGame(bool newGame)
    {
        //Need to recreate all the leagues and cups first        
        InitialiseLeagues();
        InitialiseCups();

        // For a new game nothing more runs: European data is not loaded, no results are replayed
        // and club ranks are not recomputed here.
        if (newGame)
        {
            return;
        }

        // Restores the two European competitions from their saved data, after the domestic lists
        // exist.
        ChampsLeague.Load();
        EuroLeague.Load();

        // League IDs are the only three-character IDs in this class ("E_1", "SC1"). Cup IDs have
        // four characters ("E_1C", "E_C2"), the playoff strings five ("E_2_P"), the European IDs
        // six and friendlies one, so this filter keeps played league matches alone.
        List<Fixture> fixtures = FixtureManager.GetAllFixtures().FindAll(delegate (Fixture f) { return f.CompetitionID.Length == 3 && f._played; });
        for (int j = 0; j < fixtures.Count; j++)
        {
            // The club's own goals come first. A 3-1 home win calls AddLeagueResult(3, 1) on the
            // home club and AddLeagueResult(1, 3) on the away club, so each played match is
            // counted once for each side.
            fixtures[j]._homeTeam.AddLeagueResult(fixtures[j]._homeScore, fixtures[j]._awayScore);
            fixtures[j]._awayTeam.AddLeagueResult(fixtures[j]._awayScore, fixtures[j]._homeScore);
        }

        //This won't be exactly accurate as it's sorted by league now, and clubs can relegate/promote,
        //but as an approximation it should be good enough
        UpdateClubRanks();

    }

    /// <summary>
    /// Registers every domestic league, each with an ID, display name, short name, country and
    /// tier, followed by further values handed to League. Fixtures, cups and saves refer to a
    /// league by its ID. Tiers within a country must run 1, 2, 3 without gaps, because
    /// GetCompetitionIndex and SerialiseCompetitionNames loop from tier 1 up to the country's
    /// league count, and GetLeagueID throws on a missing tier. Display names may repeat across
    /// countries, as nothing here looks a league up by name.
    /// </summary>
    public static void InitialiseLeagues()
    {
        // The order of these calls does not decide name slots: those follow the Country enum and
        // the tier number, so a league can be added anywhere as long as its country and tier pair
        // is unique.
        Leagues.Add(new League("A_1", "Primera Division", "PLge", Country.Argentina, 1, 28, 2, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("A_2", "Primeria B", "PriB", Country.Argentina, 2, 24, 2, 2, null, League.PlayoffType.None, true, false));

        Leagues.Add(new League("B_1", "Liga A", "LgA", Country.Brazil, 1, 20, 4, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("B_2", "Liga B", "LgB", Country.Brazil, 2, 20, 2, 4, null, League.PlayoffType.None, true, false));

        Leagues.Add(new League("E_1", "Prem League", "Prem", Country.England, 1, 20, 3, 0, null, League.PlayoffType.None, false, false));
        // Lookups in this class match a league by _compID or by _playoffID. A fixture whose ID
        // equals a league's _playoffID therefore reaches that league, and GetCompetitionType
        // reports it as Playoffs.
        Leagues.Add(new League("E_2", "Championship", "Champ", Country.England, 2, 24, 3, 2, "E_2_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("E_3", "League One", "Lge1", Country.England, 3, 24, 4, 2, "E_3_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("E_4", "League Two", "Lge2", Country.England, 4, 24, 2, 3, "E_4_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("E_5", "National Lge", "NLge", Country.England, 5, 24, 4, 1, "E_5_P", League.PlayoffType.Standard, false, false));
        // England registers seven tiers, so GetLeagueCountForCountry(Country.England) returns 7
        // and England's leagues take seven consecutive name slots.
        Leagues.Add(new League("E_6", "National North", "NLgeN", Country.England, 6, 22, 2, 1, "E_6_P", League.PlayoffType.Standard, true, true));
        Leagues.Add(new League("E_7", "National South", "NLgeS", Country.England, 7, 22, 2, 1, "E_7_P", League.PlayoffType.Standard, true, true));

        Leagues.Add(new League("F_1", "Ligue 1", "Lig1", Country.France, 1, 20, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("F_2", "Ligue 2", "Lig2", Country.France, 2, 20, 3, 2, "F_2_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("F_3", "Ligue 3", "Lig3", Country.France, 3, 18, 4, 2, "F_3_P", League.PlayoffType.Standard, true, false));
        
        Leagues.Add(new League("G_1", "Liga 1", "Lig1", Country.Germany, 1, 18, 2, 0, "G_1_P", League.PlayoffType.OneDownOneUp, false, false));
        Leagues.Add(new League("G_2", "Liga 2", "Lig2", Country.Germany, 2, 18, 2, 2, "G_2_P", League.PlayoffType.OneUpAndOneDown, false, false));
        Leagues.Add(new League("G_3", "Liga 3", "Lig3", Country.Germany, 3, 20, 2, 2, "G_3_P", League.PlayoffType.OneUpAndOneDown, true, false));

        Leagues.Add(new League("I_1", "Lega A", "LgA", Country.Italy, 1, 20, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("I_2", "Lega B", "LgB", Country.Italy, 2, 22, 3, 2, "I_2_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("I_3", "Lega C", "LgC", Country.Italy, 3, 20, 3, 2, "I_3_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("M_1", "Liga MX", "Liga", Country.Mexico, 1, 18, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("M_2", "Ascenso MX", "Asce", Country.Mexico, 2, 16, 2, 2, "M_2_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("N_1", "Eredivisie", "Ered", Country.Netherlands, 1, 18, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("N_2", "Eerste Divisie", "Eers", Country.Netherlands, 2, 18, 3, 2, "N_2_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("P_1", "Primeira Liga", "Prim", Country.Portugal, 1, 18, 2, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("P_2", "Liga Pro", "LPro", Country.Portugal, 2, 14, 1, 1, "P_2_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("R_1", "Prem League", "Prem", Country.Russia, 1, 16, 2, 0, "R_1_P", League.PlayoffType.OneDownOneUp, false, false));
        Leagues.Add(new League("R_2", "National League", "NatL", Country.Russia, 2, 18, 0, 2, null, League.PlayoffType.OneUpOneDown, true, false));

        // Scottish IDs use "SC" plus a digit and are still three characters long, so
        // InitialiseLoadedGame's replay filter picks up their fixtures too.
        Leagues.Add(new League("SC1", "Scottish Prem", "SPrem", Country.Scotland, 1, 12, 2, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("SC2", "Championship", "SChamp", Country.Scotland, 2, 10, 2, 1, "SC2_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("SC3", "Lge One","SLge1", Country.Scotland, 3, 10, 0, 1, "SC3_P", League.PlayoffType.Standard, true, false));
        
        Leagues.Add(new League("S_1", "Liga 1", "Lg1", Country.Spain, 1, 20, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("S_2", "Liga 2", "Lg2", Country.Spain, 2, 22, 4, 2, "S_2_P", League.PlayoffType.Standard, false, false));
        Leagues.Add(new League("S_3", "Liga 3", "Lg3", Country.Spain, 3, 22, 4, 3, "S_3_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("T_1", "Super lig", "SLig", Country.Turkey, 1, 18, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("T_2", "Lig 1", "Lig1", Country.Turkey, 2, 18, 3, 2, "T_2_P", League.PlayoffType.Standard, true, false));

        Leagues.Add(new League("U_1", "Major League", "MajL", Country.US, 1, 16, 3, 0, null, League.PlayoffType.None, false, false));
        Leagues.Add(new League("U_2", "League 1", "Lge1", Country.US, 2, 16, 2, 2, "U_2_P", League.PlayoffType.Standard, true, false));
    }

    /// <summary>
    /// Calls Reset on each cup in list order; leagues and the European competitions are left as
    /// they are.
    /// </summary>
    public static void ResetCups()
    {
        for (int j = 0; j < Cups.Count; j++)
        {
            Cups[j].Reset();
        }
    }

    /// <summary>
    /// Asks each league to recompute its club ranks; InitialiseLoadedGame calls this after
    /// replaying saved league results into the tables.
    /// </summary>
    public static void UpdateClubRanks()
    {
        foreach(League l in Leagues)
        {
            l.SetClubRanks();
        }
    }

    /// <summary>
    /// Counts the leagues registered for a country. It returns zero for any Country value without
    /// leagues, and the index walk then gives that country no league slots.
    /// </summary>
    public static int GetLeagueCountForCountry(Country country)
    {
        return Leagues.FindAll(delegate (League l) { return l._country == country; }).Count;
    }

    /// <summary>
    /// Strict form of GetLeague. For example, (England, 2) returns "E_2", while (Scotland, 4) logs
    /// an error and throws, which aborts SerialiseCompetitionNames partway through.
    /// </summary>
    public static string GetLeagueID(Country country, int tier)
    {
        League l = Leagues.FirstOrDefault(i => i._country == country && i._tier == tier);
        if(l != null) { return l._compID; }
        else 
        {
            Debug.LogError("No league exists for " + country + " and tier " + tier);
            throw new Exception("Invalid league/tier combination requested " + country + " and tier " + tier);
        }
    }

    /// <summary>
    /// Lenient form: returns null when no league matches the country and tier pair.
    /// </summary>
    public static League GetLeague(Country country, int tier) 
    {
        return Leagues.FirstOrDefault(i => i._country == country && i._tier == tier);        
    }

    /// <summary>
    /// Matches the main ID alone, so a playoff ID gives null here even though GetCompetition
    /// resolves it to the league.
    /// </summary>
    public static League GetLeagueByID(string id) 
    {
        return Leagues.FirstOrDefault(i => i._compID == id);        
    }


    /// <summary>
    /// Registers every domestic cup, each with an ID, names, country and a cup tier. Cup tiers per
    /// country must run from 1 without gaps, for the same reason as league tiers. AddRound takes
    /// the round number, its name, a RoundType, a set of league IDs, TargetDates and an optional
    /// Participants array. Rounds are numbered from 1 in order. GetCompetitionWinner looks for the
    /// fixture whose round equals the cup's GetRoundCount, so the final must carry that number.
    /// </summary>
    public static void InitialiseCups()
    {
        //Argentina
        CupData cup = new CupData ("A_1C", "Copa Argentina", "Copa", Country.Argentina, 1);
        // The opening round of each cup here passes a Participants array; later rounds pass one in
        // some cases, as Argentina's rounds 2 and 4 do, and null in the rest.
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "A_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(18, DayOfWeek.Saturday, 10, 0) }, new CupData.Participants[] { new CupData.Participants(2, Country.Argentina, 18, CupData.RankPref.Bottom), new CupData.Participants(3, Country.Argentina, 2, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "A_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(22, DayOfWeek.Saturday, 8, 0) }, new CupData.Participants[] { new CupData.Participants(2, Country.Argentina, 6, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "A_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 4, 0) },null); 
        // This is the first Argentine round whose league ID list includes "A_1", and also the
        // round whose Participants entry refers to tier 1.
        cup.AddRound(4, "Round 4", CupData.RoundType.ReplayOnDraw, new string[] { "A_2","A_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) }, new CupData.Participants[] { new CupData.Participants(1, Country.Argentina, 28, CupData.RankPref.Top) });
        cup.AddRound(5, "Round 5", CupData.RoundType.ReplayOnDraw, new string[] { "A_2", "A_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null); 
        cup.AddRound(6, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "A_2", "A_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null); 
        // Every cup that uses ReplayOnDraw switches to OneLeg for its semi-final and final.
        cup.AddRound(7, "Semi Final", CupData.RoundType.OneLeg, new string[] { "A_2", "A_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(8, "Final", CupData.RoundType.OneLeg, new string[] { "A_2", "A_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Brazil
        cup = new CupData("B_1C", "Copa Do Brazil", "Copa", Country.Brazil, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "B_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 12, 0) }, new CupData.Participants[] { new CupData.Participants(3, Country.Brazil, 4, CupData.RankPref.Top), new CupData.Participants(2, Country.Brazil, 20, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "B_2", "B_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) }, new CupData.Participants[] { new CupData.Participants(1, Country.Brazil, 20, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "B_2", "B_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "B_2", "B_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "B_2", "B_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "B_2", "B_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //England
        cup = new CupData("E_1C", "FA Cup", "FAC", Country.England, 1);
        // The FA Cup is England's cup tier 1 and has ten rounds, more than any other cup here; its
        // first qualifying round lists only E_7 and E_6, and E_5 is added in Qualifying Round 2.
        cup.AddRound(1, "Qualifying Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "E_7", "E_6" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(10, DayOfWeek.Saturday, 8, 0) }, new CupData.Participants[] { new CupData.Participants(6, Country.England, 6, CupData.RankPref.Bottom), new CupData.Participants(7, Country.England, 6, CupData.RankPref.Bottom), new CupData.Participants(8, Country.England, 4, CupData.RankPref.Top) });
        cup.AddRound(2, "Qualifying Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "E_7", "E_6","E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(14, DayOfWeek.Saturday, 32, 0) }, new CupData.Participants[] { new CupData.Participants(5, Country.England, 24, CupData.RankPref.Top), new CupData.Participants(6, Country.England, 16, CupData.RankPref.Top), new CupData.Participants(7, Country.England, 16, CupData.RankPref.Top) });

        cup.AddRound(3, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "E_7", "E_6", "E_5", "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(18, DayOfWeek.Saturday, 40, 0) }, new CupData.Participants[] { new CupData.Participants(3, Country.England, 24, CupData.RankPref.Top), new CupData.Participants(4, Country.England, 24, CupData.RankPref.Top) });
        cup.AddRound(4, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "E_7", "E_6", "E_5", "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(22, DayOfWeek.Saturday, 20, 0) },null);
        // Round 3 drops E_7 and E_6 from the league ID list, adds E_2 and E_1, and names tiers 2
        // and 1 in its Participants.
        cup.AddRound(5, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "E_5", "E_4", "E_3","E_2","E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 32, 0) }, new CupData.Participants[] { new CupData.Participants(2, Country.England, 24, CupData.RankPref.Top), new CupData.Participants(1, Country.England, 20, CupData.RankPref.Top) });
        cup.AddRound(6, "Round 4", CupData.RoundType.ReplayOnDraw, new string[] { "E_5", "E_4", "E_3","E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },null);
        cup.AddRound(7, "Round 5", CupData.RoundType.ReplayOnDraw, new string[] { "E_5", "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(8, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "E_5", "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(9, "Semi Final", CupData.RoundType.OneLeg, new string[] { "E_5", "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(10, "Final", CupData.RoundType.OneLeg, new string[] { "E_5", "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        // England's cup tiers 1 to 4 take four name slots after the seven English leagues, in tier
        // order: E_1C, E_C2, E_C3, E_C4. The IDs do not follow one pattern, which works because
        // every lookup compares the exact string.
        cup = new CupData("E_C2", "League Cup", "LgeCup", Country.England, 2);
        cup.AddRound(1, "Round 1", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(6, DayOfWeek.Tuesday, 36, 0) },
                            new CupData.Participants[] { new CupData.Participants(4, Country.England, 24, CupData.RankPref.Top), new CupData.Participants(3, Country.England, 24, CupData.RankPref.Top),  new CupData.Participants(2, Country.England, 24, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2","E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(8, DayOfWeek.Tuesday, 24, 0) },
                            new CupData.Participants[] { new CupData.Participants(1, Country.England, 12, CupData.RankPref.Bottom)   });
        cup.AddRound(3, "Round 3", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(12, DayOfWeek.Tuesday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(1, Country.England, 8, CupData.RankPref.Top) }); 
        cup.AddRound(4, "Round 4", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(17, DayOfWeek.Tuesday, 8, 0) },null);
        cup.AddRound(5, "Quarter Final", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(22, DayOfWeek.Tuesday, 4, 0) },null);
        // TwoLeg rounds are the only ones given two TargetDates, here one on a Tuesday and one on
        // a Wednesday; every other round gets one.
        cup.AddRound(6, "Semi Final", CupData.RoundType.TwoLeg, new string[] { "E_4", "E_3", "E_2", "E_1" },
            new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Tuesday, 2, 0), new FixtureGenerator.TargetDate(30, DayOfWeek.Wednesday, 2, 0) },null);
        cup.AddRound(7, "Final", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3", "E_2", "E_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(34, DayOfWeek.Sunday, 1, 0) },null);
        Cups.Add(cup);

        // England's cup tier 3 lists only E_4 and E_3 in every round.
        cup = new CupData("E_C3", "League Trophy", "LgeT", Country.England, 3);
        cup.AddRound(1, "Round 1", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(9, DayOfWeek.Tuesday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.England, 8, CupData.RankPref.Bottom), new CupData.Participants(4, Country.England, 24, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(14, DayOfWeek.Tuesday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.England, 16, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(20, DayOfWeek.Tuesday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(24, DayOfWeek.Tuesday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.TwoLeg, new string[] { "E_4", "E_3" }, 
            new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(29, DayOfWeek.Tuesday, 2, 0), new FixtureGenerator.TargetDate(31, DayOfWeek.Thursday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "E_4", "E_3" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(39, DayOfWeek.Sunday, 1, 0) },null);
        Cups.Add(cup);

        // England's cup tier 4 lists E_7 and E_6 at first, and E_5 is added from Qualifying Round
        // 3 onward.
        cup = new CupData("E_C4", "Non League Trophy", "NLT", Country.England, 4);
        cup.AddRound(1, "Qualifying Round 1", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6"}, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(6, DayOfWeek.Tuesday, 16, 0) }, 
            new CupData.Participants[] { new CupData.Participants(8, Country.England, 4, CupData.RankPref.Top), new CupData.Participants(7, Country.England, 14, CupData.RankPref.Top), new CupData.Participants(6, Country.England, 14, CupData.RankPref.Top) });
        cup.AddRound(2, "Qualifying Round 2", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(8, DayOfWeek.Tuesday, 16, 0) }, 
            new CupData.Participants[] { new CupData.Participants(7, Country.England, 8, CupData.RankPref.Bottom), new CupData.Participants(6, Country.England, 8, CupData.RankPref.Bottom) });
        cup.AddRound(3, "Qualifying Round 3", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(12, DayOfWeek.Tuesday, 8, 0) }, null);

        cup.AddRound(4, "Round 1", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(16, DayOfWeek.Tuesday, 16, 0) }, 
            new CupData.Participants[] { new CupData.Participants(5, Country.England, 24, CupData.RankPref.Top) });
        cup.AddRound(5, "Round 2", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(32, DayOfWeek.Tuesday, 8, 0) },null);
        cup.AddRound(6, "Quarter Final", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(35, DayOfWeek.Tuesday, 4, 0) },null);
        // As in the League Cup and League Trophy, the semi-final is TwoLeg with two dates, here
        // both Tuesdays.
        cup.AddRound(7, "Semi Final", CupData.RoundType.TwoLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Tuesday, 2, 0), new FixtureGenerator.TargetDate(40, DayOfWeek.Tuesday, 2, 0) },null);
        cup.AddRound(8, "Final", CupData.RoundType.OneLeg, new string[] { "E_7", "E_6", "E_5" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(47, DayOfWeek.Sunday, 1, 0) },null);
        Cups.Add(cup);

        //France
        cup = new CupData("F_1C", "Coupe De Fra", "Coupe", Country.France, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 32, 0) },
                          new CupData.Participants[] { new CupData.Participants(4, Country.France, 6, CupData.RankPref.Top), new CupData.Participants(3, Country.France, 18, CupData.RankPref.Top), 
                               new CupData.Participants(2, Country.France, 20, CupData.RankPref.Top),  new CupData.Participants(1, Country.France, 20, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },null);
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "F_3", "F_2", "F_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Germany
        cup = new CupData("G_1C", "German Cup", "GCup", Country.Germany, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 32, 0) },
                           new CupData.Participants[] { new CupData.Participants(4, Country.Germany, 8, CupData.RankPref.Top), new CupData.Participants(3, Country.Germany, 20, CupData.RankPref.Top), 
                               new CupData.Participants(2, Country.Germany, 18, CupData.RankPref.Top),  new CupData.Participants(1, Country.Germany, 18, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },null);
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "G_3", "G_2", "G_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Italy
        cup = new CupData("I_1C", "Coppa Italia", "Coppa", Country.Italy, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 32, 0) },
                            new CupData.Participants[] { new CupData.Participants(4, Country.Italy, 2, CupData.RankPref.Top), new CupData.Participants(3, Country.Italy, 20, CupData.RankPref.Top), 
                                new CupData.Participants(2, Country.Italy, 22, CupData.RankPref.Top),  new CupData.Participants(1, Country.Italy, 20, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },null);
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "I_3", "I_2", "I_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Mexico
        cup = new CupData("M_1C", "Copa MX", "Copa MX", Country.Mexico, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "M_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 4, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.Mexico, 2, CupData.RankPref.Top), new CupData.Participants(2, Country.Mexico, 6, CupData.RankPref.Bottom) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "M_2", "M_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.Mexico, 10, CupData.RankPref.Top),  new CupData.Participants(1, Country.Mexico, 18, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "M_2", "M_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "M_2", "M_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "M_2", "M_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "M_2", "M_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Netherlands
        cup = new CupData("N_1C", "Dutch Cup", "DCup", Country.Netherlands, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "N_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 6, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.Netherlands, 2, CupData.RankPref.Top), new CupData.Participants(2, Country.Netherlands, 10, CupData.RankPref.Bottom) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "N_2", "N_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.Netherlands, 8, CupData.RankPref.Top), new CupData.Participants(1, Country.Netherlands, 18, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "N_2", "N_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "N_2", "N_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "N_2", "N_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "N_2", "N_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Portugal
        cup = new CupData("P_1C", "Taca de Portugal", "Taca", Country.Portugal, 1);
        // Portugal's cup has five rounds and names both Portuguese leagues from round 1, so its
        // Quarter Final is round 3.
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "P_2", "P_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.Portugal, 14, CupData.RankPref.Top), new CupData.Participants(1, Country.Portugal, 18, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "P_2", "P_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(3, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "P_2", "P_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(4, "Semi Final", CupData.RoundType.OneLeg, new string[] { "P_2", "P_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(5, "Final", CupData.RoundType.OneLeg, new string[] { "P_2", "P_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Russia
        cup = new CupData("R_1C", "Russian Cup", "RCup", Country.Russia, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "R_2", "R_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.Russia, 16, CupData.RankPref.Top), new CupData.Participants(1, Country.Russia, 16, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "R_2", "R_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(3, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "R_2", "R_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(4, "Semi Final", CupData.RoundType.OneLeg, new string[] { "R_2", "R_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(5, "Final", CupData.RoundType.OneLeg, new string[] { "R_2", "R_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Scotland
        cup = new CupData("SC1C", "Scottish Cup", "SCup", Country.Scotland, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "SC3", "SC2", "SC1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                           new CupData.Participants[] { new CupData.Participants(3, Country.Scotland, 10, CupData.RankPref.Top), new CupData.Participants(2, Country.Scotland, 10, CupData.RankPref.Top), 
                               new CupData.Participants(1, Country.Scotland, 12, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "SC3", "SC2", "SC1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(3, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "SC3", "SC2", "SC1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(4, "Semi Final", CupData.RoundType.OneLeg, new string[] { "SC3", "SC2", "SC1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(5, "Final", CupData.RoundType.OneLeg, new string[] { "SC3", "SC2", "SC1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Spain
        cup = new CupData("S_1C", "Copa Del Rey", "Copa", Country.Spain, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 32, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.Spain, 22, CupData.RankPref.Top), new CupData.Participants(2, Country.Spain, 22, CupData.RankPref.Top), 
                                new CupData.Participants(1, Country.Spain, 20, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },null);
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "S_3", "S_2", "S_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //Turkey
        cup = new CupData("T_1C", "Turkish Cup", "Cup", Country.Turkey, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "T_2" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(27, DayOfWeek.Saturday, 10, 0) },
                            new CupData.Participants[] { new CupData.Participants(3, Country.Turkey, 6, CupData.RankPref.Top), new CupData.Participants(2, Country.Turkey, 14, CupData.RankPref.Bottom) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "T_2", "T_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.Turkey, 4, CupData.RankPref.Top), new CupData.Participants(1, Country.Turkey, 18, CupData.RankPref.Top) });
        cup.AddRound(3, "Round 3", CupData.RoundType.ReplayOnDraw, new string[] { "T_2", "T_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(4, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "T_2", "T_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(5, "Semi Final", CupData.RoundType.OneLeg, new string[] { "T_2", "T_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(6, "Final", CupData.RoundType.OneLeg, new string[] { "T_2", "T_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);

        //USA
        cup = new CupData("U_1C", "National Cup", "Cup", Country.US, 1);
        cup.AddRound(1, "Round 1", CupData.RoundType.ReplayOnDraw, new string[] { "U_2", "U_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(30, DayOfWeek.Saturday, 16, 0) },
                            new CupData.Participants[] { new CupData.Participants(2, Country.US, 16, CupData.RankPref.Top), new CupData.Participants(1, Country.US, 16, CupData.RankPref.Top) });
        cup.AddRound(2, "Round 2", CupData.RoundType.ReplayOnDraw, new string[] { "U_2", "U_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(33, DayOfWeek.Saturday, 8, 0) },null);
        cup.AddRound(3, "Quarter Final", CupData.RoundType.ReplayOnDraw, new string[] { "U_2", "U_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(36, DayOfWeek.Saturday, 4, 0) },null);
        cup.AddRound(4, "Semi Final", CupData.RoundType.OneLeg, new string[] { "U_2", "U_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(42, DayOfWeek.Saturday, 2, 0) },null);
        cup.AddRound(5, "Final", CupData.RoundType.OneLeg, new string[] { "U_2", "U_1" }, new FixtureGenerator.TargetDate[] { new FixtureGenerator.TargetDate(46, DayOfWeek.Saturday, 1, 0) },null);
        Cups.Add(cup);
    }

    /// <summary>
    /// Finds the first fixture with this ID whose Round equals GetRoundCount(competitionID) and
    /// returns that fixture's winner once it has been played. For example, "UEFA_1" searches for
    /// round 7. A missing or unplayed deciding fixture gives null.
    /// </summary>
    public static Club GetCompetitionWinner(string competitionID)
    {
        Fixture f = FixtureManager.GetAllFixtures().Find(delegate(Fixture c) { return c.CompetitionID == competitionID && c.Round == GetRoundCount(competitionID); });
        if(f != null && f._played)
        {
            return f.GetWinner();
        }
        return null;
    }

    /// <summary>
    /// Round counts are fixed for the European competitions (7 and 6) and for friendlies (3). Any
    /// other ID is looked up among the cups, and an ID that is not a cup, including a league ID,
    /// logs an error and returns 0.
    /// </summary>
    public static int GetRoundCount(string compID)
    {
        if(compID == "UEFA_1")
        { return 7; }
        if(compID == "UEFA_2")
        { return 6; }
        if(compID =="F")
        { return 3; }

        CupData d = Cups.FirstOrDefault(c => c._compID == compID);
        if (d != null)
        {
            return d.GetRoundCount();
        }

        Debug.LogError("Trying to get round count for none cup");
        return 0;
    }

    public static int GetGuaranteedCLQualifiers(Country _country)
    {        
        return 0;        
    }

    public static int GetGuaranteedEuropaQualifiers(Country _country)
    {
        return 0;        
    }

    public static void InitialiseEuropeanLeagues(bool firstSeason) 
    {
        
    }

    /// <summary>
    /// Passes straight through to the Europa League object.
    /// </summary>
    public static CupEntry[] GetEuropaLeagueGroup(int groupNum)
    {
        return EuroLeague.GetGroup(groupNum);
    }

    /// <summary>
    /// Passes straight through to the Champions League object.
    /// </summary>
    public static CupEntry[] GetChampionsLeagueGroup(int groupNum)
    {
        return ChampsLeague.GetGroup(groupNum);
    }

    public static void InitialiseEuropaLeague() 
    {
    }

    /// <summary>
    /// End-of-season step. It first rewards a league title for the user's club, then lets each
    /// league handle its own moves, records every cup winner, detaches all clubs and refills each
    /// league. The title check runs before any league's HandlePromotionRelegation. Every club is
    /// detached before the first PopulateLeague call.
    /// </summary>
    public static void HandlePromotionRelegation()
    {
        DataManager.Instance.CurrentUser.RelegatedLastSeason = false;

        Club c = GameController.Instance.GetMyClub();
        // With no club of the user's, GetMyClub gives null and every title reward is skipped.
        if (c != null && c.GetCurrentRank() == 1)
        {            
            DataManager.Instance.CurrentUser._leagueTitles++;
            // These checks are separate ifs, not else-ifs: on a fifth title both the three-title
            // and five-title achievements are unlocked again, and on a tenth all three are.
            if (DataManager.Instance.CurrentUser._leagueTitles >= 3)
            { AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Win3LeagueTitles); }
            if (DataManager.Instance.CurrentUser._leagueTitles >= 5)
            { AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Win5LeagueTitles); }
            if (DataManager.Instance.CurrentUser._leagueTitles >= 10)
            { AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Win10LeagueTitles); }

            DataManager.Instance.CurrentUser.AdjustReputation(2);

            // The 200000 fan bonus is given only when GetTier(false) reports tier 1.
            if(c.GetTier(false) == 1)
            {
                c.AdjustFanbase(200000);
            }
        }

        for (int k = 0; k < Leagues.Count; k++)
        {
            Leagues[k].HandlePromotionRelegation();
        }

        // Runs after the leagues' own promotion and relegation and before clubs are detached.
        StoreCupWinners();

        // Every club in DataManager loses its league link before the leagues are refilled below.
        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            DataManager.Instance.Clubs[i].SetCurrentLeague(null);
        }

        for (int j = 0; j < Leagues.Count; j++)
        {
            // PopulateLeague(true) is called for each league in registration order.
            Leagues[j].PopulateLeague(true);
        }
    }

    /// <summary>
    /// Stores each cup's winner ID under the cup's ID in the user's data. Every cup must return a
    /// non-null winner, because ClubID is read from the result directly.
    /// </summary>
    public static void StoreCupWinners()
    {
        for (int j = 0; j < Cups.Count; j++)
        {
            DataManager.Instance.CurrentUser.SetDomCupWinner(Cups[j]._compID, Cups[j].GetCupWinner().ClubID);
        }
    }

    /// <summary>
    /// Maps an ID to its slot in the user's competitionNames array by walking the same sequence
    /// SerialiseCompetitionNames writes. Slot 0 is "UEFA_1" and slot 1 is "UEFA_2", followed, for
    /// each Country value in enum order, by its leagues by tier and then its cups by tier. If
    /// England were the first Country value, E_1 would be slot 2, E_7 slot 8, E_1C slot 9 and E_C4
    /// slot 12. Friendlies and unknown IDs give -1.
    /// </summary>
    public static int GetCompetitionIndex(string compID)
    {
        if (compID == "F")
        { return -1; } // we don't have user defined names for friendlies

        int totalCompsSoFar = 0;
        if (compID == "UEFA_1")
        { return totalCompsSoFar; }
        totalCompsSoFar++;

        if (compID == "UEFA_2")
        { return totalCompsSoFar; }
        totalCompsSoFar++;

        // Matching _playoffID means a playoff shares its league's name slot.
        Competition c = Leagues.FirstOrDefault(i => i._compID == compID || i._playoffID == compID);
        // Remembers which list matched, because a league and a cup of the same country and tier
        // share the same _tier value; the walk compares leagues only when l is true and cups only
        // when it is false.
        bool l = true;

        if (c == null)
        {
            c = Cups.FirstOrDefault(i => i._compID == compID);
            l = false;
            if (c == null)
            { return -1; }
        }

        // The counter rises for every competition passed, matched or not, so the slot numbers stay
        // aligned with the order in which SerialiseCompetitionNames writes its records.
        foreach(Country country in Enum.GetValues(typeof(Country))) 
        {
            int countryLeagueCount = CompetitionManager.GetLeagueCountForCountry(country);
            for (int j = 0; j < countryLeagueCount; j++)
            {
                if (l && c._country == country && c._tier == j + 1)
                {
                    return totalCompsSoFar;
                }
                totalCompsSoFar++;
            }

            int countryCupCount = CompetitionManager.GetCupCountForCountry(country);
            for (int j = 0; j < countryCupCount; j++)
            {
                if (!l && c._country == country && c._tier == j + 1)
                {
                    return totalCompsSoFar;
                }
                totalCompsSoFar++;
            }
        }
        // Reached when the found competition's tier lies outside 1 to its country's count for that
        // list.
        return -1;
    }

    #region Serialisation
    /// <summary>
    /// Writes one record: the UTF-8 byte length of compid as a 16-bit integer, those bytes, and
    /// then the same for the user's name in slot idx. A null or empty string writes only a zero
    /// length. BitConverter uses the machine's byte order, so on a little-endian machine "E_1" with
    /// no user name becomes 03 00, the three bytes of "E_1", then 00 00.
    /// </summary>
    public static byte[] SerialiseCompetitionName(string compid, int idx)
    {
        List<byte> bytes = new List<byte>();

        if (string.IsNullOrEmpty(compid))
        { bytes.AddRange(BitConverter.GetBytes((short)0)); }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)(System.Text.Encoding.UTF8.GetByteCount(compid))));
            byte[] stringbytes = System.Text.Encoding.UTF8.GetBytes(compid);
            bytes.AddRange(stringbytes);
        }
        
        // idx must be a valid index into competitionNames, otherwise this array access throws.
        if(string.IsNullOrEmpty(DataManager.Instance.CurrentUser.competitionNames[idx]))
        { bytes.AddRange(BitConverter.GetBytes((short)0)); }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)(System.Text.Encoding.UTF8.GetByteCount(DataManager.Instance.CurrentUser.competitionNames[idx]))));
            byte[] stringbytes = System.Text.Encoding.UTF8.GetBytes(DataManager.Instance.CurrentUser.competitionNames[idx]);
            bytes.AddRange(stringbytes);
        }
        return bytes.ToArray();
    }

    /// <summary>
    /// Writes one record per name slot in exactly the order GetCompetitionIndex counts, so compIdx
    /// always equals the slot being written. Changing the walk in one of the two methods without
    /// the other moves every user name to the wrong slot. A tier gap makes GetLeagueID throw, while
    /// a missing cup ID comes back empty and is written as a zero length.
    /// </summary>
    public static byte[] SerialiseCompetitionNames()
    {
        List<byte> bytes = new List<byte>();

        int compIdx = 0;

        // Post-increment hands 0 to "UEFA_1" and 1 to "UEFA_2", matching GetCompetitionIndex.
        bytes.AddRange(SerialiseCompetitionName("UEFA_1", compIdx++));
        bytes.AddRange(SerialiseCompetitionName("UEFA_2", compIdx++));

        foreach(Country country in Enum.GetValues(typeof(Country))) 
        {
            int countryLeagueCount = CompetitionManager.GetLeagueCountForCountry(country);
            for (int j = 0; j < countryLeagueCount; j++)
            {
                bytes.AddRange(SerialiseCompetitionName(CompetitionManager.GetLeagueID(country, j + 1), compIdx++));
            }

            int countryCupCount = CompetitionManager.GetCupCountForCountry(country);
            for (int j = 0; j < countryCupCount; j++)
            {
                bytes.AddRange(SerialiseCompetitionName(CompetitionManager.GetCupID(country, j + 1), compIdx++));
            }
        }
        return bytes.ToArray();
    }

    /// <summary>
    /// Reads one record in SerialiseCompetitionName's format, starting at index, and returns the
    /// offset just past it so a caller can read records back to back. The slot number is not
    /// stored; SetCompetitionName recomputes it from the ID. A record with an empty or unknown ID
    /// is read past and its name dropped. Data that ends too early makes BitConverter or GetString
    /// throw.
    /// </summary>
    public static int DeserializeCompetitionName(byte[] data, int index)
    {
        short compIDLength = 0;
        compIDLength = BitConverter.ToInt16(data, index); index += 2;
        string compid;
        if (compIDLength > 0)
        {
            compid = System.Text.Encoding.UTF8.GetString(data, index, compIDLength); index += compIDLength;
        }
        else
        { compid = string.Empty; }

        // The same variable now holds the byte length of the user's name.
        compIDLength = BitConverter.ToInt16(data, index); index += 2;
        string compName;
        if(compIDLength> 0)
        {
            compName = System.Text.Encoding.UTF8.GetString(data, index, compIDLength); index += compIDLength;
        }
        else
        { compName = string.Empty;}
        // A name that SetCompetitionName cannot place is discarded without error.
        SetCompetitionName(compid, compName);
        return index;
    }



    #endregion

    /// <summary>
    /// Resolves an ID to its Competition object and returns the league for a playoff ID. Unknown
    /// IDs throw, so GoToExtraTime and GetRevenueType throw for them too.
    /// </summary>
    public static Competition GetCompetition(string id)
    {
        if (id == "UEFA_1") 
        { return ChampsLeague; }
        if (id == "UEFA_2") 
        { return EuroLeague; }
        if (id == "F")
        { return friendlies; }

        Competition c = Leagues.FirstOrDefault(i => i._compID == id || i._playoffID == id);
        if (c == null) 
        { c = Cups.FirstOrDefault(i => i._compID == id); }
        if (c == null) 
        { throw new Exception("Competition not found for id: " + id); }
        return c;

    }

    /// <summary>
    /// Searches in the same order as GetCompetition but separates a league's main ID (League) from
    /// its playoff ID (Playoffs); cups give DomCup and unknown IDs throw.
    /// </summary>
    public static FixtureType GetCompetitionType(string id)
    {
        if (id == "UEFA_1")
        { return FixtureType.Champs; }
        if (id == "UEFA_2")
        { return FixtureType.Euro; }
        if (id == "F")
        { return FixtureType.Friendly; }

        Competition c = Leagues.FirstOrDefault(i => i._compID == id || i._playoffID == id);
        if (c != null) 
        {
            // "E_2" itself returns League, while a fixture carrying E_2's _playoffID reaches the
            // else branch and returns Playoffs.
            if (id == c._compID)
            { return FixtureType.League; }
            else
            { return FixtureType.Playoffs; }
        }
        c = Cups.FirstOrDefault(i => i._compID == id);
        if (c != null)
        { return FixtureType.DomCup; }
        if (c == null)
        { throw new Exception("Competition not found for id: " + id); }
        return FixtureType.Friendly;
    }

    /// <summary>
    /// Shifts fans after an upset, then hands the result to the owning competition. Drawn matches,
    /// where GetWinner is null, skip the fan shift. An unknown competition ID throws only after any
    /// fan change has already been applied.
    /// </summary>
    public static void ReportMatchResult(Fixture fixture)
    {
        Club winner, loser;
        if (fixture.GetWinner() != null)
        {
            winner = fixture.GetWinner();
            loser = fixture.GetLoser();

            //Upsets can swap fanbase rankings, by 10% is equal enough to not swap
            if (loser.Fanbase > winner.Fanbase + (winner.Fanbase / 10))
            {
                // Integer maths: with a winner on 10000 fans and a loser on 12000, the check
                // passes (12000 > 11000), and the move is min(12000/300, 10000/150) = min(40, 66)
                // = 40 fans from loser to winner. A loser on 11000 would move none.
                int fanmovement = Mathf.Min(loser.Fanbase / 300, winner.Fanbase / 150);
                winner.AdjustFanbase(fanmovement);
                loser.AdjustFanbase(-fanmovement);
            }
        }

        // Dispatch follows the same order as GetCompetition, but the European and friendly objects
        // are called directly.
        if (fixture.CompetitionID == "UEFA_1")
        {
            ChampsLeague.ReportMatchResult(fixture);
        }
        else if (fixture.CompetitionID == "UEFA_2")
        {
            EuroLeague.ReportMatchResult(fixture);
        }
        else if (fixture.CompetitionID == "F")
        {
            friendlies.ReportMatchResult(fixture);
        }
        else
        {
            Competition c = Leagues.FirstOrDefault(i => i._compID == fixture.CompetitionID || i._playoffID == fixture.CompetitionID);
            if (c != null) 
            {                 
                c.ReportMatchResult(fixture);
            }
            else
            {
                c = Cups.FirstOrDefault(i => i._compID == fixture.CompetitionID);
                if(c != null)
                {
                    c.ReportMatchResult(fixture);
                }
                else
                { throw new Exception("Reporting result for none existent competition"); }
            }
        }
    }
    
    /// <summary>
    /// Routes a match's message check to the owning competition using the same lookup order as
    /// ReportMatchResult, throwing for unknown IDs; this method adds no checks of its own.
    /// </summary>
    public static void CheckForCompetitionMessages(int result, Fixture fixture, int ourRank, Club opponent, int opponentRank)
    {
        
        if (fixture.CompetitionID == "UEFA_1")
        {
            ChampsLeague.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
        }
        else if (fixture.CompetitionID == "UEFA_2")
        {
            EuroLeague.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
        }        
        else if (fixture.CompetitionID == "F")
        {
            friendlies.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
        }
        else
        {
            Competition c = Leagues.FirstOrDefault(i => i._compID == fixture.CompetitionID || i._playoffID == fixture.CompetitionID);
            if (c != null) 
            {                 
                c.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
            }
            else
            {
                c = Cups.FirstOrDefault(i => i._compID == fixture.CompetitionID);
                if(c != null)
                {
                    c.CheckForCompetitionMessages(result, fixture, ourRank, opponent, opponentRank);
                }
                else
                { throw new Exception("Reporting result for none existent competition"); }
            }
        }
    }

    /// <summary>
    /// Delegates to the owning competition; an unknown ID throws inside GetCompetition.
    /// </summary>
    public static bool GoToExtraTime(Fixture fixture)
    {
        return GetCompetition(fixture.CompetitionID).GoToExtraTime(fixture);
    }

    /// <summary>
    /// Only cups have per-round match counts here. Leagues, playoffs, the European competitions and
    /// friendlies give 0, which CheckForClubCupDrawMessages never treats as a final.
    /// </summary>
    public static int GetMatchCount(string compID, int round)
    {
        CupData c = Cups.FirstOrDefault(i => i._compID == compID);
        if (c != null)
        {
            return c.GetRound(round)._matchCount;
        }
        return 0;
    }

    /// <summary>
    /// An unknown ID, or a slot beyond the array's length, is ignored without error.
    /// </summary>
    public static void SetCompetitionName(string compID, string newName)
    {
        int idx =  GetCompetitionIndex(compID);
        if(idx != -1 && idx < DataManager.Instance.CurrentUser.competitionNames.Length)
        {
            DataManager.Instance.CurrentUser.competitionNames[idx] = newName;
        }
    }

    /// <summary>
    /// Returns null when the ID has no slot, which GetCompetitionName treats the same as an empty
    /// name.
    /// </summary>
    public static string GetUserSetCompetitionName(string compID)
    {
        int idx =  GetCompetitionIndex(compID);
        if(idx != -1 && idx < DataManager.Instance.CurrentUser.competitionNames.Length)
        {
            return DataManager.Instance.CurrentUser.competitionNames[idx];
        }
        return null;
    }

    /// <summary>
    /// A non-empty user name takes priority. Otherwise European and friendly names come from
    /// localisation, domestic names come from the competition itself, and unknown IDs give an empty
    /// string.
    /// </summary>
    public static string GetCompetitionName(string compID)
    {
        string userSet = GetUserSetCompetitionName(compID);
        if(userSet !=null && userSet != string.Empty)
        {
            return userSet;
        }

        if (compID == "UEFA_1") 
        { return I2.Loc.ScriptLocalization.ChampionsLeague; }
        if (compID == "UEFA_2") 
        { return I2.Loc.ScriptLocalization.EuropaLeague; }
        if (compID == "F")
        { return I2.Loc.ScriptLocalization.Friendly; }

        Competition c = Leagues.FirstOrDefault(i => i._compID == compID || i._playoffID == compID);
        if (c != null) 
        { return c.Name(); }
        c = Cups.FirstOrDefault(i => i._compID == compID);
        if (c != null) 
        { return c.Name(); }
        return string.Empty;
    }

    /// <summary>
    /// Short names ignore user-set names; unknown IDs give an empty string rather than throwing.
    /// </summary>
    public static string GetShortCompetitionName(string compID)
    {
        if (compID == "UEFA_1") 
        { return "LCha"; }
        if (compID == "UEFA_2") 
        { return "Euro"; }
        if (compID == "F")
        { return I2.Loc.ScriptLocalization.FriendlyShort; }

        Competition c = Leagues.FirstOrDefault(i => i._compID == compID || i._playoffID == compID);
        if (c != null) 
        { return c.ShortName(); }
        c = Cups.FirstOrDefault(i => i._compID == compID);
        if (c != null)
        { return c.ShortName(); }
        return string.Empty;
    }

    #region Cup Methods

    /// <summary>
    /// Counts registered cups for a country; England gives 4 and every other country 1, and each
    /// count sets that country's cup slots in the index walk.
    /// </summary>
    public static int GetCupCountForCountry(Country country)
    {
        return Cups.FindAll(delegate (CupData c) { return c._country == country; }).Count;
    }

    /// <summary>
    /// Returns an empty string rather than throwing when the country has no cup at that tier.
    /// </summary>
    public static string GetCupID(Country country, int cupTier)
    {
        Competition c = Cups.FirstOrDefault(i => i._country == country && i._tier == cupTier);
        if (c != null) { return c._compID; }
        return string.Empty;
    }

    /// <summary>
    /// Round names exist only for cups; any other ID gives an empty string.
    /// </summary>
    public static string GetRoundName(string compID, int round)
    {
        CupData d = Cups.FirstOrDefault(c => c._compID == compID);
        if (d != null) { return d.GetRoundName(round); }
        return string.Empty;
    }
    #endregion

    public static int GetPrematchAward(Fixture fixture)
    {
        return 0;
    }


    /// <summary>
    /// Stops at the first fixture involving the user's club, so one batch of drawn fixtures
    /// produces at most one mail.
    /// </summary>
    public static void CheckForClubCupDrawMessages(List<Fixture> newFixtures)
    {
        for (int i = 0; i < newFixtures.Count; i++)
        {            
            if (CheckForClubCupDrawMessages(newFixtures[i])) { break; }
        }
    }

    /// <summary>
    /// Mails the user about a cup draw when either side of the fixture is their club, naming the
    /// other side as the opponent. CupDrawFinal is chosen when the round has exactly one match. It
    /// returns false when there is no club or the club is not in the fixture, which lets the caller
    /// keep scanning.
    /// </summary>
    public static bool CheckForClubCupDrawMessages(Fixture newFixture)
    {
        Club club = GameController.Instance.GetMyClub();
        if (club == null) { return false; }

        if (newFixture._homeTeam == club)
        {
            if (CompetitionManager.GetMatchCount(newFixture.CompetitionID, newFixture.Round) == 1)
            {
                MailManager.AddMail(Mail.MailType.CupDrawFinal, I2.Loc.ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.CupDraw, I2.Loc.ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._awayTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            return true;
        }
        if (newFixture._awayTeam == club)
        {
            if (CompetitionManager.GetMatchCount(newFixture.CompetitionID, newFixture.Round) == 1)
            {
                MailManager.AddMail(Mail.MailType.CupDrawFinal, I2.Loc.ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.CupDraw, I2.Loc.ScriptLocalization.The_Board, 7, 1, -2, null, null, newFixture._homeTeam, newFixture.Round, newFixture.CompetitionID, newFixture.GameID);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Delegates to the owning competition; an unknown ID throws inside GetCompetition.
    /// </summary>
    public static int GetRevenueType(Fixture f)
    {
        return GetCompetition(f.CompetitionID).GetRevenueType(f);
    }

    /// <summary>
    /// Each listed country maps to its localised name; any other Country value falls back to the
    /// enum member's own name.
    /// </summary>
    public static string GetCountryName(Country country)
    {
        switch (country)
        {
            case Country.England:
                return I2.Loc.ScriptLocalization.England;
            case Country.France:
                return I2.Loc.ScriptLocalization.France;
            case Country.Germany:
                return I2.Loc.ScriptLocalization.Germany;
            case Country.Italy:
                return I2.Loc.ScriptLocalization.Italy;
            case Country.Spain:
                return I2.Loc.ScriptLocalization.Spain;
            case Country.Argentina:
                return I2.Loc.ScriptLocalization.Argentina;
            case Country.Brazil:
                return I2.Loc.ScriptLocalization.Brazil;
            case Country.Mexico:
                return I2.Loc.ScriptLocalization.Mexico;
            case Country.Netherlands:
                return I2.Loc.ScriptLocalization.Netherlands;
            case Country.Portugal:
                return I2.Loc.ScriptLocalization.Portugal;
            case Country.Russia:
                return I2.Loc.ScriptLocalization.Russia;
            case Country.Turkey:
                return I2.Loc.ScriptLocalization.Turkey;
            case Country.Scotland:
                return I2.Loc.ScriptLocalization.Scotland;
            case Country.US:
                return I2.Loc.ScriptLocalization.USA;
            default:
                return country.ToString();
        }
    }


}
