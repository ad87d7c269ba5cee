using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

// In MvvmCross's namespace, beside the list item views it stands for: NMListItemView, its only
// subclass, sees it through that import alone.
namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// A list item view with its own binding context, whose data context is the item.
    /// </summary>
    public class NMBaseListItemView : FrameLayout, IMvxBindingContextOwner
    {
        public NMBaseListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext) : base(context)
        {
            BindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
        }

        protected NMBaseListItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxBindingContext BindingContext { get; set; }

        protected IMvxAndroidBindingContext AndroidBindingContext => (IMvxAndroidBindingContext)BindingContext;

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
    }
}
