/*
 * A read-only view of claims from a parsed token. IsValid is a nullable bool, so it can be unknown
 * as well as true or false.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface INMJwtToken {
        string Upn { get; }
        string NameIdentifier { get; }
        string FirstName { get; }
        string LastName { get; }
        IList<string> Roles { get; }
        bool? IsValid { get; }
    }
}
