/*
 * Holds staff list filter criteria with wide defaults: ages and ratings from 0 to 100, wages up to
 * 1,000,000, and role and play style at Max.
 */
using UnityEngine;

public class StaffFilter
{
    public string _name = string.Empty;
    public bool _interested = true;
    public int _minAge;
    public int _maxAge = 100;
    public int _minRating;
    public int _maxRating = 100;
    public int _minWage;
    public int _maxWage = 1000000;
    public StaffType _staffRole = StaffType.Max;
    public string contractStatus = "All";
    public int sortOrder;
    public PlayStyle _playStyle = PlayStyle.max;
}
