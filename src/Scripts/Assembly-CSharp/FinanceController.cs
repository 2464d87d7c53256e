/*
 * Keeps one club's money: its budgets and balance, plus income and cost tallies kept at three
 * horizons. The "tw" fields are filled by event calls such as AddFixtureRevenue, PayTransferFee
 * and FinePlayer during the week. UpdateWeeklyFinances copies them into "lw" last-week figures,
 * adds those to the "net" season totals, zeroes the week and moves Balance by the week's net.
 * CalculateBudgets snapshots the season into the last-year fields, clears every tally and
 * recomputes the TV, wage and transfer budgets. The controller also manages sponsorship slots,
 * stadium advertising, board investments and budget requests, which mostly end in mails, and
 * round-trips its state through a fixed-order byte layout. Initialise must supply the owning club
 * before any method that reads _parentClub.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// With opt-in serialization, Newtonsoft writes only members marked JsonProperty, so _parentClub,
/// _loanedOutWages, FinancesUpdated and the private sponsorship arrays are left out of JSON, and
/// _parentClub has to be restored through Initialise after a load.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class FinanceController
{
	/// <summary>
	/// Selects which table GetFinancialHealthModifier reads; Development has no table there and so
	/// always yields 1.
	/// </summary>
	public enum FinancialHealthMod
	{
		Wage,
		Transfer,
		TransferReinvest,
		Development
	}

	/// <summary>
	/// ClubInvestment and GetInvestmentIncrease act only on the first five values; the rest match
	/// no case in either, so ClubInvestment only runs its trailing morale and contract calls for
	/// them and the preview returns zero.
	/// </summary>
	public enum InvestmentType
	{
		Billionaire,
		Global,
		Local,
		Supporters,
		Celebrity,
		BoastSigning, OtherTeamsLoseMoney, StadiumNonEssentials, TrainingFacilities, YouthFacilities, manager
	}

	private Club _parentClub;

	[JsonProperty]
	private int WageBudget;

	[JsonProperty]
	public sbyte FinancialHealth { get; private set; }

	[JsonProperty]
	public int Balance { get; private set; }

	[JsonProperty]
	public int DevBudget { get; private set; }

	[JsonProperty]
	public int InitialTransferBudget { get; private set; }

	[JsonProperty]
	public int TransferBudget { get; private set; }

	[JsonProperty]
	public float _tvMoney { get; private set; }

	[JsonProperty]
	public float _supplementaryMoney { get; private set; }

	/// <summary>
	/// Fields starting with _lw hold last week's figures. UpdateWeeklyFinances sets them, either
	/// from the matching _tw accumulator or from a formula, and CalculateBudgets zeroes them.
	/// </summary>
	[JsonProperty]
	public int _lwCommercialIncome { get; private set; }

	[JsonProperty]
	public int _lwCompetitionIncome { get; private set; }

	[JsonProperty]
	public int _lwMerchIncome { get; private set; }

	[JsonProperty]
	public int _lwSponsorshipIncome { get; private set; }

	/// <summary>
	/// Collects weekly sponsorship revenue and lump-sum sponsorship bonuses until the weekly
	/// rollover moves it into _lwSponsorshipIncome and zeroes it; CalculateBudgets does not zero
	/// it.
	/// </summary>
	[JsonProperty]
	public int _twSponsorshipIncome { get; private set; }

	[JsonProperty]
	public int _lwTVIncome { get; private set; }

	[JsonProperty]
	public int _lwGateIncome { get; private set; }

	[JsonProperty]
	public int _lwTransferFeesIncome { get; private set; }

	[JsonProperty]
	public int _lwOtherIncome { get; private set; }

	/// <summary>
	/// Fields starting with _tw collect income or costs as events happen during the week; the
	/// weekly rollover copies and zeroes them.
	/// </summary>
	[JsonProperty]
	public int _twMerchIncome { get; private set; }

	[JsonProperty]
	public int _twGateIncome { get; private set; }

	/// <summary>
	/// Counts of fixtures credited since the last rollover, split by venue type; these are added to
	/// the _net counters, which the per-game averages divide by.
	/// </summary>
	[JsonProperty]
	public int _homeGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _awayGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _neutralGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _netHomeGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _netAwayGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _netNeutralGateReceiptsCollected { get; private set; }

	[JsonProperty]
	public int _twTransferFeesIncome { get; private set; }

	[JsonProperty]
	public int _twCompetitionIncome { get; private set; }

	[JsonProperty]
	public int _twOtherIncome { get; private set; }

	/// <summary>
	/// Fields starting with _net are running season totals; they are built up by weekly rollovers
	/// and cleared by CalculateBudgets.
	/// </summary>
	[JsonProperty]
	public int _netCommercialIncome { get; private set; }

	[JsonProperty]
	public int _netMerchIncome { get; private set; }

	[JsonProperty]
	public int _netCompetitionIncome { get; private set; }

	[JsonProperty]
	public int _netSponsorshipIncome { get; private set; }

	[JsonProperty]
	public int _netTVIncome { get; private set; }

	[JsonProperty]
	public int _netGateIncome { get; private set; }

	/// <summary>
	/// Sum of ticket prices for the fixtures credited since the last rollover, which adds it into
	/// _netSeasonTotalTicketPrice and zeroes it; GetAverageTicketPrice divides that net sum by the
	/// fixture count.
	/// </summary>
	[JsonProperty]
	public int _seasonTotalTicketPrice { get; private set; }

	[JsonProperty]
	public int _netSeasonTotalTicketPrice { get; private set; }

	[JsonProperty]
	public int _netTransferFeesIncome { get; private set; }

	[JsonProperty]
	public int _netOtherIncome { get; private set; }

	/// <summary>
	/// Last-week cost figures; their sum is GetLastWeekOutgoings, which UpdateWeeklyFinances
	/// subtracts from Balance.
	/// </summary>
	[JsonProperty]
	public int _lwDevCosts { get; private set; }

	[JsonProperty]
	public int _lwTransferCosts { get; private set; }

	[JsonProperty]
	public int _lwAgentCosts { get; private set; }

	[JsonProperty]
	public int _lwWageCosts { get; private set; }

	[JsonProperty]
	public int _lwWageFines { get; private set; }

	[JsonProperty]
	public int _lwOtherWageCosts { get; private set; }

	[JsonProperty]
	public int _lwOperatingCosts { get; private set; }

	[JsonProperty]
	public int _lwStadCosts { get; private set; }

	[JsonProperty]
	public int _lwCommercialCosts { get; private set; }

	[JsonProperty]
	public int _lwTrainingCosts { get; private set; }

	[JsonProperty]
	public int _lwAcademyCosts { get; private set; }

	/// <summary>
	/// Transfer, agent and development costs are booked here the moment they are paid, and
	/// GetRemainingTransferBudget subtracts both these and the _net totals, so spending reduces the
	/// remaining budget before the weekly rollover.
	/// </summary>
	[JsonProperty]
	public int _twDevCosts { get; private set; }

	[JsonProperty]
	public int _twTransferCosts { get; private set; }

	[JsonProperty]
	public int _twAgentCosts { get; private set; }

	[JsonProperty]
	public int _netDevCosts { get; private set; }

	[JsonProperty]
	public int _netTransferCosts { get; private set; }

	[JsonProperty]
	public int _netAgentCosts { get; private set; }

	[JsonProperty]
	public int _netWageCosts { get; private set; }

	[JsonProperty]
	public int _netOtherWageCosts { get; private set; }

	[JsonProperty]
	public int _netOperatingCosts { get; private set; }

	[JsonProperty]
	public int _netStadCosts { get; private set; }

	[JsonProperty]
	public int _netCommercialCosts { get; private set; }

	[JsonProperty]
	public int _netTrainingCosts { get; private set; }

	[JsonProperty]
	public int _netAcademyCosts { get; private set; }

	[JsonProperty]
	public int _witheldWages { get; private set; }

	/// <summary>
	/// Funds reserved against the transfer budget; GetRemainingTransferBudget subtracts them by
	/// default. ReleaseWitheldTransferFunds floors them at 0 and CalculateBudgets resets them.
	/// </summary>
	[JsonProperty]
	public int _witheldTransfer { get; private set; }

	/// <summary>
	/// In-season adjustment added to WageBudget in GetTotalWageBudget; transfers between budgets,
	/// investments and reductions all change this field, and CalculateBudgets resets it to 0.
	/// </summary>
	[JsonProperty]
	public int _netWageChanges { get; private set; }

	/// <summary>
	/// The _lastYears fields are snapshots taken in CalculateBudgets just before the season totals
	/// are cleared.
	/// </summary>
	[JsonProperty]
	public int _lastYearsTVRevenue { get; private set; }

	[JsonProperty]
	public int _lastYearsSponsorshipRevenue { get; private set; }

	[JsonProperty]
	public int _lastYearsGateReceipts { get; private set; }

	[JsonProperty]
	public int _lastYearsMerchandiseRevenue { get; private set; }

	[JsonProperty]
	public int _lastYearsCommercialSalesRevenue { get; private set; }

	[JsonProperty]
	public int _lastYearsCompetitionIncome { get; private set; }

	[JsonProperty]
	public int _lastYearsRevenue { get; private set; }

	/// <summary>
	/// Neither written by Serialize nor read by Deserialize, so it holds only what AddLoaneeWage
	/// and RemoveLoaneeWage have applied on this instance.
	/// </summary>
	public int _loanedOutWages { get; private set; }

	[JsonProperty]
	public bool _payHitSeasonTargetBonus;

	/// <summary>
	/// One entry per SponsorshipType, with -1 meaning no sponsor; GetSponsorshipRevenue and
	/// CheckSponsorshipRenewals treat index 5 as the naming-rights slot.
	/// </summary>
	[JsonProperty]
	public int[] _sponsorshipIds = new int[6] { -1, -1, -1, -1, -1, -1 };

	/// <summary>
	/// Year in which each sponsorship ends; GetSponsorExpiry turns it into 30 June of that year,
	/// and -1 means no expiry is set.
	/// </summary>
	[JsonProperty]
	public int[] _sponsorshipExpiryYears = new int[6] { -1, -1, -1, -1, -1, -1 };

	/// <summary>
	/// Weekly revenue per sponsorship slot. Slot 5 is handled differently: GetSponsorshipRevenue
	/// never multiplies it by 52 and instead adds a third of it per year.
	/// </summary>
	[JsonProperty]
	public int[] _sponsorshipRevenueWeekly = new int[6];

	/// <summary>
	/// Ten advertiser slots with -1 meaning empty. Ordinary boards use the first
	/// GetNumStadiumAdvertisingSlots entries, and premium types use index 8 plus the type value.
	/// </summary>
	[JsonProperty]
	public int[] _stadiumAdvertisingIds = new int[10] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

	/// <summary>
	/// Holds a season total per slot, weekly revenue times weeks left, which is credited in full as
	/// soon as the deal is set.
	/// </summary>
	[JsonProperty]
	public int[] _stadiumAdvertisingRevenue = new int[10];

	/// <summary>
	/// Offers still to come this season; RecalculateRemainingAdvertisingOffers sets it and
	/// UseAdvertisingOffer counts it down to 0.
	/// </summary>
	[JsonProperty]
	public int remainingStadiumAdvertisingOffers;

	/// <summary>
	/// UpdateStadiumAdvertoserEmails sends naming-rights offers only while this is positive;
	/// CheckSponsorshipRenewals zeroes it when a naming deal expires.
	/// </summary>
	[JsonProperty]
	public int remainingStadiumNamingRightsOffers;

	[JsonProperty]
	public int remainingStadiumScoreboardPartnerOffers;

	[JsonProperty]
	public int remainingStadiumDigitalPartnerOffers;

	/// <summary>
	/// Invoked at the end of every UpdateWeeklyFinances.
	/// </summary>
	public Action FinancesUpdated;

	/// <summary>
	/// Working copies of the sponsorship arrays; Initialise and UpdateSponsorship point the
	/// serialized fields at these same array objects, so both names share storage afterwards.
	/// </summary>
	private int[] sponsorshipIds = new int[6] { -1, -1, -1, -1, -1, -1 };

	private int[] sponsorshipExpiryYears = new int[6] { -1, -1, -1, -1, -1, -1 };

	private int[] sponsorshipRevenueWeekly = new int[6];

	/// <summary>
	/// Writes a fixed layout: one byte for FinancialHealth, four bytes for every int and float in
	/// the machine's byte order, one byte for the bool, the five arrays element by element, then
	/// the offer counters and _lastYearsRevenue. With default array lengths that comes to 454
	/// bytes. Deserialize reads the same order, so any field added must go into both methods at the
	/// same position.
	/// </summary>
	public byte[] Serialize()
	{
		List<byte> list = new List<byte>();
		// The sbyte is cast to byte so negative values keep their bit pattern; Deserialize casts
		// back.
		list.Add((byte)FinancialHealth);
		byte[] bytes = BitConverter.GetBytes(Balance);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(WageBudget);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(DevBudget);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(InitialTransferBudget);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(TransferBudget);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_tvMoney);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_supplementaryMoney);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwCommercialIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwCompetitionIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwMerchIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwSponsorshipIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twSponsorshipIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwTVIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwGateIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwTransferFeesIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwOtherIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twMerchIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twGateIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_homeGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_awayGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_neutralGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netHomeGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netAwayGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netNeutralGateReceiptsCollected);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twTransferFeesIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twCompetitionIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twOtherIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netCommercialIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netMerchIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netCompetitionIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netSponsorshipIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netTVIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netGateIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_seasonTotalTicketPrice);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netSeasonTotalTicketPrice);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netTransferFeesIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netOtherIncome);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwDevCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwTransferCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwAgentCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwWageCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwWageFines);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwOtherWageCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwOperatingCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwStadCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwCommercialCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwTrainingCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lwAcademyCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twDevCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twTransferCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_twAgentCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netDevCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netTransferCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netAgentCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netWageCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netOtherWageCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netOperatingCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netStadCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netCommercialCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netTrainingCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netAcademyCosts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_witheldWages);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_witheldTransfer);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_netWageChanges);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsTVRevenue);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsSponsorshipRevenue);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsGateReceipts);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsMerchandiseRevenue);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsCommercialSalesRevenue);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(_lastYearsCompetitionIncome);
		list.AddRange(bytes);
		// BitConverter writes a bool as one byte, which is why Deserialize advances only one
		// position here.
		bytes = BitConverter.GetBytes(_payHitSeasonTargetBonus);
		list.AddRange(bytes);
		// Array lengths are not written, so the reader must use arrays of the same lengths as the
		// writer.
		for (int i = 0; i < _sponsorshipIds.Length; i++)
		{
			bytes = BitConverter.GetBytes(_sponsorshipIds[i]);
			list.AddRange(bytes);
		}
		for (int j = 0; j < _sponsorshipExpiryYears.Length; j++)
		{
			bytes = BitConverter.GetBytes(_sponsorshipExpiryYears[j]);
			list.AddRange(bytes);
		}
		for (int k = 0; k < _sponsorshipRevenueWeekly.Length; k++)
		{
			bytes = BitConverter.GetBytes(_sponsorshipRevenueWeekly[k]);
			list.AddRange(bytes);
		}
		for (int l = 0; l < _stadiumAdvertisingIds.Length; l++)
		{
			bytes = BitConverter.GetBytes(_stadiumAdvertisingIds[l]);
			list.AddRange(bytes);
		}
		for (int m = 0; m < _stadiumAdvertisingRevenue.Length; m++)
		{
			bytes = BitConverter.GetBytes(_stadiumAdvertisingRevenue[m]);
			list.AddRange(bytes);
		}
		bytes = BitConverter.GetBytes(remainingStadiumAdvertisingOffers);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(remainingStadiumNamingRightsOffers);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(remainingStadiumScoreboardPartnerOffers);
		list.AddRange(bytes);
		bytes = BitConverter.GetBytes(remainingStadiumDigitalPartnerOffers);
		list.AddRange(bytes);
		// _lastYearsRevenue sits at the end, after the advertising fields, not with the other
		// last-year values, and Deserialize mirrors that position.
		bytes = BitConverter.GetBytes(_lastYearsRevenue);
		list.AddRange(bytes);
		return list.ToArray();
	}

	/// <summary>
	/// Reads the Serialize layout starting at index and returns the index just past the last byte,
	/// so a caller can read following records from the same buffer. BitConverter throws if the
	/// buffer ends before a value is complete.
	/// </summary>
	public int Deserialize(byte[] data, int index)
	{
		// Reversing the byte cast restores negative health values.
		FinancialHealth = (sbyte)data[index];
		index++;
		Balance = BitConverter.ToInt32(data, index);
		index += 4;
		WageBudget = BitConverter.ToInt32(data, index);
		index += 4;
		DevBudget = BitConverter.ToInt32(data, index);
		index += 4;
		InitialTransferBudget = BitConverter.ToInt32(data, index);
		index += 4;
		TransferBudget = BitConverter.ToInt32(data, index);
		index += 4;
		_tvMoney = BitConverter.ToSingle(data, index);
		index += 4;
		_supplementaryMoney = BitConverter.ToSingle(data, index);
		index += 4;
		_lwCommercialIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwCompetitionIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwMerchIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwSponsorshipIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_twSponsorshipIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwTVIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwGateIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwTransferFeesIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwOtherIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_twMerchIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_twGateIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_homeGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_awayGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_neutralGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_netHomeGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_netAwayGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_netNeutralGateReceiptsCollected = BitConverter.ToInt32(data, index);
		index += 4;
		_twTransferFeesIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_twCompetitionIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_twOtherIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netCommercialIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netMerchIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netCompetitionIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netSponsorshipIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netTVIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netGateIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_seasonTotalTicketPrice = BitConverter.ToInt32(data, index);
		index += 4;
		_netSeasonTotalTicketPrice = BitConverter.ToInt32(data, index);
		index += 4;
		_netTransferFeesIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_netOtherIncome = BitConverter.ToInt32(data, index);
		index += 4;
		_lwDevCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwTransferCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwAgentCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwWageCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwWageFines = BitConverter.ToInt32(data, index);
		index += 4;
		_lwOtherWageCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwOperatingCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwStadCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwCommercialCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwTrainingCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_lwAcademyCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_twDevCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_twTransferCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_twAgentCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netDevCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netTransferCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netAgentCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netWageCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netOtherWageCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netOperatingCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netStadCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netCommercialCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netTrainingCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_netAcademyCosts = BitConverter.ToInt32(data, index);
		index += 4;
		_witheldWages = BitConverter.ToInt32(data, index);
		index += 4;
		_witheldTransfer = BitConverter.ToInt32(data, index);
		index += 4;
		_netWageChanges = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsTVRevenue = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsSponsorshipRevenue = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsGateReceipts = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsMerchandiseRevenue = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsCommercialSalesRevenue = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsCompetitionIncome = BitConverter.ToInt32(data, index);
		index += 4;
		// A one-byte bool; any nonzero byte reads as true.
		_payHitSeasonTargetBonus = BitConverter.ToBoolean(data, index);
		index++;
		// Fills the existing arrays in place, using their current lengths; once Initialise has
		// aliased the private arrays, they see these values too.
		for (int i = 0; i < _sponsorshipIds.Length; i++)
		{
			_sponsorshipIds[i] = BitConverter.ToInt32(data, index);
			index += 4;
		}
		for (int j = 0; j < _sponsorshipExpiryYears.Length; j++)
		{
			_sponsorshipExpiryYears[j] = BitConverter.ToInt32(data, index);
			index += 4;
		}
		for (int k = 0; k < _sponsorshipRevenueWeekly.Length; k++)
		{
			_sponsorshipRevenueWeekly[k] = BitConverter.ToInt32(data, index);
			index += 4;
		}
		for (int l = 0; l < _stadiumAdvertisingIds.Length; l++)
		{
			_stadiumAdvertisingIds[l] = BitConverter.ToInt32(data, index);
			index += 4;
		}
		for (int m = 0; m < _stadiumAdvertisingRevenue.Length; m++)
		{
			_stadiumAdvertisingRevenue[m] = BitConverter.ToInt32(data, index);
			index += 4;
		}
		remainingStadiumAdvertisingOffers = BitConverter.ToInt32(data, index);
		index += 4;
		remainingStadiumNamingRightsOffers = BitConverter.ToInt32(data, index);
		index += 4;
		remainingStadiumScoreboardPartnerOffers = BitConverter.ToInt32(data, index);
		index += 4;
		remainingStadiumDigitalPartnerOffers = BitConverter.ToInt32(data, index);
		index += 4;
		_lastYearsRevenue = BitConverter.ToInt32(data, index);
		index += 4;
		return index;
	}

	/// <summary>
	/// Binds the controller to its club and points the private sponsorship arrays at the serialized
	/// ones, so later reads through GetSponsor and writes through UpdateSponsorship act on saved
	/// data. The null checks keep the default arrays if a load left a field null.
	/// </summary>
	public void Initialise(Club parentClub)
	{
		_parentClub = parentClub;
		if (_sponsorshipIds != null)
		{
			sponsorshipIds = _sponsorshipIds;
		}
		if (_sponsorshipExpiryYears != null)
		{
			sponsorshipExpiryYears = _sponsorshipExpiryYears;
		}
		if (_sponsorshipRevenueWeekly != null)
		{
			sponsorshipRevenueWeekly = _sponsorshipRevenueWeekly;
		}
	}

	/// <summary>
	/// Integer division of the annual total; for example, 5,200,000 gives 100,000 per week.
	/// </summary>
	public int GetWeeklyWageBudget()
	{
		return GetTotalWageBudget() / 52;
	}

	public int GetInitialWageBudget()
	{
		return WageBudget;
	}

	/// <summary>
	/// Base budget plus in-season changes; for example, 5,200,000 plus 1,040,000 from a 20% rise
	/// gives 6,240,000.
	/// </summary>
	public int GetTotalWageBudget()
	{
		return WageBudget + _netWageChanges;
	}

	/// <summary>
	/// Per week, compares the weekly budget with the current wage bill of players, staff and
	/// loanees; otherwise compares the annual budget with wages already booked this season. For
	/// example, a 100,000 weekly budget against a 90,000 bill leaves 10,000.
	/// </summary>
	public int GetRemainingWageBudget(bool perWeek = true)
	{
		if (perWeek)
		{
			return GetWeeklyWageBudget() - GetTotalWageBill(true);
		}
		return GetTotalWageBudget() - _netWageCosts;
	}

	/// <summary>
	/// Allows 5% over budget: with a 100,000 weekly budget and a 103,000 bill, the result is
	/// 105,000 minus 103,000, which is 2,000.
	/// </summary>
	public int GetRemainingWeeklyWageBudgetWithMargin()
	{
		return (int)((float)GetWeeklyWageBudget() * 1.05f) - GetTotalWageBill(true);
	}

	/// <summary>
	/// Development and agent spending come out of the same pot as transfer fees, counting both the
	/// season totals and this week's unrolled costs; passing false leaves reserved funds in the
	/// figure.
	/// </summary>
	public int GetRemainingTransferBudget(bool excludeWitheld = true)
	{
		if (excludeWitheld)
		{
			return TransferBudget - _netTransferCosts - _witheldTransfer - _twTransferCosts - _netDevCosts - _netAgentCosts - _twAgentCosts - _twDevCosts;
		}
		return TransferBudget - _netTransferCosts - _twTransferCosts - _netDevCosts - _netAgentCosts - _twAgentCosts - _twDevCosts;
	}

	/// <summary>
	/// Fees received this season and this week, minus agent costs and transfer costs (fees,
	/// severance and signing-on fees).
	/// </summary>
	public int GetTransferProfitLoss()
	{
		int num = _netTransferFeesIncome + _twTransferFeesIncome;
		int num2 = _netAgentCosts + _twAgentCosts + _netTransferCosts + _twTransferCosts;
		return num - num2;
	}

	/// <summary>
	/// Season wages, including other wage costs, as a whole-number percentage of season income, or
	/// 0 when income is zero; for example, 600,000 plus 60,000 over 1,000,000 gives 66.
	/// </summary>
	public int GetFinancialFairPlay()
	{
		float num = _netWageCosts + _netOtherWageCosts;
		float annualIncome = GetAnnualIncome();
		float num2;
		if (annualIncome == 0f)
		{
			num2 = 0f;
		}
		else
		{
			num = num / annualIncome * 100f;
			num2 = num;
		}
		return (int)num2;
	}

	public void ClearBalance()
	{
		Balance = 0;
	}

	public void AddLoaneeWage(int wage)
	{
		_loanedOutWages += wage;
	}

	/// <summary>
	/// Floors at 0, so removing more than was added cannot make the loanee total negative.
	/// </summary>
	public void RemoveLoaneeWage(int wage)
	{
		_loanedOutWages -= wage;
		if (_loanedOutWages < 0)
		{
			_loanedOutWages = 0;
		}
	}

	/// <summary>
	/// Spreads the annual base budget over 52 weeks and the target squad size plus 9; for example,
	/// 5,200,000 with a target of 25 gives 5,200,000 / 1,768 = 2,941.
	/// </summary>
	public int GetAverageWage()
	{
		return WageBudget / (52 * (_parentClub._squadController.GetDefaultTargetSquadSize() + 9));
	}

	/// <summary>
	/// Severance is booked as a transfer cost, so it reduces the remaining transfer budget at once.
	/// </summary>
	public void PaySeverance(int amount)
	{
		_twTransferCosts += amount;
	}

	/// <summary>
	/// Frees the reserved amount first when the deal was backed by withheld funds, then books the
	/// fee. A non-null payee receives the fee and is also charged an agent fee on the same amount.
	/// </summary>
	public void PayTransferFee(Club payee, int amount, bool usingWitheldFunds = false)
	{
		if (usingWitheldFunds)
		{
			ReleaseWitheldTransferFunds(amount);
		}
		_twTransferCosts += amount;
		if (payee != null)
		{
			payee._financeController.ReceiveTransferFee(amount);
			payee._financeController.PayAgentFee(amount);
		}
	}

	/// <summary>
	/// Agent rate defaults to 10%; when the current user has an agent (anything other than -1),
	/// Utils.GetAgentFee gives the rate, and this applies whichever club owns the controller.
	/// Example: wage 1,000 for 3 years is 156,000, so the fee is 15,600 at 10%.
	/// </summary>
	public int GetAgentFee(int wage, int term)
	{
		float num = 0.1f;
		int agent = DataManager.Instance.CurrentUser.GetAgent();
		if (agent != -1)
		{
			num = Utils.GetAgentFee(agent);
		}
		return (int)((float)(wage * 52 * term) * num);
	}

	/// <summary>
	/// Same rate rule applied to a lump sum; for example, 10% of a 500,000 transfer fee is 50,000.
	/// </summary>
	public int GetAgentFee(int amount)
	{
		float num = 0.1f;
		int agent = DataManager.Instance.CurrentUser.GetAgent();
		if (agent != -1)
		{
			num = Utils.GetAgentFee(agent);
		}
		return (int)((float)amount * num);
	}

	public void PayAgentFee(int wage, int term)
	{
		_twAgentCosts += GetAgentFee(wage, term);
	}

	public void PayAgentFee(int amount)
	{
		_twAgentCosts += GetAgentFee(amount);
	}

	/// <summary>
	/// The fee is 10% of the whole contract's wages when the player comes from another club,
	/// otherwise 5%; for example, 2,000 a week for 2 years is 208,000, giving 20,800 or 10,400.
	/// </summary>
	public int GetSigningOnFee(int wage, int term, bool signingFromAnotherClub)
	{
		if (signingFromAnotherClub)
		{
			return (int)((float)(wage * 52 * term) * 0.1f);
		}
		return (int)((float)(wage * 52 * term) * 0.05f);
	}

	public void PaySigningOnFee(int wage, int term, bool signingFromAnotherClub)
	{
		_twTransferCosts += GetSigningOnFee(wage, term, signingFromAnotherClub);
	}

	/// <summary>
	/// Besides booking income, reinvests part of the fee in the transfer budget at 1.25 − 0.25 ×
	/// health: health 1 keeps 100%, 3 keeps 50%, 5 keeps nothing, and the initial 0 gives 125%. For
	/// example, 1,000,000 at health 2 adds 750,000.
	/// </summary>
	public void ReceiveTransferFee(int amount)
	{
		_twTransferFeesIncome += amount;
		TransferBudget += (int)((float)amount * (1.25f - 0.25f * (float)(int)FinancialHealth));
	}

	public void ReceiveFunds(int amount)
	{
		_twOtherIncome += amount;
	}

	public void RecieveSponshordhipBonus(int amount)
	{
		_twSponsorshipIncome += amount;
	}

	public void WitholdTransferFunds(int amount)
	{
		_witheldTransfer += amount;
	}

	/// <summary>
	/// Floors at 0 so over-release cannot make reserved funds negative.
	/// </summary>
	public void ReleaseWitheldTransferFunds(int amount)
	{
		_witheldTransfer -= amount;
		if (_witheldTransfer < 0)
		{
			_witheldTransfer = 0;
		}
	}

	/// <summary>
	/// Fines collected this week are subtracted from next rollover's wage cost, then reset to 0.
	/// </summary>
	public void FinePlayer(int fineAmount)
	{
		_lwWageFines += fineAmount;
	}

	/// <summary>
	/// Balance scale used for health bands and board actions; for example, a fanbase of 40,000
	/// gives 800,000 at financial tier 1 and 200,000 at any other tier.
	/// </summary>
	public int GetThreshold()
	{
		if (_parentClub.GetFinancialTier() == 1)
		{
			return _parentClub.Fanbase * 20;
		}
		return _parentClub.Fanbase * 5;
	}

	/// <summary>
	/// With a threshold of 200,000: a balance of 500,000 gives 1, 300,000 gives 2, 0 gives 3,
	/// −300,000 gives 4 and −500,000 gives 5. All comparisons are strict, so a balance exactly at
	/// ±threshold or ±2×threshold matches no band and returns 5.
	/// </summary>
	public sbyte GetCurrentFinancialHealth()
	{
		int threshold = GetThreshold();
		if (Balance > threshold * 2)
		{
			return 1;
		}
		if (Balance > threshold && Balance < threshold * 2)
		{
			return 2;
		}
		if (Balance < threshold && Balance > -threshold)
		{
			return 3;
		}
		if (Balance < -threshold && Balance > -threshold * 2)
		{
			return 4;
		}
		return 5;
	}

	/// <summary>
	/// A lower number is better, so for the user's club an improvement raises the user's reputation
	/// by 1 and a decline lowers it by 1.
	/// </summary>
	public void AdjustFinancialHealth()
	{
		sbyte financialHealth = FinancialHealth;
		FinancialHealth = GetCurrentFinancialHealth();
		if (_parentClub == GameController.Instance.GetMyClub())
		{
			if (financialHealth > FinancialHealth)
			{
				DataManager.Instance.CurrentUser.AdjustReputation(1f, true);
			}
			else if (financialHealth < FinancialHealth)
			{
				DataManager.Instance.CurrentUser.AdjustReputation(-1f, true);
			}
		}
	}

	/// <summary>
	/// Staff wages plus every squad player's wage, and optionally wages of players out on loan.
	/// </summary>
	public int GetTotalWageBill(bool includeLoanees = false)
	{
		int num = _parentClub._staffController.GetTotalStaffWage();
		List<Player> players = _parentClub._squadController.GetPlayers();
		for (int i = 0; i < players.Count; i++)
		{
			num += players[i].Wage;
		}
		if (includeLoanees)
		{
			num += _loanedOutWages;
		}
		return num;
	}

	public int GetTotalPlayerWageBill(bool includeLoanees = false)
	{
		int num = 0;
		List<Player> players = _parentClub._squadController.GetPlayers();
		for (int i = 0; i < players.Count; i++)
		{
			num += players[i].Wage;
		}
		if (includeLoanees)
		{
			num += _loanedOutWages;
		}
		return num;
	}

	/// <summary>
	/// Averages only players whose wage is above zero, so unpaid squad members do not pull the
	/// figure down.
	/// </summary>
	public int GetAveragePlayerWageBill()
	{
		float num = 0f;
		int num2 = 0;
		List<Player> players = _parentClub._squadController.GetPlayers();
		for (int i = 0; i < players.Count; i++)
		{
			if (players[i].Wage > 0)
			{
				num += (float)players[i].Wage;
				num2++;
			}
		}
		return (int)(num / (float)num2);
	}

	public void PayEndOfSeasonRewardBonus()
	{
		_payHitSeasonTargetBonus = true;
	}

	/// <summary>
	/// Zero awards are skipped; any other amount, including a negative one, is added to this week's
	/// competition income.
	/// </summary>
	public void GrantAwardMoney(int amount)
	{
		if (amount != 0)
		{
			_twCompetitionIncome += amount;
		}
	}

	/// <summary>
	/// Above 2.5× threshold the board spends 30–50% of the threshold as development costs, which
	/// are booked as this week's costs and also cut the remaining transfer budget. Below −2.5×
	/// threshold it puts the same range straight into Balance. For example, with a threshold of
	/// 200,000 and a balance of 600,000, between 60,000 and 100,000 is spent. Only the user's club
	/// gets a mail.
	/// </summary>
	public void ProcessEndOfSeasonCosts()
	{
		if ((float)Balance > (float)GetThreshold() * 2.5f)
		{
			int num = (int)((float)GetThreshold() * UnityEngine.Random.Range(0.3f, 0.5f));
			SpendDevFunds(num);
			if (_parentClub != null && _parentClub == GameController.Instance.GetMyClub())
			{
				MailManager.AddMail(Mail.MailType.UnexpectedCosts, ScriptLocalization.The_Board, 14, 0, -1, null, null, _parentClub, num);
			}
		}
		else if ((float)Balance < (float)(-GetThreshold()) * 2.5f)
		{
			int num2 = (int)((float)GetThreshold() * UnityEngine.Random.Range(0.3f, 0.5f));
			UpdateBalance(num2);
			if (_parentClub != null && _parentClub == GameController.Instance.GetMyClub())
			{
				MailManager.AddMail(Mail.MailType.InjectedFunds, ScriptLocalization.The_Board, 7, 0, -1, null, null, _parentClub, num2);
			}
		}
	}

	/// <summary>
	/// Takes 20% of the season's net result with the sign flipped, rounded with
	/// Utils.RoundToIncrement in steps of 25: a 1,000,000 profit charges 200,000, while a loss
	/// gives a positive rebate. It reads the _net totals, so it has to run before CalculateBudgets
	/// clears them.
	/// </summary>
	public void ProcessTax()
	{
		int num = (int)Utils.RoundToIncrement((float)(-GetAnnualNet()) * 0.2f, 25f);
		UpdateBalance(num);
		if (num != 0 && _parentClub == GameController.Instance.GetMyClub())
		{
			if (num > 0)
			{
				MailManager.AddMail(Mail.MailType.AnnualTaxRebate, ScriptLocalization.The_Board, 7, 0, -2, null, null, null, num, null, Balance);
			}
			else
			{
				MailManager.AddMail(Mail.MailType.AnnualTaxPaid, ScriptLocalization.The_Board, 7, 0, -2, null, null, null, num, null, Balance);
			}
		}
	}

	/// <summary>
	/// 18 plus the fanbase in units of 50,000, truncated; for example, a fanbase of 100,000 gives
	/// 20.
	/// </summary>
	public static int GetBaseVenueTicketPrice(Club ground)
	{
		return (int)(18f + ground.Fanbase / 50000f);
	}

	/// <summary>
	/// Only the user's own club uses the chosen gate price setting; every other ground charges the
	/// base price.
	/// </summary>
	public static int GetHomeVenueTicketPrice(Club ground)
	{
		if (ground.ClubID == DataManager.Instance.CurrentUser.club)
		{
			return (int)GetActualTicketPrice((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice);
		}
		return GetBaseVenueTicketPrice(ground);
	}

	/// <summary>
	/// The enum's integer value is read as a percentage of the user's club base price, so a value
	/// of 120 would give 1.2 × base.
	/// </summary>
	public static float GetActualTicketPrice(User.GatePriceEnum forGatePrice)
	{
		float baseVenueTicketPrice = GetBaseVenueTicketPrice(GameController.Instance.GetMyClub());
		float num = (int)forGatePrice;
		num /= 100f;
		return baseVenueTicketPrice * num;
	}

	/// <summary>
	/// Neutral games start from 30 plus the two fanbases combined, in units of 50,000; for example,
	/// 150,000 and 50,000 give 34.
	/// </summary>
	public static int GetNeutralVenueTicketPrice(Club _homeTeam, Club _awayTeam)
	{
		return (int)(30f + (_homeTeam.Fanbase + _awayTeam.Fanbase) / 50000f);
	}

	/// <summary>
	/// Competitions whose ID is longer than three characters first pay a prematch award and get
	/// their revenue type from CompetitionManager; every other fixture uses type 0.
	/// </summary>
	public void AddFixtureRevenue(Fixture f)
	{
		int num = 0;
		if (f.CompetitionID.Length > 3)
		{
			GrantAwardMoney(CompetitionManager.GetPrematchAward(f));
			num = CompetitionManager.GetRevenueType(f);
		}
		int num2 = 0;
		int attendance = f.GetAttendance(false);
		switch (num)
		{
		// Type 0 pays only the home club, 45% of ticket price × attendance; for example, 20 ×
		// 30,000 × 0.45 is 270,000. Merchandise is attendance × 1.1 × facilities level ×
		// commercial level.
		case 0:
			if (f._homeTeam == _parentClub)
			{
				num2 = GetHomeVenueTicketPrice(_parentClub);
				_twGateIncome += (int)((float)num2 * (float)attendance * 0.45f);
				_twMerchIncome += (int)((float)attendance * 1.1f * (float)_parentClub.FacilitiesLevel * _parentClub._staffController.GetCommercialLevel());
				_homeGateReceiptsCollected++;
			}
			break;
		// Type 1 is credited to whichever club this controller belongs to, at the home ground's
		// price: half of the 45% gate, plus merchandise at a 0.55 rate based on the home team's
		// facilities. It is counted as an away receipt.
		case 1:
			num2 = GetHomeVenueTicketPrice(f._homeTeam);
			_twGateIncome += (int)((float)num2 * (float)attendance * 0.45f) / 2;
			_twMerchIncome += (int)((float)attendance * 0.55 * (float)f._homeTeam.FacilitiesLevel * f._homeTeam._staffController.GetCommercialLevel());
			_awayGateReceiptsCollected++;
			break;
		// Type 2 splits a neutral-venue gate the same way and is counted separately, so
		// GetGateReceiptsPerGame covers all three kinds of fixture.
		case 2:
			num2 = GetNeutralVenueTicketPrice(f._homeTeam, f._awayTeam);
			_twGateIncome += (int)((float)num2 * (float)attendance * 0.45f) / 2;
			_twMerchIncome += (int)((float)attendance * 0.55 * (float)f._homeTeam.FacilitiesLevel * f._homeTeam._staffController.GetCommercialLevel());
			_neutralGateReceiptsCollected++;
			break;
		}
		// A type-0 away fixture leaves the price at 0, so it adds nothing here and no receipt
		// count.
		_seasonTotalTicketPrice += num2;
	}

	public void SpendDevFunds(int amount)
	{
		_twDevCosts += amount;
	}

	public void AddMatchReward()
	{
	}

	/// <summary>
	/// Stored as an annual figure; weekly rollovers book 1/52 of it as other income.
	/// </summary>
	public void SetSupplementaryPayment(int amount)
	{
		_supplementaryMoney = amount;
	}

	/// <summary>
	/// Fanbase divided by financial tier, × facilities × 5 × commercial level, spread over 52
	/// weeks; for example, 52,000 at tier 2 with facilities 2 and level 1.0 gives 26,000 × 10 / 52
	/// = 5,000.
	/// </summary>
	public int GetWeeklyCommercialIncome()
	{
		return (int)((float)_parentClub.Fanbase / (float)_parentClub.GetFinancialTier() * (_parentClub.FacilitiesLevel * 5f) * _parentClub._staffController.GetCommercialLevel() / 52f);
	}

	/// <summary>
	/// Weekly rollover. Income figures are finalised first, then wage and running costs (some
	/// depend on this week's income), then the this-week costs are rolled, and only after every _lw
	/// field is set is Balance moved by the week's net.
	/// </summary>
	public void UpdateWeeklyFinances()
	{
		// Commercial and TV income are worked out from formulas each week rather than accumulated.
		_lwCommercialIncome = GetWeeklyCommercialIncome();
		_lwTVIncome = (int)(_tvMoney / 52f);
		// The user's club earns the weekly total of its signed regular sponsorships; other clubs
		// earn the base amount. Naming rights and advertising are absent from both, since they
		// arrive as lump-sum bonuses.
		if (_parentClub == GameController.Instance.GetMyClub())
		{
			_twSponsorshipIncome += GetSponsorshipRevenue(SponsorshipType.max, false);
		}
		else
		{
			_twSponsorshipIncome += GetBaseSponsorshipAmount(SponsorshipType.max, false);
		}
		_lwGateIncome = _twGateIncome;
		_lwMerchIncome = _twMerchIncome;
		_lwTransferFeesIncome = _twTransferFeesIncome;
		// Other income also carries a weekly 1/52 share of the supplementary money.
		_lwOtherIncome = _twOtherIncome + (int)(_supplementaryMoney / 52f);
		_lwCompetitionIncome = _twCompetitionIncome;
		_lwSponsorshipIncome = _twSponsorshipIncome;
		_netCompetitionIncome += _lwCompetitionIncome;
		_netCommercialIncome += _lwCommercialIncome;
		_netTVIncome += _lwTVIncome;
		_netSponsorshipIncome += _lwSponsorshipIncome;
		_netGateIncome += _lwGateIncome;
		_netMerchIncome += _lwMerchIncome;
		_netTransferFeesIncome += _lwTransferFeesIncome;
		_netOtherIncome += _lwOtherIncome;
		_netHomeGateReceiptsCollected += _homeGateReceiptsCollected;
		_netAwayGateReceiptsCollected += _awayGateReceiptsCollected;
		_netNeutralGateReceiptsCollected += _neutralGateReceiptsCollected;
		_netSeasonTotalTicketPrice += _seasonTotalTicketPrice;
		// The this-week accumulators are zeroed only after their values have reached both the _lw
		// and _net fields.
		_twCompetitionIncome = 0;
		_twGateIncome = 0;
		_twMerchIncome = 0;
		_twTransferFeesIncome = 0;
		_twOtherIncome = 0;
		_homeGateReceiptsCollected = 0;
		_awayGateReceiptsCollected = 0;
		_neutralGateReceiptsCollected = 0;
		_seasonTotalTicketPrice = 0;
		_twSponsorshipIncome = 0;
		// The wage bill, including loanees, is charged at its current value, less the fines
		// collected since the last rollover.
		_lwWageCosts = GetTotalWageBill(true) - _lwWageFines;
		// A one-off bonus of the annual wage bill times the user's bonus rate; for example, a
		// 100,000 weekly bill at 0.1 adds 5,200,000 × 0.1 = 520,000. The flag is cleared either
		// way.
		if (_payHitSeasonTargetBonus)
		{
			if (DataManager.Instance.CurrentUser.hittingTargetBonus != 0f)
			{
				_lwWageCosts += (int)((float)GetTotalWageBill(true) * 52f * DataManager.Instance.CurrentUser.hittingTargetBonus);
			}
			_payHitSeasonTargetBonus = false;
		}
		// One tenth of the weekly base budget, plus the weekly headroom clamped to ±that tenth, so
		// the figure runs from 0 to twice the tenth. For example, with 5,200,000 the tenth is
		// 10,000: headroom of 30,000 gives 20,000, and an overspend of 50,000 gives 0.
		int num = WageBudget / 52 / 10;
		_lwOtherWageCosts = WageBudget / 52 / 10 + Mathf.Clamp(GetRemainingWageBudget(true), -num, num);
		// Operating costs are this week's income divided by 2 + 4 × health: /6 at health 1, /22 at
		// health 5, and /2 while health is still 0.
		int num2 = 2 + FinancialHealth * 4;
		_lwOperatingCosts = GetLastWeekIncome() / num2;
		// Capacity × stadium tier × 20 per year, spread weekly and scaled by how full the ground
		// would be, capped at 1; for example, a full 26,000-seat tier-2 stadium costs 20,000 a
		// week.
		int capacity = _parentClub.GetCapacity(false);
		_lwStadCosts = (int)((float)(capacity * _parentClub.GetStadiumTier() * 20) / 52f * Mathf.Min(1f, _parentClub.Fanbase * _parentClub.FanDesire / capacity));
		_lwCommercialCosts = (int)((float)GetWeeklyCommercialIncome() * 0.25f);
		// Integer fanbase steps × (level + 2); for example, a 50,000 fanbase with training level 3
		// gives 100 × 5 = 500, and academy level 3 gives 200 × 5 = 1,000.
		_lwTrainingCosts = _parentClub.Fanbase / 500 * (_parentClub.TrainingLevel + 2);
		_lwAcademyCosts = _parentClub.Fanbase / 250 * (_parentClub.YouthLevel + 2);
		_lwAgentCosts = _twAgentCosts;
		_lwTransferCosts = _twTransferCosts;
		_lwDevCosts = _twDevCosts;
		_netAgentCosts += _lwAgentCosts;
		_netTransferCosts += _lwTransferCosts;
		_netDevCosts += _lwDevCosts;
		_netWageCosts += _lwWageCosts;
		_netOtherWageCosts += _lwOtherWageCosts;
		_netOperatingCosts += _lwOperatingCosts;
		_netStadCosts += _lwStadCosts;
		_netCommercialCosts += _lwCommercialCosts;
		_netTrainingCosts += _lwTrainingCosts;
		_netAcademyCosts += _lwAcademyCosts;
		_twAgentCosts = 0;
		_twTransferCosts = 0;
		_twDevCosts = 0;
		_lwWageFines = 0;
		// Applied only after every last-week income and cost field is set, because it sums all of
		// them.
		UpdateBalance(GetLastWeekNet());
		// Revenue achievements for the user's club are checked against season income at three
		// sizes: over 1 million, 100 million and 1 billion.
		if (_parentClub == GameController.Instance.GetMyClub() && GetAnnualIncome() > 1000000)
		{
			AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Achieve1MilRevenue);
		}
		if (_parentClub == GameController.Instance.GetMyClub() && GetAnnualIncome() > 100000000)
		{
			AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Achieve100MilRevenue);
		}
		if (_parentClub == GameController.Instance.GetMyClub() && GetAnnualIncome() > 1000000000)
		{
			AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Achieve1BilRevenue);
		}
		if (FinancesUpdated != null)
		{
			FinancesUpdated();
		}
	}

	/// <summary>
	/// The clamp keeps Balance within ±999,999,999 however large the amount.
	/// </summary>
	public void UpdateBalance(int amount)
	{
		Balance += amount;
		Balance = Mathf.Clamp(Balance, -999999999, 999999999);
	}

	public int GetAnnualNet()
	{
		return GetAnnualIncome() - GetAnnualOutgoings();
	}

	/// <summary>
	/// Transfer, agent and development spending are outgoings too, so they reduce Balance at the
	/// weekly rollover on top of reducing the remaining transfer budget.
	/// </summary>
	public int GetAnnualOutgoings()
	{
		return _netAgentCosts + _netTransferCosts + _netDevCosts + _netWageCosts + _netOtherWageCosts + _netOperatingCosts + _netStadCosts + _netCommercialCosts + _netTrainingCosts + _netAcademyCosts;
	}

	public int GetAnnualIncome()
	{
		return _netCompetitionIncome + _netCommercialIncome + _netMerchIncome + _netSponsorshipIncome + _netTVIncome + _netGateIncome + _netTransferFeesIncome + _netOtherIncome;
	}

	public int GetLastWeekNet()
	{
		return GetLastWeekIncome() - GetLastWeekOutgoings();
	}

	public int GetLastWeekOutgoings()
	{
		return _lwAgentCosts + _lwTransferCosts + _lwDevCosts + _lwWageCosts + _lwOtherWageCosts + _lwOperatingCosts + _lwStadCosts + _lwCommercialCosts + _lwTrainingCosts + _lwAcademyCosts;
	}

	public int GetLastWeekIncome()
	{
		return _lwCompetitionIncome + _lwCommercialIncome + _lwMerchIncome + _lwSponsorshipIncome + _lwTVIncome + _lwGateIncome + _lwTransferFeesIncome + _lwOtherIncome;
	}

	/// <summary>
	/// Averages over all fixtures credited this season, of every venue type; returns 0 before any
	/// fixture has been credited.
	/// </summary>
	public float GetGateReceiptsPerGame()
	{
		if (_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected == 0)
		{
			return 0f;
		}
		return (float)_netGateIncome / (float)(_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected);
	}

	public float GetMerchRevenuePerGame()
	{
		if (_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected == 0)
		{
			return 0f;
		}
		return (float)_netMerchIncome / (float)(_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected);
	}

	public float GetAverageTicketPrice()
	{
		if (_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected == 0)
		{
			return 0f;
		}
		return (float)_netSeasonTotalTicketPrice / (float)(_netHomeGateReceiptsCollected + _netAwayGateReceiptsCollected + _netNeutralGateReceiptsCollected);
	}

	/// <summary>
	/// The argument is a multiplier applied to the base budget, not the running total: 1.2 on
	/// 5,200,000 adds 1,040,000, and calling it twice adds that amount twice without compounding.
	/// </summary>
	public void AdjustWageBudget(float percent)
	{
		_netWageChanges += (int)((float)WageBudget * (percent - 1f));
	}

	/// <summary>
	/// Without the override, any amount at or above the remaining transfer budget is ignored
	/// silently, with no partial move.
	/// </summary>
	public void TransferToWageBudget(int amount, bool ignoreBudgetLimit = false)
	{
		if (!ignoreBudgetLimit && amount >= GetRemainingTransferBudget(true))
		{
			return;
		}
		TransferBudget -= amount;
		_netWageChanges += amount;
	}

	/// <summary>
	/// Runs without a limit check on either budget.
	/// </summary>
	public void WageToTransferBudget(int amount)
	{
		_netWageChanges -= amount;
		TransferBudget += amount;
	}

	/// <summary>
	/// Season reset. It snapshots last year's figures, zeroes every tally along with wage changes
	/// and reserved transfer funds, lowers the supplementary money, then rebuilds the budgets.
	/// _tvMoney must be recomputed before the wage and transfer budgets because both formulas read
	/// it, and they also use the current FinancialHealth.
	/// </summary>
	public void CalculateBudgets()
	{
		// Records the annual TV amount set at the start of the season, not the sum actually booked
		// week by week.
		_lastYearsTVRevenue = (int)_tvMoney;
		_lastYearsSponsorshipRevenue = _netSponsorshipIncome;
		_lastYearsGateReceipts = _netGateIncome;
		_lastYearsMerchandiseRevenue = _netMerchIncome;
		_lastYearsCommercialSalesRevenue = _netCommercialIncome;
		_lastYearsCompetitionIncome = _netCompetitionIncome;
		_lastYearsRevenue = GetAnnualIncome();
		_lwCompetitionIncome = 0;
		_lwCommercialIncome = 0;
		_lwMerchIncome = 0;
		_lwSponsorshipIncome = 0;
		_lwTVIncome = 0;
		_lwGateIncome = 0;
		_lwTransferFeesIncome = 0;
		_lwOtherIncome = 0;
		_twMerchIncome = 0;
		_twGateIncome = 0;
		_twCompetitionIncome = 0;
		_twTransferFeesIncome = 0;
		_twOtherIncome = 0;
		_netCompetitionIncome = 0;
		_netCommercialIncome = 0;
		_netMerchIncome = 0;
		_netSponsorshipIncome = 0;
		_netTVIncome = 0;
		_netGateIncome = 0;
		_netTransferFeesIncome = 0;
		_netOtherIncome = 0;
		_lwDevCosts = 0;
		_lwAgentCosts = 0;
		_lwTransferCosts = 0;
		_lwWageCosts = 0;
		_lwOtherWageCosts = 0;
		_lwOperatingCosts = 0;
		_lwStadCosts = 0;
		_lwCommercialCosts = 0;
		_lwTrainingCosts = 0;
		_lwAcademyCosts = 0;
		_twDevCosts = 0;
		_twAgentCosts = 0;
		_twTransferCosts = 0;
		_netAgentCosts = 0;
		_netDevCosts = 0;
		_netTransferCosts = 0;
		_netWageCosts = 0;
		_netOtherWageCosts = 0;
		_netOperatingCosts = 0;
		_netStadCosts = 0;
		_netCommercialCosts = 0;
		_netTrainingCosts = 0;
		_netAcademyCosts = 0;
		_homeGateReceiptsCollected = 0;
		_awayGateReceiptsCollected = 0;
		_neutralGateReceiptsCollected = 0;
		_seasonTotalTicketPrice = 0;
		_netHomeGateReceiptsCollected = 0;
		_netAwayGateReceiptsCollected = 0;
		_netNeutralGateReceiptsCollected = 0;
		_netSeasonTotalTicketPrice = 0;
		_netWageChanges = 0;
		_witheldTransfer = 0;
		// Supplementary money falls by 12,000,000 each season and never goes below 0; for example,
		// 20,000,000 becomes 8,000,000, then 0.
		if (_supplementaryMoney > 0f)
		{
			_supplementaryMoney -= 12000000f;
		}
		if (_supplementaryMoney < 0f)
		{
			_supplementaryMoney = 0f;
		}
		// Expected finish scales both budgets from 1.0 to 1.25 through GetExpectationsModifier.
		float expMod = GetExpectationsModifier(_parentClub.GetExpectedFinish());
		_tvMoney = GetTVMoney();
		_tvMoney = (int)Utils.RoundToSignificantFigure(_tvMoney);
		WageBudget = GetWageBudget(expMod);
		// Rounding is done on the weekly figure and multiplied back, so the annual budget divides
		// exactly by 52 and GetWeeklyWageBudget loses nothing to truncation.
		WageBudget /= 52;
		WageBudget = (int)Utils.RoundToSignificantFigure(WageBudget);
		WageBudget *= 52;
		TransferBudget = GetTransferBudget(expMod);
		TransferBudget = (int)Utils.RoundToSignificantFigure(TransferBudget);
		// Taken after rounding, so later investments are based on the same figure the season
		// started with.
		InitialTransferBudget = TransferBudget;
	}

	/// <summary>
	/// Rating gap to the user's club is clamped to −22..25, giving a share of 0.06 + gap × 0.0025
	/// (0.005 to 0.1225) of the user's weekly base budget, times the position modifier. For
	/// example, a gap of 10 on a 5,200,000 budget gives 100,000 × 0.085 = 8,500 before the position
	/// modifier.
	/// </summary>
	public static int GetBoardRecommendWageForStaff(Staff staff)
	{
		Club myClub = GameController.Instance.GetMyClub();
		int num = staff.Rating - myClub.GetClubRating();
		num = Mathf.Clamp(num, -22, 25);
		return (int)((float)myClub._financeController.WageBudget * (0.06f + (float)num * 0.0025f) / 52f * Staff.GetWageModifier(staff.Position));
	}

	/// <summary>
	/// GetWageBudget multiplies the fanbase by this and by 52, so tier 1 allows 0.7 per fan per
	/// week; financial tiers outside 1–8 give 0.
	/// </summary>
	public static float GetWageModifier(int tier)
	{
		switch (tier)
		{
		case 1:
			return 0.7f;
		case 2:
			return 0.25f;
		case 3:
			return 0.16f;
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			return 0.12f;
		default:
			return 0f;
		}
	}

	/// <summary>
	/// Applied to the combined fanbase of a whole league in GetTVMoney; tiers outside 1–8 give 0.
	/// </summary>
	public static float GetTVModifier(int tier)
	{
		switch (tier)
		{
		case 1:
			return 1.5f;
		case 2:
			return 0.15f;
		case 3:
			return 0.1f;
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			return 0.08f;
		default:
			return 0f;
		}
	}

	/// <summary>
	/// Fanbase multiplier for the transfer budget: 15 at tier 1, 1.8 at tier 2, and 1 for every
	/// other tier.
	/// </summary>
	public static float GetTransferModifier(int tier)
	{
		switch (tier)
		{
		case 1:
			return 15f;
		case 2:
			return 1.8f;
		default:
			return 1f;
		}
	}

	/// <summary>
	/// Higher expectations bring bigger budgets: 1.25 for promotion or title, down to 1.0 for any
	/// finish not listed.
	/// </summary>
	public static float GetExpectationsModifier(ExpectedFinish ef)
	{
		if (ef == ExpectedFinish.Promotion || ef == ExpectedFinish.Title)
		{
			return 1.25f;
		}
		if (ef == ExpectedFinish.Playoffs || ef == ExpectedFinish.TopFour)
		{
			return 1.2f;
		}
		if (ef == ExpectedFinish.UpperMid || ef == ExpectedFinish.QualifyEuropa)
		{
			return 1.15f;
		}
		if (ef == ExpectedFinish.MidTable)
		{
			return 1.1f;
		}
		if (ef == ExpectedFinish.LowerMid)
		{
			return 1.05f;
		}
		return 1f;
	}

	/// <summary>
	/// A lower health number gives larger budgets; for example, transfer budgets run from 1.5× at
	/// health 1 to 0.1× at 5. Health values outside 1–5 and the Development type fall through to 1.
	/// </summary>
	public static float GetFinancialHealthModifier(FinancialHealthMod type, int tier)
	{
		switch (type)
		{
		case FinancialHealthMod.Wage:
			switch (tier)
			{
			case 1:
				return 1.2f;
			case 2:
				return 1.1f;
			case 3:
				return 1f;
			case 4:
				return 0.9f;
			case 5:
				return 0.75f;
			}
			break;
		case FinancialHealthMod.Transfer:
			switch (tier)
			{
			case 1:
				return 1.5f;
			case 2:
				return 1.2f;
			case 3:
				return 1f;
			case 4:
				return 0.25f;
			case 5:
				return 0.1f;
			}
			break;
		case FinancialHealthMod.TransferReinvest:
			switch (tier)
			{
			case 1:
				return 1f;
			case 2:
				return 0.75f;
			case 3:
				return 0.5f;
			case 4:
				return 0.25f;
			case 5:
				return 0f;
			}
			break;
		}
		return 1f;
	}

	/// <summary>
	/// Returns null for a health value outside 1–5, including the initial 0.
	/// </summary>
	public string GetFinancialHealthString()
	{
		switch (FinancialHealth)
		{
		case 1:
			return ScriptLocalization.HealthVerygood;
		case 2:
			return ScriptLocalization.HealthGood;
		case 3:
			return ScriptLocalization.HealthOkay;
		case 4:
			return ScriptLocalization.HealthWeak;
		case 5:
			return ScriptLocalization.HealthVeryPoor;
		default:
			return null;
		}
	}

	/// <summary>
	/// The transfer increase is added both to cash and to the allowance; the wage increase goes
	/// only into in-season wage changes, with no cash.
	/// </summary>
	public void NewBoardInvestment(int transferBudgetIncrease, int wageBudgetIncrease)
	{
		UpdateBalance(transferBudgetIncrease);
		TransferBudget += transferBudgetIncrease;
		_netWageChanges += wageBudgetIncrease;
	}

	/// <summary>
	/// Cuts the wage budget by up to 20% of its base, but only out of headroom: compares the wages
	/// due for the rest of the season with what is left of the annual budget. For example, base
	/// 5,200,000 gives a cut of 1,040,000; with 2,000,000 left and 1,500,000 due, only 500,000 is
	/// cut, and with nothing spare nothing is. It then spends the threshold as development costs
	/// and removes half the initial transfer budget, or whatever remains if less. It returns the
	/// threshold.
	/// </summary>
	public int NewBoardInvestmentReduction()
	{
		int num = (int)((float)GetInitialWageBudget() * 0.2f);
		int num2 = GetTotalWageBill(true) * DateManager.GetWeeksUntilEndOfSeason();
		int num3 = GetTotalWageBudget() - _netWageCosts;
		if (num2 < num3)
		{
			if (num2 <= num3 - num)
			{
				_netWageChanges -= num;
			}
			else
			{
				num = num3 - num2;
				_netWageChanges -= num;
			}
		}
		int threshold = GetThreshold();
		SpendDevFunds(threshold);
		int num4 = 0;
		// Checked after the development spend, which has already lowered the remaining transfer
		// budget.
		if (GetRemainingTransferBudget(true) > 0)
		{
			num4 = InitialTransferBudget / 2;
			if (num4 <= GetRemainingTransferBudget(true))
			{
				TransferBudget -= num4;
			}
			else
			{
				num4 = GetRemainingTransferBudget(true);
				TransferBudget -= num4;
			}
		}
		return threshold;
	}

	/// <summary>
	/// Applies an investment to this club. Fund-based types add the same amount to Balance and
	/// TransferBudget; wage-based types raise the wage budget through AdjustWageBudget and add the
	/// same sum to Balance as cash.
	/// </summary>
	public void ClubInvestment(InvestmentType type)
	{
		switch (type)
		{
		case InvestmentType.Billionaire:
		{
			int num = 0;
			// Integer division happens before multiplying, so an initial budget of 10,000,003 at
			// tier 1 gives 2,500,000 × 2 = 5,000,000. Tier 2 gets about the full budget, lower
			// tiers twice it.
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				num = InitialTransferBudget / 4 * 2;
				break;
			case 2:
				num = InitialTransferBudget / 4 * 4;
				break;
			default:
				num = InitialTransferBudget * 2;
				break;
			}
			int num2 = (int)((float)WageBudget * 0.2f);
			UpdateBalance(num);
			TransferBudget += num;
			AdjustWageBudget(1.2f);
			UpdateBalance(num2);
			if (_parentClub == GameController.Instance.GetMyClub())
			{
				// The no-deal message is shown when the user's rating is at least 12 below the
				// club's; the money has already been applied either way.
				if (DataManager.Instance.CurrentUser.GetRating() <= _parentClub.GetClubRating() - 12)
				{
					PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.BillionaireInvestmentNoDeal, null, ScriptLocalization.ButtonOkay, 1, num2 + num, (int)((float)num2 / 52f), num, false);
				}
				else
				{
					PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.BillionaireInvestment, null, ScriptLocalization.ButtonOkay, 1, num2 + num, (int)((float)num2 / 52f), num, false);
				}
			}
			// Counts every billionaire investment, whichever club it goes to.
			DataManager.Instance.CurrentUser.BillionaireInvestmentsThisSeason++;
			break;
		}
		case InvestmentType.Global:
		{
			int num = 0;
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				// Tier 1 gets 40% and tier 2 gets 75%; dividing first truncates, so 1,234,567 at
				// tier 1 gives 123,456 × 4 = 493,824. Other tiers get 100%.
				num = InitialTransferBudget / 10 * 4;
				break;
			case 2:
				num = InitialTransferBudget / 100 * 75;
				break;
			default:
				num = InitialTransferBudget;
				break;
			}
			UpdateBalance(num);
			TransferBudget += num;
			// Unlike the billionaire message, this ticker is shown for any club passed in.
			PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.GlobalLocalInvestment, null, ScriptLocalization.ButtonOkay, 1, num, -1, -1, false);
			break;
		}
		case InvestmentType.Local:
		{
			int num = 0;
			// Local investment is a quarter of the initial budget at tiers 1 and 2, and half at
			// lower tiers.
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				num = InitialTransferBudget / 4;
				break;
			case 2:
				num = InitialTransferBudget / 4;
				break;
			default:
				num = InitialTransferBudget / 2;
				break;
			}
			UpdateBalance(num);
			TransferBudget += num;
			PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.GlobalLocalInvestment, null, ScriptLocalization.ButtonOkay, 1, num, -1, -1, false);
			break;
		}
		case InvestmentType.Supporters:
		{
			// Supporters raise the wage budget by 20% of its base and add that sum to Balance;
			// Celebrity does the same at 10%.
			int num2 = (int)((float)WageBudget * 0.2f);
			AdjustWageBudget(1.2f);
			UpdateBalance(num2);
			PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.SupportersCelebInvestment, null, ScriptLocalization.ButtonOkay, 1, num2, (int)((float)num2 / 52f), -1, false);
			break;
		}
		case InvestmentType.Celebrity:
		{
			int num2 = (int)((float)WageBudget * 0.1f);
			AdjustWageBudget(1.1f);
			UpdateBalance(num2);
			PanelManager.Instance.ShowTickerTapeMessage(_parentClub, TickerTapeEntry.TickerTapePanelType.SupportersCelebInvestment, null, ScriptLocalization.ButtonOkay, 1, num2, (int)((float)num2 / 52f), -1, false);
			break;
		}
		}
		// Runs for every investment type, including those with no case above.
		if (_parentClub == GameController.Instance.GetMyClub())
		{
			MoraleManager.IncreaseMoraleAfterInvestment(type);
			DataManager.Instance.CurrentUser.ExtendContractAfterInvestment(type);
		}
	}

	/// <summary>
	/// Preview of ClubInvestment's numbers, rounded by Utils.RoundToSignificantFigure. Here wage is
	/// a weekly figure: WageBudget / 260 equals 20% / 52 and / 520 equals 10% / 52; for example,
	/// 5,200,000 gives 20,000 or 10,000.
	/// </summary>
	public void GetInvestmentIncrease(InvestmentType type, out int wage, out int funds)
	{
		wage = 0;
		funds = 0;
		switch (type)
		{
		case InvestmentType.Billionaire:
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				funds = InitialTransferBudget / 4 * 2;
				break;
			case 2:
				funds = InitialTransferBudget / 4 * 4;
				break;
			default:
				funds = InitialTransferBudget * 2;
				break;
			}
			wage = WageBudget / 260;
			break;
		case InvestmentType.Global:
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				funds = InitialTransferBudget / 10 * 4;
				break;
			case 2:
				funds = InitialTransferBudget / 100 * 75;
				break;
			default:
				funds = InitialTransferBudget;
				break;
			}
			break;
		case InvestmentType.Local:
			switch (_parentClub.GetFinancialTier())
			{
			case 1:
				funds = InitialTransferBudget / 4;
				break;
			case 2:
				funds = InitialTransferBudget / 4;
				break;
			default:
				funds = InitialTransferBudget / 2;
				break;
			}
			break;
		case InvestmentType.Supporters:
			wage = WageBudget / 260;
			break;
		case InvestmentType.Celebrity:
			wage = WageBudget / 520;
			break;
		}
		wage = (int)Utils.RoundToSignificantFigure(wage);
		funds = (int)Utils.RoundToSignificantFigure(funds);
	}

	/// <summary>
	/// Stadium tier plus two; for example, tier 3 gives 5 ordinary advertising slots.
	/// </summary>
	public int GetNumStadiumAdvertisingSlots()
	{
		return _parentClub.GetStadiumTier() + 2;
	}

	/// <summary>
	/// For a new season with a commercial manager: 2 × slots plus half the manager's rating gap,
	/// clamped to [slots, 3 × slots]. With 5 slots and a gap of +6 that is 10 + 3 = 13. Without a
	/// manager it returns 0 and leaves the field unchanged. For a renewal: four offers per empty
	/// slot, under the same clamp.
	/// </summary>
	public int RecalculateRemainingAdvertisingOffers(bool renewal = true)
	{
		if (!renewal)
		{
			Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
			float num = 0f;
			if (staffMember != null)
			{
				num = (float)(staffMember.Rating - _parentClub.GetClubRating()) / 2f;
				float num2 = (float)(GetNumStadiumAdvertisingSlots() * 2) + num;
				remainingStadiumAdvertisingOffers = (int)Mathf.Clamp(num2, GetNumStadiumAdvertisingSlots(), GetNumStadiumAdvertisingSlots() * 3);
				return remainingStadiumAdvertisingOffers;
			}
		}
		else
		{
			remainingStadiumAdvertisingOffers = GetStadiumAdvertisingSlotsAvailable() * 4;
			remainingStadiumAdvertisingOffers = Mathf.Clamp(remainingStadiumAdvertisingOffers, GetNumStadiumAdvertisingSlots(), GetNumStadiumAdvertisingSlots() * 3);
			return remainingStadiumAdvertisingOffers;
		}
		return 0;
	}

	public int GetRemaingAdvertisingOffers()
	{
		return remainingStadiumAdvertisingOffers;
	}

	/// <summary>
	/// Never goes below 0.
	/// </summary>
	public void UseAdvertisingOffer()
	{
		if (remainingStadiumAdvertisingOffers > 0)
		{
			remainingStadiumAdvertisingOffers--;
		}
	}

	/// <summary>
	/// Empties every advertising slot, premium ones included, recalculates the ordinary offers and
	/// zeroes the first two premium types. The manager's mail is chosen from offers per slot: above
	/// 2.3 great, above 1.4 good, otherwise bad; 13 offers over 5 slots gives 2.6. A signed
	/// naming-rights deal then credits its yearly share as a bonus.
	/// </summary>
	public void StartSeasonSponsorship()
	{
		ClearAllAdvertiseringSlots();
		Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
		if (staffMember != null)
		{
			float num = RecalculateRemainingAdvertisingOffers(false);
			float num2;
			for (int i = 0; i < 2; i++)
			{
				SetRemainingAdvertisingOffers((PremiumAdvertisingType)i, 0);
			}
			num2 = num / (float)GetNumStadiumAdvertisingSlots();
			if (num2 > 2.3f)
			{
				MailManager.AddMail(Mail.MailType.AdvertisingEmailGreat, staffMember.Name, 7, 0, -1);
			}
			else if (num2 > 1.4f)
			{
				MailManager.AddMail(Mail.MailType.AdvertisingEmailGood, staffMember.Name, 7, 0, -1);
			}
			else
			{
				MailManager.AddMail(Mail.MailType.AdvertisingEmailBad, staffMember.Name, 7, 0, -1);
			}
		}
		if (GetSponsor(SponsorshipType.NamingRights) != -1)
		{
			RecieveSponshordhipBonus(GetSponsorshipRevenue(SponsorshipType.NamingRights, true));
		}
	}

	/// <summary>
	/// Needs a commercial manager. Each call can send an ordinary offer, then at most one premium
	/// offer (which ends the call), then a naming-rights offer. Each one requires a vacancy, offers
	/// left and no pending mail of its kind, and passes with an 11-in-100 chance, since
	/// Random.Range with ints excludes its upper bound.
	/// </summary>
	public void UpdateStadiumAdvertoserEmails()
	{
		Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
		if (staffMember == null)
		{
			return;
		}
		float num = (float)staffMember.Rating / 100f;
		if (IsStadiumAdvertisingSlotAvailable() && GetRemaingAdvertisingOffers() > 0 && !MailManager.DoesMailExist(Mail.MailType.AdvertisingOffer) && !MailManager.DoesMailExist(Mail.MailType.AdvertisingOfferIncrease) && UnityEngine.Random.Range(0, 100) <= 10 && staffMember != null)
		{
			// The offer is 5% of the weekly base sponsorship × random 0.8–1.2 × manager rating /
			// 100, rounded, with 10 as the minimum.
			int num2 = SponsorshipManager.GenerateRandomSponsor(_parentClub);
			float num3 = GetBaseSponsorshipAmount(SponsorshipType.max, false);
			num3 *= 0.05f;
			num3 *= UnityEngine.Random.Range(0.8f, 1.2f);
			num3 *= num;
			num3 = (int)Utils.RoundToSignificantFigure(num3);
			if (num3 <= 0f)
			{
				num3 = 10f;
			}
			MailManager.AddMail(Mail.MailType.AdvertisingOffer, staffMember.Name, 7, 0, 0, null, staffMember, _parentClub, num2, null, (int)num3);
			UseAdvertisingOffer();
		}
		// Only the first premium type that passes every check this call gets an offer.
		for (int i = 0; i < 2; i++)
		{
			if (GetStadiumAdvertiser((PremiumAdvertisingType)i) == -1 && GetRemainingPremiumAdvertisingOffers((PremiumAdvertisingType)i) > 0 && !MailManager.DoesMailExist(Mail.MailType.PremiumAdvertisingOffer) && UnityEngine.Random.Range(0, 100) <= 10 && staffMember != null)
			{
				int num4 = SponsorshipManager.GenerateRandomSponsor(_parentClub);
				float num5 = GetPremiumSponsorshipAmount((PremiumAdvertisingType)i, false);
				num5 *= UnityEngine.Random.Range(0.8f, 1.2f);
				MailManager.AddMail(Mail.MailType.PremiumAdvertisingOffer, staffMember.Name, 7, 0, 0, null, staffMember, _parentClub, num4, null, (int)Utils.RoundToSignificantFigure(num5), i);
				ReduceRemainingAdvertisingOffers((PremiumAdvertisingType)i);
				return;
			}
		}
		if (remainingStadiumNamingRightsOffers <= 0 || GetSponsor(SponsorshipType.NamingRights) != -1 || MailManager.DoesMailExist(Mail.MailType.NamingRightsOffer) || UnityEngine.Random.Range(0, 100) > 10 || staffMember == null)
		{
			return;
		}
		int num6 = SponsorshipManager.GenerateRandomSponsor(_parentClub);
		float num7 = GetBaseSponsorshipAmount(SponsorshipType.NamingRights, true);
		num7 *= UnityEngine.Random.Range(0.8f, 1.2f);
		// Before June the deal runs to the year after next, otherwise to three years ahead; both
		// end on 30 June per GetSponsorExpiry.
		int num8;
		int year = DateManager.GetDate().Year;
		if (DateManager.GetDate().Month < 6)
		{
			num8 = year + 2;
		}
		else
		{
			num8 = year + 3;
		}
		MailManager.AddMail(Mail.MailType.NamingRightsOffer, staffMember.Name, 7, 0, 0, null, staffMember, _parentClub, num6, null, (int)Utils.RoundToSignificantFigure(num7), num8);
	}

	/// <summary>
	/// Compares against the revenue passed in, which UpdateSponsorship supplies as the weekly
	/// figure.
	/// </summary>
	private void CheckForSponsorshipAchievements(int totalRevenue)
	{
		if (totalRevenue >= 10000000)
		{
			AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Sign10MillSponsorshipDeal);
		}
		if (totalRevenue >= 100000000)
		{
			AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.Sign100MillSponsorshipDeal);
		}
	}

	/// <summary>
	/// Fills the first empty slot anywhere in the array and credits weekly revenue × weeks left as
	/// one bonus at once; it does nothing when no slot is empty.
	/// </summary>
	public void UpdateStadiumAdvertiser(int sponsor, int revenue)
	{
		for (int i = 0; i < _stadiumAdvertisingIds.Length; i++)
		{
			if (_stadiumAdvertisingIds[i] == -1)
			{
				_stadiumAdvertisingIds[i] = sponsor;
				_stadiumAdvertisingRevenue[i] = revenue * DateManager.GetWeeksUntilEndOfSeason();
				RecieveSponshordhipBonus(_stadiumAdvertisingRevenue[i]);
				break;
			}
		}
	}

	/// <summary>
	/// Only looks at the ordinary slots, the first GetNumStadiumAdvertisingSlots entries.
	/// </summary>
	public bool IsStadiumAdvertisingSlotAvailable()
	{
		for (int i = 0; i < GetNumStadiumAdvertisingSlots(); i++)
		{
			if (_stadiumAdvertisingIds[i] == -1)
			{
				return true;
			}
		}
		return false;
	}

	public int GetStadiumAdvertisingSlotsAvailable()
	{
		int num = 0;
		for (int i = 0; i < GetNumStadiumAdvertisingSlots(); i++)
		{
			if (_stadiumAdvertisingIds[i] == -1)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Clears all ten slots, the premium ones included.
	/// </summary>
	public void ClearAllAdvertiseringSlots()
	{
		for (int i = 0; i < _stadiumAdvertisingIds.Length; i++)
		{
			_stadiumAdvertisingIds[i] = -1;
			_stadiumAdvertisingRevenue[i] = 0;
		}
	}

	public int GetRemainingPremiumAdvertisingOffers(PremiumAdvertisingType advertisingType)
	{
		switch (advertisingType)
		{
		case PremiumAdvertisingType.ScoreboardPartner:
			return remainingStadiumScoreboardPartnerOffers;
		case PremiumAdvertisingType.DigitalPartner:
			return remainingStadiumDigitalPartnerOffers;
		default:
			return 0;
		}
	}

	public void ReduceRemainingAdvertisingOffers(PremiumAdvertisingType advertisingType)
	{
		if (advertisingType != 0)
		{
		}
	}

	public void SetRemainingAdvertisingOffers(PremiumAdvertisingType advertisingType, int amount)
	{
		switch (advertisingType)
		{
		case PremiumAdvertisingType.ScoreboardPartner:
			remainingStadiumScoreboardPartnerOffers = amount;
			break;
		case PremiumAdvertisingType.DigitalPartner:
			remainingStadiumDigitalPartnerOffers = amount;
			break;
		}
	}

	public int GetStadiumAdvertiser(int slot)
	{
		if (slot >= _stadiumAdvertisingIds.Length)
		{
			return -1;
		}
		return _stadiumAdvertisingIds[slot];
	}

	/// <summary>
	/// Premium types map to slot 8 plus their value; values at or past max return -1 without
	/// indexing.
	/// </summary>
	public int GetStadiumAdvertiser(PremiumAdvertisingType advertisingType)
	{
		if (advertisingType >= PremiumAdvertisingType.max)
		{
			return -1;
		}
		return GetStadiumAdvertiser(8 + (int)advertisingType);
	}

	public int GetStadiumAdvertiserRevenue(int slot)
	{
		if (slot >= _stadiumAdvertisingRevenue.Length)
		{
			return 0;
		}
		return _stadiumAdvertisingRevenue[slot];
	}

	public int GetStadiumAdvertiserRevenue(PremiumAdvertisingType advertisingType)
	{
		if (advertisingType >= PremiumAdvertisingType.max)
		{
			return 0;
		}
		return GetStadiumAdvertiserRevenue(8 + (int)advertisingType);
	}

	/// <summary>
	/// Overwrites the premium slot and credits its season total (weekly revenue × weeks left)
	/// immediately.
	/// </summary>
	public void UpdatePremiumStadiumAdvertiser(PremiumAdvertisingType type, int sponsor, int revenue)
	{
		_stadiumAdvertisingIds[8 + (int)type] = sponsor;
		_stadiumAdvertisingRevenue[8 + (int)type] = revenue * DateManager.GetWeeksUntilEndOfSeason();
		RecieveSponshordhipBonus(_stadiumAdvertisingRevenue[8 + (int)type]);
	}

	public int GetPremiumStadiumAdvertiser(PremiumAdvertisingType type)
	{
		return _stadiumAdvertisingIds[8 + (int)type];
	}

	public int GetPremiumStadiumAdvertiserRevenue(PremiumAdvertisingType type)
	{
		return _stadiumAdvertisingRevenue[8 + (int)type];
	}

	/// <summary>
	/// Writes the private arrays, then points the serialized fields at them so both stay in step
	/// even before Initialise. A sponsor of -1 clears the slot, with no achievement or news.
	/// </summary>
	public void UpdateSponsorship(SponsorshipType type, int sponsor, int expiryYear, int revenue)
	{
		sponsorshipIds[(int)type] = sponsor;
		sponsorshipExpiryYears[(int)type] = expiryYear;
		sponsorshipRevenueWeekly[(int)type] = revenue;
		_sponsorshipIds = sponsorshipIds;
		_sponsorshipExpiryYears = sponsorshipExpiryYears;
		_sponsorshipRevenueWeekly = sponsorshipRevenueWeekly;
		if (sponsor == -1)
		{
			return;
		}
		if (type != SponsorshipType.NamingRights)
		{
			CheckForSponsorshipAchievements(revenue);
		}
		// Kit and shirt deals make headlines when their annualised revenue beats the annual base;
		// a naming-rights value is compared directly with its annual base.
		if (type == SponsorshipType.Kit || type == SponsorshipType.ShirtS)
		{
			if (revenue * 52 > GetBaseSponsorshipAmount(type, true))
			{
				Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.MajorSponorshipDeal, (int)type, null, revenue * 52, 1);
			}
		}
		else if (type == SponsorshipType.NamingRights && revenue > GetBaseSponsorshipAmount(type, true))
		{
			Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.MajorSponorshipDeal, (int)type, null, revenue, 1);
		}
	}

	public int GetSponsor(SponsorshipType type)
	{
		return sponsorshipIds[(int)type];
	}

	/// <summary>
	/// DateTime accepts only years 1 to 9999, so callers check the stored year first.
	/// </summary>
	public DateTime GetSponsorExpiry(SponsorshipType type)
	{
		return new DateTime(sponsorshipExpiryYears[(int)type], 6, 30);
	}

	/// <summary>
	/// Weekly: the sum of all regular slots for max, one slot for a specific type, 0 for naming
	/// rights. Annual: weekly × 52, plus a third of the naming value while its expiry year is fewer
	/// than three years past the current season's end year, plus all advertising season totals for
	/// max. For example, 1,000 + 2,000 weekly with a 900,000 naming value gives 156,000 + 300,000.
	/// </summary>
	public int GetSponsorshipRevenue(SponsorshipType type, bool annual)
	{
		int num = 0;
		if (type == SponsorshipType.max)
		{
			for (int i = 0; i < sponsorshipRevenueWeekly.Length; i++)
			{
				if (i != 5)
				{
					num += sponsorshipRevenueWeekly[i];
				}
			}
		}
		else if (type != SponsorshipType.NamingRights)
		{
			num = sponsorshipRevenueWeekly[(int)type];
		}
		if (annual)
		{
			if (num > 0)
			{
				num *= 52;
			}
			if (type == SponsorshipType.NamingRights || type == SponsorshipType.max)
			{
				if (GetSponsor(SponsorshipType.NamingRights) != -1)
				{
					int year = DateManager.GetEndOfSeasonDate().Year;
					if (GetSponsorExpiry(SponsorshipType.NamingRights).Year - year < 3)
					{
						num += sponsorshipRevenueWeekly[5] / 3;
					}
				}
			}
			if (type == SponsorshipType.max)
			{
				for (int j = 0; j < _stadiumAdvertisingRevenue.Length; j++)
				{
					num += _stadiumAdvertisingRevenue[j];
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Hands the five regular slots one random expiry year each from a pool of five, without reuse.
	/// Before June three expire this year and two next year; otherwise four expire next year and
	/// one the year after. Each takes the base weekly amount, and slot 5 is skipped.
	/// </summary>
	public void SetSponsorsForNewManager()
	{
		int date = DateManager.GetDate().Year;
		int[] array ;
		if (DateManager.GetDate().Month < 6)
		{
			array = new int[5] { date, date, date, date + 1, date + 1 };
		}
		else
		{
			array = new int[5] { date + 1, date + 1, date + 1, date + 1, date + 2 };
		}
		for (int k = 0; k < sponsorshipIds.Length; k++)
		{
			if (k != 5)
			{
				// At step k, k years are already used (marked -1), so the random pick falls among
				// the 5 − k still free and the inner loop counts only those.
				int num = UnityEngine.Random.Range(0, array.Length - k);
				int num2 = 0;
				for (int l = 0; l < array.Length; l++)
				{
					if (array[l] != -1)
					{
						if (num == num2)
						{
							UpdateSponsorship((SponsorshipType)k, SponsorshipManager.GenerateRandomSponsor(_parentClub), array[l], GetBaseSponsorshipAmount((SponsorshipType)k, false));
							array[l] = -1;
							break;
						}
						num2++;
					}
				}
			}
		}
	}

	/// <summary>
	/// (fanbase + 200,000) × 2 × (8.5 − league tier) × stadium tier / 2 per year; for example,
	/// fanbase 100,000, tier 1 and stadium tier 2 give 4,500,000. Scoreboard takes 5% (225,000),
	/// digital 3%, and max, used for naming rights, takes it all.
	/// </summary>
	public int GetPremiumSponsorshipAmount(PremiumAdvertisingType type, bool annual)
	{
		float num = (float)(_parentClub.Fanbase + 200000) * 2f * (8.5f - (float)_parentClub.GetTier(false)) * ((float)_parentClub.GetStadiumTier() / 2f);
		if (!annual)
		{
			num /= 52f;
		}
		switch (type)
		{
		case PremiumAdvertisingType.ScoreboardPartner:
			return RoundSponsorship(num * 0.05f);
		case PremiumAdvertisingType.DigitalPartner:
			return RoundSponsorship(num * 0.03f);
		case PremiumAdvertisingType.max:
		default:
			return RoundSponsorship(num);
		}
	}

	public int GetBaseSponsorshipAmount(SponsorshipType type, bool annual)
	{
		// fanbase / 50 plus fanbase / ft / ((ft − 0.5) × 5) / ft × stadium tier / 2, truncated;
		// for example, fanbase 100,000, financial tier 1 and stadium tier 2 give 2,000 + 40,000 =
		// 42,000 a week.
		float num = (int)((float)_parentClub.Fanbase / 50f + (float)_parentClub.Fanbase / (float)_parentClub.GetFinancialTier() / (((float)_parentClub.GetFinancialTier() - 0.5f) * 5f) / (float)_parentClub.GetFinancialTier() * ((float)_parentClub.GetStadiumTier() / 2f));
		// Only clubs other than the user's are scaled by commercial level.
		if (_parentClub != GameController.Instance.GetMyClub())
		{
			num *= _parentClub._staffController.GetCommercialLevel();
		}
		if (annual)
		{
			num *= 52f;
		}
		// The shares of the base: kit 20% (8,400 of 42,000), shirt 30%, partners 12%, 10% and 8%;
		// naming rights switches to the premium formula.
		switch (type)
		{
		case SponsorshipType.Kit:
			return RoundSponsorship(num * 0.2f);
		case SponsorshipType.ShirtS:
			return RoundSponsorship(num * 0.3f);
		case SponsorshipType.Partner1:
			return RoundSponsorship(num * 0.12f);
		case SponsorshipType.Partner2:
			return RoundSponsorship(num * 0.1f);
		case SponsorshipType.Partner3:
			return RoundSponsorship(num * 0.08f);
		case SponsorshipType.NamingRights:
			return GetPremiumSponsorshipAmount(PremiumAdvertisingType.max, annual);
		case SponsorshipType.max:
		default:
			return RoundSponsorship(num);
		}
	}

	/// <summary>
	/// Under 200 rounds to tens, under 1,000 to fifties, otherwise to hundreds: 123 gives 120, 437
	/// gives 450, 1,234 gives 1,200. Mathf.Round sends exact halves to the even value, so 125 gives
	/// 120.
	/// </summary>
	private int RoundSponsorship(float sponsorship)
	{
		if (sponsorship < 200f)
		{
			sponsorship = Mathf.Round(sponsorship / 10f) * 10f;
			return (int)sponsorship;
		}
		if (sponsorship < 1000f)
		{
			sponsorship = Mathf.Round(sponsorship / 50f) * 50f;
			return (int)sponsorship;
		}
		sponsorship = Mathf.Round(sponsorship / 100f) * 100f;
		return (int)sponsorship;
	}

	/// <summary>
	/// Counts all six slots, naming rights included, that have no expiry set or expire within 7
	/// days; already expired slots count too, since their day count is negative.
	/// </summary>
	public int GetSponsorshipsUpForRenewal()
	{
		int num = 0;
		int num2 = 7;
		for (int i = 0; i < 6; i++)
		{
			if (sponsorshipExpiryYears[i] >= 0)
			{
				if ((GetSponsorExpiry((SponsorshipType)i) - DateManager.GetDate()).Days <= num2)
				{
					num++;
				}
			}
			else
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Sends mails only exactly 7 days before expiry or on the expiry day itself, so a call that
	/// skips those days misses that step. Slots with no sponsor or no expiry are passed over.
	/// </summary>
	public void CheckSponsorshipRenewals()
	{
		for (int i = 0; i < 6; i++)
		{
			int sponsor = GetSponsor((SponsorshipType)i);
			if (sponsor == -1 || sponsorshipExpiryYears[i] < 0)
			{
				continue;
			}
			DateTime sponsorExpiry = GetSponsorExpiry((SponsorshipType)i);
			Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
			string text;
			if (staffMember != null)
			{
				text = staffMember.Name;
			}
			else
			{
				text = ScriptLocalization.Commercial_Manager;
			}
			int days = (sponsorExpiry - DateManager.GetDate()).Days;
			if (days > 0 && i != 5)
			{
				if (7 != days)
				{
					continue;
				}
				GetBaseSponsorshipAmount((SponsorshipType)i, true);
				// More than 6 places below the expected rank means no renewal. Any place below
				// means an offer at 80% of the current weekly revenue, and otherwise 110%, for a 1
				// or 2 year term; for example, 5,000 gives 4,000 or 5,500.
				if (_parentClub.GetCurrentRank() > _parentClub.ExpectedRank + 6)
				{
					MailManager.AddMail(Mail.MailType.SponsorNoRenewal, text, 7, 0, -1, null, null, _parentClub, i, null, sponsor);
				}
				else if (_parentClub.GetCurrentRank() > _parentClub.ExpectedRank)
				{
					float num = (float)GetSponsorshipRevenue((SponsorshipType)i, false) * 0.8f;
					num = RoundSponsorship(num);
					MailManager.AddMail(Mail.MailType.SponsorRenewal, text, 2, 0, 0, null, null, _parentClub, i, null, (int)num, UnityEngine.Random.Range(1, 3));
				}
				else
				{
					float num2 = (float)GetSponsorshipRevenue((SponsorshipType)i, false) * 1.1f;
					num2 = RoundSponsorship(num2);
					MailManager.AddMail(Mail.MailType.SponsorRenewal, text, 2, 0, 0, null, null, _parentClub, i, null, (int)num2, UnityEngine.Random.Range(1, 3));
				}
			}
			else if (days == 0)
			{
				// Clears the slot but stamps the current year as its expiry, so it is no longer
				// treated as unset by GetSponsorshipsUpForRenewal.
				UpdateSponsorship((SponsorshipType)i, -1, DateManager.GetDate().Year, 0);
				if (i != 5)
				{
					MailManager.AddMail(Mail.MailType.SponsorshipExpired, text, 7, 0, -1, null, null, _parentClub, i, null, sponsor);
					GenerateNewSponsorshipOffers((SponsorshipType)i);
				}
				else
				{
					remainingStadiumNamingRightsOffers = 0;
				}
			}
		}
	}

	/// <summary>
	/// Only with a commercial manager: the number of offers depends on rating, ≥85 gives 5–7, ≥70
	/// gives 4–6, ≥55 gives 3–5, else 2–4, since the upper bound is excluded.
	/// </summary>
	private void GenerateNewSponsorshipOffers(SponsorshipType type)
	{
		Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
		if (staffMember != null)
		{
			int num;
			if (staffMember.Rating >= 85)
			{
				num = UnityEngine.Random.Range(5, 8);
			}
			else if (staffMember.Rating >= 70)
			{
				num = UnityEngine.Random.Range(4, 7);
			}
			else if (staffMember.Rating >= 55)
			{
				num = UnityEngine.Random.Range(3, 6);
			}
			else
			{
				num = UnityEngine.Random.Range(2, 5);
			}
			int startSponsor = SponsorshipManager.GenerateRandomSponsor(_parentClub);
			CreateSponsorOffer(type, startSponsor, num, false, 5);
		}
	}

	/// <summary>
	/// The board expects 15% above the base amount for a new contract.
	/// </summary>
	public float GetBoardExpectations(SponsorshipType type)
	{
		return (float)GetBaseAmountForNewContract(type) * 1.15f;
	}

	/// <summary>
	/// Requires a commercial manager. The base weekly amount is scaled by 1 plus twice the
	/// manager's rating gap as a percentage, clamped to ±25%; for example, a gap of +5 turns 10,000
	/// into 11,000.
	/// </summary>
	public int GetBaseAmountForNewContract(SponsorshipType type)
	{
		Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
		float num = GetBaseSponsorshipAmount(type, false);
		float num2 = (float)(staffMember.Rating - _parentClub.GetClubRating());
		num2 *= 2f;
		num2 = Mathf.Clamp(num2, -25f, 25f);
		num2 += 100f;
		num2 /= 100f;
		return (int)(num * num2);
	}

	/// <summary>
	/// Acts only for the user's club. The offer is the base plus 0–30% at random, rounded. A final
	/// offer signs immediately at the base amount, expiring next year; otherwise the mail grades
	/// the offer against the board's 115% expectation. For example, a base of 10,000 gives
	/// 10,000–13,000, rated good from 11,500.
	/// </summary>
	public void CreateSponsorOffer(SponsorshipType type, int startSponsor, int numOffers, bool finalOffer, int mailDelay = 5)
	{
		if (GameController.Instance.GetMyClub() == null || _parentClub != GameController.Instance.GetMyClub())
		{
			return;
		}
		Staff staffMember = _parentClub.GetStaffMember(StaffType.CommercialManager);
		float baseAmountForNewContract = GetBaseAmountForNewContract(type);
		float num = UnityEngine.Random.Range(0f, 0.3f);
		float num2 = baseAmountForNewContract + baseAmountForNewContract * num;
		num2 = RoundSponsorship(num2);
		Debug.Log("basebidamount = " + baseAmountForNewContract + ", offer = " + num2);
		if (finalOffer)
		{
			num2 = RoundSponsorship(baseAmountForNewContract);
			_parentClub._financeController.UpdateSponsorship(type, startSponsor, DateManager.GetDate().Year + 1, (int)num2);
			MailManager.AddMail(Mail.MailType.SponsorOfferFinal, staffMember.Name, 2, mailDelay, -1, null, null, _parentClub, (int)type, null, startSponsor, (int)num2, 1);
		}
		else if (num2 >= GetBoardExpectations(type))
		{
			MailManager.AddMail(Mail.MailType.SponsorOfferGood, staffMember.Name, 2, mailDelay, 0, null, null, _parentClub, (int)type, null, startSponsor, (int)num2, UnityEngine.Random.Range(1, 3), numOffers);
		}
		else
		{
			MailManager.AddMail(Mail.MailType.SponsorOfferNotGood, staffMember.Name, 2, mailDelay, 0, null, null, _parentClub, (int)type, null, startSponsor, (int)num2, UnityEngine.Random.Range(1, 3), numOffers);
		}
	}

	/// <summary>
	/// The board's sponsorship target is 120% of the base amount, rounded like every sponsorship
	/// figure.
	/// </summary>
	public int GetBoardSponsorshipExpectations(SponsorshipType type, bool annual)
	{
		float num = GetBaseSponsorshipAmount(type, annual);
		num *= 1.2f;
		return RoundSponsorship(num);
	}

	/// <summary>
	/// Ignores the transfer budget limit, so the move always happens.
	/// </summary>
	public void AcceptEmergencyWageBudgetIncreaseRequest(float emergencyAmount)
	{
		TransferToWageBudget((int)emergencyAmount, true);
	}

	public bool CanAffordWageBudgetIncrease()
	{
		return GetNewBudgetsIfWageIncreaseRequestAccepted(out var _, out var _);
	}

	/// <summary>
	/// Moves the difference from the transfer budget into wage changes and increments the request
	/// count, which tightens the next request's rates. When the increase is unaffordable the
	/// difference is 0 but the count still rises.
	/// </summary>
	public void AcceptWageBudgetIncreaseRequest()
	{
		GetNewBudgetsIfWageIncreaseRequestAccepted(out var newWageBudget, out var _);
		int amount = newWageBudget - GetTotalWageBudget();
		TransferToWageBudget(amount, true);
		DataManager.Instance.CurrentUser.NumberWageBudgetRequests++;
	}

	/// <summary>
	/// Turns a weekly overspend into a lump sum for the rest of the season; for example, 5,000 over
	/// for 20 weeks moves 100,000 from the transfer budget, and an underspend moves nothing.
	/// </summary>
	public void ForceWageBudgetIncreaseWhenOverBudget()
	{
		int num = GetRemainingWageBudget(true) * DateManager.GetWeeksUntilEndOfSeason();
		num *= -1;
		if (num >= 0)
		{
			TransferToWageBudget(num, true);
		}
	}

	/// <summary>
	/// Each earlier request lowers the rates: the share of the remaining transfer budget offered
	/// (50%, 30%, 30%), and the minimum and maximum weekly rise (5–12%, 5–8%, 4–6% of the weekly
	/// wage budget); a fourth request is refused. For example, 2,000,000 left on a first request, a
	/// 100,000 weekly budget and 20 weeks give an affordable 50,000 a week, capped at 12,000, so
	/// 240,000 moves before rounding.
	/// </summary>
	public bool GetNewBudgetsIfWageIncreaseRequestAccepted(out int newWageBudget, out int newTransferBudget)
	{
		float num;
		float num2;
		float num3;
		switch (DataManager.Instance.CurrentUser.NumberWageBudgetRequests)
		{
		case 0:
			num = 0.5f;
			num2 = 0.05f;
			num3 = 0.12f;
			break;
		case 1:
			num = 0.3f;
			num2 = 0.05f;
			num3 = 0.08f;
			break;
		case 2:
			num = 0.3f;
			num2 = 0.04f;
			num3 = 0.06f;
			break;
		default:
			newWageBudget = GetTotalWageBudget();
			newTransferBudget = TransferBudget;
			return false;
		}
		float remainingTransferBudget = GetRemainingTransferBudget(true);
		float num4 = (float)GetTotalWageBudget() / 52f;
		float weeksUntilEndOfSeason = DateManager.GetWeeksUntilEndOfSeason();
		int num5;
		float num6 = remainingTransferBudget * num / weeksUntilEndOfSeason;
		num2 *= num4;
		num3 *= num4;
		if (num6 > num3)
		{
			num5 = (int)Utils.RoundToSignificantFigure(num3 * weeksUntilEndOfSeason);
			newWageBudget = GetTotalWageBudget() + num5;
			newWageBudget /= 52;
			newWageBudget = (int)Utils.RoundToSignificantFigure(newWageBudget);
			newWageBudget *= 52;
			newTransferBudget = TransferBudget - num5;
			return true;
		}
		// Between the minimum and the cap, the affordable amount is granted in full; below the
		// minimum the request is refused and both budgets are returned unchanged.
		if (num6 > num2)
		{
			num5 = (int)Utils.RoundToSignificantFigure(num6 * weeksUntilEndOfSeason);
			newWageBudget = GetTotalWageBudget() + num5;
			newWageBudget /= 52;
			newWageBudget = (int)Utils.RoundToSignificantFigure(newWageBudget);
			newWageBudget *= 52;
			newTransferBudget = TransferBudget - num5;
			return true;
		}
		newWageBudget = GetTotalWageBudget();
		newTransferBudget = TransferBudget;
		return false;
	}

	public void RequestWageBudgetIncrease()
	{
		Club myClub = GameController.Instance.GetMyClub();
		if (myClub != null)
		{
			string arg = string.Format(ScriptLocalization.The_Board);
			bool flag = false;
			// The request window rule flags April, May and the first seven days of June.
			if ((DateManager.GetDate().Month > 3 && DateManager.GetDate().Month < 6) || (DateManager.GetDate().Month == 6 && DateManager.GetDate().Day < 8))
			{
				flag = true;
			}
			// Inside that window, or when the increase is unaffordable, a short squad (fewer than
			// 19 available players) still gets an offer of 1.5 × the average player wage;
			// otherwise the request is refused.
			if (flag || !myClub._financeController.CanAffordWageBudgetIncrease())
			{
				if (myClub._squadController.GetAvailablePlayerCount() < 19)
				{
					int num = (int)Utils.RoundToSignificantFigure((float)myClub._financeController.GetAveragePlayerWageBill() * 1.5f);
					int wageBudget = GetTotalWageBudget() + num;
					MailManager.AddMail(Mail.MailType.WageBudgetIncreaseRequest, arg, 7, 0, 0, null, null, GameController.Instance.GetMyClub(), wageBudget / 52, null, num, 1);
					DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
					DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
				}
				else
				{
					MailManager.AddMail(Mail.MailType.BudgetIncreaseRequestRefused, arg, 7, 0, -1, null, null, GameController.Instance.GetMyClub());
				}
			}
			else
			{
				myClub._financeController.GetNewBudgetsIfWageIncreaseRequestAccepted(out var newWageBudget, out var newTransferBudget);
				int extraData = myClub._financeController.TransferBudget - newTransferBudget;
				MailManager.AddMail(Mail.MailType.WageBudgetIncreaseRequest, arg, 7, 0, 0, null, null, GameController.Instance.GetMyClub(), newWageBudget / 52, null, extraData);
				DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
				DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
			}
		}
	}

	public void RequestAllBudgetsIncrease()
	{
		string arg = string.Format(ScriptLocalization.The_Board);
		bool flag = false;
		if ((DateManager.GetDate().Month > 3 && DateManager.GetDate().Month < 6) || (DateManager.GetDate().Month == 6 && DateManager.GetDate().Day < 8))
		{
			flag = true;
		}
		// Refused if a budget change was already requested this season, if budgets cannot rise, or
		// inside the window; the non-short-circuit | evaluates every condition.
		if ((DataManager.Instance.CurrentUser.BudgetChangedRequested > 0 || !_parentClub._financeController.CanIncreaseBudgets()) | flag)
		{
			MailManager.AddMail(Mail.MailType.BudgetIncreaseRequestRefused, arg, 7, 0, -1, null, null, GameController.Instance.GetMyClub());
			return;
		}
		_parentClub._financeController.GetNewBudgetsIfIncreaseAccepted(out var newWageBudget, out var newTransferBudget);
		MailManager.AddMail(Mail.MailType.AllBudgetsIncreaseRequest, arg, 7, 0, 0, null, null, GameController.Instance.GetMyClub(), newWageBudget / 52, null, newTransferBudget, (int)_parentClub.GetNextHighestExpectedFinish());
		DataManager.Instance.CurrentUser.BudgetChangedRequested = DateManager.GetDate().Month;
		DataManager.Instance.CurrentUser.BudgetChangedPreviously = 1;
	}

	public void RequestBudgetIncreaseForSeating()
	{
		// Needs ticket demand above 1.5 × capacity and a positive balance; the upgrade cost is
		// then added to the transfer budget rather than paid.
		if ((float)_parentClub.GetTicketDemand() > (float)_parentClub.GetCapacity(false) * 1.5f && Balance > 0)
		{
			if (_parentClub.CanUpgradeSeating(out var _, out var cost))
			{
				cost = (int)Utils.RoundToSignificantFigure(cost);
				TransferBudget += cost;
				MailManager.AddMail(Mail.MailType.FundsIncreaseCapacity, ScriptLocalization.The_Board, 7, 0, -1, null, null, null, cost);
			}
			else
			{
				MailManager.AddMail(Mail.MailType.FundsIncreaseCapacityNo, ScriptLocalization.The_Board, 7, 0, -1, null, null, GameController.Instance.GetMyClub());
			}
		}
		else
		{
			MailManager.AddMail(Mail.MailType.FundsIncreaseCapacityNo, ScriptLocalization.The_Board, 7, 0, -1, null, null, GameController.Instance.GetMyClub());
		}
	}

	/// <summary>
	/// Applies the raised budgets without changing the expected rank, unlike
	/// AcceptAllBudgetIncreaseRequest.
	/// </summary>
	public void GiveAllBudgetBoost()
	{
		GetNewBudgetsIfIncreaseAccepted(out var newWageBudget, out var newTransferBudget);
		WageBudget = newWageBudget;
		TransferBudget = newTransferBudget;
	}

	public void AcceptAllBudgetIncreaseRequest()
	{
		ExpectedFinish expectedFinish = _parentClub.GetExpectedFinish();
		// Clubs already expected to win the title or promotion cannot raise their target further,
		// so nothing changes.
		if (expectedFinish == ExpectedFinish.Promotion || expectedFinish == ExpectedFinish.Title)
		{
			return;
		}
		GetNewBudgetsIfIncreaseAccepted(out var newWageBudget, out var newTransferBudget);
		WageBudget = newWageBudget;
		TransferBudget = newTransferBudget;
		_parentClub.ExpectedRank = _parentClub.GetNextHighestExpectedRank();
	}

	/// <summary>
	/// Rebuilds the wage budget at the expectation modifier plus 0.05, rounded weekly and times 52.
	/// The transfer budget rises by the formula's difference between the two modifiers, which keeps
	/// earlier top-ups; since the formula is proportional to the modifier, moving from 1.1 to 1.15
	/// adds 1/22 of the formula value at 1.1.
	/// </summary>
	public void GetNewBudgetsIfIncreaseAccepted(out int newWageBudget, out int newTransferBudget)
	{
		float expectationsModifier = GetExpectationsModifier(_parentClub.GetExpectedFinish());
		int transferBudget = GetTransferBudget(expectationsModifier);
		expectationsModifier += 0.05f;
		newWageBudget = GetWageBudget(expectationsModifier);
		newWageBudget /= 52;
		newWageBudget = (int)Utils.RoundToSignificantFigure(newWageBudget);
		newWageBudget *= 52;
		newTransferBudget = TransferBudget + (GetTransferBudget(expectationsModifier) - transferBudget);
		newTransferBudget = (int)Utils.RoundToSignificantFigure(newTransferBudget);
	}

	public void AcceptAllBudgetDecreaseRequest()
	{
		// At the lowest expectation there is nothing to lower, so nothing changes.
		if (_parentClub.GetExpectedFinish() != ExpectedFinish.AvoidRelegation)
		{
			GetNewBudgetsIfTargetsLowered(out var newWageBudget, out var newTransferBudget);
			WageBudget = newWageBudget;
			TransferBudget = newTransferBudget;
			_parentClub.ExpectedRank = _parentClub.GetNextLowestExpectedRank();
		}
	}

	/// <summary>
	/// Mirror of GetNewBudgetsIfIncreaseAccepted with the modifier lowered by 0.05, so the transfer
	/// budget falls by the formula's difference.
	/// </summary>
	public void GetNewBudgetsIfTargetsLowered(out int newWageBudget, out int newTransferBudget)
	{
		float expectationsModifier = GetExpectationsModifier(_parentClub.GetExpectedFinish());
		int transferBudget = GetTransferBudget(expectationsModifier);
		expectationsModifier -= 0.05f;
		newWageBudget = GetWageBudget(expectationsModifier);
		newWageBudget /= 52;
		newWageBudget = (int)Utils.RoundToSignificantFigure(newWageBudget);
		newWageBudget *= 52;
		newTransferBudget = TransferBudget + (GetTransferBudget(expectationsModifier) - transferBudget);
		newTransferBudget = (int)Utils.RoundToSignificantFigure(newTransferBudget);
	}

	public bool CanIncreaseBudgets()
	{
		// Only health 5 blocks an increase; health 0 through 4 pass.
		if (FinancialHealth > 4)
		{
			return false;
		}
		if (_parentClub.GetExpectedFinish() == ExpectedFinish.Promotion || _parentClub.GetExpectedFinish() == ExpectedFinish.Title)
		{
			return false;
		}
		return true;
	}

	private float GetTVMoney()
	{
		int num = 0;
		List<Club> list;
		// When the club's tier is deeper than the country's number of leagues, the lowest league
		// tier is used. The pool is the total fanbase of every club in that tier of the same
		// country; for example, 2,000,000 × 1.5 at financial tier 1 gives 3,000,000.
		if (CompetitionManager.GetLeagueCountForCountry(_parentClub.Country) < _parentClub.GetTier(false))
		{
			list = DataManager.Instance.Clubs.FindAll((Club c) => c.GetTier(false) == CompetitionManager.GetLeagueCountForCountry(_parentClub.Country) && c.Country == _parentClub.Country);
		}
		else
		{
			list = DataManager.Instance.Clubs.FindAll((Club c) => c.GetTier(false) == _parentClub.GetTier(false) && c.Country == _parentClub.Country);
		}
		for (int i = 0; i < list.Count; i++)
		{
			num += list[i].Fanbase;
		}
		return (float)num * GetTVModifier(_parentClub.GetFinancialTier());
	}

	public int GetWageBudget(float expMod)
	{
		// (fanbase × wage modifier × 52 + 40% of supplementary and TV money) × health modifier ×
		// expectations; for example, fanbase 50,000 at tier 2 with 3,000,000 of money gives
		// (650,000 + 1,200,000) × 1.0 × 1.1 = 2,035,000.
		return (int)(((float)_parentClub.Fanbase * GetWageModifier(_parentClub.GetFinancialTier()) * 52f + (_supplementaryMoney + _tvMoney) * 0.4f) * GetFinancialHealthModifier(FinancialHealthMod.Wage, FinancialHealth) * expMod);
	}

	private int GetTransferBudget(float expMod)
	{
		// (fanbase × transfer modifier + 35% of supplementary and TV money) × health modifier ×
		// expectations; for example, 50,000 × 1.8 + 1,050,000 = 1,140,000 before the modifiers.
		return (int)(((float)_parentClub.Fanbase * GetTransferModifier(_parentClub.GetFinancialTier()) + (_supplementaryMoney + _tvMoney) * 0.35f) * GetFinancialHealthModifier(FinancialHealthMod.Transfer, FinancialHealth) * expMod);
	}
}
