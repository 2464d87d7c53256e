/*
 * Wraps a list of TFrom in CastedList to present it as IList<TTo>.
 */
using System.Collections.Generic;

public static class ListExtensions
{
	public static IList<TTo> CastList<TFrom, TTo>(this IList<TFrom> list)
	{
		return new CastedList<TTo, TFrom>(list);
	}
}
