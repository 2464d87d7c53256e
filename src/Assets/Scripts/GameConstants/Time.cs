/*
 * Serializable pair of day and month integers; neither value is range-checked.
 */
using System;

[Serializable]
public class DayMonthType
{
    public int day;
    public int month;
}
