// Plays the native caller: calls the exports by name with BSTRs.
using System;
using System.Runtime.InteropServices;

// Top-level statements take the number from args[0] and the region from args[1]. The left operand
// of + runs parse first, so formatetNumber is already set when it is read.
Console.WriteLine(Native.parse(args[0], args[1], out var formatetNumber) + " " + formatetNumber);
Console.WriteLine(Native.isValidNumber(args[0], args[1]));

static class Native
{
    /// <summary>
    /// The out BSTR is allocated on the native side and converted to a managed string by the
    /// marshaller.
    /// </summary>
    [DllImport("PhoneNumbersUnmanaged")]
    public static extern bool parse(
        [MarshalAs(UnmanagedType.BStr)] string number,
        [MarshalAs(UnmanagedType.BStr)] string country,
        [MarshalAs(UnmanagedType.BStr)] out string formatetNumber);

    [DllImport("PhoneNumbersUnmanaged")]
    public static extern bool isValidNumber(
        [MarshalAs(UnmanagedType.BStr)] string number,
        [MarshalAs(UnmanagedType.BStr)] string region);
}
