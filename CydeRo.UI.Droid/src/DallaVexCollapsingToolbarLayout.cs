/*
 * A collapsing toolbar layout whose scrims are shown or hidden only by the ShouldShowScrim
 * property. Every SetScrimsShown call from the layout uses that property in place of its own shown
 * argument.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;

using Google.Android.Material.AppBar;

namespace CydeRo.UI.Droid
{
	/// <summary>
	/// Register gives the class this Java name, and layout XML can use that name to create it.
	/// </summary>
	[Register("cydero.ui.droid.CollapsingToolbarLayout")]
	public class DallaVexCollapsingToolbarLayout : CollapsingToolbarLayout
	{
		public DallaVexCollapsingToolbarLayout(Context context) : base(context)
		{
		}

		public DallaVexCollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public DallaVexCollapsingToolbarLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context,
			attrs, defStyleAttr)
		{
		}

		/// <summary>
		/// Used by the Xamarin runtime when it wraps a Java instance that already exists.
		/// </summary>
		protected DallaVexCollapsingToolbarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(
			javaReference, transfer)
		{
		}
		
		public bool ShouldShowScrim { get; set; }

		public override void SetScrimsShown(bool shown, bool animate)
		{
			// The shown argument is ignored, but the animate flag is still passed through.
			base.SetScrimsShown(ShouldShowScrim, animate);
		}
	}
}
