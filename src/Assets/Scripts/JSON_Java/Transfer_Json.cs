/*
 * Records one player transfer. With opt-in serialization, only the IDs, date, fee and player
 * snapshot fields are written to JSON, while the Player and Club references stay in memory.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class TransferHistory : IListData
{
   [JsonProperty] public int playerID;
   public Player player;
   [JsonProperty] public DateTime timeStamp;
   [JsonProperty] public int fromClubID;
   public Club from;
   [JsonProperty] public int toClubID;
   public Club to;
   [JsonProperty] public int fee;

   [JsonProperty] public int playerAvatar;
   [JsonProperty] public string playerName;
   [JsonProperty] public string playerRole;

   public void AddTransfer(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
   {
      playerID = transferPlayer._pID;
      player = transferPlayer;

      timeStamp = transferDate;
      
      // A missing source or destination club is stored as ID -1.
      if (transferFrom != null)
      {
         fromClubID = transferFrom.ClubID;
      }
      else
      {
         fromClubID = -1;
      }
      from = transferFrom;

      if (transferTo != null)
      {
         toClubID = transferTo.ClubID;
      }
      else
      {
         toClubID = -1;
      }
      to = transferTo;
      fee = transferFee;
      // Avatar, name and role are copied from the player, so the saved record can be shown without
      // loading the Player.
      playerAvatar = player._avatarID;
      playerName = player.PlayerName;
      playerRole = player.GetRoleString();
   }

   
}
