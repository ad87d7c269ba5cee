/*
 * Builds a share url for a recipe from its id and its base and requested quantities.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface IWeNeedSupportProcessService
	{
		Task<string> GetWeNeedShareUrl (string recipeId, string baseQuantity, string requestedQuantity);
	}
}
