/*
 * Stores typed values in an MvvmCross bundle's string dictionary and reads them back, so every
 * value is written as text and parsed on the way out. Numbers use the invariant culture both ways,
 * dates travel as a tick count through the long methods, enums as text through the string methods,
 * and string lists as a JSON array. Each TryGet method returns false and a default when the key is
 * missing or its text does not parse. Each Get method wraps the matching TryGet and substitutes
 * the caller's default in that case.
 */
using System;
using System.Collections.Generic;

using System.Globalization;

using MvvmCross.Core.ViewModels;

using Newtonsoft.Json;

namespace CydeRo.Core
{
    public static class IMvxBundleExtensionMethods
    {
        public static void SaveData(this IMvxBundle bundle, string key, string value)
        {
            // The indexer replaces any earlier text under the same key, so the last save wins.
            bundle.Data[key] = value;
        }

        public static void SaveData(this IMvxBundle bundle, string key, bool value)
        {
            // bool.ToString gives "True" or "False", and bool.TryParse ignores case, so these read
            // back unchanged.
            bundle.Data[key] = value.ToString();
        }

        public static void SaveData(this IMvxBundle bundle, string key, Int32 value)
        {
            // Invariant formatting keeps the text independent of the device's locale, matching the
            // invariant parse in TryGetIntData.
            bundle.Data[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SaveData(this IMvxBundle bundle, string key, Int64 value)
        {
            bundle.Data[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SaveData(this IMvxBundle bundle, string key, decimal value)
        {
            // Invariant text keeps '.' as the separator and the scale, e.g. 1.50m is stored as
            // "1.50" and parses back as 1.50.
            bundle.Data[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SaveData(this IMvxBundle bundle, string key, DateTime value)
        {
            // Only the tick count is kept, so DateTimeKind is not stored and reloaded values come
            // back as Unspecified.
            bundle.SaveData(key, value.Ticks);
        }

        public static void SaveData(this IMvxBundle bundle, string key, Enum value)
        {
            // An enum value with a defined name is stored as that name; one with no defined name
            // is stored as its number, which Enum.TryParse also accepts.
            bundle.SaveData(key, value.ToString());
        }

        public static void SaveData(this IMvxBundle bundle, string key, IList<string> values)
        {
            // A null list serializes to "null", which TryGetStringsData reads back as null while
            // still returning true.
            bundle.Data[key] = JsonConvert.SerializeObject(values);
        }


        public static bool TryGetStringData(this IMvxBundle bundle, string key, out string result)
        {
            if (!bundle.Data.TryGetValue(key, out result))
            {
                result = null;

                return false;
            }

            return true;
        }

        public static bool TryGetBoolData(this IMvxBundle bundle, string key, out bool result)
        {
            if (bundle.Data.TryGetValue(key, out var stringValue))
            {
                // Unparsable text such as "yes" ends the same way as a missing key: false with
                // result false.
                if (bool.TryParse(stringValue, out result))
                {
                    return true;
                }
            }

            result = false;

            return false;
        }

        public static bool TryGetIntData(this IMvxBundle bundle, string key, out Int32 result)
        {
            if (bundle.Data.TryGetValue(key, out var stringValue))
            {
                // NumberStyles.Any accepts thousands separators, currency symbols and surrounding
                // whitespace, so " 1,000 " reads as 1000; text beyond the Int32 range fails and
                // yields 0.
                if (Int32.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    return true;
                }
            }

            result = 0;

            return false;
        }

        public static bool TryGetLongData(this IMvxBundle bundle, string key, out Int64 result)
        {
            if (bundle.Data.TryGetValue(key, out var stringValue))
            {
                if (Int64.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    return true;
                }
            }

            result = 0;

            return false;
        }

        public static bool TryGetDecimalData(this IMvxBundle bundle, string key, out decimal result)
        {
            if (bundle.Data.TryGetValue(key, out var stringValue))
            {
                if (decimal.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    return true;
                }
            }

            result = 0;

            return false;
        }

        public static bool TryGetDateTimeData(this IMvxBundle bundle, string key, out DateTime result)
        {
            // Any stored integer is taken as ticks, and one outside DateTime's range makes the
            // constructor throw instead of returning false.
            if (bundle.TryGetLongData(key, out var timeTicks))
            {
                result = new DateTime(timeTicks);
                
                return true;
            }

            // new DateTime() is DateTime.MinValue, tick 0.
            result = new DateTime();

            return false;
        }

        public static bool TryGetEnumData<TEnum>(this IMvxBundle bundle, string key, out TEnum result)
            where TEnum : struct
        {
            // This Enum.TryParse overload is case-sensitive and accepts numeric text, e.g. "2"
            // yields the value 2 whether or not a member defines it.
            if (bundle.TryGetStringData(key, out var stringValue) && Enum.TryParse(stringValue, out result))
            {
                return true;
            }

            result = new TEnum();

            return false;
        }

        public static bool TryGetStringsData(this IMvxBundle bundle, string key, out IList<string> result)
        {
            if (bundle.Data.TryGetValue(key, out var stringValue))
            {
                try
                {
                    // Only JsonException is caught; the JSON text "null" succeeds and returns true
                    // with a null list.
                    result = JsonConvert.DeserializeObject<IList<string>>(stringValue);

                    return true;
                }
                catch (JsonException)
                {
                }
            }

            result = null;

            return false;
        }


        /// <summary>
        /// An empty stored string is returned as is; the default applies only when the key is
        /// absent.
        /// </summary>
        public static string GetStringData(this IMvxBundle bundle, string key, string defaultValue = null)
        {
            if (bundle.TryGetStringData(key, out var stringValue))
            {
                return stringValue;
            }

            return defaultValue;
        }

        public static bool GetBoolData(this IMvxBundle bundle, string key, bool defaultValue = false)
        {
            if (bundle.TryGetBoolData(key, out var boolValue))
            {
                return boolValue;
            }

            return defaultValue;
        }

        public static Int32 GetIntData(this IMvxBundle bundle, string key, Int32 defaultValue = 0)
        {
            if (bundle.TryGetIntData(key, out var intValue))
            {
                return intValue;
            }

            return defaultValue;
        }

        public static Int64 GetLongData(this IMvxBundle bundle, string key, Int64 defaultValue = 0)
        {
            if (bundle.TryGetLongData(key, out var longValue))
            {
                return longValue;
            }

            return defaultValue;
        }

        public static decimal GetDecimalData(this IMvxBundle bundle, string key, decimal defaultValue = 0)
        {
            if (bundle.TryGetDecimalData(key, out var decimalValue))
            {
                return decimalValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// The default is DateTime.MinValue, used when the key is missing or its text is not a
        /// valid long.
        /// </summary>
        public static DateTime GetDateTimeData(this IMvxBundle bundle, string key, DateTime defaultValue = new DateTime())
        {
            if (bundle.TryGetDateTimeData(key, out var dateTimeValue))
            {
                return dateTimeValue;
            }

            return defaultValue;
        }

        public static TEnum GetEnumData<TEnum>(this IMvxBundle bundle, string key, TEnum defaultValue = default(TEnum))
            where TEnum : struct
        {
            if (bundle.TryGetEnumData<TEnum>(key, out var enumValue))
            {
                return enumValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// This can return null even with a non-null default, when the stored JSON is "null",
        /// because the Try method counts that as found.
        /// </summary>
        public static IList<string> GetStringsData(this IMvxBundle bundle, string key, IList<string> defaultValues = null)
        {
            if (bundle.TryGetStringsData(key, out var stringValues))
            {
                return stringValues;
            }

            return defaultValues;
        }
    }
}
