/*
 * Holds one player's season counters and turns them into bytes in two ways: Json.NET writes the
 * fields marked for JSON, and Serialize packs the same fields into a fixed binary layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// With opt-in serialization only members carrying JsonProperty reach JSON, so a new field without
/// it is left out.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class PlayerSeasonStats
{
    [JsonProperty] public byte _matchesPlayed;

    [JsonProperty] public UInt16 _assists;

    [JsonProperty] public UInt16 _successfulPasses;

    [JsonProperty] public UInt16 _failedPasses;

    [JsonProperty] public UInt16 _shots;

    [JsonProperty] public UInt16 _goals;

    [JsonProperty] public UInt16 _yellowCards;

    [JsonProperty] public UInt16 _redCards;

    [JsonProperty] public byte _matchesAvailableForSelection;

    [JsonProperty] public Int16 _subbedOn;

    [JsonProperty] public UInt16 _fouls;

    /// <summary>
    /// Packs fields in declaration order into 20 bytes: 1 + 7×2 + 1 + 2 + 2; BitConverter follows
    /// the machine's byte order.
    /// </summary>
    public byte[] Serialize()
    {
        var bytes = new List<byte>
        {
            this._matchesPlayed
        };
        bytes.AddRange(BitConverter.GetBytes(this._assists));
        bytes.AddRange(BitConverter.GetBytes(this._successfulPasses));
        bytes.AddRange(BitConverter.GetBytes(this._failedPasses));
        bytes.AddRange(BitConverter.GetBytes(this._shots));
        bytes.AddRange(BitConverter.GetBytes(this._goals));
        bytes.AddRange(BitConverter.GetBytes(this._yellowCards));
        bytes.AddRange(BitConverter.GetBytes(this._redCards));
        // Byte fields are added as single bytes, not passed through GetBytes.
        bytes.Add(_matchesAvailableForSelection);
        bytes.AddRange(BitConverter.GetBytes(this._subbedOn));
        bytes.AddRange(BitConverter.GetBytes(this._fouls));

        return bytes.ToArray();
    }
}
