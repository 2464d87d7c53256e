using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using I2.Loc;

/// <summary>
/// The board's targets for the season beside the league finish (which the club itself holds as its expected finish).
/// Set up at the start of each season for the user's club, shown on the board screen (TargetsExpectationsPanel),
/// cleared when the user leaves the club. Saved inside the user's save.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class TargetsController
{
    public enum SubTargetType
    {
        YouthPromotions, // academy players given a professional contract this season
        Finances         // this season's profit or loss
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class SubTarget
    {
        [JsonProperty] public SubTargetType _type;
        [JsonProperty] public int _target;
        [JsonProperty] public int _progress;

        public SubTarget()
        {
        }

        public SubTarget(SubTargetType type, int target)
        {
            _type = type;
            _target = target;
            _progress = 0;
        }
    }

    [JsonProperty] private List<SubTarget> _subTargets = new List<SubTarget>();

    /// <summary>
    /// The board sets this season's targets for the user's club
    /// </summary>
    public void SetupSeasonTargets()
    {
        _subTargets.Clear();

        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }

        // the better the academy the more academy players the board wants to see in the squad
        _subTargets.Add(new SubTarget(SubTargetType.YouthPromotions, Mathf.Max(1, myClub.YouthLevel / 2)));

        // the board wants no loss; with weak finances they want a real profit
        int minimumNet = 0;
        if (myClub._financeController.FinancialHealth >= 4)
        {
            minimumNet = myClub._financeController.GetThreshold();
        }
        _subTargets.Add(new SubTarget(SubTargetType.Finances, minimumNet));
    }

    public int GetSubTargetCount()
    {
        return _subTargets.Count;
    }

    public void GetSubTargetInfo(int index, out string title, out string expectation, out string result, out bool achieved)
    {
        title = string.Empty;
        expectation = string.Empty;
        result = string.Empty;
        achieved = false;

        if (index < 0 || index >= _subTargets.Count)
        {
            return;
        }

        SubTarget target = _subTargets[index];
        switch (target._type)
        {
            case SubTargetType.YouthPromotions:
                title = ScriptLocalization.Academy_Player;
                expectation = target._target.ToString();
                result = target._progress.ToString();
                achieved = target._progress >= target._target;
                break;
            case SubTargetType.Finances:
            {
                int annualNet = 0;
                Club myClub = GameController.Instance.GetMyClub();
                if (myClub != null)
                {
                    annualNet = myClub._financeController.GetAnnualNet();
                }
                title = ScriptLocalization.This_Years_Profit_Loss;
                expectation = Utils.GetFormattedCurrency(target._target);
                result = Utils.GetFormattedCurrency(annualNet);
                achieved = annualNet >= target._target;
                break;
            }
        }
    }

    /// <summary>
    /// The user gave one of the academy's players a professional contract
    /// </summary>
    public void OnHireYouthPlayer()
    {
        for (int i = 0; i < _subTargets.Count; i++)
        {
            if (_subTargets[i]._type == SubTargetType.YouthPromotions)
            {
                _subTargets[i]._progress++;
            }
        }
    }

    /// <summary>
    /// The targets belong to the club the user leaves
    /// </summary>
    public void OnLeaveJob()
    {
        _subTargets.Clear();
    }

    public byte[] Serialize()
    {
        List<byte> serializedData = new List<byte>();
        serializedData.Add((byte)_subTargets.Count);
        for (int i = 0; i < _subTargets.Count; i++)
        {
            serializedData.Add((byte)_subTargets[i]._type);
            serializedData.AddRange(BitConverter.GetBytes(_subTargets[i]._target));
            serializedData.AddRange(BitConverter.GetBytes(_subTargets[i]._progress));
        }
        return serializedData.ToArray();
    }

    public int Deserialize(byte[] data, int index)
    {
        _subTargets.Clear();
        byte count = data[index++];
        for (int i = 0; i < count; i++)
        {
            SubTarget target = new SubTarget();
            target._type = (SubTargetType)data[index++];
            target._target = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);
            target._progress = BitConverter.ToInt32(data, index);
            index += sizeof(Int32);
            _subTargets.Add(target);
        }
        return index;
    }
}
