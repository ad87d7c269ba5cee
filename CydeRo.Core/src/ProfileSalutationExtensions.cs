/*
 * Maps each RegistrationSalutation to a localized display string read through NMResources, with
 * None, Mr and Mrs each having their own resource key.
 */
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public static class ProfileSalutationExtensions
    {
        public static string Description(this RegistrationSalutation value)
        {
            switch (value)
            {
                case RegistrationSalutation.None:
                    return NMResources.GetString("RegistrationSalutationNone");
                case RegistrationSalutation.Mr:
                    return NMResources.GetString("RegistrationSalutationMr");
                case RegistrationSalutation.Mrs:
                    return NMResources.GetString("RegistrationSalutationMrs");
            }

            // Any value outside those three cases also gets the None text.
            return NMResources.GetString("RegistrationSalutationNone");
        }
    }
}
