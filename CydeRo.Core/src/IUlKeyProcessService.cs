/*
 * Handles an encoded UlKey string, and unlocks a recipe from an UnlockRecipeUlKey; both are
 * asynchronous.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface IUlKeyProcessService
	{
		Task ProcessEncodedUlKey (string encodedUlKeyString);
		Task UnlockRecipeUsingUlKey (UnlockRecipeUlKey unlockRecipeUlKey);
	}
}
