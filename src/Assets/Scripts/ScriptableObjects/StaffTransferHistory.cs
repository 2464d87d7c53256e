/*
 * Plain data holders for staff transfers. StaffBidDetails records a bid's state, time, fee and bid
 * count. StaffTransferHistory, a list entry, records one move between clubs, and AddTransfer
 * overwrites all its fields together.
 */
using System;
using UnityEngine;

public class StaffBidDetails
{
    public StaffTransferState state;
    public DateTime timeStamp;
    public int fee;
    public int numBids;
}

public class StaffTransferHistory : IListData
{
    public Staff staff;
    public DateTime timeStamp;
    public Club from;
    public Club to;
    public int term;

    public void AddTransfer(Staff transferStaff, DateTime transferDate, Club transferFrom, Club transferTo, int transferTerm)
    {
        staff = transferStaff;
        timeStamp = transferDate;
        from = transferFrom;
        to = transferTo;
        term = transferTerm;
    }
}
