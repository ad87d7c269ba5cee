/*
 * Names the three backend environments: Development, Staging and Production.
 */
namespace CydeRo.Core
{
    public enum BackendConfig
    {
        Development,
        Staging,
        Production
    }
}
