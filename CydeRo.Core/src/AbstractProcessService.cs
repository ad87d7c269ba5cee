/*
 * Gives derived services an awaitable pause of random length to stand in for backend latency.
 */
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public abstract class AbstractProcessService
	{
		protected const int MinMockBackendDelay = 200;
		protected const int MaxMockBackendDelay = 1000;

		private readonly Random _random = new Random();
		
		protected AbstractProcessService()
		{
		}

		protected async Task MockBackendDelay()
		{
			// Next excludes the upper bound, so waits span 200 to 999 ms.
			await Task.Delay(_random.Next(MinMockBackendDelay, MaxMockBackendDelay)).ConfigureAwait(false);
		}
	}
}
