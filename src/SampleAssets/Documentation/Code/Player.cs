/*
 * Models one footballer: identity, contract, transfer and loan state, attributes, fitness and
 * injury, morale, match ratings, season statistics and youth growth. Two save formats exist side
 * by side. Newtonsoft JSON writes only members marked JsonProperty. The hand-written binary layout
 * in Serialize and Deserialize must stay in the same field order and widths. Several methods share
 * the positional weighting curves over the pitch depth y, the per-match _statModifier (reset by
 * UpdateMatchModifiers, ApplyMoraleChange and ApplyFitnessChange, read by the stat getters) and
 * the _currentClub reference set by SetClub. Valuation, wage and attraction figures all come from
 * that club's rating and finances.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Firebase.Storage;
using Newtonsoft.Json.Linq;

/// <summary>
/// Opt-in mode means Newtonsoft includes only members carrying JsonProperty. Runtime-only members
/// such as _lastMatchStats, _statModifier, _activeRating and _currentClub are left out, so after
/// loading they hold their initial values until the game sets them again.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class Player : IListData
{
   
    /// <summary>
    /// Builds the binary record by appending fields in a fixed order, using BitConverter's native
    /// byte order. Widths are 2 bytes for a short, 4 for an int or float and 1 for a bool.
    /// Deserialize reads the same sequence back, so any field added, removed or reordered here must
    /// change there as well, in the same place.
    /// </summary>
    public byte[] Serialize()
    {
        List<byte> bytes = new List<byte>();
        byte[] holder;
        
        holder = BitConverter.GetBytes(_pID);
        bytes.AddRange(holder);

        // Each string is written as a 2-byte UTF-8 byte count followed by the bytes. A null or
        // empty string is written as a count of 0 with no bytes, so it loads back as string.Empty
        // rather than null.
        if (string.IsNullOrEmpty(PlayerName))
        {
            bytes.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(PlayerName)));
            holder = Encoding.UTF8.GetBytes(PlayerName);
            bytes.AddRange(holder);
        }

        if (string.IsNullOrEmpty(DateOfBirth))
        {
            bytes.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(DateOfBirth)));
            holder = Encoding.UTF8.GetBytes(DateOfBirth);
            bytes.AddRange(holder);
        }

        if (string.IsNullOrEmpty(Nationality))
        {
            bytes.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(Nationality)));
            holder = Encoding.UTF8.GetBytes(Nationality);
            bytes.AddRange(holder);
        }

        holder = BitConverter.GetBytes(ClubID);
        bytes.AddRange(holder);

        holder = BitConverter.GetBytes(Wage);
        bytes.AddRange(holder);

        if (string.IsNullOrEmpty(ContractStart))
        {
            bytes.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(ContractStart)));
            holder = Encoding.UTF8.GetBytes(ContractStart);
            bytes.AddRange(holder);
        }

        if (string.IsNullOrEmpty(ContractEnd))
        {
            bytes.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            bytes.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(ContractEnd)));
            holder = Encoding.UTF8.GetBytes(ContractEnd);
            bytes.AddRange(holder);
        }

        // Enum and sbyte fields are stored as one byte each. Values such as -1 survive the round
        // trip because Deserialize casts the byte back to sbyte: -1 is written as 0xFF and read
        // back as -1.
        bytes.Add((byte)Position);
        bytes.Add((byte)PreferredPlaystyle);
        holder = BitConverter.GetBytes(Morale);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(MoraleChange);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_potentialScouted);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Aggression);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Potential);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Fitness);
        bytes.AddRange(holder);
        bytes.Add((byte)matchSharpness);
        holder = BitConverter.GetBytes(Goalkeeping);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Defending);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Midfielding);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Attacking);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(Finishing);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_cumulativeGrowth);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_avatarID);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(ListedValue);
        bytes.AddRange(holder);
        bytes.Add((byte)TransferState);
        holder = BitConverter.GetBytes(Overall);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(LastClubID);
        bytes.AddRange(holder);
        bytes.Add((byte)_squadStatus);
        bytes.Add((byte)_banDuration);
        holder = BitConverter.GetBytes(_retiring);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_wontRenew);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_lastFitnessUpdate);
        bytes.AddRange(holder);
        bytes.Add((byte)_injuryIndex);
        // PlayerSeasonStats writes its own bytes here, but Deserialize reads those fields inline
        // one by one. Both sides must agree on order and widths: matches played and matches
        // available are 1 byte each, and the rest are 2 bytes.
        bytes.AddRange(_seasonStats.Serialize());

        // The three match ratings come last so that loaders for versions below 7 can stop before
        // them.
        holder = BitConverter.GetBytes(_matchRating[0]);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_matchRating[1]);
        bytes.AddRange(holder);
        holder = BitConverter.GetBytes(_matchRating[2]);
        bytes.AddRange(holder);

        return bytes.ToArray();
    }

    /// <summary>
    /// Reads one record starting at index and returns the index just past it, so callers can read
    /// consecutive records from one buffer. saveVersion only decides whether the trailing match
    /// ratings are present. The data must hold the full record, or BitConverter throws.
    /// </summary>
    public int Deserialize(byte[] data, int index, int saveVersion)
    {
        short holder = 0;

        // _pID is a short, so it takes 2 bytes, while ClubID and Wage below take 4 bytes each.
        _pID = BitConverter.ToInt16(data, index);
        index += 2;
        holder = BitConverter.ToInt16(data, index);
        index += 2;
        // A length of zero or less means the string was not stored, and nothing past the prefix is
        // consumed.
        if (holder > 0)
        {
            PlayerName = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            PlayerName = string.Empty;

        holder = BitConverter.ToInt16(data, index);
        index += 2;
        if (holder > 0)
        {
            DateOfBirth = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            DateOfBirth = string.Empty;
        
        holder = BitConverter.ToInt16(data, index);
        index += 2;
        if (holder > 0)
        {
            Nationality = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            Nationality = string.Empty;


        ClubID = BitConverter.ToInt32(data, index);
        index += 4;

        Wage = BitConverter.ToInt32(data, index);
        index += 4;

        holder = BitConverter.ToInt16(data, index);
        index += 2;
        if (holder > 0)
        {
            ContractStart = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            ContractStart = string.Empty;


        holder = BitConverter.ToInt16(data, index);
        index += 2;
        if (holder > 0)
        {
            ContractEnd = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            ContractEnd = string.Empty;


        Position = (PlayingPosition)data[index];
        index++;

        PreferredPlaystyle = (sbyte)data[index];
        index++;

        Morale = BitConverter.ToSingle(data, index);
        index += 4;

        MoraleChange = BitConverter.ToSingle(data, index);
        index += 4;

        // BitConverter.GetBytes(bool) writes a single byte, so bools advance the index by one.
        _potentialScouted = BitConverter.ToBoolean(data, index);
        index ++;

        Aggression = BitConverter.ToSingle(data, index);
        index += 4;

        Potential = BitConverter.ToSingle(data, index);
        index += 4;

        Fitness = BitConverter.ToSingle(data, index);
        index += 4;

        matchSharpness = (sbyte)data[index];
        index++;

        Goalkeeping = BitConverter.ToSingle(data, index);
        index += 4;

        Defending = BitConverter.ToSingle(data, index);
        index += 4;

        Midfielding = BitConverter.ToSingle(data, index);
        index += 4;

        Attacking = BitConverter.ToSingle(data, index);
        index += 4;

        Finishing = BitConverter.ToSingle(data, index);
        index += 4;

        _cumulativeGrowth = BitConverter.ToSingle(data, index);
        index += 4;

        _avatarID = BitConverter.ToInt32(data, index);
        index += 4;


        ListedValue = BitConverter.ToInt32(data, index);
        index += 4;

        TransferState = (sbyte)data[index];
        index++;

        Overall = BitConverter.ToSingle(data, index);
        index += 4;

        LastClubID = BitConverter.ToInt32(data, index);
        index += 4;

        _squadStatus = (SquadStatus)data[index];
        index++;

        _banDuration = (sbyte)data[index];
        index++;

        _retiring = BitConverter.ToBoolean(data, index);
        index++;

        _wontRenew = BitConverter.ToBoolean(data, index);
        index++;

        _lastFitnessUpdate = BitConverter.ToInt32(data, index);
        index += 4;

        _injuryIndex = (sbyte)data[index];
        index++;

        // A fresh stats object replaces the old one before the fields are filled, so no values
        // from earlier season stats carry over.
        _seasonStats = new PlayerSeasonStats();
        _seasonStats._matchesPlayed = data[index];
        index++;

        _seasonStats._assists = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._successfulPasses = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._failedPasses = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._shots = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._goals = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._yellowCards = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._redCards = BitConverter.ToUInt16(data, index);
        index += 2;

        _seasonStats._matchesAvailableForSelection = data[index];
        index++;

        _seasonStats._subbedOn = BitConverter.ToInt16(data, index);
        index += 2;

        _seasonStats._fouls = BitConverter.ToUInt16(data, index);
        index += 2;

        // Older saves end here. _matchRating keeps whatever it already holds, which is 650 in each
        // slot on a newly constructed Player.
        if (saveVersion < 7)
            return index;

        _matchRating[0] = BitConverter.ToInt16(data, index);
        index += 2;

        _matchRating[1] = BitConverter.ToInt16(data, index);
        index += 2;

        _matchRating[2] = BitConverter.ToInt16(data, index);
        index += 2;

        return index;
    }

    /// <summary>
    /// Writes only the ID and the length-prefixed name, in exactly the layout of the first two
    /// fields of Serialize. DeserializeName can therefore read either this short form or the head
    /// of a full record.
    /// </summary>
    public static byte[] SerializeName(Player SerialisePlayer)
    {
        List<byte> data = new List<byte>();
        byte[] holder;

        holder = BitConverter.GetBytes(SerialisePlayer._pID);
        data.AddRange(holder);

        if (string.IsNullOrEmpty(SerialisePlayer.PlayerName))
        {
            data.AddRange(BitConverter.GetBytes((short)0));
        }
        else
        {
            data.AddRange(BitConverter.GetBytes((short)Encoding.UTF8.GetByteCount(SerialisePlayer.PlayerName)));
            holder = Encoding.UTF8.GetBytes(SerialisePlayer.PlayerName);
            data.AddRange(holder);
        }

        return data.ToArray();
    }

    /// <summary>
    /// Static counterpart to SerializeName that returns the ID and name through out parameters
    /// rather than into a Player. It returns the index just past the name.
    /// </summary>
    public static int DeserializeName(byte[] data, int index, out int playerID, out string name)
    {
        short holder = 0;

        playerID = BitConverter.ToInt16(data, index);
        index += 2;
        holder = BitConverter.ToInt16(data, index);
        index += 2;
        if (holder > 0)
        {
            name = Encoding.UTF8.GetString(data, index, holder);
            index += holder;
        }
        else
            name = string.Empty;

        return index;
    }

    /// <summary>
    /// AdjustMatchSharpness keeps this within 0 to 100. It is stored as one byte in the binary
    /// record.
    /// </summary>
    [JsonProperty]
    private sbyte matchSharpness = 85;                      //0-100 representing how ready they may be for a match

    /// <summary>
    /// Only sign matters to IsInjured and the recovery code (any value of 0 or above counts as
    /// injured). The value itself is passed to InjuryData to pick a heal rate, and
    /// CheckForInjuryRetirement singles out 1 and 3.
    /// </summary>
    [JsonProperty]
    public sbyte _injuryIndex = -1;                      //-1 for pristine, anything positive refers to a type of injury
    /// <summary>
    /// These are the last three match ratings, scaled by 100; slot 0 is the current or most recent
    /// match. 650 reads as 6.5 in GetAverageMatchRatingString. NewMatchRating shifts the slots, and
    /// AdjustMatchRating keeps slot 0 within 300 to 990.
    /// </summary>
    [JsonProperty]
    public short[] _matchRating = new short[3] {650, 650, 650 };

    /// <summary>
    /// Season totals. UpdateSeasonStats adds _lastMatchStats into these, and ResetSeasonStats
    /// zeroes them.
    /// </summary>
    [JsonProperty]
    private PlayerSeasonStats _seasonStats = new PlayerSeasonStats();

    /// <summary>
    /// Per-match counters. Not saved. ClearLastMatchStats resets them, and a _startTime of -1 marks
    /// that the player did not take part.
    /// </summary>
    public PlayerMatchStats _lastMatchStats = new PlayerMatchStats();
    /// <summary>
    /// Holds -1 until SetActivePosition records a slot index.
    /// </summary>
    private sbyte _lastActiveIndex = -1;
    [JsonProperty]
    private bool _potentialScouted = false;

    /// <summary>
    /// Its meaning follows TransferState. TransferListPlayer stores the asking price, LoanOut
    /// stores the wage, and UpdateValue stores the unlisted transfer fee when the player is neither
    /// listed nor on loan.
    /// </summary>
    [JsonProperty]
    public int ListedValue = 0;
    [JsonProperty]
    private sbyte TransferState = 0;        //0: Not listed, 1 transfer listed, 2 transfer locked, 3 on loan, 4 on loan and transfer locked
    /// <summary>
    /// Remaining matches of suspension. SuspendPlayer adds to it and DecrementSuspension counts it
    /// down without going below zero.
    /// </summary>
    [JsonProperty]
    private sbyte _banDuration = 0;
    [JsonProperty]
    private bool _retiring = false;

    [JsonProperty]
    private bool _wontRenew = false;

    [JsonProperty]
    private int _lastFitnessUpdate = 0;     //day index of the last fitness update

    /// <summary>
    /// Position-weighted rating set by UpdateActiveRating. A value of 0 tells GetActiveRating to
    /// fall back to Overall.
    /// </summary>
    public float _activeRating = 0;
    private PitchCoord _lastActivePos;
    private PlayerRole _lastActiveRole;
    /// <summary>
    /// Multiplies the stat getters and selection ratings; it is built from morale and Condition.
    /// Values run from 0.81 at zero morale and condition to about 1.045 at 100 and 100.
    /// </summary>
    private float _statModifier = 1.0f;

    public MatchSquad _squadRef;
    /// <summary>
    /// Negative per-event fitness loss, set by UpdateMatchModifiers as minus age divided by 100. It
    /// stays 0 until that call, so the in-match fitness drops do nothing before it.
    /// </summary>
    private float _fitnessDecrement;
    private DateTime _dob;
    /// <summary>
    /// Lets GetAge and GetGrowthMonth parse DateOfBirth only once. Anything that rewrites
    /// DateOfBirth must reset it, as GenerateAsNewPlayer does.
    /// </summary>
    private bool _dobInitialised = false;

	/// <summary>
	/// End points of the colour blend in GetAttractedColour, from very interested down to not
	/// interested.
	/// </summary>
	public Color notInterested = new Color(25 / 255f, 7 / 255f, 144 / 255f);
	public Color veryInterested = new Color(21 / 255f, 144 / 255f, 7 / 255f);
    
	/// <summary>
	/// Width, in rating points below the club attractiveness, of the band GetAttractedColour blends
	/// across.
	/// </summary>
	public int intesrestedRange = 2;


	/// <summary>
	/// The lowest wage GetMinimumWage and GetWageEstimateForClub will return.
	/// CheckForInjuryRetirement also uses it as a threshold of 150 recovery days.
	/// </summary>
	private const int minPlayerWage = 150;

    [JsonProperty]
    public short _pID { get; set; }
    [JsonProperty]
    public string PlayerName { get; set; }
    [JsonProperty]
    public string DateOfBirth { get; set; }
    [JsonProperty]
    public string Nationality { get; set; }
    [JsonProperty]
    public int ClubID { get; private set; }
    /// <summary>
    /// The setter passes every assigned value through Utils.RoundToSignificantFigure, so values
    /// loaded from JSON or set in code are rounded there before storage.
    /// </summary>
    [JsonProperty]
    public int Wage
    {
        get { return wage; }
        set
        {
            wage = (int)Utils.RoundToSignificantFigure(value);
        }
    }
    private int wage;

    [JsonProperty]
    public string ContractStart { get; set; }
    [JsonProperty]
    public string ContractEnd { get; set; }
    [JsonProperty]
    public PlayingPosition Position { get; set; }
    [JsonProperty]
    public sbyte PreferredPlaystyle { get; set; }
    /// <summary>
    /// A plain pass-through to morale. AdjustMorale writes the field directly, while
    /// ApplyMoraleChange goes through this property.
    /// </summary>
    [JsonProperty]
    public float Morale { get { return morale; }
        set
        {
            morale = value;
        }
    }

    private float morale;
    [JsonProperty]
    public float MoraleChange { get; set; }
    [JsonProperty]
    public float Aggression { get; set; }
    [JsonProperty]
    public float Potential { get; set; }
    [JsonProperty]
    public float Fitness { get; set; }
    [JsonProperty]
    public float Goalkeeping { get; set; }
    [JsonProperty]
    public float Defending { get; set; }
    [JsonProperty]
    public float Midfielding { get; set; }
    [JsonProperty]
    public float Attacking { get; set; }
    [JsonProperty]
    public float Finishing { get; set; }
    /// <summary>
    /// Fraction of the climb from the growth baseline to Potential, kept between 0 and 1 by the
    /// ApplyGrowth methods. Once it reaches 1 they stop growing the player.
    /// </summary>
    [JsonProperty]
    public float _cumulativeGrowth { get; private set; }

    [JsonProperty]
    public int _avatarID { get; private set; }

    [JsonProperty]
    public float Overall { get; private set; }
    /// <summary>
    /// Previous ClubID, kept by SetClub when the player moves.
    /// </summary>
    [JsonProperty]
    public int LastClubID { get; private set; }
    [JsonProperty]
    public SquadStatus _squadStatus { get; private set; }
    
    /// <summary>
    /// Parsed from the ContractStart and ContractEnd strings by InitialiseContract, or set directly
    /// by SetContract and ExtendContract. They stay DateTime.MinValue until one of those runs.
    /// </summary>
    private DateTime _contractStartDate;
    private DateTime _contractEndDate;
    private Club _currentClub;

    public bool IsRetiring()
    {
        return _retiring;
    }
    #region APP INFO
    #region TRANSFER INFO

    public int GetListedValue()
    {
        return ListedValue;
    }

    public void PotentialScouted()
    {
        _potentialScouted = true;
    }

    public bool CanSeePotential()
    {
        return _potentialScouted;
    }

    public void SetSquadStatus(SquadStatus status)
    {
        _squadStatus = status;
    }

    /// <summary>
    /// Maps the squad status to a localised label. Any status other than the four listed gets the
    /// None label.
    /// </summary>
    public string GetSquadStatusString()
    {
        switch (_squadStatus)
        {
            case SquadStatus.FirstString:
                return I2.Loc.ScriptLocalization.First_String;
            case SquadStatus.Reserves:
                return I2.Loc.ScriptLocalization.Reserves;
            case SquadStatus.Prospects:
                return I2.Loc.ScriptLocalization.Prospect;
            case SquadStatus.Surplus:
                return I2.Loc.ScriptLocalization.Surplus;
            default:
                return I2.Loc.ScriptLocalization.None;
        }
    }

    #endregion
    #region MORALE / HAPPINESS

    /// <summary>
    /// Adds the change, clamps morale to 0 to 100, and records the change for display. Unlike
    /// ApplyMoraleChange, it does not recompute _statModifier.
    /// </summary>
    public void AdjustMorale(float moraleChange)
    {
        morale += moraleChange;
        if (morale < 0)
            morale = 0;
        if (morale > 100)
            morale = 100;

        MoraleChange = moraleChange;

        // A non-prospect whose morale falls below 20 while not already refusing triggers one
        // ticker message and starts refusing. Refusal is lifted only on a positive change that
        // leaves morale above 61 while the remaining contract days still reach
        // GetDaysToContractDeadline.
        if (!_wontRenew && morale < 20 && _squadStatus != SquadStatus.Prospects)
        {
            PanelManager.Instance.ShowTickerTapeMessage(this, TickerTapeEntry.TickerTapePanelType.PlayerVeryUnhappy, null, I2.Loc.ScriptLocalization.ButtonOkay);
            SetWontRenewContract();
        }
        else if (_wontRenew && moraleChange > 0 && morale > 61 && GetRemainingContractDays() >= GetDaysToContractDeadline())
            _wontRenew = false;

    }

    #endregion
    #region CONTRACTS

    public DateTime GetContractExpiry()
    {
        return _contractEndDate;
    }

    public int GetContractExpiryYear()
    {
        return _contractEndDate.Year;
    }

    /// <summary>
    /// Shows the expiry year only while the player has a club, and a dash otherwise.
    /// </summary>
    public string GetContractExpiryYearString()
    {
        if (GetClub() != null)
            return _contractEndDate.Year.ToString();
        else
            return "-";
    }
    #endregion
    #region INJURIES / REHAB

    /// <summary>
    /// Fitness drops to 10, and UpdateRecovery raises it back toward 60, where the injury clears.
    /// </summary>
    public void InjurePlayer(sbyte injury)
    {
        Fitness = 10;
        _injuryIndex = injury;
    }

    /// <summary>
    /// Caps a healthy player's fitness at 50. Injured players are left alone.
    /// </summary>
    public void DropFitnessAfterBadBehaviour()
    {
        if (!IsInjured() && Fitness > 50)
            Fitness = 50;
    }
    #endregion

    #region ON / OFF PITCH FUNCTIONALITY
    /// <summary>
    /// Returns -1 for ClubID 159, the ID SetClub assigns for no club. Otherwise it returns whole
    /// days since the contract start. ExtendContract moves that start to the current date, so
    /// extending resets this count.
    /// </summary>
    public int GetTimeInJob()
    {
        if (ClubID == 159)
            return -1;

        DateTime currentClub = _contractStartDate;

        return DateManager.GetDate().Subtract(currentClub).Days;
    }

    /// <summary>
    /// Offsets the club's KitStyle by one, giving 1 when there is no club.
    /// </summary>
    public int GetKitStyle()
    {
        if (_currentClub != null)
            return _currentClub.KitStyle + 1;
        else
            return 1;
    }

    /// <summary>
    /// Index 1 gives the club's first colour and any other index the second. With no club, these
    /// become grey and white.
    /// </summary>
    public Color GetKitColor(int index)
    {
        if (_currentClub != null)
        {
            if (index == 1)
                return Utils.HexToColor(_currentClub.Color1);
            else
                return Utils.HexToColor(_currentClub.Color2);

        }
        else
        {
            if (index == 1)
                return Color.gray;
            else
                return Color.white;
        }
    }

    #endregion
    #region TRANSFERS
    
    /// <summary>
    /// Removes the player from the market first if listed. It then keeps the loan flag where
    /// present: 3 becomes 4, and everything else becomes 2.
    /// </summary>
    public void BlockTransfers()
    {
        if (TransferState == 1)
            Unlist();

        if (IsOnLoan())
            TransferState = 4;
        else
            TransferState = 2;
    }

    /// <summary>
    /// Resets the state and removes the player from TransferMarket. Callers use it only while the
    /// state is 1, the listed state.
    /// </summary>
    public void Unlist()
    {
        TransferState = 0;
        TransferMarket.UnlistPlayer(this);
    }

    /// <summary>
    /// Does nothing unless the state is 0, so locked, loaned or already listed players cannot be
    /// listed.
    /// </summary>
    public void TransferListPlayer(int askingPrice)
    {
        if (TransferState > 0)
            return;

        TransferState = 1;
        ListedValue = askingPrice;
        TransferMarket.ListPlayer(this);
    }

    public void ClearTransferState()
    {
        TransferState = 0;
    }

    /// <summary>
    /// Refreshes the stored value with the unlisted fee, GetMinTransferFee(false). It does so only
    /// when ListedValue is not holding an asking price or a loan wage.
    /// </summary>
    public void UpdateValue()
    {
        if (!IsTransferListed() && !IsOnLoan())
            ListedValue = GetMinTransferFee(false);
    }

    public void ClearValue()
    {
        ListedValue = 0;
    }

    public bool IsTransferListed()
    {
        return TransferState == 1;
    }

    /// <summary>
    /// A retiring player counts as locked even when TransferState is 0.
    /// </summary>
    public bool IsTransferLocked()
    {
        return TransferState == 2 || TransferState == 4 || _retiring == true;
    }

    /// <summary>
    /// Requires state 0, so locked players (2 or 4) are excluded as well as listed and loaned ones.
    /// </summary>
    public bool IsPoachable()
    {
        //A player can only be poached if they're not transferlisted, not loaned out, and not retiring.
        return TransferState == 0 && _retiring == false;
    }

    public bool IsOnLoan()
    {
        return TransferState == 3 || TransferState == 4;
    }

    /// <summary>
    /// Unlists first so that TransferMarket no longer holds the player. It then stores the wage in
    /// ListedValue and moves 2 to 4 and any other state to 3.
    /// </summary>
    public void LoanOut()
    {
        if (IsTransferListed())
            Unlist();

        ListedValue = Wage;

        if (TransferState == 2)
            TransferState = 4;
        else
            TransferState = 3;
    }

    /// <summary>
    /// Reverses LoanOut: 4 goes back to 2 and 3 goes to 0. States that are not loans are left
    /// alone.
    /// </summary>
    public void RemoveFromLoan()
    {
        if (IsOnLoan())
        {
            if (TransferState == 4)
                TransferState = 2;
            else
                TransferState = 0;
        }
    }

    /// <summary>
    /// Clears listing and lock while keeping any loan: 4 becomes 3, 3 stays 3, and everything else
    /// becomes 0. A listed player is removed from TransferMarket first.
    /// </summary>
    public void ResetPlayerTransferState()
    {
        if (TransferState == 4)
            TransferState = 3;
        else if (TransferState != 3)
        {
            if (TransferState == 1)
                Unlist();

            TransferState = 0;
        }
    }
    #endregion


    public void SetRetiring(bool value)
    {
        _retiring = value;
    }

    /// <summary>
    /// ClubID -4 starts a countdown: each IncrementClubID call moves it up by one until it reaches
    /// 0. While it is between -4 and -1, ApplyGrowth skips the player.
    /// </summary>
    public void Retire()
    {
        _currentClub = null;
        _retiring = false;

        ClubID = -4;
        DataManager.Instance.PlayerRetired(this);
    }

    /// <summary>
    /// From age 33 the yearly chance is the years over 32 times 8 percent for the position whose
    /// enum value is 0, and times 15 percent otherwise. For example, an outfield player aged 35
    /// gets 45 percent, and from age 39 every outfield player retires.
    /// </summary>
    public void FreeAgentRetirementCheck()
    {
        if (GetAge() >= 33)
        {
            int retire = UnityEngine.Random.Range(0, 100);
            if ((int)Position == 0)
            {
                if (retire < ((GetAge() - 32) * 8))
                    Retire();
            }
            else
            {
                if (retire < (GetAge() - 32) * 15)
                    Retire();
            }
        }
    }

    /// <summary>
    /// Moves only IDs between -4 and -1 one step toward 0, and never past 0.
    /// </summary>
    public void IncrementClubID()
    {
        if (ClubID < 0 && ClubID > -5)
            ClubID++;
    }
    #endregion

    #region CONTRACTS
    /// <summary>
    /// Parses the stored strings with DataManager.DateCulture. When parsing fails, TryParse leaves
    /// DateTime.MinValue, which later makes the remaining-day counts come out as 0.
    /// </summary>
    public void InitialiseContract()
    {
        DateTime.TryParse(ContractStart, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _contractStartDate);
        DateTime.TryParse(ContractEnd, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _contractEndDate);
    }

    /// <summary>
    /// Stores both dates and writes the start as month/day/year without zero padding. The stored
    /// end string is always June 30 of the end year. _contractEndDate keeps the exact endDate
    /// passed in until InitialiseContract parses the strings again.
    /// </summary>
    public void SetContract(DateTime startDate, DateTime endDate)
    {
        _contractStartDate = startDate;
        _contractEndDate = endDate;

        ContractStart = _contractStartDate.Month.ToString() + "/" + _contractStartDate.Day.ToString() + "/" + _contractStartDate.Year.ToString();
        ContractEnd = "06/30/" + _contractEndDate.Year.ToString();
        _wontRenew = false;
    }

    /// <summary>
    /// GetWontRenewContract also reports true for retiring players, even when this flag was never
    /// set.
    /// </summary>
    public void SetWontRenewContract()
    {
        _wontRenew = true;
    }

    public bool GetWontRenewContract()
    {
        return _wontRenew || _retiring == true;
    }


    /// <summary>
    /// The new term runs from today, and the end date moves on by the given number of whole years
    /// from its current value. The end string is again pinned to June 30. A player at a club causes
    /// agent and signing-on fees based on the wage and years to be paid through that club's finance
    /// controller.
    /// </summary>
    public void ExtendContract(int years)
    {
        _contractStartDate = DateManager.GetDate();
        ContractStart = _contractStartDate.Month.ToString() + "/" + _contractStartDate.Day.ToString() + "/" + _contractStartDate.Year.ToString();

        _contractEndDate = _contractEndDate.AddYears(years);
        ContractEnd = "06/30/" + _contractEndDate.Year.ToString();
        _wontRenew = false;

        if (_currentClub != null)
        {
            _currentClub._financeController.PayAgentFee(Wage, years);
            _currentClub._financeController.PaySigningOnFee(Wage, years, false);
        }
    }
    #endregion
    #region MINIMUM WAGE / DEMAND

    /// <summary>
    /// wageRange runs from -1.4 to 0.2. Below 0 the curve is 50000·2^(10·range)+50 with a floor of
    /// 150, and from 0 up it is 20000·(2^(10·range)+2). For Overall 70, range is -0.4, giving
    /// 3125+50 = 3175. Overall 40 hits the 150 floor, and Overall 88 or more gives 120000. The
    /// rounded value is then clamped between the unrounded value and 270000.
    /// </summary>
    public float GetMinimumWage()
    {
        float wageRange = Mathf.Clamp((Overall - 40f) / 30f, 0, 1.6f) - 1.4f;
        float minWage;
        if (wageRange < 0)
        {
            minWage = Mathf.Max(50000 * Mathf.Pow(2, 10 * wageRange) + 50, minPlayerWage);
        }
        else
        {
            minWage = Mathf.Max(20000 * (Mathf.Pow(2, 10 * wageRange) + 2), 100);
        }
        //get value to nearest sigfig
        minWage = Mathf.Clamp(Utils.RoundToSignificantFigure(minWage), minWage, 270000f);
        return minWage;
    }

    /// <summary>
    /// 0 for ClubID 159 or an expired contract, otherwise whole days left. The weeks and months
    /// versions below divide those days by 7 and by 30 using integer division.
    /// </summary>
    public int GetRemainingContractDays()
    {
        if (ClubID == 159)
            return 0;
        
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days, 0);
    }

    public int GetRemainingContractWeeks()
    {
        if (ClubID == 159)
            return 0;

        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 7, 0);
    }

    public int GetRemainingContractMonths()
    {
        if (ClubID == 159)
            return 0;
       
        return Mathf.Max(_contractEndDate.Subtract(DateManager.GetDate()).Days / 30, 0);
    }

    /// <summary>
    /// Zero when there is no club. Otherwise the window applies if the club is not the user's, the
    /// player is refusing or retiring, or the player's rounded rating is at least the club rating.
    /// The window is rating + 15 + age days; for example, rating 75 at age 28 gives 118.
    /// AdjustMorale and GetContractStatusString compare the remaining days against it.
    /// </summary>
    public int GetDaysToContractDeadline()
    {
        float wontRenewDays = 0;

        if (_currentClub != null)
        {
            if (_currentClub != GameController.Instance.GetMyClub() || GetWontRenewContract() || GetRoundedOverallRating() >= _currentClub.GetClubRating())
                wontRenewDays = GetRoundedOverallRating() * 1f + 15 + GetAge();
        }
        return (int)wontRenewDays;
    }
    #endregion

    #region CLUBS / SQUAD

    /// <summary>
    /// The youth registry entry is removed before ClubID changes, because the check reads the old
    /// -10.
    /// </summary>
    public void SetClub(Club club)
    {
        if (ClubID == -10)
            YouthManager.RemoveYouth(this);

        // Releasing a player stores the old ID, sets ClubID to 159, rolls morale from 40 to 60
        // (the upper bound is exclusive), and zeroes the wage.
        if (club == null)
        {
            LastClubID = ClubID;
            ClubID = 159;
            morale = UnityEngine.Random.Range(40, 61);
            Wage = 0;
        }
        else
        {
            // LastClubID is not overwritten when joining from no club or re-joining the same club.
            if (ClubID != 159 && ClubID != club.ClubID)
                LastClubID = ClubID;

            ClubID = club.ClubID;
        }
           
        _currentClub = club;
    }

    public void SetAsUserYouth()
    {
        ClubID = -10;
    }

    public Club GetClub()
    {
        return _currentClub;
    }

    #endregion

    #region MATCH
    /// <summary>
    /// Must run before each match. Otherwise UpdateSeasonStats adds the previous match's counters
    /// again, and a start time left from an earlier match still counts as an appearance.
    /// </summary>
    public void ClearLastMatchStats()
    {
        _lastMatchStats._assists = 0;
        _lastMatchStats._shots = 0;
        _lastMatchStats._successfulPasses = 0;
        _lastMatchStats._failedPasses = 0;
        _lastMatchStats._tookPenalty = false;
        _lastMatchStats._goals = 0;
        _lastMatchStats._yellowCards = 0;
        _lastMatchStats._redCards = 0;
        _lastMatchStats._startTime = -1;
        _lastMatchStats._endTime = -1;
        _lastMatchStats._fouls = 0;
    }

    /// <summary>
    /// Clamps to 0 to 100 before narrowing to sbyte, so the cast cannot wrap.
    /// </summary>
    public void AdjustMatchSharpness(int amount)
    {
        matchSharpness = (sbyte)Mathf.Clamp(matchSharpness + amount, 0, 100);
    }

    //Person X does Y, +-amount is applied to the rating based the position of the player
    public enum MatchRatingEvent : int
    {
        SuccessfulPass = 0,
        FailedPass = 1,
        Assist = 2,
        Goal = 3,
        Conceded = 4,

        OnTargetShot = 5,
        MissedShot = 6,
        Tackle = 7,
        Save = 8
    }

    /// <summary>
    /// Slot 2 is dropped, the others shift down one place, and the new match starts at 650.
    /// </summary>
    public void NewMatchRating()
    {
        _matchRating[2] = _matchRating[1];
        _matchRating[1] = _matchRating[0];
        _matchRating[0] = 650;
    }
    /// <summary>
    /// Integer division happens before the float cast, so the average is truncated. For example,
    /// 650, 700 and 720 sum to 2070, giving 690 and the string 6.9, while 651, 650 and 650 still
    /// show 6.5.
    /// </summary>
    public string GetAverageMatchRatingString()
    {
        return ((float)((_matchRating[2] + _matchRating[1] + _matchRating[0]) / 3) / 100f).ToString();
    }

    /// <summary>
    /// The truncated average over 1000 drives the colour. Red is min(2.25 - 2p, 1) and green is
    /// min((p - 0.3) / 0.7, 1). At 650 this gives red 0.95 and green 0.5; at 900, red 0.45 and
    /// green 0.86; at 300, pure red.
    /// </summary>
    public Color GetAverageMatchRatingColor()
    {
        var percent = ((float)((_matchRating[2] + _matchRating[1] + _matchRating[0]) / 3) / 1000f);
        var red     = Mathf.Min((2.25f - (percent * 2)), 1);
        var green   = Mathf.Min((percent - 0.30f) / 0.70f, 1);

        return new Color(red, green, 0);
    }

    public void AdjustMatchRating (MatchRatingEvent source)
	{
        #region NON ROLE SPECIFIC ADJUSTMENTS
        if (_matchRating[0]< 450 && (int)source < 0) {
            _matchRating[0] -= 5;
        } 

        // All event values are non-negative, so above 900 every event adds 5 on top of its role
        // adjustment.
        if (_matchRating[0] > 900 && (int)source >= 0) {
            _matchRating[0] += 5;
        }

        #endregion NON ROLE SPECIFIC ADJUSTMENTS

        #region ROLE SPECIFIC ADJUSTMENTS

        // The role comes from the last SetActivePosition call, not from Position. Goalkeepers get
        // nothing for shots or tackles, and outfield saves add 0. A forward at 650 who scores
        // reaches 760.
        switch (_lastActiveRole)
        {
            case PlayerRole.GoalKeeper:
                 switch (source) {
                    case (MatchRatingEvent.SuccessfulPass):    
                        _matchRating[0] += 10;
                        break;
                    case (MatchRatingEvent.FailedPass):        
                        _matchRating[0] -= 40;
                        break;
                    case (MatchRatingEvent.Assist):            
                        _matchRating[0] += 40;
                        break;
                    case (MatchRatingEvent.Goal):              
                        _matchRating[0] += 225;
                        break;
                    case (MatchRatingEvent.Conceded):          
                        _matchRating[0] -= 135;
                        break;
                    case (MatchRatingEvent.Save):              
                        _matchRating[0] += 35;
                        break;
                }
                break;
            case PlayerRole.Defender:
                switch (source) {
                    case (MatchRatingEvent.Save):              
                        _matchRating[0] += 0;
                        break;
                    case (MatchRatingEvent.SuccessfulPass):    
                        _matchRating[0] += 10;
                        break;
                    case (MatchRatingEvent.FailedPass):        
                        _matchRating[0] -= 25;
                        break;
                    case (MatchRatingEvent.Assist):            
                        _matchRating[0] += 40;
                        break;
                    case (MatchRatingEvent.Goal):              
                        _matchRating[0] += 135;
                        break;
                    case (MatchRatingEvent.OnTargetShot):      
                        _matchRating[0] += 15;
                        break;
                    case (MatchRatingEvent.MissedShot):        
                        _matchRating[0] -= 10;
                        break;
                    case (MatchRatingEvent.Tackle):            
                        _matchRating[0] += 10;
                        break;
                }
                break;

            case PlayerRole.Midfielder:
                switch (source)
                {
                    case (MatchRatingEvent.Save):              
                        _matchRating[0] += 0;
                        break;
                    case (MatchRatingEvent.SuccessfulPass):    
                        _matchRating[0] += 10;
                        break;
                    case (MatchRatingEvent.FailedPass):        
                        _matchRating[0] -= 25;
                        break;
                    case (MatchRatingEvent.Assist):            
                        _matchRating[0] += 40;
                        break;
                    case (MatchRatingEvent.Goal):              
                        _matchRating[0] += 135;
                        break;
                    case (MatchRatingEvent.OnTargetShot):      
                        _matchRating[0] += 15;
                        break;
                    case (MatchRatingEvent.MissedShot):        
                        _matchRating[0] -= 10;
                        break;
                    case (MatchRatingEvent.Tackle):            
                        _matchRating[0] += 5;
                        break;
                }
                break;

            case PlayerRole.Forward:
                switch (source)
                {
                    case (MatchRatingEvent.Save):
                        _matchRating[0] += 0;
                        break;
                    case (MatchRatingEvent.SuccessfulPass):   
                        _matchRating[0] += 10;
                        break;
                    case (MatchRatingEvent.FailedPass):       
                        _matchRating[0] -= 15;
                        break;
                    case (MatchRatingEvent.Assist):           
                        _matchRating[0] += 40;
                        break;
                    case (MatchRatingEvent.Goal):             
                        _matchRating[0] += 110;
                        break;
                    case (MatchRatingEvent.OnTargetShot):     
                        _matchRating[0] += 10;
                        break;
                    case (MatchRatingEvent.MissedShot):       
                        _matchRating[0] -= 15;
                        break;
                    case (MatchRatingEvent.Tackle):           
                        _matchRating[0] += 10;
                        break;
                }
                break;
        }

        #endregion ROLE SPECIFIC ADJUSTMENTS
        // Final bound. A forward at 905 who scores gets 5 + 110 = 1020, which is stored as 990.
        _matchRating[0] = (short)Mathf.Clamp(_matchRating[0], 300, 990);
    }

    public int GetMatchSharpness()
    {
        return matchSharpness;
    }
    #region STATS

    /// <summary>
    /// Adds the last match's counters to the season totals. A start time of 0 or more counts as an
    /// appearance, and a start time above 0 also counts as coming on as a substitute.
    /// </summary>
    public void UpdateSeasonStats()
    {
        if (_lastMatchStats == null)
            return;

        if (_lastMatchStats._startTime >= 0)
            _seasonStats._matchesPlayed++;

        _seasonStats._shots += _lastMatchStats._shots;
        _seasonStats._assists += _lastMatchStats._assists;
        _seasonStats._successfulPasses += _lastMatchStats._successfulPasses;
        _seasonStats._failedPasses += _lastMatchStats._failedPasses;
        _seasonStats._goals += _lastMatchStats._goals;
        _seasonStats._yellowCards += _lastMatchStats._yellowCards;
        _seasonStats._redCards += _lastMatchStats._redCards;
        _seasonStats._fouls += _lastMatchStats._fouls;
        
        if (_lastMatchStats._startTime > 0)
            _seasonStats._subbedOn++;
    }

    /// <summary>
    /// Counts a match only when the player is neither suspended nor injured.
    /// </summary>
    public void UpdateAvailabilityStat()
    {
        if (!IsSuspended() && !IsInjured())
            _seasonStats._matchesAvailableForSelection++;
    }

    public PlayerSeasonStats GetSeasonStats()
    {
        return _seasonStats;
    }

    /// <summary>
    /// Zeroes every season counter, including availability and substitute appearances. NewSeason
    /// calls it.
    /// </summary>
    public void ResetSeasonStats()
    {
        _seasonStats._matchesPlayed = 0;
        _seasonStats._assists = 0;
        _seasonStats._shots = 0;
        _seasonStats._successfulPasses = 0;
        _seasonStats._failedPasses = 0;
        _seasonStats._goals = 0;
        _seasonStats._yellowCards = 0;
        _seasonStats._redCards = 0;
        _seasonStats._matchesAvailableForSelection = 0;
        _seasonStats._fouls = 0;
        _seasonStats._subbedOn = 0;
    }
    #endregion
    #endregion
    #region SEASONS
    /// <summary>
    /// Besides clearing stats, every player starts the season at fitness 40.
    /// </summary>
    public void NewSeason()
    {
        ResetSeasonStats();
        Fitness = 40;
    }
    #endregion

    #region DATA

    /// <summary>
    /// Groups the nine positions into four roles. Any unlisted value falls to Forward, whereas the
    /// string versions below log an error and return null.
    /// </summary>
    public static PlayerRole GetRole(PlayingPosition position)
    {
        switch (position)
        {
            case PlayingPosition.GK:
                return PlayerRole.GoalKeeper;
            case PlayingPosition.CB:
                return PlayerRole.Defender;
            case PlayingPosition.FB:
                return PlayerRole.Defender;
            case PlayingPosition.CDM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CAM:
                return PlayerRole.Midfielder;
            case PlayingPosition.WM:
                return PlayerRole.Midfielder;
            case PlayingPosition.CF:
            case PlayingPosition.WF:
                return PlayerRole.Forward;
            default:
                return PlayerRole.Forward;
        }
    }
    public PlayerRole GetRole()
    {
        return GetRole(Position);
    }

    public string GetRoleString()
    {
        return GetRoleString(Position);
    }

    public static string GetRoleString(PlayingPosition position)
    {
        switch (position)
        {
            case PlayingPosition.GK:
                return I2.Loc.ScriptLocalization.POSGK;
            case PlayingPosition.CB:
            case PlayingPosition.FB:
                return I2.Loc.ScriptLocalization.POSDEF;
            case PlayingPosition.CDM:
            case PlayingPosition.CM:
            case PlayingPosition.WM:
            case PlayingPosition.CAM:
                return I2.Loc.ScriptLocalization.POSMID;
            case PlayingPosition.WF:
            case PlayingPosition.CF:
                return I2.Loc.ScriptLocalization.POSFOR;
            default:
                Debug.LogError("Player has no valid role");
                return null;
        }
    }

    public static string GetExactRoleString(PlayingPosition position)
    {
        switch (position)
        {
            case PlayingPosition.GK:
                return I2.Loc.ScriptLocalization.GoalkeeperShort;
            case PlayingPosition.CB:
                return I2.Loc.ScriptLocalization.CenterBackShort;
            case PlayingPosition.FB:
                return I2.Loc.ScriptLocalization.FullBackShort;
            case PlayingPosition.CDM:
                return I2.Loc.ScriptLocalization.CenterDefensiveMidfieldShort;
            case PlayingPosition.CM:
                return I2.Loc.ScriptLocalization.CenterMidfieldShort;
            case PlayingPosition.CAM:
                return I2.Loc.ScriptLocalization.CenterAttackingMidfieldShort;
            case PlayingPosition.WM:
                return I2.Loc.ScriptLocalization.WideMidfieldShort;
            case PlayingPosition.CF:
                return I2.Loc.ScriptLocalization.CenterForwardShort;
            case PlayingPosition.WF:
                return I2.Loc.ScriptLocalization.WideForwardShort;
            default:
                Debug.LogError("Player has no valid role");
                return null;
        }
    }
    #endregion

    #region REAL-TIME
    /// <summary>
    /// Parses the birth date on first use. If parsing fails, it substitutes a fixed fallback
    /// string, logs an error, and calls itself again to parse that.
    /// </summary>
    public int GetAge()
    {
        if (!_dobInitialised)
        {
            _dobInitialised = DateTime.TryParse(DateOfBirth, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _dob);

            if (!_dobInitialised)
            {
                DateOfBirth = "1993-03-30";
                Debug.LogError("Player " + PlayerName + " has invalid birth date of: " + DateOfBirth);
                return GetAge();                    //try again with the initialised stuff
            }
        }

        // Whole years, minus one if today's day of the year has not yet reached the birthday's.
        // For example, a birthday on day 100 checked on day 99 gives one year less than the year
        // difference.
        if (DateManager.GetDate().DayOfYear >= _dob.DayOfYear)
            return DateManager.GetDate().Year - _dob.Year;
        else
            return DateManager.GetDate().Year - (_dob.Year + 1);
    }


    /// <summary>
    /// Records where the player stands for this match. The role derived from the coordinate then
    /// drives AdjustMatchRating and the weighting getters, and the active rating is recomputed from
    /// it.
    /// </summary>
    public void SetActivePosition(sbyte index, PitchCoord pos)
    {
        _lastActiveIndex = index;
        _lastActivePos = pos;
        _lastActiveRole = FormationManager.GetRoleForPitchCoord(pos);
        UpdateActiveRating(pos);
    }

    public sbyte GetLastActiveIndex()
    {
        return _lastActiveIndex;
    }

    public PitchCoord GetLastActivePosition()
    {
        return _lastActivePos;
    }

    /// <summary>
    /// Fitness counts three times as much as sharpness. For example, fitness 80 and sharpness 60
    /// give (240 + 60) / 4 = 75.
    /// </summary>
    public float Condition()
    {
        return (((float)Fitness * 3) + (float)matchSharpness) / 4;
    }

    /// <summary>
    /// Call this before a match. It sets the per-event fitness loss (age 25 gives -0.25), brings
    /// fitness up to date, and rebuilds _statModifier. Morale 50 and condition 80 give 0.96 × 1.0 =
    /// 0.96.
    /// </summary>
    public void UpdateMatchModifiers()
    {
        _fitnessDecrement = GetAge() / -100f;

        UpdateFitnessLevel();
        _statModifier = (((float)Morale) * 0.0012f + 0.9f) * (0.9f + Condition() * 0.00125f);
    }

    /// <summary>
    /// Applies recovery for all days since the last update. It does nothing for injured players,
    /// whose fitness is handled by UpdateRecovery, and it also leaves their day index unchanged.
    /// </summary>
    public void UpdateFitnessLevel()
    {
        Staff sportsScientist = null;
        if (_currentClub != null)
            sportsScientist = _currentClub.GetStaffMember(StaffType.SportsScientist);

        if (_injuryIndex >= 0)
            return;

        int days = DateManager.GetDayIndex();
        // A day index lower than the stored one means the year has wrapped, so the stored value is
        // moved back 365 days to keep the elapsed count positive.
        if (days < _lastFitnessUpdate)
            _lastFitnessUpdate = _lastFitnessUpdate - 365;


        // Younger players recover faster. Age 25 over 3 days gives 100 / 25 × 3 = 12 points,
        // before the boost.
        float fitnessIncrease = 100f / GetAge() * (float)(days - _lastFitnessUpdate);

        float boostModifier;
        // The sports scientist's rating relative to the club rating scales recovery between 0.9
        // and 1.1. Without one, the lowest factor, 0.9, applies, so the example above becomes
        // 10.8.
        if (sportsScientist != null && _currentClub != null)
            boostModifier = Mathf.Clamp((float)sportsScientist.Rating / (float)_currentClub.GetClubRating(), 0.9f, 1.1f);
        else
            boostModifier = 0.9f;

        Fitness += fitnessIncrease * boostModifier;

        if (Fitness > 100)
            Fitness = 100;

        _lastFitnessUpdate = DateManager.GetDayIndex();
    }

    /// <summary>
    /// Only players over 26 with injury 1 or 3 are considered. Those expected back in under 150
    /// days are exempt, and the age over 26 times 10 percent gives the chance, so age 30 means 40
    /// percent.
    /// </summary>
    public bool CheckForInjuryRetirement()
    {
        if (GetAge() <= 26)
            return false;

        if (_injuryIndex == 1 || _injuryIndex == 3)
        {
            if (GetEstimatedDaysLeftUntilRecovery() < minPlayerWage)
                return false;

            float fitnessIncrease = GetDailyFitnessIncrease();
            float newFitness = Fitness + fitnessIncrease;
            float daysToReturnUnder150 = (60 - newFitness) / fitnessIncrease;

            if (daysToReturnUnder150 < 150 && UnityEngine.Random.Range(0, 100) < ((GetAge() - 26) * 10))
                return true;

        }


        return false;
    }
    /// <summary>
    /// Each call heals half a day's rate. Reaching 60 caps fitness at 60 and clears the injury, and
    /// the user's physiotherapist, if there is one, reports the return.
    /// </summary>
    public void UpdateRecovery()
    {
        if (_injuryIndex >= 0)
        {
            float fitnessIncrease = GetDailyFitnessIncrease() / 2;

            Fitness += fitnessIncrease;

            if (Fitness >= 60)
            {
                Fitness = 60;
                _injuryIndex = -1;

                if (_currentClub != null && _currentClub == GameController.Instance.GetMyClub())
                {
                    Staff myPhysio = _currentClub.GetStaffMember(StaffType.Physiotherapist);
                    if (myPhysio != null)
                        PanelManager.Instance.ShowTickerTapeMessage(myPhysio, TickerTapeEntry.TickerTapePanelType.PhysioPlayerReturn, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewInjuredPlayers, 0, _pID);
                }
            }
        }
    }

    /// <summary>
    /// Removes pending rehab requests for this player. It then adds half the gap to 60 in one step;
    /// for example, fitness 20 becomes 40. Healthy players and those already at 60 or more are not
    /// changed.
    /// </summary>
    public void HalfDaysToRecovery()
    {
        TickerTapeList.RemoveEntriesOfType(TickerTapeEntry.TickerTapePanelType.ManagerRequestPlayerRehab, _pID);
        if (_injuryIndex >= 0 && Fitness < 60)
        {
            float fitnessIncrease = GetDailyFitnessIncrease();
            float daysUntilRecovery = (60 - Fitness) / fitnessIncrease;
            Fitness += fitnessIncrease * (daysUntilRecovery / 2);
            Fitness = Mathf.Min(Fitness, 100);
        }
    }

    /// <summary>
    /// Days left are the gap to 60 divided by the daily heal rate, rounded. For example, fitness 30
    /// at 2 per day gives 15. The result is 0 when the player is not injured or is already at 60 or
    /// more.
    /// </summary>
    public int GetEstimatedDaysLeftUntilRecovery()
    {
        if (_injuryIndex >= 0)
        {
            if (Fitness < 60)
            {
                float fitnessIncrease = GetDailyFitnessIncrease();
                return (int)Mathf.Round((60 - Fitness) / fitnessIncrease);
            }
        }

        return 0;
    }

    public string GetEstimatedDaysLeftUntilRecoveryString()
    {
        float daysLeft = GetEstimatedDaysLeftUntilRecovery();

        if (daysLeft <= 7)  //gets the player fit in a week (but currently isn't fit this week)
            return String.Format(I2.Loc.ScriptLocalization.Up_to_1_week);
        else if (daysLeft < 91)
        {
            // Weeks are rounded up, so 20 days shows as 3 weeks.
            int weeksLeft = (int)Mathf.CeilToInt(daysLeft / 7);
            return String.Format(I2.Loc.ScriptLocalization.Approx__0__weeks, weeksLeft);
        }

        else
        {
            // Months are rounded down, so 100 days shows as 3 months.
            int monthsLeft = (int)Mathf.FloorToInt(daysLeft / 30);
            return String.Format(I2.Loc.ScriptLocalization.Approx__0__months, monthsLeft);
        }

    }

    public string GetReturnDate()
    { 
        DateTime returnDate = DateManager.GetDate();
        returnDate = returnDate.AddDays(GetEstimatedDaysLeftUntilRecovery());

        return returnDate.ToString("M/d/yyyy");
    }
    /// <summary>
    /// The injury's heal rate comes from InjuryData, scaled by the club's healing modifier, or 1
    /// with no club.
    /// </summary>
    private float GetDailyFitnessIncrease()
    {
        float healingModifier = (_currentClub != null) ? _currentClub.GetHealingModifier() : 1;

        return (InjuryData.GetInjuryHealRate(_injuryIndex) * healingModifier);
    }

    /// <summary>
    /// True only when fitness is at or below 60 now and a week of healing takes it past 60.
    /// </summary>
    public bool WillReturnToTrainingThisWeek()
    {
        if (_injuryIndex < 0) 
            return false;
        
        float fitnessIncrease = GetDailyFitnessIncrease() * 7;
        if (Fitness <= 60 && Fitness + fitnessIncrease  > 60)
            return true;

        return false;
    }

    /// <summary>
    /// Changes morale through the property, clamps it to 0 to 100, and rebuilds _statModifier so
    /// the change affects the stat getters at once.
    /// </summary>
    public void ApplyMoraleChange(float change)
    {
        Morale += change;
        MoraleChange = change;
        
        if (Morale > 100)
            Morale = 100;
        else if (Morale < 0)
            Morale = 0;

        _statModifier = (((float)Morale) * 0.0012f + 0.9f) * (0.9f + Condition() * 0.00125f);
	}

    /// <summary>
    /// Clamps fitness to 0 to 100 and rebuilds _statModifier, because Condition depends on fitness.
    /// </summary>
    public void ApplyFitnessChange(float change)
    {
        Fitness += change;

        if (Fitness > 100)
            Fitness = 100;
        else if (Fitness < 0)
            Fitness = 0;

        _statModifier = (((float)Morale) * 0.0012f + 0.9f) * (0.9f + Condition() * 0.00125f);
    }

    public bool IsInjured()
    {
        return _injuryIndex >= 0;
    }

    /// <summary>
    /// Closer to the ball means a larger loss, and carrying the ball costs a third as much as being
    /// out of possession.
    /// </summary>
    public void ApplyFitnessChange (int distanceFromBall, bool inPoss)
    {
        //the closer the player is to the ball, the more rapidly fitness drops
        float divider = 1f;
        if (inPoss)
            divider = 750f;
        else
            divider = 250f;
        
        // The distance term has a floor of 1. _fitnessDecrement is negative, so the result is a
        // loss. For example, age 25 at distance 10 out of possession gives 40 × -0.25 / 250 =
        // -0.04.
        float loss = Mathf.Max(50 - distanceFromBall, 1) * _fitnessDecrement / divider;
        ApplyFitnessChange(loss);
    }

    /// <summary>
    /// Applies one event's worth of loss; the overload below multiplies it by the number of events.
    /// </summary>
    public void DecrementFitness()
    {
        ApplyFitnessChange(_fitnessDecrement);
    }

    public void DecrementFitness(int matchEvents)
    {
        ApplyFitnessChange((_fitnessDecrement * (float)matchEvents));
    }
    /// <summary>
    /// Starts at 1.03 and moves by 0.00025 per point the coach is rated above or below the club.
    /// For example, a coach at 80 with a club at 70 gives 1.0325. The base value applies with no
    /// club or no coach.
    /// </summary>
    private float GetTrainingFocusMultiplier()
    {
        float multiplier = 1.03f;

        if (GetClub() == null)
            return multiplier;

        Staff coach = GetClub().GetStaffMember(StaffType.Coach);

        if (coach == null)
            return multiplier;
        
        float coachingDifference = (coach.Rating - GetClub().GetClubRating()) * 0.00025f;

        multiplier += coachingDifference;
        return multiplier;

    }

    public float GetGoalkeeping(bool withMods = true)
    {
        return GetGoalkeeping(withMods, 1);
    }

    /// <summary>
    /// With modifiers, the stat is scaled by _statModifier and the match modifier and capped at 0
    /// to 200. Goalkeeping has no training focus boost.
    /// </summary>
    public float GetGoalkeeping(bool withMods, float matchMod)
    {
        if (withMods)
            return Mathf.Clamp(_statModifier * matchMod * Goalkeeping, 0, 200);
        else
            return Goalkeeping;
    }

    public float GetDefense(bool withMods = true)
    {
        return GetDefense(withMods, 1);
    }

    /// <summary>
    /// The focus boost is applied after the 0 to 200 clamp and even when modifiers are off. Focus
    /// values 0 to 3 select defence, possession, attacking and finishing.
    /// DataManager.Instance.CurrentUser is read without a null check.
    /// </summary>
    public float GetDefense(bool withMods, float matchMod)
    {
        float value;

        if (withMods)
            value = Mathf.Clamp(_statModifier * (float)(matchMod * Defending), 0, 200);
        else
            value = Defending;

        if (DataManager.Instance.CurrentUser.TrainingFocus == 0)
            value *= GetTrainingFocusMultiplier();

        return value;
    }

    public float GetPossession(bool withMods = true)
    {
        return GetPossession(withMods, 1);
    }

    public float GetPossession(bool withMods, float matchMod)
    {
        float value;

        if (withMods)
            value = Mathf.Clamp(_statModifier * (float)(matchMod * Midfielding), 0, 200);
        else
            value = Midfielding;

        if (DataManager.Instance.CurrentUser.TrainingFocus == 1)
            value *= GetTrainingFocusMultiplier();

        if (value < 0)
            Debug.LogError("Negative possession");

        return value;
    }

    public float GetAttacking(bool withMods = true)
    {
        return GetAttacking(withMods, 1);
    }

    public float GetAttacking(bool withMods, float matchMod)
    {
        float value;

        if (withMods)
            value = Mathf.Clamp(_statModifier * (float)(matchMod * Attacking), 0, 200);
        else
            value = Attacking;

        if (DataManager.Instance.CurrentUser.TrainingFocus == 2)
            value *= GetTrainingFocusMultiplier();

        return value;
    }

    public float GetFinishing(bool withMods = true)
    {
        return GetFinishing(withMods, 1);
    }

    public float GetFinishing(bool withMods, float matchMod)
    {
        float value;

        if (withMods)
            value = Mathf.Clamp(_statModifier * (float)(matchMod * Finishing),0,200);
        else
            value = Finishing;

        if (DataManager.Instance.CurrentUser.TrainingFocus == 3)
            value *= GetTrainingFocusMultiplier();

        return value;
    }

    /// <summary>
    /// The result is the position-weighted active rating times _statModifier and the match
    /// modifier.
    /// </summary>
    public float GetReceiverValue(float zone, float matchMod)
    {   
        return _activeRating * _statModifier * matchMod;
    }

    #endregion

    public void UpdateOverallRating()
    {

    }

    /// <summary>
    /// A depth of y = 0 is the goal line, rated on goalkeeping alone. Elsewhere three curves over y
    /// weight defending, midfielding and the mean of attacking and finishing. The same curves
    /// appear in GetSelectionRating, GetRatingForLocation, GenerateAsNewPlayer and the weighting
    /// getters, so changing one curve means changing all of them.
    /// </summary>
    public void UpdateActiveRating (PitchCoord pos)
    {
        if (pos.y == 0)
        {
            _activeRating = Goalkeeping + 2;
            return;
        }

        //ramp up defensiveness before player y = 5(ish), starts declining over 10
        float def = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(pos.y - 7, 0))) - 1f);
        //skewed bell curve distribution
        float pos_poss = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - pos.y), 0))) - 1f);
        //ramps up after player y = 25(ish), pre that minimal 
        float att = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (pos.y + 7), 0))) - 1f);
        //rating tally
        float sum = def + pos_poss + att;
        // The weighted mean is rounded to a whole number. At y = 14 the weights are about 0.575, 3
        // and 0.575 out of 4.15, so midfielding counts for roughly 72 percent. Defence keeps full
        // weight 2 up to y = 7, and attack reaches 2 from y = 21.
        _activeRating = Mathf.Round((def * Defending + pos_poss * Midfielding + att * ((Attacking + Finishing) / 2)) / sum);

        //adjustments for wide players
        if (IsWidePlayer())
        {
            // Wide positions gain 2 on the flanks (x below 4 or above 16) and lose 2 centrally.
            // Central players get the opposite, +2 for x from 4 to 16.
            if (pos.x < 4 || pos.x > 16)
                _activeRating += 2;
            else
                _activeRating -= 2;
        }
        else
        {
            if (pos.x > 3 && pos.x < 17)
                _activeRating += 2;
            else
                _activeRating -= 2;
        }
    }

    /// <summary>
    /// Zero without a club. Otherwise: average club wage × rating × adjustment × a status
    /// multiplier. For example, first string at Overall 80, club 75, age 32 and average wage 10000
    /// gives (1 + 0.2 - 0.24) × 0.8 = 0.768, so 10000 × 80 × 0.768 × 6 = 3686400 before Utils
    /// rounding.
    /// </summary>
    public int GetGenericPlayerValuation()
    {
        int value;
        if (_currentClub == null)
        {
            value = 0;
        }
        else
        {
            float potentialAdjustment = 0;
            // Prospects are valued on the mean of Overall and Potential. Others gain 0.04 per
            // point above the club or 0.06 per point below it, and lose 0.12 per year past 30. The
            // result has a floor of 0.15.
            if (_squadStatus == SquadStatus.Prospects)
                potentialAdjustment = Mathf.Max(0.15f, 1 + ((Overall + Potential) / 2 - _currentClub.GetClubRating()) * 0.02f);
            else if (Overall > _currentClub.GetClubRating())
                potentialAdjustment = Mathf.Max(0.15f, 1 + (Overall - _currentClub.GetClubRating()) * 0.04f + Mathf.Min(0, 30 - GetAge()) * 0.12f);
            else
                potentialAdjustment = Mathf.Max(0.15f, 1 + (Overall - _currentClub.GetClubRating()) * 0.06f + Mathf.Min(0, 30 - GetAge()) * 0.12f);
            potentialAdjustment *= 0.8f;

            switch (_squadStatus)
            {
                case SquadStatus.FirstString:
                    value = (int)(_currentClub._financeController.GetAverageWage() * (Overall) * potentialAdjustment * 6);
                    break;
                case SquadStatus.Reserves:
                    value = (int)(_currentClub._financeController.GetAverageWage() * (Overall) * potentialAdjustment * 5.5f);
                    break;
                case SquadStatus.Prospects:
                    value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2) * potentialAdjustment * 5);
                    break;
                case SquadStatus.Surplus:
                    value = (int)(_currentClub._financeController.GetAverageWage() * (Overall) * potentialAdjustment * 5);
                    break;
                default:
                    value = 0;
                    break;
            }
        }
        value = (int)Utils.RoundToSignificantFigure(value);
        return value;
    }

    /// <summary>
    /// Needs a club. A player is a star when first string with a rounded rating of 85 or more, or
    /// rated at least 4 above the club in any status.
    /// </summary>
    public bool IsStarPlayer()
    {
        if (_currentClub != null)
        {
            if ((GetRoundedOverallRating() > 84 && _squadStatus == SquadStatus.FirstString) || GetRoundedOverallRating() >= _currentClub.GetClubRating() + 4)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same adjustment as GetGenericPlayerValuation, but with a floor of 0.05. Listed
    /// players use the smaller multipliers (5, 4, 3.5, 2) and unlisted ones the larger (7, 5, 4.5,
    /// 3). First-string stars get a further ×1.5.
    /// </summary>
    public int GetMinTransferFee(bool listed = true)
    {
        int value;
        if (_currentClub == null)
        {
            value = 0;
        }
        else
        {
            float potentialAdjustment = 0;
            if (_squadStatus == SquadStatus.Prospects)
                potentialAdjustment = Mathf.Max(0.05f, 1 + ((Overall + Potential) / 2 - _currentClub.GetClubRating()) * 0.02f);
            else if (Overall > _currentClub.GetClubRating())
                potentialAdjustment = Mathf.Max(0.05f, 1 + (Overall - _currentClub.GetClubRating()) * 0.04f + Mathf.Min(0, 30 - GetAge()) * 0.12f);
            else
                potentialAdjustment = Mathf.Max(0.05f, 1 + (Overall - _currentClub.GetClubRating()) * 0.06f + Mathf.Min(0, 30 - GetAge()) * 0.12f);
            potentialAdjustment *= 0.8f;

            switch (_squadStatus)
            {
                case SquadStatus.FirstString:
                    float starModifier = 1;
                    if (IsStarPlayer())
                        starModifier = 1.5f;

                    if (listed)
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * potentialAdjustment * 5 * starModifier);
                    else
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * potentialAdjustment * 7 * starModifier);
                    break;
                case SquadStatus.Reserves:
                    if (listed)
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * potentialAdjustment * 4);
                    else
                        value = (int)(_currentClub._financeController.GetAverageWage() * Overall * potentialAdjustment * 5);
                    break;
                case SquadStatus.Prospects:
                    if (listed)
                        value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2) * potentialAdjustment * 3.5f);
                    else
                        value = (int)(_currentClub._financeController.GetAverageWage() * ((Overall + Potential) / 2) * potentialAdjustment * 4.5f);
                    break;
                case SquadStatus.Surplus:
                    if (listed)
                        value = (int)(_currentClub._financeController.GetAverageWage() * (Overall) * potentialAdjustment * 2);
                    else
                        value = (int)(_currentClub._financeController.GetAverageWage() * (Overall) * potentialAdjustment * 3);
                    break;
                default:
                    value = 0;
                    break;
            }
        }
        value = (int)Utils.RoundToSignificantFigure(value);
        return value;
    }

    /// <summary>
    /// Contract length scales the fee by half the years left plus 0.2. 24 months left gives 1.2 and
    /// an expiring contract gives 0.2. For a listed player, the asking price caps the result.
    /// </summary>
    public int GetMinFeeThatTheClubWillAccept()
    {
        float expiringDemand = (GetRemainingContractMonths() / 12f);
        expiringDemand = ((expiringDemand / 1f) / 2f) + 0.2f;

        float transferFee = GetMinTransferFee(IsTransferListed()) * expiringDemand;
        if (IsTransferListed() && transferFee > ListedValue)
            transferFee = ListedValue;

        return RoundWage(transferFee, 100f);
    }

    /// <summary>
    /// Under 21, the value uses the mean of Overall and Potential with a ×3 factor. Otherwise the
    /// factor is ×5, with 0.03 per point above the club rating or 0.05 below it, and 0.05 off per
    /// year past 29. The adjustment cannot drop the multiplier under 0.15.
    /// </summary>
    public int GetBaseValueToClub(Club club)
    {
        if (GetAge() < 21)
            return (int)(club._financeController.GetAverageWage() * ((Overall + Potential) / 2) * (1 + Mathf.Max(-0.85f, ((Overall + Potential) / 2 - club.GetClubRating()) * 0.02f)) * 3);
        if (Overall > club.GetClubRating())
            return (int)(club._financeController.GetAverageWage() * Overall * (1 + Mathf.Max(-0.85f, (Overall - club.GetClubRating()) * 0.03f + Mathf.Min(0, 29 - GetAge()) * 0.05f)) * 5);
        else
            return (int)(club._financeController.GetAverageWage() * Overall * (1 + Mathf.Max(-0.85f, (Overall - club.GetClubRating()) * 0.05f + Mathf.Min(0, 29 - GetAge()) * 0.05f)) * 5);
    }

    /// <summary>
    /// Rounds down, so 84.9 counts as 84 in every rating threshold check.
    /// </summary>
    public int GetRoundedOverallRating() { return Mathf.FloorToInt(Overall); }

    /// <summary>
    /// Random factors make repeated calls differ. A player 5 points above the club gets the average
    /// wage × 1.24 to 1.28 × 1.5 to 1.55. Players below the club get a gentler slope, capped at 1.9
    /// and floored at 0.1. The result is never below 150.
    /// </summary>
    public int GetWageEstimateForClub(Club club)
    {
        //Generate wage estimate
        if (Overall > club.GetClubRating())
            return Mathf.Max(minPlayerWage, (int)(club._financeController.GetAverageWage() * UnityEngine.Random.Range(1.24f, 1.28f) * Mathf.Clamp(1 + (Overall - club.GetClubRating()) * UnityEngine.Random.Range(0.1f, 0.11f), 0.1f, 3)));
        else
            return Mathf.Max(minPlayerWage, (int)(club._financeController.GetAverageWage() * UnityEngine.Random.Range(1f, 1.05f) * Mathf.Clamp(1 + (Overall - club.GetClubRating()) * UnityEngine.Random.Range(0.045f, 0.05f), 0.1f, 1.9f)));
    }

    #region PLAYER DEMANDS

    //demands
    float baseRatingModifier = 1.3f;
    /// <summary>
    /// Computes a wage demand and an agent demand for the bidding club. The baseRatingModifier
    /// field above is overwritten by the first two branches and keeps that value. The free-agent
    /// branch does not set it, so it uses the value left by the last call, or 1.3 on a fresh
    /// instance. biddingClub must be non-null.
    /// </summary>
    public void GetNewMinimumAndAgentDemands(Club biddingClub, out int agentDemands, out int minWage)
    {
        float demand;
        // The current club, or a club this player is on loan to, starts from the present wage with
        // the lowest base of 1.1.
        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this)) //current club
        {
            demand = wage * 1f;
            baseRatingModifier = 1.1f;
        }
        else if (_currentClub != null) //not the current club
        {
            demand = wage;
            baseRatingModifier = 1.2f;
        }
        else //not already in a club
        {
            // A free agent's demand starts from the minimum wage scaled by 2 - (rating - 40) / 55.
            // For example, rating 73 gives 1.4 × GetMinimumWage.
            float relativeRating = 2 - ((GetRoundedOverallRating() - 40) / 55f);
            demand = GetMinimumWage() * relativeRating;
        }
        // Each rating point above the bidding club adds 0.05, limited to -0.4 to 0.45. For
        // example, 78 against 70 gives 0.4, the agent factor 0.133, and at the current club a
        // total of 1.5.
        float ratingExact = (GetRoundedOverallRating() - biddingClub.GetClubRating()) * 0.05f;
        ratingExact = Mathf.Clamp(ratingExact, -0.4f, 0.45f);
        float agentFactor = ratingExact / 3f;
        agentFactor = Mathf.Clamp(agentFactor, 0.05f, 0.28f);
        ratingExact += baseRatingModifier;

        //clamp to 2.5 rating jump
        if (biddingClub == _currentClub)
            ratingExact = Mathf.Clamp(ratingExact, 1.2f, 2.5f);
        else
            ratingExact = Mathf.Clamp(ratingExact, 1.3f, 2.5f);

        // At the current club, a wage estimate below the present wage never lowers the demand. The
        // rating uplift is divided by 5 instead of 4.
        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this)) //current club
        {
            float wageIncrease = GetWageEstimateForClub(biddingClub) - demand;

            wageIncrease /= 1.8f;
            if (wageIncrease < 0)
                wageIncrease = 0;

            demand = demand + wageIncrease;
            demand *= (((ratingExact - 1) / 5) + 1);

        }
        else
        {
            float wageIncrease = GetWageEstimateForClub(biddingClub) - demand;
            wageIncrease /= 1.8f;
            demand = demand + wageIncrease;
            demand *= (((ratingExact - 1) / 4) + 1);
        }
        // Younger players ask more: age 23 gives 1.1. The factor is limited to 0.9 to 1.25, so age
        // 35 gives 0.9.
        float ageMod = ((28 - GetAge()) / 50f) + 1;
        ageMod = Mathf.Clamp(ageMod, 0.9f, 1.25f);
        demand *= ageMod;

        // The agent demand is at least 1.25 × the minimum wage and is rounded to a multiple of 50.
        agentDemands = (int)(demand * ratingExact);
        agentDemands = RoundWage(Mathf.Max(agentDemands, (int)(GetMinimumWage() * 1.25f)), 100f);

        if (biddingClub == _currentClub || biddingClub._squadController.IsLoanedOutFromThisClub(this)) //current club
        {
            //happy players will be more relcutant to ask for extra money to maximise happiness
            float agentMoneyLeft = agentDemands - demand;
            // The player keeps part of the gap between the agent's figure and the demand,
            // shrinking as morale rises. Morale 30 keeps half, 80 keeps none, and above 80 the
            // demand falls.
            agentMoneyLeft *= 0.8f - (((float)morale) / 100f);
            demand += agentMoneyLeft;
        }

        // The wage demand cannot drop below 65 percent plus the agent factor of the agent demand,
        // or below the minimum wage.
        float temp2 = (int)Mathf.Max(agentDemands * (0.65f + agentFactor), GetMinimumWage());
        demand = Mathf.Max(demand, (int)temp2);

        minWage = (int)Utils.RoundToSignificantFigure(demand);
        agentDemands = (int)Utils.RoundToSignificantFigure(agentDemands);
    }

    /// <summary>
    /// Zero without a club. Otherwise the present wage × (1.4 + 0.05 per point the interested club
    /// is rated above the current one). For example, a wage of 10000 and a difference of 4 give
    /// 16000.
    /// </summary>
    public int GetDisgruntledWageDemand(Club interestedClub)
    {

        if (GetClub() == null)
            return 0;
        float rating = interestedClub.GetClubRating() - GetClub().GetClubRating();
        rating *= 0.05f;
        return RoundWage(Wage * (1.4f + rating), 50f);
    }

    /// <summary>
    /// The result is round(wage / 50) × 50, so 1234 gives 1250.
    /// </summary>
    static private int RoundWage(float wage, float roundBy)    //50 step round
    {
        wage = Mathf.Round((wage / 50f));
        wage *= 50f;
        return (int)wage;
    }
    #endregion
    #region MATCH

    /// <summary>
    /// A missing active rating becomes Overall and is cached, so later calls return Overall until
    /// UpdateActiveRating runs.
    /// </summary>
    public float GetActiveRating()
    {
        if (_activeRating == 0)
            _activeRating = Overall;
        return _activeRating;
    }

    /// <summary>
    /// These getters return the three depth weights from UpdateActiveRating, either at the last
    /// recorded position or at the depth passed in.
    /// </summary>
    public float GetDefensiveWeighting()
    {
        return 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(_lastActivePos.y - 7, 0))) - 1f);
    }

    public float GetPossessionWeighting()
    {
        return 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - _lastActivePos.y), 0))) - 1f);
    }

    public float GetAttackWeighting()
    {
        return 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (_lastActivePos.y + 7), 0))) - 1f);
    }

    public float GetDefensiveWeighting(float pos)
    {
        return 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(pos - 7, 0))) - 1f);
    }

    public float GetPossessionWeighting(float pos)
    {
        return 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - pos), 0))) - 1f);
    }

    public float GetAttackWeighting(float pos)
    {
        return 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (pos + 7), 0))) - 1f);
    }

    /// <summary>
    /// FB, WM and WF count as wide for the flank bonus in the positional ratings.
    /// </summary>
    private bool IsWidePlayer()
    {
        if (Position == PlayingPosition.FB || Position == PlayingPosition.WM || Position == PlayingPosition.WF)
            return true;
        return false;
    }

    /// <summary>
    /// Ranks candidates for a pitch slot. It uses the same weighted mean as UpdateActiveRating but
    /// ×100 and unrounded before the ±200 width term, so the extra terms work in hundredths of a
    /// rating point.
    /// </summary>
    public int GetSelectionRating(PitchCoord loc, bool restPlayers)
    {
        //ramp up defensiveness before player y = 5(ish), starts declining over 10
        float def = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(loc.y - 7, 0))) - 1f);
        //skewed bell curve distribution
        float pos_poss = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - loc.y), 0))) - 1f);
        //ramps up after player y = 25(ish), pre that minimal 
        float att = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (loc.y + 7), 0))) - 1f);

        //rating tally
        float sum = def + pos_poss + att;

        // For example, a weighted mean of 70.2 becomes 7020 before the width and _statModifier
        // adjustments.
        float rating = Mathf.Round((def * Defending + pos_poss * Midfielding + att * ((Attacking + Finishing) / 2)) / sum * 100);
        //adjustments for wide players
        if (IsWidePlayer())
        {
            if (loc.x < 4 || loc.x > 16)
                rating += 200;
            else
                rating -= 200;
        }
        else
        {
            if (loc.x > 3 && loc.x < 17)
                rating += 200;
            else
                rating -= 200;
        }

        //additional factors
        rating *= _statModifier;

        // When resting players, each point of fitness adds 20, while each point of sharpness and
        // each year of age subtract 20.
        if (restPlayers)
        {
            rating -= matchSharpness * 20;
            rating += (Fitness * 20);
            rating -= GetAge() * 20;
        }

        // A player out of their natural position for the slot loses 300, equal to 3 rating points.
        if (FormationManager.GetPosForPitchCoord(loc) != Position)
            return (int)(rating - 300);

        return (int)rating;

    }
    #endregion


    //newgame stuff
    public void GenerateAsNewPlayer(float targetPotential, PlayerRole targetRole, bool myClub = false)
    {
        // Creates a 17-year-old free agent. Potential is clamped to 45 to 90. The main role stat
        // is drawn near the target, secondary stats below it, and position and Potential come from
        // the resulting profile. Stats are then shrunk to the current ability, and growth is
        // replayed up to the present month. PlayerName must already hold at least one character.
        if (targetPotential > 90)
            targetPotential = 90;
        if (targetPotential < 45)
            targetPotential = 45;

        // Secondary stats are drawn relative to the main stat, so a defender's midfielding lies
        // between 40 percent of Defending and Defending - 1.
        switch (targetRole)
        {
            case (PlayerRole.GoalKeeper):
                Goalkeeping = UnityEngine.Random.Range(targetPotential - 6, targetPotential + 5);
                Defending = UnityEngine.Random.Range(15f, 35f);
                Midfielding = UnityEngine.Random.Range(15f, 35f);
                Attacking = UnityEngine.Random.Range(15f, 35f);
                Finishing = UnityEngine.Random.Range(15f, 35f);
                break;
            case (PlayerRole.Defender):
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Defending = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Midfielding = UnityEngine.Random.Range(Defending * 0.4f, Defending - 1);
                Attacking = UnityEngine.Random.Range(Defending * 0.4f, Defending - 5);
                Finishing = UnityEngine.Random.Range(Defending * 0.4f, Defending - 5);
                break;
            case (PlayerRole.Midfielder):
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Midfielding = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Defending = UnityEngine.Random.Range(Midfielding * 0.3f, Midfielding - 1);
                Attacking = UnityEngine.Random.Range(Midfielding * 0.3f, Midfielding - 1);
                Finishing = UnityEngine.Random.Range(Attacking - 5, Mathf.Min(Attacking + 5, Midfielding - 1));
                break;
            case (PlayerRole.Forward):
                Goalkeeping = UnityEngine.Random.Range(15f, 35f);
                Attacking = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);
                Finishing = UnityEngine.Random.Range(targetPotential - 2, targetPotential + 6);

                float attackScore = (Attacking + Finishing) / 2;
                Defending = UnityEngine.Random.Range(attackScore * 0.4f, attackScore - 5);
                Midfielding = UnityEngine.Random.Range(attackScore * 0.4f, attackScore - 1);
                break;
        }
        //get the preferred position for calculating potential
        if (targetRole == PlayerRole.GoalKeeper)
        {
            Position = PlayingPosition.GK;
            Potential = Goalkeeping + 2;
        }
        else
        {
            //find which of the 7 pitch depths gives the highest positional rating
            float[] roleRatings = { 6, 8, 12, 14, 16, 19, 21 };
            float highestPosRating = 0;
            int index = 0;
            // Tries the seven candidate depths with the shared weighting curves and keeps the
            // first depth with the highest rating. Ties keep the earlier, deeper index.
            for (int i = 0; i < roleRatings.Length; i++)
            {
                float def = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(roleRatings[i] - 7, 0))) - 1f);
                float pos_poss = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - roleRatings[i]), 0))) - 1f);
                float att = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (roleRatings[i] + 7), 0))) - 1f);
                float totalScore = def + pos_poss + att;
                float rating = (def * Defending + pos_poss * Midfielding + att * ((Attacking + Finishing) / 2)) / totalScore;

                if (rating > highestPosRating)
                {
                    highestPosRating = rating;
                    index = i;
                }
            }

            switch (index)
            {
                case 0:
                    // Some depths split between two positions at random: depth 0 is a full back 3
                    // times in 7, depth 3 a wide midfielder 3 times in 8, depth 4 wide 1 time in
                    // 4, and depth 6 a wide forward 3 times in 8.
                    if (UnityEngine.Random.Range(0, 7) < 3)
                        Position = PlayingPosition.FB;
                    else
                        Position = PlayingPosition.CB;
                    break;
                case 1:
                    Position = PlayingPosition.FB;
                    break;
                case 2:
                    Position = PlayingPosition.CDM;
                    break;
                case 3:
                    if (UnityEngine.Random.Range(0, 8) < 3)
                        Position = PlayingPosition.WM;
                    else
                        Position = PlayingPosition.CM;
                    break;
                case 4:
                    if (UnityEngine.Random.Range(0, 4) == 0)
                    {
                        if ((Attacking + Finishing) / 2 > Midfielding)
                            Position = PlayingPosition.WF;
                        else
                            Position = PlayingPosition.WM;
                    }
                    else
                        Position = PlayingPosition.CAM;
                    break;
                case 5:
                    Position = PlayingPosition.WF;
                    break;
                case 6:
                    if (UnityEngine.Random.Range(0, 8) < 3)
                        Position = PlayingPosition.WF;
                    else
                        Position = PlayingPosition.CF;
                    break;

            }
            // Potential is the player's rating at the chosen position, before the stats are scaled
            // down.
            Potential = GetRatingForPosition(Position);
        }

        //some random age
        int age = 17;
        // Age is 17 years plus 50 to 299 days, counted back from the game date.
        DateTime birth = DateManager.GetDate();
        birth = birth.AddDays(-(365 * age + UnityEngine.Random.Range(50, 300)));

        DateOfBirth = birth.ToString("M/d/yyyy");
        // Forces GetAge and GetGrowthMonth to parse the new birth date.
        _dobInitialised = false;

        float scale = 0;
        scale = UnityEngine.Random.Range(0.55f, 0.85f);

        Goalkeeping *= scale;
        Defending *= scale;
        Midfielding *= scale;
        Attacking *= scale;
        Finishing *= scale;
        // Stats and Overall shrink by the same factor, measured above 2. For example, Potential 80
        // and scale 0.7 give Overall 56.6.
        Overall = (Potential - 2) * scale + 2;

        _cumulativeGrowth = 0;
        Wage = 0;

        Fitness = 100;
        Morale = UnityEngine.Random.Range(70, 81);
        MoraleChange = 0;
        Aggression = UnityEngine.Random.Range(20, 100);

        PreferredPlaystyle = (sbyte)UnityEngine.Random.Range(0, 5);

        // ClubID must be 159 before the growth replay, because ApplyGrowth(int) returns early for
        // IDs from -4 to 0, which includes the default 0.
        ClubID = 159;
        _currentClub = null;

        // Month 192 is where the first bracket of GetGrowthPercent begins, so growth is replayed
        // from that month up to the current growth month.
        for (int i = 192; i < GetGrowthMonth(); i++)
            ApplyGrowth(i);

        _avatarID = Avatar.GetRandomSeed();

        _potentialScouted = false;

        // Replaces the first character of the existing name with a random letter.
        PlayerName = Utils.GetRandomLetter().ToString() + PlayerName.Substring(1);

        TransferState = 0;

        ResetSeasonStats();
    }

    /// <summary>
    /// Monthly growth for an active player. Once the growth month passes 360, every call shrinks
    /// Overall (measured above 2) and each stat by 0.25 percent. Players between -4 and -1, the
    /// retirement countdown, are skipped.
    /// </summary>
    public void ApplyGrowth()
    {
        if (ClubID < 0 && ClubID > -5) //not growing
            return;

        int growthMonth = GetGrowthMonth();
        if (growthMonth > 360)
        {
            Overall = ((Overall - 2) * 0.9975f) + 2;
            Goalkeeping *= 0.9975f;
            Defending *= 0.9975f;
            Midfielding *= 0.9975f;
            Attacking *= 0.9975f;
            Finishing *= 0.9975f;
            return;
        }
        
        if (_cumulativeGrowth >= 1)
            return;

        float coaching = 0;
        // Free agents use Potential - 10, which makes the coaching ratio below exactly 1. The
        // user's youth players (ClubID -10) use the user's club coaching instead.
        if (_currentClub == null)
        {
            if (ClubID == -10 && GameController.Instance.GetMyClub()!=null)
                coaching = GameController.Instance.GetMyClub()._staffController.GetCoachingLevel();
            else 
                coaching = Potential - 10;
        }
        else
            coaching = _currentClub._staffController.GetCoachingLevel();

        // Scales the remaining gap up to the full span that cumulative growth covers. A gap of
        // zero or less marks growth as finished.
        float potentialModifier = (Potential - Overall) / (1 - _cumulativeGrowth);
        if (potentialModifier <= 0)
        {
            potentialModifier = 0;
            _cumulativeGrowth = 1;
            return;
        }

        float fixedOverall = Potential - potentialModifier;
        // The baseline cannot sit below 55 percent of Potential. Raising it shortens the span, and
        // cumulative growth is then re-derived from the current Overall.
        if (fixedOverall < Potential * 0.55f)
        {
            fixedOverall = Potential * 0.55f;
            potentialModifier = Potential - fixedOverall;
        }
        // Example: Potential 80, Overall 62 and growth 0.4 give a span of 30 over a baseline of
        // 50, which recovers 0.4.
        _cumulativeGrowth = Mathf.Clamp((Overall - fixedOverall) / potentialModifier, 0f, 1f);

        // Adds the month's growth share scaled by coaching. For example, at ratio 1 in the first
        // bracket, 0.4 becomes 0.4125 and Overall rises to 62.375.
        _cumulativeGrowth += (coaching / (Potential - 10)) * GetGrowthPercent(growthMonth);

        if (_cumulativeGrowth > 1)
            _cumulativeGrowth = 1;

        if (float.IsNaN(_cumulativeGrowth))
        {
            Debug.LogException(new Exception("Cumulative growth is not a number"));
            return;
        }
        // Each stat scales by the same ratio as Overall measured above 2. In the example, 60.375 /
        // 60 gives 1.00625.
        float multi = (fixedOverall + potentialModifier * _cumulativeGrowth - 2) / (Overall - 2);

        Overall = fixedOverall + potentialModifier * _cumulativeGrowth;
        Goalkeeping *= multi;
        Defending *= multi;
        Midfielding *= multi;
        Attacking *= multi;
        Finishing *= multi;
    }

    //based on months
    public void ApplyGrowth(int month)
    {

        // The replay version used by GenerateAsNewPlayer. It skips IDs from -4 to 0 and finished
        // growth. Any missing club means the free-agent coaching of Potential - 10, and there is
        // no 55 percent baseline floor or re-derivation.
        if (ClubID <= 0 && ClubID > -5 || _cumulativeGrowth >= 1 )
            return;

        float coaching = 0;
        if (_currentClub == null)    //free agent or player in youth system- use old formula
        {
            coaching = Potential - 10;
        }
        else
            coaching = _currentClub._staffController.GetCoachingLevel();

        // A negative gap is treated as zero growth room rather than finishing growth.
        float potentialModifier = (Potential - Overall)/(1 - _cumulativeGrowth);
        if (potentialModifier < 0)
            potentialModifier = 0;
        float fixedOverall = Potential - potentialModifier;

        _cumulativeGrowth += (coaching / (Potential - 10)) * GetGrowthPercent(month);

        if (_cumulativeGrowth > 1)
            _cumulativeGrowth = 1;

        float multi = (fixedOverall + potentialModifier * _cumulativeGrowth - 2) / (Overall - 2);

        Overall = fixedOverall + potentialModifier * _cumulativeGrowth;
        Goalkeeping *= multi;
        Defending *= multi;
        Midfielding *= multi;
        Attacking *= multi;
        Finishing *= multi;

        if (float.IsNaN(Finishing))
            Debug.Log("wrong");
    }

    /// <summary>
    /// The bracket is the growth month divided by 12, minus 16. Months 192 to 203 fall in bracket
    /// 0, and a month of 241 falls in bracket 4.
    /// </summary>
    private float GetGrowthPercent(int growthMonth)
    {
        switch (growthMonth / 12 - 16)
        {
            case (0):
                return 0.0125f;
            case (1):
                return 0.0125f;
            case (2):
                return 0.015833333f;
            case (3):
                return 0.0125f;
            case (4):
                return 0.0125f;
            case (5):
                return 0.0075f;
            case (6):
                return 0.0033333334f;
            case (7):
                return 0.0025f;
            case (8):
                return 0.0016666667f;
            case (9):
                return 0.008333334f;
            case (10):
                return 0.000417f;
            case (11):
                return 0.000417f;
            case (12):
                return 0.000417f;
            case (13):
                return 0.000417f;

            // Before bracket 0 or after bracket 13, the share is negative, so cumulative growth
            // falls.
            default:
                return -0.0025f;
        }
    }

    /// <summary>
    /// Ratio of the player's rating at the given position to Overall.
    /// </summary>
    public float GetPositionalEffectiveness(PlayingPosition pos)
    {
        return GetRatingForPosition(pos) / Overall;
    }

    public float GetRatingForPosition(PlayingPosition pos)
    {
        return GetRatingForPosition(pos, false);
    }

    /// <summary>
    /// Rates each position at a fixed reference coordinate: central spots at x = 10 and wide spots
    /// at x = 3, at the same depths GenerateAsNewPlayer samples. Unknown positions rate 0.
    /// </summary>
    public float GetRatingForPosition(PlayingPosition pos, bool withMods)
    {
        switch (pos)
        {
            case (PlayingPosition.GK):
                return Goalkeeping + 2;
            case (PlayingPosition.CB):
                return GetRatingForLocation(new PitchCoord(10, 6), withMods);
            case (PlayingPosition.CDM):
                return GetRatingForLocation(new PitchCoord(10, 12), withMods);
            case (PlayingPosition.CM):
                return GetRatingForLocation(new PitchCoord(10, 14), withMods);
            case (PlayingPosition.CAM):
                return GetRatingForLocation(new PitchCoord(10, 16), withMods);
            case (PlayingPosition.CF):
                return GetRatingForLocation(new PitchCoord(10, 21), withMods);
            case (PlayingPosition.FB):
                return GetRatingForLocation(new PitchCoord(3, 8), withMods);
            case (PlayingPosition.WM):
                return GetRatingForLocation(new PitchCoord(3, 15), withMods);
            case (PlayingPosition.WF):
                return GetRatingForLocation(new PitchCoord(3, 19), withMods);
            default:
                return 0;
        }
    }

    public float GetRatingForLocation(PitchCoord loc)
    {
        return GetRatingForLocation(loc,false);
    }

    /// <summary>
    /// Same weighted mean as UpdateActiveRating, with the ±2 width term, but unrounded. The depth-0
    /// check comes first, so a keeper's spot ignores outfield stats.
    /// </summary>
    public float GetRatingForLocation(PitchCoord loc, bool withMods)
    {
        if (loc.y == 0)
        {
            return Goalkeeping + 2;
        }

        //ramp up defensiveness before player y = 7(ish), starts declining over 10
        float def = 2f - (Mathf.Min(2.85f, Mathf.Pow(1.135f, Mathf.Max(loc.y - 7, 0))) - 1f);
        //skewed bell curve distribution
        float pos_poss = 3f - (Mathf.Min(3.8f, Mathf.Pow(1.28f, Mathf.Max(Mathf.Abs(14 - loc.y), 0))) - 1f);
        //ramps up after player y = 25(ish), pre that minimal 
        float att = 2f - (Mathf.Min(2.75f, Mathf.Pow(1.135f, Mathf.Max(28 - (loc.y + 7), 0))) - 1f);

        //rating tally
        float sum = def + pos_poss + att;
        float rating = (def * Defending + pos_poss * Midfielding + att * ((Attacking + Finishing) / 2)) / sum;
        //adjustments for wide players

        if (IsWidePlayer())
        {
            if (loc.x < 4 || loc.x > 16)
                rating += 2;
            else
                rating -= 2;
        }
        else
        {
            if (loc.x > 3 && loc.x < 17)
                rating += 2;
            else
                rating -= 2;
        }

        // With modifiers, the rating is scaled by _statModifier.
        if (withMods)
            return rating * _statModifier;
        else
            return rating;
    }

    /// <summary>
    /// Counts months since the birth month as 13 - birth month + current month + (years between -
    /// 1) × 12. A player born in month 5 and checked in month 5 twenty years later gets 241. The
    /// year difference has a floor of 0.
    /// </summary>
    private int GetGrowthMonth()
    {
        if (!_dobInitialised)
            _dobInitialised = DateTime.TryParse(DateOfBirth, DataManager.DateCulture, System.Globalization.DateTimeStyles.None, out _dob);

        return (13 - _dob.Month + DateManager.GetDate().Month + ((Mathf.Max(0, DateManager.GetDate().Year - _dob.Year) - 1)) * 12);
    }

    #region SUSPENSIONS

    /// <summary>
    /// The user's club gets board mail. A ban that includes the current match reports one fewer
    /// match; a ban from accumulated yellows passes the card count.
    /// </summary>
    public void SuspendPlayer(int matchCount, bool includesCurrentMatch, int dueToNumYellowCards = 0)
    {
        if (_currentClub != null && _currentClub == GameController.Instance.GetMyClub())
        {
            if (includesCurrentMatch)
                MailManager.AddMail(Mail.MailType.PlayerSuspended, I2.Loc.ScriptLocalization.The_Board, 3, 0, -1, this, null, null, matchCount - 1);
            else
                MailManager.AddMail(Mail.MailType.PlayerSuspendedManyYellows, I2.Loc.ScriptLocalization.The_Board, 3, 0, -1, this, null, null, matchCount, null, dueToNumYellowCards);
        }

        // Bans add to any remaining suspension.
        _banDuration += (sbyte)matchCount;
    }

    /// <summary>
    /// Steps the ban down by one, logging a warning and resetting to 0 if the player was not
    /// suspended.
    /// </summary>
    public void DecrementSuspension()
    {
        _banDuration--;
        if (_banDuration < 0)
        {
            Debug.LogWarning("Decrementing suspension of unsuspended player");
            _banDuration = 0;
        }
    }

    public bool IsSuspended()
    {
        return _banDuration > 0;
    }

    public int GetBanDuration()
    {
        return _banDuration;
    }

    #endregion

    #region CONTRACT WINDOW INFO
    /// <summary>
    /// Only the user's club can attract a player to a new contract, or the user's club holding the
    /// player on loan. The player must not be refusing, and the club needs a manager while morale
    /// is at least 20.
    /// </summary>
    public bool IsPlayerAttractedToNewContract()
    {
        Club aClub;

        Club myClub = GameController.Instance.GetMyClub();
        //cpu club uses current club otherwise use my club value if this player is in my cpu club
        if (myClub != null && myClub._squadController.IsLoanedOutFromThisClub(this))
            aClub = myClub;
        else
            aClub = _currentClub;

        if (DataManager.Instance.CurrentUser == null || aClub == null || aClub != myClub || _wontRenew)
            return false;

        Staff manager = aClub.GetStaffMember(StaffType.Manager);
        if (manager != null && morale >= 20)
        {
            // The threshold weights the club and manager 2.5 times the user's rating, over 6, then
            // adds facilities + 3 and a tenth of morale above 50. For example, user 60, club 70,
            // manager 70, facilities 2 and morale 70 give 75.33.
            float identityIsInteresting = (DataManager.Instance.CurrentUser.GetRating() + (aClub.GetClubRating() * 2.5f) + (manager.Rating * 2.5f)) / 6;
            identityIsInteresting += (aClub.GetFacilitiesReputation() + 3);
            identityIsInteresting += (morale - 50) * 0.1f;

            if (GetActiveRating() <= identityIsInteresting)
                return true;
        }

        return false;
    }
    #endregion

    #region TRANSFER BUDGET WINDOW INFO
    /// <summary>
    /// Attracted when the rounded rating does not exceed the club's attractiveness. Persuasion
    /// allows 2 points more, and loan interest 1.25 more.
    /// </summary>
    public bool IsPlayerAttractedToClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null && interestedClub != null)
        {
            if (GetRoundedOverallRating() <= GetAttractiveness(interestedClub))
                return true;
        }
        return false;
    }

    public bool CanPlayerBePersuadedToJoinClub(Club interestedClub)
    {
        if (DataManager.Instance.CurrentUser != null && interestedClub != null)
        {
            if (GetRoundedOverallRating() <= GetAttractiveness(interestedClub) + 2)
                return true;
        }
        
        return false;
    }
    #endregion

    #region LOAN WINDOW INFO
    /// <summary>
    /// Requires a club, a transfer listing and no current loan. Players over 20 with more than a
    /// year left on their contract are excluded.
    /// </summary>
    public bool IsPlayerLoanable()
    {
        if (_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
            return false;
        return true;
    }

    /// <summary>
    /// Players at least intesrestedRange below the attractiveness show the full very-interested
    /// colour. Otherwise the colour blends toward notInterested by (Overall - (A - 2)) / 2; for
    /// example, A = 70 and Overall 69.5 give 0.75 of the way.
    /// </summary>
    public Color GetAttractedColour(Club interestedClub)
    {
        if (IsPlayerAttractedToClub(interestedClub))
        {
            if (GetRoundedOverallRating() <= GetAttractiveness(interestedClub) - intesrestedRange)
                return veryInterested;

            float range = ((float)Overall) - (GetAttractiveness(interestedClub) - (float)intesrestedRange);
            range /= (float)intesrestedRange;

            return (veryInterested - range * (veryInterested - notInterested));
        }

        return notInterested;
    }

    /// <summary>
    /// Always false while the transfer window is closed.
    /// </summary>
    public bool IsPlayerLoanableByClub(Club interestedClub, bool includeUnlistedProspects = true)
    {
        if (!GameController.IsTransferWindowOpen())
            return false;

        // With includeUnlistedProspects, an unlisted prospect needs only a club and no current
        // loan. Every other player must pass the same checks as IsPlayerLoanable.
        if (includeUnlistedProspects)
        {
            if (IsTransferListed() || _squadStatus != SquadStatus.Prospects)
            {
                if (_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
                    return false;
            }
            else
            {
                if (_currentClub == null || IsOnLoan())
                    return false;
            }
        }
        else
        {
            if (_currentClub == null || !IsTransferListed() || IsOnLoan() || (GetRemainingContractDays() > 365 && GetAge() > 20))
                return false;
        }

        if (DataManager.Instance.CurrentUser != null && interestedClub != null && GetRoundedOverallRating() <= GetAttractiveness(interestedClub) + 1.25f)
            return true;

        return false;
    }
    #endregion

    #region INTERESTED WINDOW INFO
    /// <summary>
    /// Club attractiveness adjusted by age using integer division: players over 28 gain one point
    /// per two years, younger ones lose one per five. Age 33 gives +2, age 23 gives -1, and age 25
    /// gives 0. The result is 0 without a manager.
    /// </summary>
    private float GetAttractiveness(Club club)
    {
        Staff manager = club.GetStaffMember(StaffType.Manager);
        if (club != null && manager != null)
        {
            float clubAttractiveness = club.GetClubAttractiveness();
            
            int attractionModifier = 0;
            if (GetAge() > 28)
                attractionModifier = (GetAge() - 28) / 2;
            else if (GetAge() < 28)
                attractionModifier = (GetAge() - 28) / 5;
            return clubAttractiveness + attractionModifier;
        }
        return 0;
    }
    #endregion

    #region CONTRACT NEGOTIATION WINDOW INFO
    /// <summary>
    /// The checks run in order, so the first match wins. For example, a listed player who is also
    /// retiring shows as transfer-listed.
    /// </summary>
    public string GetContractStatusString()
    {
        if (_currentClub == null)
            return I2.Loc.ScriptLocalization.FreeAgent;
        if (IsOnLoan())
            return I2.Loc.ScriptLocalization.OnLoan;
        if (IsTransferListed() == true)
            return I2.Loc.ScriptLocalization.Transferlisted;
        if (_retiring == true)
            return I2.Loc.ScriptLocalization.Retiring;
		if (GetRemainingContractDays() < GetDaysToContractDeadline() || _wontRenew == true)
            return I2.Loc.ScriptLocalization.Won_tRenew;
        if (GetRemainingContractMonths() < 12)
            return I2.Loc.ScriptLocalization.ContractExp;
        return I2.Loc.ScriptLocalization.Undercontract;
    }
    #endregion

}
