using System.Threading.Tasks;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core.Device;

namespace CydeRo.Core;

public class NewspaperRecipesViewModel : AbstractRecipeShowcaseViewModel
{
    private string? _title;

    public NewspaperRecipesViewModel(IAuthenticationProcessService authenticationProcessService,
        IScreensProcessService screensProcessService,
        IRecipeProcessService recipeProcessService,
        INMDataContainerService dataContainerService,
        INMDeviceInfoService deviceInfoService,
        IExceptionReportingService exceptionReportingService,
        INotificationPermissionMotivationService notificationPermissionMotivationService,
        ISubscriptionProcessService subscriptionProcessService,
        IUrlHelperService urlHelperService,
        IWebViewUrlProcessService webViewUrlProcessService) : base(authenticationProcessService, screensProcessService, recipeProcessService, dataContainerService, deviceInfoService, exceptionReportingService, notificationPermissionMotivationService, subscriptionProcessService, urlHelperService, webViewUrlProcessService)
    {
    }

    public void Init()
    {
        // A single space gives the view text to measure before the real screen name arrives.
        _title = " "; // Single space to give the view something like nonempty text to measure
    }

    /// <summary>
    /// Raises a change notification on every set so the view picks up the screen name once it is
    /// loaded.
    /// </summary>
    public override string? Title
    {
        get { return _title; }
        set
        {
            _title = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// The placeholder order main, additional, main shows a title placeholder above the first main
    /// list and again between the two main lists. Each number is passed together with a second
    /// argument, 0 or 1.
    /// </summary>
    protected override ScreenWithItemLists CreateInterimScreen()
    {
        var screen = ScreenWithItemLists.CreateInterimScreenWithItemLists();
        var largeList = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListLarge, 0);
        screen.Content.Add(largeList); // Add as main item list
        var smallQuadList = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListSmallQuad, 1);
        screen.Content.Add(smallQuadList); // Add as additional item list, so we see the title placeholder once above our main item list
        var largeListAgain = ItemListWithLayout.CreateInterimListWithLayout(LayoutOids.RecipeListLarge, 0);
        screen.Content.Add(largeListAgain); // Add as main item list, again, so we see the title placeholder once between our two main item lists
        return screen;
    }

    protected override async Task<ScreenWithItemLists> ProvideUpdatedScreen()
    {
        // Updates Title from the loaded screen's Name before the screen is returned.
        var result = await _screensProcessService.GetCurrentMagazineScreen();
        Title = result.Name;
        return result;
    }
}
