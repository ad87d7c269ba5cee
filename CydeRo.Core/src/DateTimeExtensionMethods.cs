/*
 * Converts between DateTime values and whole seconds since the Unix epoch (1970-01-01 UTC),
 * clamping earlier dates to zero.
 */
using System;

namespace CydeRo.Core
{
    public static class DateTimeExtensionMethods
    {
        static DateTime UnixTimeOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long ToUnixTimeInSeconds(this DateTime dateTime)
        {
            // DateTime comparison and subtraction ignore Kind, so a local time counts as if it
            // were UTC; the cast drops fractions, e.g. 1.9 seconds gives 1.
            if (dateTime >= UnixTimeOrigin)
            {
                return (long)(dateTime - UnixTimeOrigin).TotalSeconds;
            }

            return 0;
        }

        public static DateTime ToDateTimeFromUnixTimeInSeconds(this long unixTimeInSeconds)
        {
            return UnixTimeOrigin.AddSeconds(unixTimeInSeconds);
        }
    }
}
