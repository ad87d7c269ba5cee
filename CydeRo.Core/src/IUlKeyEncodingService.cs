/*
 * Encodes UlKey key-value pairs, given directly or taken from an IUlKeyDataEncodable, into one
 * string, and decodes such a string back into pairs.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public interface IUlKeyEncodingService
	{
		string CreateEncodedUlKey (IList<KeyValuePair<string, string>> ulKeyData);
		string CreateEncodedUlKey (IUlKeyDataEncodable ulKeyDataEncodable);
		IList<KeyValuePair<string, string>> DecodeUlKey (string ulKey);
	}
}
