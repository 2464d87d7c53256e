/*
 * Records which staff type shortlisted an item, and when.
 */
using UnityEngine;

public class ShortlistInfo : IListData
{
    public StaffType listedBy;
    public System.DateTime timeStamp;
    public void AddShortlist(StaffType staffType, System.DateTime shortlistDate)
    {
        listedBy = staffType;
        timeStamp = shortlistDate;
    }

}
