/*
 * xUnit facts call the native exports with a Swiss number, checking formatted and error output and
 * validity verdicts.
 */
using Xunit;

public class Tests
{
    [Fact]
    public void Parse()
    {
        Assert.True(Native.parse("044 668 18 00", "CH", out var formatetNumber));
        Assert.Equal("+41 44 668 18 00", formatetNumber);
        // Failure still fills the out string, here with an error message.
        Assert.False(Native.parse("", "CH", out formatetNumber));
        Assert.Equal("The string supplied did not seem to be a phone number.", formatetNumber);
    }

    [Fact]
    public void IsValidNumber()
    {
        Assert.True(Native.isValidNumber("044 668 18 00", "CH"));
        Assert.False(Native.isValidNumber("044 668 18", "CH"));
        // A null string marshals as a null BSTR.
        Assert.False(Native.isValidNumber(null, "CH"));
    }
}
