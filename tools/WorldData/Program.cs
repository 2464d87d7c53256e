// tools/WorldData: the seeded generator of the starting world. Every name is invented.
// Builds the game's own Club, Player and Staff records (their [JsonProperty] members are filled
// through Json.NET, as the game's JSON loading does) and writes them with their own Serialize()
// as ClubsBinary.csd, PlayerBinary.csd and StaffBinary.csd, which DataManager reads for a new game.
// Usage: dotnet run --project tools/WorldData [output folder, default src/StreamingAssets]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Generates the starting world from one seed. PlanClubs lays out every league, below-league and
/// foreign club with a rating, an expected rank, last season's rank and an id. Main then turns each
/// plan into a Club with a squad and staff, adds free-agent players and staff, and writes the three
/// record files. Each record is built as a JObject and converted with ToObject, so its keys must
/// match the game classes' JSON member names. The Random, the player and staff id counters and the
/// set of used club places are shared static state, so rng must be seeded first, and the order of
/// calls decides the output.
/// </summary>
static class Program
{
    /// <summary>
    /// Main seeds rng with this, so changing it changes every generated name, rating and rank.
    /// </summary>
    const int Seed = 2018;
    /// <summary>
    /// Ages and dates of birth count back from this date, and Main sets the game's date to it.
    /// </summary>
    static readonly DateTime StartDate = new DateTime(2018, 6, 7);

    /// <summary>
    /// Every helper uses this. It is created only in Main, so calling a helper before then throws a
    /// NullReferenceException.
    /// </summary>
    static Random rng;

    // the leagues of CompetitionManager.InitialiseLeagues: country, tier, clubs
    static readonly (Country country, int tier, int size)[] Leagues = {
        (Country.Argentina, 1, 28), (Country.Argentina, 2, 24),
        (Country.Brazil, 1, 20), (Country.Brazil, 2, 20),
        (Country.England, 1, 20), (Country.England, 2, 24), (Country.England, 3, 24), (Country.England, 4, 24),
        (Country.England, 5, 24), (Country.England, 6, 22), (Country.England, 7, 22),
        (Country.France, 1, 20), (Country.France, 2, 20), (Country.France, 3, 18),
        (Country.Germany, 1, 18), (Country.Germany, 2, 18), (Country.Germany, 3, 20),
        (Country.Italy, 1, 20), (Country.Italy, 2, 22), (Country.Italy, 3, 20),
        (Country.Mexico, 1, 18), (Country.Mexico, 2, 16),
        (Country.Netherlands, 1, 18), (Country.Netherlands, 2, 18),
        (Country.Portugal, 1, 18), (Country.Portugal, 2, 14),
        (Country.Russia, 1, 16), (Country.Russia, 2, 18),
        (Country.Scotland, 1, 12), (Country.Scotland, 2, 10), (Country.Scotland, 3, 10),
        (Country.Spain, 1, 20), (Country.Spain, 2, 22), (Country.Spain, 3, 22),
        (Country.Turkey, 1, 18), (Country.Turkey, 2, 18),
        (Country.US, 1, 16), (Country.US, 2, 16),
    };

    // clubs below the bottom league (tier = number of leagues + 1): promoted into it, drawn into cup round 1
    // and into relegation play-offs; the counts are the needs of world-and-start.md 4.1 plus two
    static readonly Dictionary<Country, int> DummyClubs = new Dictionary<Country, int> {
        { Country.Argentina, 4 }, { Country.Brazil, 6 }, { Country.England, 6 }, { Country.France, 8 },
        { Country.Germany, 10 }, { Country.Italy, 5 }, { Country.Mexico, 4 }, { Country.Netherlands, 5 },
        { Country.Portugal, 3 }, { Country.Russia, 2 }, { Country.Scotland, 2 }, { Country.Spain, 6 },
        { Country.Turkey, 8 }, { Country.US, 4 },
    };

    // countries without a league: their clubs play the European competitions and friendlies
    static readonly Country[] ForeignCountries = {
        Country.Wales, Country.ROI, Country.Greece, Country.Austria, Country.Serbia, Country.Romania, Country.Denmark,
        Country.Poland, Country.Croatia, Country.Czech_Republic, Country.Sweden, Country.Switzerland,
        Country.Belgium, Country.Ukraine,
    };
    /// <summary>
    /// Fourteen foreign countries with four clubs each give 56 foreign clubs. PlanClubs needs at
    /// least 32 of them, one for each friendly id.
    /// </summary>
    const int ClubsPerForeignCountry = 4;

    // strength of a country's top league (0..1)
    static readonly Dictionary<Country, float> CountryStrength = new Dictionary<Country, float> {
        { Country.England, 1.0f }, { Country.Spain, 1.0f }, { Country.Germany, 0.97f }, { Country.Italy, 0.97f },
        { Country.France, 0.94f }, { Country.Portugal, 0.88f }, { Country.Netherlands, 0.86f }, { Country.Brazil, 0.86f },
        { Country.Argentina, 0.85f }, { Country.Russia, 0.83f }, { Country.Turkey, 0.83f }, { Country.Mexico, 0.8f },
        { Country.US, 0.78f }, { Country.Scotland, 0.76f },
    };

    // club ids the code names: friendlies (FixtureGenerator), the European winners and cup winners (User defaults)
    static readonly int[] FriendlyClubIDs = { 56, 75, 88, 134, 138, 188, 230, 263, 296, 303, 309, 326, 338, 346, 362, 373, 374, 385, 409, 423, 444, 445, 460, 495, 606, 768, 785, 2454, 2519, 5379, 10291, 10600 };
    /// <summary>
    /// PlanClubs gives each id, in list order, to the country's best-ranked tier-1 club that has no
    /// id yet.
    /// </summary>
    static readonly (int id, Country country)[] NamedTopClubs = {
        (28, Country.Spain), (201, Country.England), (38, Country.England), (3, Country.France),
        (14, Country.Italy), (86, Country.Germany), (45, Country.Spain),
    };
    /// <summary>
    /// Every clubless player and staff member gets this id. PlanClubs reserves it, so no planned
    /// club receives it.
    /// </summary>
    const int FreeAgentClubID = 159;

    /// <summary>
    /// These counts are added after all the clubs' squads and staff.
    /// </summary>
    const int FreeAgents = 1300;
    const int FreeStaff = 400;

    /// <summary>
    /// Club places and personal names join one to three of these syllables. UniqueClubPlace redraws
    /// until it gets a place not used before.
    /// </summary>
    static readonly string[] Syllables = {
        "bar", "ton", "mel", "dor", "vik", "lan", "ser", "mor", "gal", "bel", "ran", "tor", "wes", "fen", "hol",
        "mar", "nor", "ket", "ril", "sta", "bro", "cal", "den", "far", "gor", "har", "kel", "lor", "mun", "pel",
        "quin", "ros", "sal", "tam", "val", "wyn", "zor", "ash", "bra", "cor", "dal", "el", "fir", "glen", "ingo",
    };
    static readonly string[] ClubSuffixes = { "United", "City", "Town", "Rovers", "Athletic", "Wanderers", "Albion", "FC", "Sporting", "Olympic" };
    static readonly string[] GroundSuffixes = { "Park", "Stadium", "Arena", "Ground", "Field", "Road" };

    /// <summary>
    /// Every club gets one staff member for each of these roles, and clubs in tiers 1 and 2 also
    /// get TopClubRoles.
    /// </summary>
    static readonly StaffType[] ClubRoles = { StaffType.Manager, StaffType.AssistantManager, StaffType.Coach, StaffType.Physiotherapist, StaffType.Scout, StaffType.CommercialManager };
    static readonly StaffType[] TopClubRoles = { StaffType.SportsScientist, StaffType.AcademyManager, StaffType.OverseasScout };
    /// <summary>
    /// Free staff cycle through these ten roles in order, so each role gets 40 of the 400.
    /// </summary>
    static readonly StaffType[] MarketRoles = { StaffType.Manager, StaffType.AssistantManager, StaffType.Coach, StaffType.Physiotherapist, StaffType.Scout, StaffType.CommercialManager, StaffType.SportsScientist, StaffType.AcademyManager, StaffType.OverseasScout, StaffType.U23Manager };

    // squad of 24: the positions of each slot
    static readonly PlayingPosition[] Squad = {
        PlayingPosition.GK, PlayingPosition.GK, PlayingPosition.GK,
        PlayingPosition.CB, PlayingPosition.CB, PlayingPosition.CB, PlayingPosition.CB,
        PlayingPosition.FB, PlayingPosition.FB, PlayingPosition.FB, PlayingPosition.FB,
        PlayingPosition.CDM, PlayingPosition.CDM, PlayingPosition.CM, PlayingPosition.CM, PlayingPosition.CM,
        PlayingPosition.WM, PlayingPosition.WM, PlayingPosition.CAM,
        PlayingPosition.WF, PlayingPosition.WF, PlayingPosition.CF, PlayingPosition.CF, PlayingPosition.CF,
    };
    /// <summary>
    /// Positions drawn when a squad grows past 24 and for outfield free agents. GK is left out, so
    /// padding never adds a keeper.
    /// </summary>
    static readonly PlayingPosition[] Outfield = {
        PlayingPosition.CB, PlayingPosition.FB, PlayingPosition.CDM, PlayingPosition.CM, PlayingPosition.WM,
        PlayingPosition.CAM, PlayingPosition.WF, PlayingPosition.CF,
    };

    /// <summary>
    /// rating is the club's mean player rating, expectedRank is its place by rating in its group,
    /// and rank is its place in last season's table. id stays 0 until PlanClubs assigns it.
    /// </summary>
    class ClubPlan
    {
        public int id;
        public Country country;
        public int tier;
        public float rating;
        public int rank;
        public int expectedRank;
    }

    /// <summary>
    /// Holds only the place part of each club name, which the ground name also uses, so no two
    /// clubs share a place.
    /// </summary>
    static readonly HashSet<string> usedClubNames = new HashSet<string>();
    /// <summary>
    /// Ids count up from 1 in creation order. The tables allow at most 857×26+1300 = 23,582
    /// players, below the short limit of 32,767.
    /// </summary>
    static short nextPlayerID = 1;
    static short nextStaffID = 1;

    static int Main(string[] args)
    {
        // With no argument the path is relative to the current directory. If the folder is
        // missing, Main returns 1 and writes nothing.
        string output = args.Length > 0 ? args[0] : Path.Combine("src", "StreamingAssets");
        if (!Directory.Exists(output))
        {
            Console.Error.WriteLine("Output folder not found: " + output);
            return 1;
        }

        // This must come before PlanClubs, because every later step draws from rng in a fixed
        // order.
        rng = new Random(Seed);
        UnityEngine.Random.InitState(Seed);
        DateManager.SetDate(StartDate);

        List<ClubPlan> plans = PlanClubs();

        List<Club> clubs = new List<Club>();
        List<Player> players = new List<Player>();
        List<Staff> staff = new List<Staff>();

        // Clubs are built in plan order, which sets the range of player and staff ids each club
        // gets.
        foreach (ClubPlan plan in plans)
        {
            clubs.Add(MakeClub(plan));

            //22-26 players: the squad of 24 less or plus outfielders, never fewer than three keepers
            List<PlayingPosition> squad = new List<PlayingPosition>(Squad);
            // Next(0, 5) gives 0 to 4. For a size of 22, two random slots are removed, picked from
            // index 3 onward.
            int squadSize = 22 + rng.Next(0, 5);
            while (squad.Count > squadSize)
            {
                squad.RemoveAt(rng.Next(3, squad.Count));
            }
            while (squad.Count < squadSize)
            {
                squad.Add(Outfield[rng.Next(Outfield.Length)]);
            }
            List<Player> clubPlayers = new List<Player>();
            for (int i = 0; i < squad.Count; i++)
            {
                // Ratings scatter around the club's rating. Slots 7, 15 and 23 are also six lower,
                // so at a club rated 70 slot 7 averages 64.
                float rating = plan.rating + Normal(0, 4.5f) - (i % 8 == 7 ? 6 : 0);
                clubPlayers.Add(MakePlayer(plan.id, plan.country, squad[i], rating, true));
            }

            //the squad's places, which the game sorts only at a season's start: the best thirteen first string,
            //the next eight reserves, the rest prospects while young, else surplus
            List<Player> byRating = clubPlayers.OrderByDescending(p => p.Overall).ToList();
            for (int i = 0; i < byRating.Count; i++)
            {
                // The sort uses Overall, which MakePlayer takes from the game's positional rating,
                // not the rating passed in. With 22 players, indices 0-12 are first string, 13-20
                // are reserves and only index 21 depends on age.
                byRating[i].SetSquadStatus(i < 13 ? SquadStatus.FirstString : i < 21 ? SquadStatus.Reserves : byRating[i].GetAge() <= 21 ? SquadStatus.Prospects : SquadStatus.Surplus);
            }
            players.AddRange(clubPlayers);

            List<StaffType> roles = new List<StaffType>(ClubRoles);
            // Clubs in tiers 1 and 2 get nine staff and all others get six.
            if (plan.tier <= 2)
            {
                roles.AddRange(TopClubRoles);
            }
            foreach (StaffType role in roles)
            {
                // Staff ratings scatter around the club's rating, and MakeStaff rounds them and
                // clamps them to 40..95.
                staff.Add(MakeStaff(plan.id, plan.country, role, plan.rating + Normal(0, 6)));
            }
        }

        // free agents in every band, for the transfer market and custom clubs' rosters
        Country[] playerCountries = CountryStrength.Keys.Concat(ForeignCountries).ToArray();
        // playerCountries holds the 14 league countries and then the 14 foreign ones. Indices 0,
        // 11, 22 and so on are keepers, 119 of the 1300, and every free agent's rating is drawn
        // from 40 to 70.
        for (int i = 0; i < FreeAgents; i++)
        {
            PlayingPosition position = i % 11 == 0 ? PlayingPosition.GK : Outfield[rng.Next(Outfield.Length)];
            float rating = 40 + (float)rng.NextDouble() * 30;
            players.Add(MakePlayer(FreeAgentClubID, playerCountries[rng.Next(playerCountries.Length)], position, rating, false));
        }

        for (int i = 0; i < FreeStaff; i++)
        {
            StaffType role = MarketRoles[i % MarketRoles.Length];
            // Ratings are drawn from 35 to 75, and MakeStaff lifts anything under 40 to 40.
            staff.Add(MakeStaff(FreeAgentClubID, playerCountries[rng.Next(playerCountries.Length)], role, 35 + (float)rng.NextDouble() * 40));
        }

        // Each file holds the records in list order, with nothing written between them.
        Write(Path.Combine(output, "ClubsBinary.csd"), clubs.Select(c => c.Serialize()));
        Write(Path.Combine(output, "PlayerBinary.csd"), players.Select(p => p.Serialize()));
        Write(Path.Combine(output, "StaffBinary.csd"), staff.Select(s => s.Serialize()));

        Console.WriteLine("clubs " + clubs.Count + ", players " + players.Count + ", staff " + staff.Count);
        // First throws if there is no English tier-6 plan. With the Leagues table it picks the
        // first of that league's 22 clubs in plan order.
        ClubPlan lowerClub = plans.First(p => p.country == Country.England && p.tier == 6);
        Console.WriteLine("a club a new manager can take: " + clubs.First(c => c.ClubID == lowerClub.id).ClubName);
        return 0;
    }

    static void Write(string path, IEnumerable<byte[]> records)
    {
        // FileMode.Create replaces an existing file, so each run overwrites the previous world
        // files.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            foreach (byte[] record in records)
            {
                stream.Write(record, 0, record.Length);
            }
        }
    }

    #region clubs

    /// <summary>
    /// Plans are added in a fixed order: league clubs, then below-league clubs, then foreign clubs.
    /// The friendly-id pass below depends on that order.
    /// </summary>
    static List<ClubPlan> PlanClubs()
    {
        List<ClubPlan> plans = new List<ClubPlan>();

        foreach (var league in Leagues)
        {
            plans.AddRange(PlanGroup(league.country, league.tier, league.size, LeagueRating(league.country, league.tier)));
        }

        foreach (KeyValuePair<Country, int> dummy in DummyClubs)
        {
            // The tier is one below the country's lowest league. England has seven leagues, so its
            // six such clubs are tier 8, rated max(44, 78 − 7×6.5) = 44.
            int leagueCount = Leagues.Count(l => l.country == dummy.Key);
            int tier = leagueCount + 1;
            plans.AddRange(PlanGroup(dummy.Key, tier, dummy.Value, LeagueRating(dummy.Key, tier)));
        }

        foreach (Country country in ForeignCountries)
        {
            //rank 1 is the champion, who enters the Champions League qualifying
            plans.AddRange(PlanGroup(country, 1, ClubsPerForeignCountry, 66));
        }

        // ids: the named top clubs, then the friendly ids to foreign clubs, then the rest in order
        HashSet<int> reserved = new HashSet<int>(FriendlyClubIDs.Concat(NamedTopClubs.Select(n => n.id)));
        // Reserving the free-agent id too makes the sequential pass skip it.
        reserved.Add(FreeAgentClubID);

        foreach (var named in NamedTopClubs)
        {
            // Spain is listed twice, so its rank-1 club gets 28 and its rank-2 club gets 45. First
            // throws if a country runs out of tier-1 plans without an id.
            ClubPlan plan = plans.Where(p => p.country == named.country && p.tier == 1 && p.id == 0).OrderBy(p => p.rank).First();
            plan.id = named.id;
        }

        // Foreign plans come in ForeignCountries order, four per country. The first 32, covering
        // the first eight countries, get the friendly ids, and the last pass numbers the remaining
        // 24.
        List<ClubPlan> foreign = plans.Where(p => ForeignCountries.Contains(p.country)).ToList();
        for (int i = 0; i < FriendlyClubIDs.Length; i++)
        {
            foreign[i].id = FriendlyClubIDs[i];
        }

        int nextID = 1;
        // Where is lazy, but each plan is tested before its own id is set. For example, ids 1 and
        // 2 are given, 3 is reserved and skipped, and the next plan gets 4.
        foreach (ClubPlan plan in plans.Where(p => p.id == 0))
        {
            while (reserved.Contains(nextID))
            {
                nextID++;
            }
            plan.id = nextID++;
        }

        return plans;
    }

    // mean player rating of a league: top leagues 70-88, the bottom English leagues 45-53
    static float LeagueRating(Country country, int tier)
    {
        // England tier 1 gives 58+20 = 78, and Scotland tier 3 gives 58+15.2−13 = 60.2. A country
        // missing from CountryStrength throws KeyNotFoundException.
        float top = 58 + 20 * CountryStrength[country];
        return Math.Max(44, top - (tier - 1) * 6.5f);
    }

    static List<ClubPlan> PlanGroup(Country country, int tier, int size, float meanRating)
    {
        List<ClubPlan> group = new List<ClubPlan>();
        for (int i = 0; i < size; i++)
        {
            //spread across the league, strongest first
            float spread = 5f * (1f - 2f * i / Math.Max(1, size - 1));
            group.Add(new ClubPlan { country = country, tier = tier, rating = meanRating + spread + Normal(0, 1.0f) });
        }

        // OrderByDescending is stable, so tied ratings keep their creation order.
        List<ClubPlan> byRating = group.OrderByDescending(c => c.rating).ToList();
        for (int i = 0; i < byRating.Count; i++)
        {
            byRating[i].expectedRank = i + 1;
        }

        // last season's table: the expected order, shaken a little; distinct ranks 1..size
        List<ClubPlan> table = group.OrderBy(c => c.expectedRank + Normal(0, 2.5f)).ToList();
        for (int i = 0; i < table.Count; i++)
        {
            table[i].rank = i + 1;
        }
        return group;
    }

    static Club MakeClub(ClubPlan plan)
    {
        string place = UniqueClubPlace();
        // Maps ratings 44..88 to 0..1, so 66 gives 0.5. Anything below 44 is 0 and anything above
        // 88 is 1.
        float level = Clamp01((plan.rating - 44) / 44);

        // Next(-1, 1) gives −1 or 0, so level 0.5 gives a stadium tier of 3 or 4.
        int stadiumTier = Clamp(1 + (int)(level * 6) + rng.Next(-1, 1), 1, 6);
        // Next(0, 5) gives 0 to 4, so seating is always 1 to 5.
        int seatingTier = Clamp(1 + rng.Next(0, 5), 1, 5);
        int training = Clamp((int)(level * 6) + rng.Next(0, 2), 1, 6);
        // Youth is training or one less, never above training and never below 1.
        int youth = Clamp(training - rng.Next(0, 2), 1, training);

        // StadiumLevel packs both tiers into 1..30, so tier 3 with seating 2 gives 12. Fanbase at
        // level 0.5 is about 0.218×4,000,000 ≈ 870,000, times 0.7 to 1.3, plus 50,000. Balance
        // grows with level to the power 2.5 and is at least 50,000.
        JObject json = new JObject {
            ["ClubID"] = plan.id,
            ["ClubName"] = place + " " + ClubSuffixes[rng.Next(ClubSuffixes.Length)],
            ["Country"] = plan.country.ToString(),
            ["Tier"] = plan.tier,
            ["LastTier"] = plan.tier,
            ["Ground"] = place + " " + GroundSuffixes[rng.Next(GroundSuffixes.Length)],
            ["BoardStyle"] = rng.Next(1, 6),
            ["PlayingStyle"] = rng.Next(1, 6),
            ["StadiumLevel"] = (stadiumTier - 1) * 5 + seatingTier,
            ["FacilitiesLevel"] = Clamp((int)(level * 6) + rng.Next(0, 2), 1, 6),
            ["TrainingLevel"] = training,
            ["YouthLevel"] = youth,
            ["KitStyle"] = rng.Next(0, 3),
            ["Color1"] = RandomColour(),
            ["Color2"] = RandomColour(),
            ["Fanbase"] = Clamp((int)(50000 + Math.Pow(level, 2.2) * 4000000 * (0.7 + rng.NextDouble() * 0.6)), 50000, 4500000),
            ["ExpectedRank"] = plan.expectedRank,
            ["_lastSeasonRank"] = plan.rank,
            ["_financeController"] = new JObject {
                ["FinancialHealth"] = rng.Next(1, 6),
                ["Balance"] = (int)(Math.Pow(level, 2.5) * 80000000 * (0.5 + rng.NextDouble()) + 50000),
            },
        };
        // Json.NET fills Club's [JsonProperty] members, including _lastSeasonRank and
        // _financeController. With default settings, a key that matches no member is silently
        // ignored.
        return json.ToObject<Club>();
    }

    static string UniqueClubPlace()
    {
        string place;
        do
        {
            place = Capital(Word(2, 3));
        }
        while (!usedClubNames.Add(place));
        return place;
    }

    static string RandomColour()
    {
        // The upper bound is exclusive, so values run from 0 to 0xFFFFFF. X6 pads to six uppercase
        // hex digits, so 255 gives 0000FF.
        return rng.Next(0, 0x1000000).ToString("X6");
    }

    #endregion

    #region people

    static Player MakePlayer(int clubID, Country country, PlayingPosition position, float rating, bool atClub)
    {
        // The rating is clamped to 35..92 before the attributes are drawn from it.
        rating = Clamp(rating, 35, 92);
        // Keepers are 17 to 36 and outfielders 17 to 34.
        int maxAge = position == PlayingPosition.GK ? 36 : 34;
        int age = rng.Next(17, maxAge + 1);
        // Taking off 1 to 364 more days means the player has passed his age-th birthday at
        // StartDate but not the next one.
        DateTime dob = StartDate.AddYears(-age).AddDays(-rng.Next(1, 365));

        // Ids are post-incremented, so the first player gets 1. Dates use the game's DateCulture,
        // as it reads them.
        JObject json = new JObject {
            ["_pID"] = nextPlayerID++,
            ["PlayerName"] = Capital(Word(1, 2)) + " " + Capital(Word(2, 3)),
            ["DateOfBirth"] = dob.ToString("M/d/yyyy", DataManager.DateCulture),
            ["Nationality"] = Utils.GetNationality(country),
            ["ClubID"] = clubID,
            ["Position"] = position.ToString(),
            ["PreferredPlaystyle"] = rng.Next(0, 5),
            ["Morale"] = rng.Next(50, 81),
            ["Aggression"] = rng.Next(20, 91),
            ["Fitness"] = rng.Next(90, 101),
            ["_avatarID"] = Avatar.GetRandomSeed(),
        };

        if (atClub)
        {
            // Club players' contracts start up to four years back and end one to five years ahead.
            json["ContractStart"] = "7/1/" + (2018 - rng.Next(0, 5));
            json["ContractEnd"] = "06/30/" + (2019 + rng.Next(0, 5));
        }
        else
        {
            // All free agents share the same fixed contract end, unlike the random ends above.
            json["ContractStart"] = "7/1/" + (2016 - rng.Next(0, 3));
            json["ContractEnd"] = "06/30/2018";
        }

        foreach (KeyValuePair<string, float> attribute in Attributes(position, rating))
        {
            // Each attribute is clamped to 5..99 after noise.
            json[attribute.Key] = Clamp(attribute.Value, 5, 99);
        }

        Player player = json.ToObject<Player>();

        //the game's own rating of the player in his position
        float overall = player.GetRatingForPosition(position);
        // Players under 24 grow by (24−age)×(1 to 2.5), so age 18 gives 6 to 15. Players 24 and
        // over grow by 0 to 2.
        float growth = age < 24 ? (24 - age) * (1.0f + (float)rng.NextDouble() * 1.5f) : (float)rng.NextDouble() * 2;
        // For age 18 and overall 60, potential lands between 66 and 75, and it is never above 95.
        float potential = Math.Min(95, Math.Max(overall, 11) + growth);
        // The positional rating needs the attributes already set, so Overall and Potential are
        // filled in afterwards by populating the existing object through the same JSON mapping.
        JsonConvert.PopulateObject(new JObject { ["Overall"] = overall, ["Potential"] = potential }.ToString(), player);

        return player;
    }

    /// <summary>
    /// The main skill for the position sits near r and the others fall away. low, from 15 to 35,
    /// fills goalkeeping for outfielders and every field skill for keepers. For a CB with r = 70
    /// this gives Defending 72, Midfielding 62, Attacking 50 and Finishing 48 before noise. The
    /// default case covers CF and any other position.
    /// </summary>
    static Dictionary<string, float> Attributes(PlayingPosition position, float r)
    {
        float low = 15 + (float)rng.NextDouble() * 20;
        switch (position)
        {
            case PlayingPosition.GK:
                return Set(r - 2, low, low, low, low);
            case PlayingPosition.CB:
                return Set(low, r + 2, r - 8, r - 20, r - 22);
            case PlayingPosition.FB:
                return Set(low, r + 1, r - 4, r - 14, r - 20);
            case PlayingPosition.CDM:
                return Set(low, r - 1, r + 2, r - 12, r - 15);
            case PlayingPosition.CM:
                return Set(low, r - 8, r + 2, r - 6, r - 10);
            case PlayingPosition.WM:
                return Set(low, r - 12, r + 1, r - 2, r - 8);
            case PlayingPosition.CAM:
                return Set(low, r - 18, r, r + 1, r - 4);
            case PlayingPosition.WF:
                return Set(low, r - 22, r - 6, r + 2, r);
            default:
                return Set(low, r - 25, r - 10, r + 2, r + 2);
        }
    }

    static Dictionary<string, float> Set(float goalkeeping, float defending, float midfielding, float attacking, float finishing)
    {
        // Each skill gets normal noise with a deviation of 1.5. The keys must match Player's JSON
        // member names.
        return new Dictionary<string, float> {
            { "Goalkeeping", goalkeeping + Normal(0, 1.5f) },
            { "Defending", defending + Normal(0, 1.5f) },
            { "Midfielding", midfielding + Normal(0, 1.5f) },
            { "Attacking", attacking + Normal(0, 1.5f) },
            { "Finishing", finishing + Normal(0, 1.5f) },
        };
    }

    static Staff MakeStaff(int clubID, Country country, StaffType role, float rating)
    {
        // Staff are 32 to 63, since Next's upper bound is exclusive.
        int age = rng.Next(32, 64);
        DateTime dob = StartDate.AddYears(-age).AddDays(-rng.Next(1, 365));

        // Free-agent staff get an empty ContractStart and a fixed end. Others start up to three
        // years back and end one to four years ahead. Rating is rounded, then clamped to 40..95.
        JObject json = new JObject {
            ["StaffID"] = nextStaffID++,
            ["Name"] = Capital(Word(1, 2)) + " " + Capital(Word(2, 3)),
            ["DateOfBirth"] = dob.ToString("M/d/yyyy", DataManager.DateCulture),
            ["Position"] = role.ToString(),
            ["ClubID"] = clubID,
            ["Nationality"] = Utils.GetNationality(country),
            ["Personality"] = rng.Next(1, 6),
            ["PreferredFormation"] = rng.Next(0, 16),
            ["PreferredPlaystyle"] = rng.Next(1, 5),
            ["Mentality"] = rng.Next(0, 3),
            ["Tactic"] = rng.Next(0, 4),
            ["Rating"] = Clamp((int)Math.Round(rating), 40, 95),
            ["ContractStart"] = clubID == FreeAgentClubID ? "" : "7/1/" + (2018 - rng.Next(0, 4)),
            ["ContractEnd"] = clubID == FreeAgentClubID ? 2018 : 2019 + rng.Next(0, 4),
            ["_avatarID"] = Avatar.GetRandomSeed(),
            ["Morale"] = rng.Next(50, 81),
        };
        // As with Club, keys that match no Staff member are ignored with default settings.
        return json.ToObject<Staff>();
    }

    #endregion

    #region helpers

    static string Word(int minSyllables, int maxSyllables)
    {
        // The syllable count includes both ends. Every caller passes a minimum of at least 1, so
        // Capital always gets a non-empty word.
        int count = rng.Next(minSyllables, maxSyllables + 1);
        string word = string.Empty;
        for (int i = 0; i < count; i++)
        {
            word += Syllables[rng.Next(Syllables.Length)];
        }
        return word;
    }

    static string Capital(string word)
    {
        // word[0] throws on an empty string.
        return char.ToUpperInvariant(word[0]) + word.Substring(1);
    }

    static float Normal(float mean, float deviation)
    {
        // This is the Box–Muller transform. 1 − NextDouble lies in (0, 1], so Log never receives
        // 0.
        double u1 = 1.0 - rng.NextDouble();
        double u2 = rng.NextDouble();
        return mean + deviation * (float)(Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Sin(2.0 * Math.PI * u2));
    }

    static float Clamp(float value, float min, float max)
    {
        // If min is greater than max, the result is max.
        return Math.Min(max, Math.Max(min, value));
    }

    static int Clamp(int value, int min, int max)
    {
        return Math.Min(max, Math.Max(min, value));
    }

    static float Clamp01(float value)
    {
        return Clamp(value, 0f, 1f);
    }

    #endregion
}
