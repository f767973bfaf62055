/*
 * Four severity levels, each given its own single-bit value from 1 to 8.
 */
namespace BkLogger
{
    public enum LOG_LEVEL
    {
        DEBUG = 1,
        INFO = 2,
        WARN = 4,
        ERROR = 8,
    };
}
