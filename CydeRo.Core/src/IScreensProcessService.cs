/*
 * Returns the today screen and the current magazine screen, each with its item lists.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IScreensProcessService
    {
        Task<ScreenWithItemLists> GetTodayScreen();
        Task<ScreenWithItemLists> GetCurrentMagazineScreen();
    }
}
