/*
 * Log verbosity for NMAdjustConfig, rising from Assert (0) to Verbose (5).
 */
namespace QuasaDex.Adjust
{
    public enum NMAdjustLogLevel
    {
        Assert = 0,
        Error = 1,
        Warn = 2,
        Info = 3,
        Debug = 4,
        Verbose = 5
    }
}
