/*
 * Fetches the SOA version information from the backend asynchronously.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface IVersionBackendService
	{
		Task<SoaVersionInformation> GetSoaVersionInformation();
	}
}
