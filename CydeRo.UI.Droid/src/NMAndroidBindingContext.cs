/*
 * Binding context that wraps each data-context change in an Android trace section, so rebinding
 * time appears in system traces.
 */
using Android.Content;
using Android.OS;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace CydeRo.UI.Droid
{
	/// <summary>
	/// Begin and end are called on the same thread around the base call, which keeps the sections
	/// correctly nested.
	/// </summary>
	public class NMAndroidBindingContext : MvxAndroidBindingContext
	{
		public NMAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(droidContext, layoutInflaterHolder, source)
		{
		}

		protected override void OnDataContextChange()
		{
			Trace.BeginSection("BindingContext OnDataContextChange");
			base.OnDataContextChange();
			Trace.EndSection();
		}
	}

}
