/*
 * Holds the attribution fields carried by AttributionChanged; each is a settable string, null
 * until assigned.
 */
namespace QuasaDex.Adjust
{
    public class NMAdjustAttribution
    {
        public string Adgroup { get; set; }

        public string Campaign { get; set; }

        public string ClickLabel { get; set; }

        public string Creative { get; set; }

        public string Network { get; set; }

        public string TrackerName { get; set; }

        public string TrackerToken { get; set; }
    }
}
