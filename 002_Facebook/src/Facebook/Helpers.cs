/*
 * Adds the seconds to an epoch DateTime of unspecified kind, which ToLocalTime treats as UTC; for
 * example, 86400 becomes one day past the epoch, shown in local time.
 */
using System;

namespace Facebook
{
    internal static class Helpers 
    {
        internal static DateTime ConvertUnixTimestampToDotNet(double unixTimeStamp)
        {
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dt.AddSeconds(unixTimeStamp).ToLocalTime();
        }


    }
}
