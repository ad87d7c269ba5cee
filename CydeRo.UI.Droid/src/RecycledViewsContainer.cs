/*
 * Last-in, first-out pool of views that can be reused. One constructor can fill the pool in
 * advance with list item views that have no data context, using the current MvvmCross binding
 * context.
 */
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Views;

using MvvmCross.Binding.Droid.BindingContext;

namespace CydeRo.UI.Droid
{
	public class RecycledViewsContainer
	{
		private readonly Stack<View> _recycledViews = new Stack<View>();

		public RecycledViewsContainer()
		{
		}

		public RecycledViewsContainer(Context context, int layoutResourceId, int numberOfViewsToPreCache)
		{
			// There must be a current binding context here, because its LayoutInflaterHolder is
			// read for every pre-built view.
			var androidBindingContext = MvxAndroidBindingContextHelpers.Current();

			for (var i = 0; i < numberOfViewsToPreCache; i++)
			{
				AddViewToRecycledViewPool(new NMListItemView(context, androidBindingContext.LayoutInflaterHolder, null, layoutResourceId));
			}
		}

		/// <summary>
		/// Returns the view added most recently, or null when the pool is empty.
		/// </summary>
		public View GetRecycledView() {
			if(_recycledViews.Any())
				return _recycledViews.Pop();
			return null;
		}

		public void AddViewToRecycledViewPool(View view)
		{
			_recycledViews.Push(view);
		}
	}
}
