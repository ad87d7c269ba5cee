/*
 * Base for data services that share the one IDatabaseService handed in by subclasses.
 */
namespace CydeRo.Core
{
	public abstract class AbstractSqliteDataService
    {
		protected AbstractSqliteDataService(IDatabaseService databaseService)
		{
			_databaseService = databaseService;
		}

		protected readonly IDatabaseService _databaseService;
	}
}
