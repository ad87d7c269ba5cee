/*
 * Builds display strings: a localized active/total cooking time line, and integers grouped with a
 * custom separator.
 */
using System.Globalization;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class NumberFormattingService : INumberFormattingService {
        private readonly NumberFormatInfo _thousandsSeparatorNumberFormatInfo;

        public NumberFormattingService() {
            // Only the group separator is replaced; with "N0" and the default group size of three,
            // 1234567 becomes 1’234’567.
            _thousandsSeparatorNumberFormatInfo = new NumberFormatInfo() {NumberGroupSeparator = "’"};
        }

        public string GetTimeToCookString(int activeTimeToCook, int totalTimeToCook) {
            return $"{NMResources.GetString("CommonActive")} {activeTimeToCook} / {NMResources.GetString("CommonTotal")} {totalTimeToCook} {NMResources.GetString("CommonMinutesAbbreviated")}";
        }

        public string GetStringWithThousandsSeparator(int number) {
            return number.ToString("N0", _thousandsSeparatorNumberFormatInfo);
        }
    }
}
