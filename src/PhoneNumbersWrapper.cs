/*
 * Exposes phone number parsing and validation from the PhoneNumbers library to native callers
 * through two exported entry points that exchange BSTR strings. Each export converts its BSTR
 * arguments to managed strings, calls a private helper that parses them with PhoneNumberUtil, and
 * returns the helper's boolean result as 1 or 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using PhoneNumbers;

namespace PhoneNumbersUnmanaged
{

    public class PhoneNumbersWrapper
    {

        private static bool parse(
            [MarshalAs(UnmanagedType.BStr)] string number,
            [MarshalAs(UnmanagedType.BStr)] string country,
            [MarshalAs(UnmanagedType.BStr)] out string formatetNumber)
        {
            var phoneNumberUtil = PhoneNumberUtil.GetInstance();

            try
            {
                var p = phoneNumberUtil.Parse(number, country);
                formatetNumber = phoneNumberUtil.Format(p, PhoneNumberFormat.INTERNATIONAL);
                return true;
            }
            catch(Exception e)
            {
                // On any parse or format failure, the exception message is returned in place of
                // the number, so callers must check the return value before treating the output as
                // a formatted number.
                formatetNumber = e.Message;
                return false;
            }
        }

        private static bool isValidNumber(
            [MarshalAs(UnmanagedType.BStr)] string number,
            [MarshalAs(UnmanagedType.BStr)] string region)
        {
            var phoneNumberUtil = PhoneNumberUtil.GetInstance();

            try
            {
                var p = phoneNumberUtil.Parse(number, region);
                return phoneNumberUtil.IsValidNumber(p);
            }
            catch
            {
                // Input that cannot be parsed is reported as invalid and raises no error.
                return false;
            }
        }

        [UnmanagedCallersOnly(EntryPoint = "parse")]
        private static unsafe int parseExport(ushort* number, ushort* country, ushort** formatetNumber)
        {
            // The output BSTR is allocated whether parsing succeeds or fails, holding either the
            // international-format number or the error message.
            bool result = parse(BStrStringMarshaller.ConvertToManaged(number),
                BStrStringMarshaller.ConvertToManaged(country), out string formatted);
            *formatetNumber = BStrStringMarshaller.ConvertToUnmanaged(formatted);
            return result ? 1 : 0;
        }

        [UnmanagedCallersOnly(EntryPoint = "isValidNumber")]
        private static unsafe int isValidNumberExport(ushort* number, ushort* region)
        {
            // A valid number gives 1, and an invalid or unparseable one gives 0.
            return isValidNumber(BStrStringMarshaller.ConvertToManaged(number),
                BStrStringMarshaller.ConvertToManaged(region)) ? 1 : 0;
        }
    }
}
