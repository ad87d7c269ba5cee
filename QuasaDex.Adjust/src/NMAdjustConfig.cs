/*
 * Settings for Configure: per-platform tokens; if unset, Environment is Sandbox (0), LogLevel is
 * Warn and buffering is on.
 */
namespace QuasaDex.Adjust
{
    public class NMAdjustConfig
    {
        public string AppTokenIOS { get; set; }

        public string AppTokenDroid { get; set; }

        public NMAdjustEnvironment Environment { get; set; }

        public NMAdjustLogLevel LogLevel { get; set; } = NMAdjustLogLevel.Warn;

        public bool EnableEventBuffering { get; set; } = true;
    }
}
