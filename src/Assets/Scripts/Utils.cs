/*
 * Shared static helpers for the UI and game code. They format money with the localized currency
 * symbol, round numbers to steps and significant figures, and convert colours to and from hex
 * text. They also look up the hireable agents and turn enums and scores into localized labels. The
 * agent tables are parallel arrays read only through ClampAgent, so every agent lookup lands on a
 * valid index. Localized text comes either from generated ScriptLocalization properties or from
 * term keys passed to LocalizationManager.GetTranslation. Random picks use Unity's global random
 * generator.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

public static class Utils
{
    // 0:happy(green) 1:neutral(orange) 2:grumpy(red) - the order of the morale state objects on the panels
    public enum MoraleState
    {
        Happy,
        Neutral,
        Grumpy
    }

    /// <summary>
    /// Morale bands shared by GetMoraleState and GetMoraleString: 70 and above is happy and below
    /// 40 is grumpy, so 40 up to just under 70 is neutral.
    /// </summary>
    private const float c_happyMorale = 70f;
    private const float c_grumpyMorale = 40f;

    /// <summary>
    /// The number of leading digits RoundToSignificantFigure keeps. GetMagnitudeInterval turns it
    /// into a step of 10^(digits - 2), so 4-digit values move in hundreds.
    /// </summary>
    private const int c_significantFigures = 2;

    // Agents the user can hire (index = agent id, also the play style an agent represents players of)
    private static readonly string[] s_agentNames = { "Marco Bellini", "Sean Gallagher", "Tomas Varga", "Leon Richter", "Paulo Mendes" };
    /// <summary>
    /// These tables run parallel to the names: index i in the cost, reputation boost and fee tables
    /// belongs to agent i. All four must stay the same length, because ClampAgent bounds the index
    /// by the names table. Going down the list, cost and boost rise while the fee falls: agent 0
    /// costs 250 for a 0.09 fee, agent 4 costs 4000 for 0.05.
    /// </summary>
    private static readonly int[] s_agentCosts = { 250, 500, 1000, 2000, 4000 };
    private static readonly float[] s_agentRepBoosts = { 1f, 2f, 3f, 5f, 8f };
    private static readonly float[] s_agentFees = { 0.09f, 0.08f, 0.07f, 0.06f, 0.05f };

    #region currency

    public static string GetFormattedCurrency(int amount)
    {
        return GetFormattedCurrency((long)amount);
    }

    public static string GetFormattedCurrency(long amount)
    {
        // A negative amount puts the minus sign before the currency symbol and formats the
        // magnitude. So -1500 shows as "-", the symbol, then 1,500, with the group separator of
        // the current culture.
        if (amount < 0)
        {
            return "-" + ScriptLocalization.CurrencySymbol + (-amount).ToString("#,0");
        }
        return ScriptLocalization.CurrencySymbol + amount.ToString("#,0");
    }

    public static string GetFormattedCurrency(float amount)
    {
        // The amount is rounded to a whole unit before formatting, so this overload never shows
        // decimals. Mathf.Round sends an exact .5 to the even neighbour, so 2.5 shows as 2.
        return GetFormattedCurrency((long)Mathf.Round(amount));
    }

    /// <summary>
    /// Unlike GetFormattedCurrency, this keeps two decimals: 3.5 becomes the symbol then 3.50. The
    /// sign goes before the symbol in the same way.
    /// </summary>
    public static string GetFormattedPriceCurrency(float price)
    {
        if (price < 0)
        {
            return "-" + ScriptLocalization.CurrencySymbol + (-price).ToString("#,0.00");
        }
        return ScriptLocalization.CurrencySymbol + price.ToString("#,0.00");
    }

    #endregion

    #region rounding

    /// <summary>
    /// Rounds to two significant figures. 1234 has 4 digits, so the step is 10^(4-2) = 100 and the
    /// result is 1200. Values under 100 use a step of 1 and are only rounded to a whole number.
    /// </summary>
    public static float RoundToSignificantFigure(float value)
    {
        if (value == 0f)
        {
            return 0f;
        }
        // The step is taken from the magnitude, so negatives round like positives: -1234 gives
        // -1200.
        float interval = GetMagnitudeInterval(Mathf.Abs(value));
        return Mathf.Round(value / interval) * interval;
    }

    // The step of the last significant figure of value; going down from a power of ten uses the step below it
    public static int GetSignificantFigureInterval(float value, bool increasing)
    {
        float magnitudeOf = Mathf.Abs(value);
        // Stepping down subtracts one before measuring, so a value at a power of ten uses the
        // finer step below it. Going up from 1000 steps by 100. Going down measures 999, which has
        // 3 digits, so the step is 10 and the next value is 990, not 900.
        if (!increasing)
        {
            magnitudeOf -= 1f;
        }
        return (int)GetMagnitudeInterval(magnitudeOf);
    }

    /// <summary>
    /// Returns the step of the last kept significant figure for a non-negative value; anything
    /// under 1 uses a step of 1.
    /// </summary>
    private static float GetMagnitudeInterval(float absValue)
    {
        if (absValue < 1f)
        {
            return 1f;
        }
        // Counts the digits before the decimal point: log10(56) is about 1.75, which floors to 1,
        // plus 1 gives 2 digits.
        int digits = (int)Math.Floor(Math.Log10(absValue)) + 1;
        // Max keeps the step at least 1, so values with fewer digits than c_significantFigures
        // round to whole numbers, not to tenths.
        return Mathf.Max(1f, Mathf.Pow(10f, digits - c_significantFigures));
    }

    public static float RoundToIncrement(float value, float increment)
    {
        // A zero or negative increment leaves the value unchanged instead of dividing by zero.
        if (increment <= 0f)
        {
            return value;
        }
        // Rounds to the nearest multiple of increment: 47 with an increment of 5 gives 9.4, which
        // rounds to 9, so 45.
        return Mathf.Round(value / increment) * increment;
    }

    // Severance is paid in whole thousands, rounded up
    public static float RoundSeverence(float severence)
    {
        if (severence <= 0f)
        {
            return 0f;
        }
        // Always rounds up to the next thousand: 1200 gives ceil(1.2) = 2, so 2000. An exact 3000
        // stays 3000, and zero or negative severance pays nothing.
        return Mathf.Ceil(severence / 1000f) * 1000f;
    }

    public static int ToBigInt(float value)
    {
        return Mathf.RoundToInt(value);
    }

    #endregion

    #region colours

    /// <summary>
    /// Reads RRGGBB or RRGGBBAA, with or without a leading '#'. Null, empty, or fewer than six
    /// characters after trimming give white. A pair that is not hex makes Convert.ToByte throw a
    /// FormatException.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        if (string.IsNullOrEmpty(hex))
        {
            return Color.white;
        }
        hex = hex.Trim().TrimStart('#');
        if (hex.Length < 6)
        {
            return Color.white;
        }
        byte r = Convert.ToByte(hex.Substring(0, 2), 16);
        byte g = Convert.ToByte(hex.Substring(2, 2), 16);
        byte b = Convert.ToByte(hex.Substring(4, 2), 16);
        byte a = 255;
        // Two more characters set alpha; otherwise the colour is opaque. A seven-character string
        // ignores its seventh character.
        if (hex.Length >= 8)
        {
            a = Convert.ToByte(hex.Substring(6, 2), 16);
        }
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    // RRGGBB, as written after "<color=#" and stored as a club's kit colour
    public static string ColorToHex(Color color)
    {
        // Channels outside 0-1 are clamped before scaling, so an overbright colour still yields
        // two hex digits per channel.
        int r = Mathf.RoundToInt(Mathf.Clamp01(color.r) * 255f);
        int g = Mathf.RoundToInt(Mathf.Clamp01(color.g) * 255f);
        int b = Mathf.RoundToInt(Mathf.Clamp01(color.b) * 255f);
        // X2 writes two uppercase hex digits per channel. Alpha is dropped, so HexToColor on this
        // output always gives an opaque colour.
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    public static Color GetRoleColour(PlayingPosition position)
    {
        return GetRoleColour(Player.GetRole(position));
    }

    public static Color GetRoleColour(PlayerRole role)
    {
        if (role == PlayerRole.GoalKeeper)
        {
            return HexToColor("F2B632");
        }
        if (role == PlayerRole.Defender)
        {
            return HexToColor("2F7FD1");
        }
        if (role == PlayerRole.Midfielder)
        {
            return HexToColor("3AAA4F");
        }
        if (role == PlayerRole.Forward)
        {
            return HexToColor("D6453D");
        }
        // Any role other than the four above falls back to grey.
        return Color.gray;
    }

    #endregion

    #region agents

    /// <summary>
    /// Every agent table is read through this clamp. -1 maps to agent 0, and an id past the end
    /// maps to the last agent.
    /// </summary>
    private static int ClampAgent(int agent)
    {
        return Mathf.Clamp(agent, 0, s_agentNames.Length - 1);
    }

    /// <summary>
    /// With usersAgent set and an agent held by the user (GetAgent not -1), the user's agent wins
    /// regardless of play style. Otherwise the play style value itself is the agent index, clamped.
    /// </summary>
    private static int GetAgentForPlayStyle(PlayStyle agentType, bool usersAgent)
    {
        if (usersAgent && DataManager.Instance.CurrentUser.GetAgent() != -1)
        {
            return DataManager.Instance.CurrentUser.GetAgent();
        }
        return ClampAgent((int)agentType);
    }

    public static string GetAgentName(int agent)
    {
        return s_agentNames[ClampAgent(agent)];
    }

    public static string GetAgentName(PlayStyle agentType, bool usersAgent = false)
    {
        return GetAgentName(GetAgentForPlayStyle(agentType, usersAgent));
    }

    public static string GetAgentName(Player player, bool usersAgent = false)
    {
        // The Player and Staff overloads use the person's preferred play style as the agent index.
        // So the same person always gets the same agent, unless usersAgent redirects to the user's
        // own agent.
        return GetAgentName((PlayStyle)player.PreferredPlaystyle, usersAgent);
    }

    public static string GetAgentName(Staff staff, bool usersAgent = false)
    {
        return GetAgentName((PlayStyle)staff.PreferredPlaystyle, usersAgent);
    }

    public static int GetAgentAvatar(int agent)
    {
        // The System.Random is seeded only from the agent index. So the same agent gets the same
        // generator, and the same first draws, on every call.
        return Avatar.GetSeed(new System.Random(7919 * (ClampAgent(agent) + 1)), 0, 0);
    }

    public static int GetAgentAvatar(PlayStyle agentType, bool usersAgent = false)
    {
        return GetAgentAvatar(GetAgentForPlayStyle(agentType, usersAgent));
    }

    public static int GetAgentAvatar(Player player, bool usersAgent = false)
    {
        return GetAgentAvatar((PlayStyle)player.PreferredPlaystyle, usersAgent);
    }

    public static int GetAgentAvatar(Staff staff, bool usersAgent = false)
    {
        return GetAgentAvatar((PlayStyle)staff.PreferredPlaystyle, usersAgent);
    }

    // coins to hire the agent for a season
    public static int GetAgentCost(int agent)
    {
        return s_agentCosts[ClampAgent(agent)];
    }

    // share of a deal the club pays in agent fees while the user is represented by this agent
    public static float GetAgentFee(int agent)
    {
        return s_agentFees[ClampAgent(agent)];
    }

    public static float GetAgentRepBoost(int agent)
    {
        return s_agentRepBoosts[ClampAgent(agent)];
    }

    public static int GetRandomAgent()
    {
        // The int overload of Random.Range excludes its upper bound, so this picks 0 to 4 for the
        // five agents.
        return UnityEngine.Random.Range(0, s_agentNames.Length);
    }

    #endregion

    #region strings

    /// <summary>
    /// Three bands: 70 gives Happy, 69.9 and 40 give Neutral, and 39.9 gives Grumpy.
    /// </summary>
    public static MoraleState GetMoraleState(float morale)
    {
        if (morale >= c_happyMorale)
        {
            return MoraleState.Happy;
        }
        if (morale < c_grumpyMorale)
        {
            return MoraleState.Grumpy;
        }
        return MoraleState.Neutral;
    }

    /// <summary>
    /// Finer than GetMoraleState, because the neutral band is split at 55: 60 reads Okay while 45
    /// reads Average. Below 40, the Poor term is used.
    /// </summary>
    public static string GetMoraleString(float morale)
    {
        if (morale >= c_happyMorale)
        {
            return ScriptLocalization.Excellent;
        }
        if (morale >= 55f)
        {
            return ScriptLocalization.Okay;
        }
        if (morale >= c_grumpyMorale)
        {
            return ScriptLocalization.Average;
        }
        return LocalizationManager.GetTranslation("Poor");
    }

    public static string GetPlayingStyleString(PlayStyle playStyle)
    {
        return GetPlayingStyleString((int)playStyle);
    }

    /// <summary>
    /// Takes an int so stored play style values can be passed straight in. Any value outside the
    /// four named styles reads as Balanced.
    /// </summary>
    public static string GetPlayingStyleString(int playStyle)
    {
        switch ((PlayStyle)playStyle)
        {
            case PlayStyle.Possession:
                return ScriptLocalization.Possession;
            case PlayStyle.Direct:
                return ScriptLocalization.Direct;
            case PlayStyle.Counter:
                return ScriptLocalization.Counter_Attack;
            case PlayStyle.LongBall:
                return ScriptLocalization.Long_Ball;
            default:
                return ScriptLocalization.Balanced;
        }
    }

    public static string GetRoleString(StaffType role)
    {
        switch (role)
        {
            case StaffType.Manager:
                return ScriptLocalization.Manager;
            case StaffType.AssistantManager:
                return ScriptLocalization.Assistant_Manager;
            case StaffType.Coach:
                return ScriptLocalization.Head_Coach;
            case StaffType.Scout:
                return ScriptLocalization.Head_Scout;
            case StaffType.OverseasScout:
                return LocalizationManager.GetTranslation("OverseasScout");
            case StaffType.Physiotherapist:
                return ScriptLocalization.Physiotherapist;
            case StaffType.SportsScientist:
                return ScriptLocalization.SportsScientist;
            case StaffType.CommercialManager:
                return ScriptLocalization.Commercial_Manager;
            case StaffType.AcademyManager:
                return ScriptLocalization.Academy_Manager;
            case StaffType.U23Manager:
                return ScriptLocalization.U23Manager;
            case StaffType.Owner:
                return ScriptLocalization.Chairman;
            case StaffType.FanRep:
                return LocalizationManager.GetTranslation("Fan Representative");
            // Staff types without a case, such as StaffType.Max, give an empty string.
            default:
                return string.Empty;
        }
    }

    // Personality runs 1 (easygoing) to 5 (controlling): the higher, the less the staff member gives way
    public static string GetPersonalityString(int personality)
    {
        switch (personality)
        {
            case 1:
                return ScriptLocalization.Easygoing;
            case 2:
                return ScriptLocalization.Flexible;
            case 3:
                return LocalizationManager.GetTranslation("Demanding");
            case 4:
                return ScriptLocalization.Assertive;
            case 5:
                return ScriptLocalization.Controlling;
            default:
                return ScriptLocalization.Unknown;
        }
    }

    // In possession, in the order of the mentality dropdowns
    public static string GetMentalityString(sbyte mentality)
    {
        switch ((Mentality)mentality)
        {
            case Mentality.Cautious:
                return ScriptLocalization.Cautious;
            case Mentality.Balanced:
                return ScriptLocalization.Balanced;
            case Mentality.Attacking:
                return ScriptLocalization.Attacking;
            default:
                return ScriptLocalization.Unknown;
        }
    }

    // Out of possession, in the order of the tactic dropdowns
    public static string GetTacticString(sbyte tactic)
    {
        switch ((DefensiveTactic)tactic)
        {
            case DefensiveTactic.DropOff:
                return ScriptLocalization.Low_Pressing;
            case DefensiveTactic.Balanced:
                return ScriptLocalization.Balanced;
            case DefensiveTactic.HighPressing:
                return ScriptLocalization.High_Pressing;
            case DefensiveTactic.Offside:
                return LocalizationManager.GetTranslation("Offside Trap");
            default:
                return ScriptLocalization.Unknown;
        }
    }

    // _4231 -> 4-2-3-1, _442D -> 4-4-2 (D)
    public static string GetFormationString(FormationID formation)
    {
        // Leading underscores are stripped from the enum name. After that, each single digit
        // becomes one line of the formation.
        string name = formation.ToString().TrimStart('_');
        string result = string.Empty;
        string suffix = string.Empty;
        for (int i = 0; i < name.Length; i++)
        {
            if (char.IsDigit(name[i]))
            {
                // A hyphen goes before every digit after the first, so '4', '4', '2' builds 4,
                // then 4-4, then 4-4-2.
                result += (result.Length > 0 ? "-" : string.Empty) + name[i];
            }
            else
            {
                // Every non-digit is collected, wherever it sits in the name, and shown once in
                // brackets after the numbers.
                suffix += name[i];
            }
        }
        if (suffix.Length > 0)
        {
            result += " (" + suffix + ")";
        }
        return result;
    }

    public static string GetExpectedFinishAsString(ExpectedFinish expectedFinish, Country country)
    {
        switch (expectedFinish)
        {
            case ExpectedFinish.Win:
            case ExpectedFinish.Title:
                // Win and Title both name the country's tier-1 league through the WinLeagueName
                // format. If the country has no such league, the plain Title term is used.
                League topLeague = CompetitionManager.GetLeague(country, 1);
                if (topLeague != null)
                {
                    return string.Format(LocalizationManager.GetTranslation("WinLeagueName"), topLeague.Name());
                }
                return LocalizationManager.GetTranslation("Title");
            case ExpectedFinish.TopFour:
                return LocalizationManager.GetTranslation("TopFour");
            case ExpectedFinish.QualifyEuropa:
                return LocalizationManager.GetTranslation("QualifyEuropa");
            case ExpectedFinish.Promotion:
                return LocalizationManager.GetTranslation("Promotion");
            case ExpectedFinish.Playoffs:
                return ScriptLocalization.Playoffs;
            case ExpectedFinish.UpperMid:
                return LocalizationManager.GetTranslation("UpperMid");
            case ExpectedFinish.MidTable:
                return ScriptLocalization.Midtable;
            case ExpectedFinish.LowerMid:
                return LocalizationManager.GetTranslation("LowerMid");
            // AvoidRelegation shares the default, so any value without its own case also reads as
            // avoiding relegation.
            case ExpectedFinish.AvoidRelegation:
            default:
                return ScriptLocalization.Avoidrelegation;
        }
    }

    // Term keys: the country's name
    private static string GetCountryTerm(Country country)
    {
        // Only these four countries have term keys that differ from their enum names; every other
        // country's key is its enum name as written.
        switch (country)
        {
            case Country.Czech_Republic:
                return "Czech_Republic";
            case Country.ROI:
                return "Republic_of_Ireland";
            case Country.US:
                return "USA";
            case Country.World:
                return "Rest_of_World";
            default:
                return country.ToString();
        }
    }

    public static string GetCountryString(Country country)
    {
        return LocalizationManager.GetTranslation(GetCountryTerm(country));
    }

    // The nationality term key, as held in Player.Nationality / Staff.Nationality (shown through LocalizationManager.GetTranslation)
    public static string GetNationality(Country country)
    {
        switch (country)
        {
            case Country.Argentina: return "Argentinean";
            case Country.Austria: return "Austrian";
            case Country.Belgium: return "Belgian";
            case Country.Brazil: return "Brazilian";
            case Country.Croatia: return "Croatian";
            case Country.Czech_Republic: return "Czech";
            case Country.Denmark: return "Danish";
            case Country.England: return "English";
            case Country.France: return "French";
            case Country.Germany: return "German";
            case Country.Greece: return "Greek";
            case Country.Italy: return "Italian";
            case Country.Mexico: return "Mexican";
            case Country.Netherlands: return "Dutch";
            case Country.Poland: return "Polish";
            case Country.Portugal: return "Portuguese";
            case Country.ROI: return "Irish";
            case Country.Romania: return "Romanian";
            case Country.Russia: return "Russian";
            case Country.Scotland: return "Scottish";
            case Country.Serbia: return "Serbian";
            case Country.Spain: return "Spanish";
            case Country.Sweden: return "Swedish";
            case Country.Switzerland: return "Swiss";
            case Country.Turkey: return "Turkish";
            case Country.US: return "American";
            case Country.Ukraine: return "Ukrainian";
            case Country.Wales: return "Welsh";
            // Countries without a case, such as Country.World, return an empty key.
            default: return string.Empty;
        }
    }

    #endregion

    #region random

    /// <summary>
    /// Fisher-Yates shuffle in place: each position, from the end down, swaps with a random
    /// position at or before it, so every order is equally likely. Lists of zero or one item are
    /// left as they are.
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            // Uses i + 1 because the int Random.Range excludes its maximum. j may equal i, which
            // leaves that item in place.
            int j = UnityEngine.Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    public static char GetRandomLetter()
    {
        // Offsets 0-25 from 'A' give an uppercase letter from A to Z.
        return (char)('A' + UnityEngine.Random.Range(0, 26));
    }

    #endregion
}
