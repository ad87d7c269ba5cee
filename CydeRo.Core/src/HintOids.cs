/*
 * Holds one shared integer constant, TypeText, for use across the project.
 */
namespace CydeRo.Core
{
    public static class HintOids
    {
        public const int TypeText = 1000500;
    }
}
