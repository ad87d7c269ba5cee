/*
 * Lets an object turn itself into ordered key-value pairs for a UlKey.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public interface IUlKeyDataEncodable
	{
		IList<KeyValuePair<string, string>> ToUlKeyData();
	}
}
