/*
 * Local store that reads and saves a ScreenWithItemLists by oid.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IScreenDataService
    {
        Task<ScreenWithItemLists> GetScreenWithItemLists(string oid);
        Task SaveScreenWithItemLists(ScreenWithItemLists screen);
    }
}
