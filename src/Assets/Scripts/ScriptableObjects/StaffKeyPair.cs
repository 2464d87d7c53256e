/*
 * Stores a Staff as its ID so that only _staffID reaches JSON; Load must run after deserializing
 * to find the Staff again in DataManager.
 */
using Newtonsoft.Json;
using System.Linq;
using UnityEngine;


[JsonObject(MemberSerialization.OptIn)]
public class StaffKeyPair
{
    [JsonProperty]
    public int _staffID;
    public Staff _staff;

    public StaffKeyPair(Staff s)
    {
        if(s == null)
        {
            Debug.Log("Error");
            return;
        }

        _staff = s;
        _staffID = s.StaffID;
    }

    public void Load()
    {
        _staff = DataManager.Instance.Staff.FirstOrDefault(s => s.StaffID == _staffID);
    }
}
