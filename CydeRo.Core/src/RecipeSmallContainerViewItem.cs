/*
 * Generic container subclass that passes its items to the base ContainerViewItem and adds nothing
 * further.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public class RecipeSmallContainerViewItem<TViewItem> : ContainerViewItem<TViewItem> where TViewItem : ViewItem
	{
		public RecipeSmallContainerViewItem(IList<TViewItem> items) : base(items)
		{
		}
	}
}
