/*
 * Pins Token's numeral handling by example: WordToNumber rewrites each run of Chinese numerals
 * inside a string as digits and leaves 第壹条 unchanged, while ParseCnToInt reads one whole numeral,
 * including a leading unit such as 十, zeros and a space between groups.
 */
using Judicator;
using Xunit;

public class TokenTests
{
    [Fact]
    public void WordToNumberReplacesEachRunByItsValue()
    {
        Assert.Equal("第12条", Token.WordToNumber("第十二条"));
        Assert.Equal("35000元", Token.WordToNumber("三万五千元"));
        Assert.Equal("120000000", Token.WordToNumber("一亿二千万"));
        Assert.Equal("第10条第12条", Token.WordToNumber("第十条第十二条"));
        Assert.Equal("第壹条", Token.WordToNumber("第壹条"));
        Assert.Equal("1010", Token.WordToNumber("一千零十"));
    }

    [Fact]
    public void ParseCnToIntReadsUnitsInFirstPosition()
    {
        Assert.Equal(12, Token.ParseCnToInt("十二"));
        Assert.Equal(200000, Token.ParseCnToInt("二十万"));
        Assert.Equal(100000, Token.ParseCnToInt("十万"));
        Assert.Equal(105, Token.ParseCnToInt("一百 零五"));
        Assert.Equal(1010, Token.ParseCnToInt("一千零十"));
        Assert.Equal(100100000, Token.ParseCnToInt("一亿零十万"));
    }
}
