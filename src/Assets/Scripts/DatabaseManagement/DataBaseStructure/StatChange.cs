/*
 * Records one change to a stat: the stat, the record it applies to, an integer amount and the
 * date, with every property settable after construction.
 */
using System;
using SampleClassLibrary;

public class StatChange
{
    public StatChange(string statId, string recordId, int changeAmount, DateTime changeDate)
    {
        StatId = statId;
        RecordId = recordId;
        ChangeAmount = changeAmount;
        ChangeDate = changeDate;
    }

    #region Public Properties

    public string StatId { get; set; }
    public string RecordId { get; set; }
    public int ChangeAmount { get; set; }
    public DateTime ChangeDate { get; set; }

    #endregion
}
