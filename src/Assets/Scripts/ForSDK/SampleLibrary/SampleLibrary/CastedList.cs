/*
 * Adapts an IList<TFrom> to IList<TTo> by boxing each element to object and unboxing it to the
 * other type. Every read and write goes straight through to BaseList, and a failed cast throws
 * InvalidCastException at that access, not when the view is built.
 */
using System.Collections;
using System.Collections.Generic;

// A view of a list of TFrom as a list of TTo: reads cast each element, writes cast back; nothing is copied.
public class CastedList<TTo, TFrom> : IList<TTo>
{
	public IList<TFrom> BaseList;

	public CastedList(IList<TFrom> baseList)
	{
		BaseList = baseList;
	}

	public IEnumerator<TTo> GetEnumerator()
	{
		return new CastedEnumerator<TTo, TFrom>(BaseList.GetEnumerator());
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return new CastedEnumerator<TTo, TFrom>(BaseList.GetEnumerator());
	}

	public void Add(TTo item)
	{
		BaseList.Add((TFrom)(object)item);
	}

	public void Clear()
	{
		BaseList.Clear();
	}

	public bool Contains(TTo item)
	{
		return BaseList.Contains((TFrom)(object)item);
	}

	/// <summary>
	/// Writes all BaseList.Count elements starting at arrayIndex; an array too short for them fails
	/// in the array indexer, possibly after some elements were already written.
	/// </summary>
	public void CopyTo(TTo[] array, int arrayIndex)
	{
		for (int i = 0; i < BaseList.Count; i++)
		{
			array[arrayIndex + i] = (TTo)(object)BaseList[i];
		}
	}

	public bool Remove(TTo item)
	{
		return BaseList.Remove((TFrom)(object)item);
	}

	public int Count
	{
		get
		{
			return BaseList.Count;
		}
	}

	public bool IsReadOnly
	{
		get
		{
			return BaseList.IsReadOnly;
		}
	}

	public int IndexOf(TTo item)
	{
		return BaseList.IndexOf((TFrom)(object)item);
	}

	public void Insert(int index, TTo item)
	{
		BaseList.Insert(index, (TFrom)(object)item);
	}

	public void RemoveAt(int index)
	{
		BaseList.RemoveAt(index);
	}

	public TTo this[int index]
	{
		get
		{
			return (TTo)(object)BaseList[index];
		}
		set
		{
			BaseList[index] = (TFrom)(object)value;
		}
	}
}
