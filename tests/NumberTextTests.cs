// IxveRoData.GToS (gold) and HonorToString (honor), one code twice: how big numbers read in each language and cut to a label's size.
using System;
using System.Globalization;
using Xunit;

public class NumberTextTests : IDisposable
{
    readonly Game game = new Game();
    public void Dispose() { game.Dispose(); }

    /// <summary>
    /// Invariant culture keeps "." as the decimal point on any machine. Decimal holds the 28-digit
    /// inputs exactly.
    /// </summary>
    static decimal D(string s) { return decimal.Parse(s, CultureInfo.InvariantCulture); }

    // Korean (0) and Japanese (1), both functions alike: four-digit groups each with its unit, empty groups and
    // fractions left out; a size of 27 or more keeps 27 characters, exactly 10 or 9 keep that many (each adds
    // ".."), under 9 keeps that many and adds "...", any other size keeps all; nothing reads "0".
    [Theory]
    [InlineData("0", 9, "0")]
    [InlineData("100020003.7", 9, "1억2만3")]
    [InlineData("1234567890123456789012345678", 30, "1,234자5,678해9,012경3,456조7,8..")]
    [InlineData("1234567890123456789012345678", 10, "1,234자5,67..")]
    [InlineData("1234567890123456789012345678", 9, "1,234자5,6..")]
    [InlineData("1234567890123456789012345678", 5, "1,234...")]
    [InlineData("1234567890123456789012345678", 20, "1,234자5,678해9,012경3,456조7,890억1,234만5,678")]
    public void Korean_and_Japanese_read_in_groups_of_four(string value, float size, string korean)
    {
        // Language is static and shared, so each case sets it before calling.
        IxveRoData.Language = 0;
        Assert.Equal(korean, IxveRoData.GToS(D(value), size));
        Assert.Equal(korean, IxveRoData.HonorToString(D(value), size));
        // Japanese differs only in the unit characters, so its expected text is built from the
        // Korean one.
        string japanese = korean.Replace('자', '枾').Replace('해', '垓').Replace('경', '京').Replace('조', '兆').Replace('억', '億').Replace('만', '万');
        IxveRoData.Language = 1;
        Assert.Equal(japanese, IxveRoData.GToS(D(value), size));
        Assert.Equal(japanese, IxveRoData.HonorToString(D(value), size));
    }

    // English, both functions alike: the full number while it fits; too long for a size of 10 or 9, or any size under 9, it reads as
    // the top thousands unit (a 1e3, b 1e6, c 1e9 ... h 1e24, i 1e27) and the next one, ".." when something is left
    // out; under 9 it is then cut to the size with "..."; at 27 or more it is never cut.
    [Theory]
    [InlineData("0", 9, "0")]
    [InlineData("12345", 9, "12,345")]
    [InlineData("20000000", 9, "20b")]
    [InlineData("1234567890", 9, "1c234b..")]
    [InlineData("3004000000000000000000000000", 9, "3i4h..")]
    [InlineData("5003000000000000000000000", 10, "5h3g..")]
    [InlineData("1234567", 5, "1b234...")]
    [InlineData("1234567890123456789012345678", 30, "1,234,567,890,123,456,789,012,345,678")]
    public void English_shortens_with_unit_letters(string value, float size, string expected)
    {
        // Example: 1,234,567,890 at size 9 reads as 1c234b. It keeps 1 of 1e9 and 234 of 1e6, and
        // the rest left out adds "..".
        IxveRoData.Language = 2;
        Assert.Equal(expected, IxveRoData.GToS(D(value), size));
        Assert.Equal(expected, IxveRoData.HonorToString(D(value), size));
    }
}
