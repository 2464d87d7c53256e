/*
 * Holds the state, time, fee and bid count of a player bid.
 */
using UnityEngine;

public class PlayerBidDetails 
{
    public PlayerBidState state;
    public System.DateTime timeStamp;
    public int fee;
    public int numBids;
}
