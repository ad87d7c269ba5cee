/*
 * Exception for rejected credentials. Its alert title and message come from localized resources,
 * and a separate resource pair is used when the flag says the failure happened during a token
 * refresh.
 */
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core;

public class InvalidCredentialsException(bool didOccurOnTokenRefresh = false) : NMException
{
    public bool DidOccurOnTokenRefresh { get; private set; } = didOccurOnTokenRefresh;

    public override string AlertTitle => DidOccurOnTokenRefresh ? NMResources.GetString("InvalidCredentialsExceptionOnTokenRefreshTitle") : NMResources.GetString("InvalidCredentialsExceptionTitle");

    public override string AlertMessage => DidOccurOnTokenRefresh ? NMResources.GetString("InvalidCredentialsExceptionOnTokenRefreshMessage") : NMResources.GetString("InvalidCredentialsExceptionMessage");
}
