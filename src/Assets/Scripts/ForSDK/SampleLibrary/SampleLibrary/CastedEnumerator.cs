/*
 * Presents an enumerator of TFrom as one of TTo, forwarding movement, reset and disposal to the
 * wrapped enumerator.
 */
using System.Collections;
using System.Collections.Generic;

public class CastedEnumerator<TTo, TFrom> : IEnumerator<TTo>
{
	public IEnumerator<TFrom> BaseEnumerator;
	
	public CastedEnumerator(IEnumerator<TFrom> baseEnumerator)
	{
		BaseEnumerator = baseEnumerator;
	}
	
	public void Dispose()
	{
		BaseEnumerator.Dispose();
	}

	object IEnumerator.Current
	{
		get
		{
			return BaseEnumerator.Current;
		}
	}

	public bool MoveNext()
	{
		return BaseEnumerator.MoveNext();
	}

	public void Reset()
	{
		BaseEnumerator.Reset();
	}

	public TTo Current
	{
		get
		{
			// Casting through object lets any TFrom compile; an incompatible element fails only
			// when read.
			return (TTo)(object)BaseEnumerator.Current;
		}
	}
}
