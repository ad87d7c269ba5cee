/*
 * A recipe details section that builds its ViewItems and raises events that request navigation to
 * another sub view model, by Type, or toggle loading.
 */
using System;
using System.Collections.Generic;
using QuasaDex.Core.Core;

namespace CydeRo.Core {
    public interface IRecipeDetailsSubViewModel {
        event EventHandler<Type> NavigateToSubViewModel;
        event EventHandler<bool> StartLoading;

        IList<ViewItem> CreateViewItems();
    }
}
