/*
 * Generic container item that passes its list of child view items straight to ContainerViewItem
 * and adds nothing of its own.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDuoContainerViewItem<TViewItem> : ContainerViewItem<TViewItem> where TViewItem : ViewItem
    {
        public RecipeDuoContainerViewItem(IList<TViewItem> items) : base(items)
        {
        }
    }
}
