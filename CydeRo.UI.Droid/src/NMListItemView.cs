/*
 * List item view that inflates its template with MvvmCross bindings when it is built. It wraps
 * attaching, measuring, layout and drawing in named trace sections, so each stage can be timed in
 * system traces.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;

using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;

namespace CydeRo.UI.Droid
{
	public class NMListItemView : NMBaseListItemView, IMvxListItemView
	{
		/// <summary>
		/// The data context goes to the base view. Then the template is inflated into this view
		/// through its binding context, so the bindings are live as soon as construction finishes.
		/// </summary>
		public NMListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId) : base(context, layoutInflaterHolder,dataContext)
		{
			TemplateId = templateId;
			AndroidBindingContext.BindingInflate(templateId, this);
		}

		/// <summary>
		/// This runtime wrapping constructor does not inflate anything, and TemplateId stays 0.
		/// </summary>
		protected NMListItemView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int TemplateId { get; }

		protected override void OnAttachedToWindow()
		{
			Trace.BeginSection("NMListItemView Attached");
			base.OnAttachedToWindow();
			Trace.EndSection();
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			Trace.BeginSection("NMListItemView OnMeasure");
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			Trace.EndSection();
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			Trace.BeginSection("NMListItemView OnLayout");
			base.OnLayout(changed, left, top, right, bottom);
			Trace.EndSection();
		}

		protected override void OnDraw(Canvas canvas)
		{
			Trace.BeginSection("NMListItemView OnDraw");
			base.OnDraw(canvas);
			Trace.EndSection();
		}
	}
}
