using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn)]
public class ConstructionJob
{
	//will be one of the following: new building, upgrade, expedited upgrade
	[JsonProperty]
	public int _clubID { get; private set; }
	[JsonProperty]
	public ConstructionType _jobType { get; private set; }
	[JsonProperty]
	public short _jobLength { get; private set; }
	[JsonProperty]
	public short _daysPassed { get; private set; }
	[JsonProperty]
	public bool _expedited { get; private set; }
	[JsonProperty]
	public sbyte _newLevel { get; private set; }

	/// <summary>
	/// Eleven bytes: clubID(4), type(1), length(2), daysPassed(2), expedited(1), newLevel(1), in
	/// BitConverter's platform byte order. Deserialize must read this exact order.
	/// </summary>
	public byte[] Serialize()
	{
		List<byte> data = new List<byte>();
		byte[] tempData = BitConverter.GetBytes(_clubID);
		data.AddRange(tempData);
		// The enum is stored as one byte, so its values must fit 0–255.
		data.Add((byte)_jobType);
		tempData = BitConverter.GetBytes(_jobLength);
		data.AddRange(tempData);
		tempData = BitConverter.GetBytes(_daysPassed);
		data.AddRange(tempData);
		tempData = BitConverter.GetBytes(_expedited);
		data.AddRange(tempData);
		data.Add((byte)_newLevel);

		return data.ToArray();
	}

	/// <summary>
	/// Returns the index just past this 11-byte record, so several jobs can be read back to back.
	/// </summary>
	public int Deserialize(byte[] data, int index)
	{
		_clubID = BitConverter.ToInt32(data, index);
		index += 4;
		_jobType = (ConstructionType)data[index];
		index++;
		_jobLength = BitConverter.ToInt16(data, index);
		index += 2;
		_daysPassed = BitConverter.ToInt16(data, index);
		index += 2;
		_expedited = BitConverter.ToBoolean(data, index);
		index++;
		_newLevel = (sbyte)data[index];
		index++;

		return index;
	}

	public void Expedite()
	{
		_expedited = true;
	}

	public ConstructionJob()
	{

	}

	public ConstructionJob(int clubID, ConstructionType type, short duration, sbyte newLevel, bool expedited)
	{
		_clubID = clubID;
		_jobType = type;
		_jobLength = duration;
		_daysPassed = 0;
		_newLevel = newLevel;
		_expedited = expedited;
	}

	//Normal progress is 1 day per day, Expedited upgrade progress is 4 days, and expedited building progress is 3 days
	//It's 1 day less because you can't spend the resources for the expedite the same day as finishing.
	//returns true if the job is complete, false otherwise
	public bool Advance()
	{
		if (_expedited)
		{
			if (_jobType == ConstructionType.UPGRADE)
			{
				_daysPassed = (short)(_daysPassed + 4);
			}
			else
			{
				_daysPassed = (short)(_daysPassed + 3);
			}
		}
		else
		{
			_daysPassed = (short)(_daysPassed + 1);
		}

		// Expedited steps can overshoot _jobLength, so completion uses >= rather than ==.
		if (_daysPassed >= _jobLength)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public int GetRemainingJobDuration()
	{
		if (_expedited)
		{
			if (_jobType == ConstructionType.UPGRADE)
			{
				// Ceiling division matching Advance's step: length 10, none passed gives (10+3)/4
				// = 3 days (4, 8, 12).
				return (_jobLength - _daysPassed + 3) / 4;
			}
			else
			{
				return (_jobLength - _daysPassed + 2) / 3;
			}
		}
		else
		{
			return (_jobLength - _daysPassed);
		}
	}
}
