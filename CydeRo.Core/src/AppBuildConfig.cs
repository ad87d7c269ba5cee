/*
 * Distinguishes two build kinds, Develop and Distribution, for configuration-dependent behaviour.
 */
namespace CydeRo.Core
{
    public enum AppBuildConfig
    {
        Develop,
        Distribution
    }
}
