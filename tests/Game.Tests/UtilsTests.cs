/*
 * Unit tests pin Utils' currency formatting, significant-figure rounding, hex colour conversion
 * and list shuffling to fixed expected values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The helpers the screens and the club's money rest on (Utils).
public class UtilsTests
{
    [Fact]
    public void CurrencyIsGroupedWithTheSymbolAndSign()
    {
        string symbol = I2.Loc.ScriptLocalization.CurrencySymbol;
        Assert.Equal(symbol + "1,234,567", Utils.GetFormattedCurrency(1234567));
        Assert.Equal("-" + symbol + "2,500", Utils.GetFormattedCurrency(-2500));
        // 999.6 rounds to a whole unit before grouping, so it prints as 1,000.
        Assert.Equal(symbol + "1,000", Utils.GetFormattedCurrency(999.6f));
    }

    [Fact]
    public void RoundingKeepsTwoSignificantFiguresAndIncrements()
    {
        // 1,264,000 kept to two significant figures is 13 × 100,000.
        Assert.Equal(1300000f, Utils.RoundToSignificantFigure(1264000f));
        Assert.Equal(100000, Utils.GetSignificantFigureInterval(1000000f, true));
        Assert.Equal(10000, Utils.GetSignificantFigureInterval(1000000f, false));
        // 1190 / 250 is 4.76, and the expected result is 5 × 250.
        Assert.Equal(1250f, Utils.RoundToIncrement(1190f, 250f));
        Assert.Equal(3000f, Utils.RoundSeverence(2001f));
    }

    [Fact]
    public void HexColoursGoBothWays()
    {
        Color c = Utils.HexToColor("#FF8000");
        Assert.Equal(1f, c.r, 3);
        Assert.Equal(128f / 255f, c.g, 3);
        Assert.Equal(0f, c.b, 3);
        Assert.Equal("FF8000", Utils.ColorToHex(c));
        // With eight digits, alpha comes last: 0x80 is 128, and 128/255 is about 0.50.
        Assert.Equal(0.5f, Utils.HexToColor("00000080").a, 2);
    }

    [Fact]
    public void ShuffleKeepsEveryItem()
    {
        // A fixed seed makes the shuffle repeatable, so the NotEqual check gives the same result
        // on every run.
        Random.InitState(7);
        List<int> list = Enumerable.Range(0, 50).ToList();
        Utils.Shuffle(list);
        Assert.NotEqual(Enumerable.Range(0, 50), list);
        // Sorting gives back exactly 0 to 49, so no item was lost or duplicated.
        Assert.Equal(Enumerable.Range(0, 50), list.OrderBy(i => i));
    }
}
