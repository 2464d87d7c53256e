/*
 * Holds one club staff member's data and derives contract, wage, age, morale and qualification
 * values from it. State is saved two ways: as Newtonsoft JSON on the opt-in members, and as a
 * hand-built byte layout that Serialize writes and Deserialize reads back in the same order. The
 * contract is kept in two forms. A start string and an end year are used for saving, and two
 * DateTime fields are used at runtime; InitialiseContract and SetContract keep the two forms in
 * step. Club membership is held both as ClubID and as a Club reference set by SetClub. Many
 * methods return placeholder values when that reference is null or ClubID is 159.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;
using Localize = I2.Loc.ScriptLocalization;

/// <summary>
/// Opt-in serialization saves only members marked JsonProperty, which includes the private contract
/// fields and _wontRenew. MoraleChange, the club reference and the DateTime contract fields are not
/// saved.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Staff : IListData
{
    [JsonProperty]
    public short StaffID { get; set; }
    [JsonProperty]
    public string Name { get; set; }
    [JsonProperty]
    public string DateOfBirth { get; set; }
    [JsonProperty]
    public StaffType Position { get; set; }
    [JsonProperty]
    public int ClubID { get; private set; }
    [JsonProperty]
    public int Wage
    {
        get
        {
            return wage;
        }
        // Every assignment, including those from Deserialize and SetClub, goes through
        // Utils.RoundToSignificantFigure, so the stored wage can differ from the value assigned.
        set
        {
            wage = (int)Utils.RoundToSignificantFigure(value);
        }
    }

    [JsonProperty]
    public string Nationality { get; set; }
    [JsonProperty]
    public sbyte Personality { get; set; }
    [JsonProperty]
    public FormationID PreferredFormation { get; set; }
    /// <summary>
    /// The getter substitutes the user's preferred playstyle when this is the manager or coach of
    /// the user's own club and the matching force flag equals 1; otherwise it returns the stored
    /// value. The setter always writes the stored value, and GetPreferredPlaystyle(true) reads that
    /// value directly.
    /// </summary>
    [JsonProperty]
    public sbyte PreferredPlaystyle
    {
        get
        {
            if (GameController.Instance != null)
            {
                if (GameController.Instance.GetMyClub()!=null && ClubID == GameController.Instance.GetMyClub().ClubID)
                {
                    if ((Position == StaffType.Manager && DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle == 1)
                        || (Position == StaffType.Coach && DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle == 1))
                    {
                        return DataManager.Instance.CurrentUser.PreferredPlaystyle;
                    }
                }
            }
            return prefferedPlayStyle;
        }
        set { prefferedPlayStyle = value; }
    }
    [JsonProperty]
    public sbyte Mentality { get; set; }
    [JsonProperty]
    public sbyte Tactic { get; set; }
    [JsonProperty]
    public sbyte Rating { get; set; }
    /// <summary>
    /// Start date as text for saving. SetContract writes it as month/day/year, and
    /// InitialiseContract parses it with DataManager.DateCulture.
    /// </summary>
    [JsonProperty]
    private string ContractStart;
    /// <summary>
    /// Only the contract end year is kept. InitialiseContract rebuilds a full date from it, and 0
    /// selects a fixed fallback year.
    /// </summary>
    [JsonProperty]
    private ushort ContractEnd;
    [JsonProperty]
    public int _avatarID { get; set; }
    [JsonProperty]
    public float Morale
    {
        get
        {
            return morale;
        }
        set
        {
            morale = value;
        }
    }
    [JsonProperty]
    public int LastClub { get; set; }
    [JsonProperty]
    private bool _wontRenew;

    /// <summary>
    /// Last delta passed to AdjustMorale; it is not clamped and not saved.
    /// </summary>
    public float MoraleChange { get; set; }

    private Club _currentClub;
    /// <summary>
    /// Working contract dates, not serialized. After loading they stay at DateTime's default (year
    /// 1) until InitialiseContract or SetContract sets them.
    /// </summary>
    private DateTime _contractStartDate;
    private DateTime _contractEndDate;
    private int wage;
    private sbyte prefferedPlayStyle;
    private float morale;
    /// <summary>
    /// Added to the club-rating factor in GetNewMinimumAndAgentDemands. That method overwrites it
    /// with 1.15 or 1.2, and the value persists into later calls on this object.
    /// </summary>
    private float baseRatingModifier = 1.35f;
    private const int CoachingLevels = 6;

    /// <summary>
    /// Exclusive upper rating bounds for the six qualification levels: a rating below 46 is level
    /// 0, below 56 is level 1, and so on.
    /// </summary>
    private static int[] coachingLevelLimits = new int[6] { 46, 56, 66, 76, 86, 100 };
    /// <summary>
    /// Indexed by level 0 to 5 from GetCoachingLevelFromRating. The strings are read from the
    /// localization class once, when the static fields initialize.
    /// </summary>
    private static string[] coachingQualifications = new string[6] {
        Localize.CoachingQualification1,
        Localize.CoachingQualification2,
        Localize.CoachingQualification3,
        Localize.CoachingQualification4,
        Localize.CoachingQualification5,
        Localize.CoachingQualification6
    };
    private static string[] physioQualifications = new string[6] {
        Localize.PhysioQualifications1,
        Localize.PhysioQualifications2,
        Localize.PhysioQualifications3,
        Localize.PhysioQualifications4,
        Localize.PhysioQualifications5,
        Localize.PhysioQualifications6
    };

    /// <summary>
    /// Byte layout: an Int16 StaffID; length-prefixed strings (an Int16 UTF-8 byte count followed
    /// by the bytes, or just a zero count when null or empty); single bytes for enums and sbytes;
    /// Int32s for IDs and wage; a float for morale; a UInt16 end year; and one byte for _wontRenew.
    /// BitConverter uses the machine's byte order, and Deserialize must read the fields in exactly
    /// this order.
    /// </summary>
    public byte[] Serialize()
    {
        List<byte> serializableData = new List<byte>();

        byte[] temp = BitConverter.GetBytes(StaffID);
        serializableData.AddRange(temp);

        if (string.IsNullOrEmpty(Name))
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)0));
        }
        else
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)Encoding.UTF8.GetByteCount(Name)));
            temp = Encoding.UTF8.GetBytes(Name);
            serializableData.AddRange(temp);
        }

        if (string.IsNullOrEmpty(DateOfBirth))
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)0));
        }
        else
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)Encoding.UTF8.GetByteCount(DateOfBirth)));
            temp = Encoding.UTF8.GetBytes(DateOfBirth);
            serializableData.AddRange(temp);
        }

        serializableData.Add((byte)Position);

        temp = BitConverter.GetBytes(ClubID);
        serializableData.AddRange(temp);

        temp = BitConverter.GetBytes(Wage);
        serializableData.AddRange(temp);

        if (string.IsNullOrEmpty(Nationality))
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)0));
        }
        else
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)Encoding.UTF8.GetByteCount(Nationality)));
            temp = Encoding.UTF8.GetBytes(Nationality);
            serializableData.AddRange(temp);
        }

        serializableData.Add((byte)Personality);
        serializableData.Add((byte)PreferredFormation);
        // Writes the getter's value, so for the user's own manager or coach with a force flag on,
        // the user's playstyle is what gets saved.
        serializableData.Add((byte)PreferredPlaystyle);
        serializableData.Add((byte)Mentality);
        serializableData.Add((byte)Tactic);
        serializableData.Add((byte)Rating);

        temp = BitConverter.GetBytes(_avatarID);
        serializableData.AddRange(temp);

        temp = BitConverter.GetBytes(Morale);
        serializableData.AddRange(temp);

        if (string.IsNullOrEmpty(ContractStart))
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)0));
        }
        else
        {
            serializableData.AddRange(BitConverter.GetBytes((Int16)Encoding.UTF8.GetByteCount(ContractStart)));
            temp = Encoding.UTF8.GetBytes(ContractStart);
            serializableData.AddRange(temp);
        }

        temp = BitConverter.GetBytes(ContractEnd);
        serializableData.AddRange(temp);

        temp = BitConverter.GetBytes(LastClub);
        serializableData.AddRange(temp);

        temp = BitConverter.GetBytes(_wontRenew);
        serializableData.AddRange(temp);
        
        return serializableData.ToArray();
    }

    /// <summary>
    /// Reads a record written by Serialize, starting at index, and returns the index just past it
    /// so callers can read consecutive records from one buffer. A string with a zero or negative
    /// length becomes empty.
    /// </summary>
    public int Deserialize(byte[] data, int index)
    {
        Int16 size = 0;

        StaffID = BitConverter.ToInt16(data, index);
        index += 2;

        size = BitConverter.ToInt16(data, index);
        index += 2;

        if (size > 0)
        {
            Name = Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            Name = string.Empty;
        }

        size = BitConverter.ToInt16(data, index);
        index += 2;

        if (size > 0)
        {
            DateOfBirth = Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            DateOfBirth = string.Empty;
        }

        Position = (StaffType)data[index];
        index += 1;

        ClubID = BitConverter.ToInt32(data, index);
        index += 4;

        // Assigning through Wage runs the rounding setter again.
        Wage = BitConverter.ToInt32(data, index);
        index += 4;

        size = BitConverter.ToInt16(data, index);
        index += 2;

        if (size > 0)
        {
            Nationality = Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            Nationality = string.Empty;
        }

        Personality = (sbyte)data[index];
        index += 1;
        PreferredFormation = (FormationID)data[index];
        index += 1;
        PreferredPlaystyle = (sbyte)data[index];
        index += 1;

        // A stored playstyle of 0 is replaced by 4 on load.
        if (PreferredPlaystyle == 0)
        {
            PreferredPlaystyle = (sbyte)4;
        }

        Mentality = (sbyte)data[index];
        index += 1;
        Tactic = (sbyte)data[index];
        index += 1;
        Rating = (sbyte)data[index];
        index += 1;

        _avatarID = BitConverter.ToInt32(data, index);
        index += 4;

        Morale = BitConverter.ToSingle(data, index);
        index += 4;

        size = BitConverter.ToInt16(data, index);
        index += 2;

        if (size > 0)
        {
            ContractStart = Encoding.UTF8.GetString(data, index, size);
            index += size;
        }
        else
        {
            ContractStart = string.Empty;
        }

        // Only the year is restored here. The DateTime fields are not touched, so
        // InitialiseContract is needed afterwards.
        ContractEnd = BitConverter.ToUInt16(data, index);
        index += 2;

        LastClub = BitConverter.ToInt32(data, index);
        index += 4;

        _wontRenew = BitConverter.ToBoolean(data, index);
        index += 1;
        return index;
    }

    /// <summary>
    /// Passing true bypasses the user-club override in the PreferredPlaystyle getter.
    /// </summary>
    public int GetPreferredPlaystyle(bool withoutIntervention)
    {
        if(withoutIntervention)
        {
            return prefferedPlayStyle;
        }
        return PreferredPlaystyle;
    }

    public DateTime GetContractExpiry()
    {
        return _contractEndDate;
    }

    public int GetContractExpiryYear()
    {
        return _contractEndDate.Year;
    }

    /// <summary>
    /// These formatting methods return "-" when no Club reference is set, even though the contract
    /// dates keep their last values.
    /// </summary>
    public string GetContractExpiryYearString()
    {
        if (GetClub()!=null)
            return _contractEndDate.Year.ToString();
        else
            return "-";
    }

    public string GetContractExpiryDateString()
    {
        if (GetClub()!=null)
            return _contractEndDate.ToString("M/d/yyyy");
        else
            return "-";
    }

    public string GetContractExpiryMonthYearString()
    {
        // The month name uses invariant culture, so it is English whatever the game language.
        if (GetClub()!=null)
            return _contractEndDate.ToString("MMMM",CultureInfo.InvariantCulture) + " " + _contractEndDate.Year.ToString();
        else
            return "-";
    }
    // hardcoded in case of player accessing Start date with no contract start date (player set was ok...)
    public string GetContractStartDateString()
    {
        if (GetClub()!=null)
        {
            // Year 1 means the start date was never set or failed to parse. A fixed date is
            // written into the field, so later calls return it too.
            if(_contractStartDate.Year == 1)
            {
                _contractStartDate = new DateTime(2017, 6, 7);
            }
            return _contractStartDate.ToString("M/d/yyyy");
        }
        else
        {
            return "-";
        }

    }

    /// <summary>
    /// Morale is clamped to 0..100 here, but the raw delta is stored in MoraleChange; for example,
    /// morale 95 plus 10 gives 100 with MoraleChange 10. The Morale setter itself does no clamping.
    /// </summary>
    public void AdjustMorale(float moraleChange)
    {
        morale += moraleChange;
        if(morale<0)
        {
            morale = 0;
        }
        if(morale>100)
        {
            morale = 100;
        }
        MoraleChange = moraleChange;
    }

    public int GetTimeInJob()
    {
        // 159 is the ID SetClub assigns when the club is null, so a staff member without a club
        // reports -1.
        if (ClubID == 159){
            return -1;
        }
        return DateManager.GetDate().Subtract(_contractStartDate).Days;
    }

    /// <summary>
    /// Turns the saved contract fields into DateTimes. If ContractStart fails to parse, TryParse
    /// leaves the start at DateTime.MinValue. The end becomes a fixed day in June of ContractEnd,
    /// so any month and day given to SetContract are lost after a save and load.
    /// </summary>
    public void InitialiseContract()
    {
        DateTime.TryParse(ContractStart, DataManager.DateCulture, DateTimeStyles.None, out _contractStartDate);

        if (ContractEnd > 0)
        {
            _contractEndDate = new DateTime(ContractEnd, 6, 30);
        } else
        {
            _contractEndDate = new DateTime(2001, 6, 30);
        }
    }

    public void SetContract(DateTime startDate, DateTime endDate)
    {
        _contractStartDate = startDate;
        _contractEndDate = endDate;
        // Written without zero padding, in the month/day/year order that InitialiseContract
        // parses.
        ContractStart = _contractStartDate.Month.ToString() + "/" + _contractStartDate.Day.ToString() + "/" + _contractStartDate.Year.ToString();
        ContractEnd = (ushort)_contractEndDate.Year;
        _wontRenew = false;
    }

    public void SetWontRenewContract()
    {
        _wontRenew = true;
    }

    public bool GetWontRenewContract()
    {
        return _wontRenew;
    }

    public void ExtendContract(int years)
    {
        // Needs a Club reference, because _currentClub is dereferenced without a check. Both fees
        // are paid from the current club's finance controller using the wage and the number of
        // added years.
        _contractEndDate = _contractEndDate.AddYears(years);
        ContractEnd = (ushort)_contractEndDate.Year;
        _wontRenew = false;
        _currentClub._financeController.PayAgentFee(Wage, years);
        _currentClub._financeController.PaySigningOnFee(Wage, years, false);
    }

    public int GetRemainingContractDays()
    {
        if (ClubID == 159) {
            return 0;
        }
        // Days left, floored at 0 once the end date has passed.
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days, 0);
    }

    public int GetRemainingContract()
    {
        if (ClubID == 159) {
            return 0;
        }
        // Whole weeks remaining (days / 7, integer division). GetCompensationValue and
        // GetDefaultSeverence multiply this by Wage.
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 7, 0);
    }

    public int GetRemainingContractMonths()
    {
        if (ClubID == 159) {
            return 0;
        }
        // Approximate months in 30-day blocks; for example, 59 days gives 1.
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 30, 0);
    }

    /// <summary>
    /// number of days the user has to negotiate a contract before he leaves on a free
    /// defaults at 20 to player age, modified by rating
    /// </summary>
    public int GetDaysToContractDeadline()
    {
        // Example: rating 60 at age 40 gives 60 - 20 + 40 = 80 days. GetContractStatusString
        // compares this with the days left.
        return Rating-20+GetAge();
    }

    public void IncrementClubID()
    {
        // Only negative IDs move, one step toward zero per call; zero and positive IDs are
        // unchanged.
        if (ClubID < 0)
            ClubID++;
    }

    public bool RetirementRoll()
    {
        // The chance rises 10 points per year from age 65. Random.Range(0, 100) returns 0..99, so
        // age 65 passes on 0..9 (10%), age 70 passes 60% of the time, and age 74 or older always
        // passes.
        if (GetAge() >= 65 && UnityEngine.Random.Range(0, 100) < (GetAge()-64)*10)
        {
            return true;
        }

        return false;
    }

    public void Retire()
    {
        // Clears the club reference directly, so LastClub is not updated the way SetClub updates
        // it.
        _currentClub = null;
        ClubID = -4;
    }

    public int GetAge()
    {
        DateTime birthday;
        if (DateTime.TryParse(DateOfBirth, DataManager.DateCulture, DateTimeStyles.None, out birthday))
        {
            // Age is the difference in years, less one if today's day of year is before the birth
            // day of year.
            if (DateManager.GetDate().DayOfYear >= birthday.DayOfYear)
            {
                return DateManager.GetDate().Year - birthday.Year;
            }
            else
            {
                return DateManager.GetDate().Year - (birthday.Year + 1);
            }
        }
        else
        {
            // An unparsable birth date is overwritten with a fixed fallback string, and the age is
            // recomputed from it.
            DateOfBirth = "1975-04-30";
            return GetAge();
        }
    }

    public float GetMinimumWage()
    {
        // Rating 40 maps to x = 0 and rating 70 to x = 1. An exponential curve applies below x =
        // 1.4 (rating 82) and a saturating curve above. Example: rating 70 gives 37500 * 2^-4 + 50
        // = 2393.75, rating 82 gives 20000 + 50 = 20050, and rating 40 gives about 52, which is
        // clamped to 150. The result is then scaled by the position's wage modifier.
        float x = (Rating - 40f) / 30f;
        float y;
        if (x < 1.4f)
        {
            y = 37500 * Mathf.Pow(2, 10 * (x - 1.4f)) + 50;
        } else
        {
            y = 20000 * (-Mathf.Pow(2, -10 * (x - 1.4f)) + 2) + 50;
        }

        y = Mathf.Clamp(y, 150, 275000);
        return y * GetWageModifier(Position);
    }

    /// <summary>
    /// Computes the agent's wage demand and the lowest wage the staff member accepts from
    /// biddingClub, which must be non-null. The base x is the current wage when employed, or a
    /// scaled minimum wage when unattached. A rating-versus-club factor, the gap to the
    /// board-recommended wage and, for the current club, morale then adjust it.
    /// </summary>
    public void GetNewMinimumAndAgentDemands(Club biddingClub, out int agentDemands, out int minWage)
    {
        float x;
        float clubRatingPerc;
        float playerWagePerc;
        float boardRecWageDif, y;

        if (biddingClub == _currentClub)
        {
            x = wage * 1f;
            baseRatingModifier = 1.15f;
        }
        else if (_currentClub != null)
        {
            x = wage;
            baseRatingModifier = 1.2f;
        }
        else
        {
            // Example: rating 65 gives 2.1 - 0.5 = 1.6 times the minimum wage.
            float opennessToLoanModifier = 2.1f - (Rating - 40f) / 50f;
            x = GetMinimumWage() * opennessToLoanModifier;
        }

        // Example with another club bidding, rating 70 against club rating 60 and a current wage
        // of 1000: 0.5 clamps to 0.35, playerWagePerc is 0.117 and the factor is 1.55. If the
        // board recommendation equals 1000, x becomes about 1196 and the demand 1854.
        clubRatingPerc = (Rating - biddingClub.GetClubRating()) * 0.05f;
        clubRatingPerc = Mathf.Clamp(clubRatingPerc, -0.4f, 0.35f);
        playerWagePerc = clubRatingPerc / 3f;
        playerWagePerc = Mathf.Clamp(playerWagePerc, 0.08f, 0.28f);

        clubRatingPerc += baseRatingModifier;

        if (biddingClub == _currentClub)
        {
            clubRatingPerc = Mathf.Clamp(clubRatingPerc, 1.2f, 2.5f);
        }
        else
        {
            clubRatingPerc = Mathf.Clamp(clubRatingPerc, 1.3f, 2.5f);
        }

        if (biddingClub == _currentClub)
        {
            // For the current club only a positive gap raises the base; for other clubs a negative
            // gap lowers it.
            boardRecWageDif = FinanceController.GetBoardRecommendWageForStaff(this) - x;
            boardRecWageDif /= 1.6f;

            if (boardRecWageDif < 0)
            {
                boardRecWageDif = 0;
            }
        } else
        {
            boardRecWageDif = FinanceController.GetBoardRecommendWageForStaff(this) - x;
            boardRecWageDif /= 1.6f;
        }

        x += boardRecWageDif;
        x *= (clubRatingPerc - 1) / 2.8f + 1;

        agentDemands = (int)(x * clubRatingPerc);

        // The demand never falls below 1.3 times the minimum wage and is rounded to a multiple of
        // 50. Continuing the example for a manager (minimum 2393.75): max(1854, 3110.9) rounds to
        // 3100.
        agentDemands = RoundWage(Mathf.Max((float)agentDemands, (int)GetMinimumWage() * 1.3f), 100);

        if (biddingClub == _currentClub)
        {
            // Morale 80 leaves x unchanged. Lower morale moves x toward the agent's demand and
            // higher morale moves it away; for example, morale 30 adds half the gap.
            y = (agentDemands - x) * (0.8f - morale / 100);
            x += y;
        }

        // Continuing the example: max(3100 * 0.767 = 2377, 2393.75) gives 2393, which then
        // replaces the smaller x before both figures are rounded.
        minWage = (int)Mathf.Max((float)agentDemands * (0.65f + playerWagePerc), GetMinimumWage() * 1f);
        x = Mathf.Max(x, (int)minWage);

        minWage = (int)Utils.RoundToSignificantFigure(x);
        agentDemands = (int)Utils.RoundToSignificantFigure(agentDemands);
    }

    int RoundWage(float wage, float roundBy)
    {
        // Rounds to the nearest 50; for example, 3110.9 becomes 3100.
        wage = Mathf.Round(wage/50)*50;
        return (int)wage;
    }

    public int GetCompensationValue(Club biddingClub)
    {
        // Example: 10 weeks left, wage 1000, rating 70 against club rating 60 gives 7500 * 1.2 =
        // 9000 before rounding. A rating below the club's lowers the value.
        float baseValue = GetRemainingContract() * Wage * 0.75f;
        float ratingDifferenceValue = Rating - biddingClub.GetClubRating();
        ratingDifferenceValue *= 0.02f;

        return (int)Utils.RoundToSignificantFigure((baseValue) * (1 + ratingDifferenceValue));
    }

    public void SetClub(Club club)
    {
        // LastClub records the previous ID only when leaving a club for a different one or for
        // none, so SetClub never stores 159 there.
        if (ClubID != 159) {
            if (club == null || ClubID != club.ClubID) {
                LastClub = ClubID;
            }
        }

        if (club == null)
        {
            // Having no club means ID 159 and a wage of zero.
            ClubID = 159;
            Wage = 0;
        } else
        {
            ClubID = club.ClubID;
        }

        _currentClub = club;
    }

    public Club GetClub()
    {
        return _currentClub;
    }

    public static float GetWageModifier(StaffType Position)
    {
        // Multiplier used by GetMinimumWage: managers get the full curve, most other roles get
        // half or less, and unlisted positions get 0.35.
        switch(Position){
            case StaffType.Manager: return 1;
            case StaffType.AssistantManager: return 0.5f;
            case StaffType.Coach: return 0.5f;
            case StaffType.CommercialManager: return 0.5f;
            case StaffType.Physiotherapist: return 0.3f;
            default: return 0.35f;
        }
    }


    public static string GetCoachingQualification(int rating)
    {
        return coachingQualifications[GetCoachingLevelFromRating(rating)];
    }

    public static string GetCoachingStringForLevel(int level)
    {
        // Takes a 1-based level, unlike the 0-based index from GetCoachingLevelFromRating; a level
        // of 0 or below returns null.
        if (level <= 0 || coachingQualifications[level - 1] == null)
        {
            return null;
        }
        else
        {
            return coachingQualifications[level - 1];
        }
    }


    public static string GetPhysioQualification(int rating)
    {
        // Physio titles share the coaching rating bands.
        return physioQualifications[GetCoachingLevelFromRating(rating)];
    }

    public static int GetCoachingLevelFromRating(int rating)
    {
        // Returns the first band whose limit exceeds the rating; for example, 60 gives 2 because
        // it is below 66. A rating of 100 or more falls through to 5.
        for(int i = 0;i<CoachingLevels;i++){
            if(rating<coachingLevelLimits[i])
            {
                return i;
            }
        }

        return 5;
    }

    private static string GetNextCoachingQualification(int rating){
        int level = GetCoachingLevelFromRating(rating);
        // The top level stays at 5, so staff already in the highest band get their current title.
        if(level < 5){
            level ++;
        }

        return coachingQualifications[level];
    }

    private static string GetNextPhysioQualification(int rating)
    {
        int level = GetCoachingLevelFromRating(rating);
        if (level < 5)
        {
            level++;
        }

        return physioQualifications[level];
    }

    public static string GetNextQualification(Staff staff)
    {
        // Coaching, scouting and management roles use coaching titles. Physiotherapists, sports
        // scientists and commercial managers use physio titles. Other positions get null.
        switch (staff.Position) {
            case StaffType.Manager:
            case StaffType.AssistantManager:
            case StaffType.Coach:
            case StaffType.AcademyManager:
            case StaffType.Scout:
            case StaffType.OverseasScout:
            case StaffType.U23Manager:
                return GetNextCoachingQualification(staff.Rating);
            case StaffType.Physiotherapist:
                return GetNextPhysioQualification(staff.Rating);

            case StaffType.SportsScientist:
                return GetNextPhysioQualification(staff.Rating);

            case StaffType.CommercialManager:
                return GetNextPhysioQualification(staff.Rating);

            default: return null;
        }
    }

    public void IncreaseStaffRatingAfterTraining()
    {
        // Adds 10 but caps the result at 95; for example, 88 becomes 95, and a rating above 95 is
        // set to 95. Morale is then updated for the completed training.
        Rating = (sbyte)Mathf.Min(95, Rating + 10);
        MoraleManager.UpdateStaffMoraleAfterTrainingComplete(this);
    }

    /// <summary>
    /// determines if a staff member is attracted to a contract
    /// </summary>

    public bool IsStaffMemberAtractedToNewContract()
    {
        // The checks repeat those in GetAtrractivenessWithMorale, which returns 0 when they fail
        // or when Rating exceeds its score. Refusing renewal blocks this method only.
        if(DataManager.Instance.CurrentUser == null || _currentClub == null || _currentClub != GameController.Instance.GetMyClub() || _wontRenew)
        {
            return false;
        }
        if (_currentClub.GetStaffMember(StaffType.Manager) != null && morale >= 20f)
        {
            float clubOverall = GetAtrractivenessWithMorale();
            if (Rating <= clubOverall)
            {
                return true;
            }
        }
        return false;
    }

    public float GetAtrractivenessWithMorale()
    {
        if (DataManager.Instance.CurrentUser == null || _currentClub == null || _currentClub != GameController.Instance.GetMyClub())
        {
            return 0;
        }
        if (_currentClub.GetStaffMember(StaffType.Manager) != null && morale >= 20f)
        {
            // The score is (user rating + 3 * club rating) / 4 + facilities reputation + 3 +
            // (morale - 50) * 0.2. Example: user 60, club 60, facilities 2 and morale 70 give 60 +
            // 5 + 4 = 69, so a rating up to 69 is attracted.
            float userOverall = DataManager.Instance.CurrentUser.GetRating() + _currentClub.GetClubRating() * 3;
            userOverall /= 4;
            userOverall += _currentClub.GetFacilitiesReputation() + 3;
            userOverall += (morale-50) * 0.2f;
            if (Rating <= userOverall)
            {
                return userOverall;
            }
        }
        return 0;

    }

    /// <summary>
    /// determines if the player is attracted to the club
    /// </summary>
    public bool IsStaffMemberAtractedToClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null && interestedClub != null && interestedClub.GetStaffMember(StaffType.Manager) != null)
        {
            // The score is (user rating + 2.5 * club rating) / 3.5 plus facilities reputation,
            // with no morale term; for example, user 60 and club 60 give 60 plus facilities. The
            // club must have a manager.
            float userOverall = DataManager.Instance.CurrentUser.GetRating() + interestedClub.GetClubRating() * 2.5f;
            userOverall /= 3.5f;

            userOverall += interestedClub.GetFacilitiesReputation();

            if (Rating <= userOverall)
            {
                return true;
            }
        }

        return false;
    }

    public bool CanPlayerBePersuadedToJoinClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null && interestedClub != null && interestedClub.GetStaffMember(StaffType.Manager) != null)
        {
            float userOverall = DataManager.Instance.CurrentUser.GetRating() + interestedClub.GetClubRating() * 2.5f;
            userOverall /= 3.5f;

            userOverall += interestedClub.GetFacilitiesReputation();

            // Uses the same score as IsStaffMemberAtractedToClub with 2 points of slack, so this
            // is true whenever that method is true.
            if (Rating <= userOverall + 2)
            {
                return true;
            }
        }

        return false;
    }

    public string GetContractStatusString()
    {
        if(_currentClub == null)
        {
            return Localize.FreeAgent;
        }
        // Checked in order: free agent first, then refused renewal or fewer days left than the
        // deadline, then under 12 months left.
        if (GetRemainingContractDays() < GetDaysToContractDeadline() || _wontRenew)
        {
            return Localize.Won_tRenew;
        } else if (GetRemainingContractMonths() < 12)
        {
            return Localize.ContractExp;
        } else
        {
            return Localize.Undercontract;
        }
    }

    public int GetDefaultSeverence()
    {
        // Non-managers receive weeks left times wage, scaled by morale/100 with a floor of 0.25;
        // managers get the full amount. Example: 20 weeks, wage 500 and morale 10 give 10000 *
        // 0.25 = 2500 before Utils.RoundSeverence.
        float moraleFactor = Mathf.Max(Morale / 100f, 0.25f);
        float severence = (float)GetRemainingContract() * (float)Wage;
        if (Position != StaffType.Manager)
        {
            severence *= moraleFactor;
        }
        severence = Utils.RoundSeverence(severence);
        return (int)severence;
    }
}
