/*
 * Gives services a parameterless, synchronous Initialize call. Three data service interfaces
 * extend it.
 */
namespace CydeRo.Core
{
    public interface IInitializableService
    {
        void Initialize();
    }
}
