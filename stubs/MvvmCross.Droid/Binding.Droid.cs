// Stand-in for MvvmCross 5's Android parts (not served here): the Android binding context, layout inflation, list adapters and target bindings. Nothing is bound here: views never render.
using System;
using System.Collections;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    // Inflates layouts with the holder's inflater, for the data context it holds.
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            DroidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        protected Context DroidContext { get; }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            // Inflation is plain in this stub, so MvxBind attributes in the layout create no
            // bindings; MvvmCross's binding inflater binds them to DataContext.
            return LayoutInflaterHolder.LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
        }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        // The innermost context registered with MvxBindingContextStackRegistration on this thread.
        public static IMvxAndroidBindingContext Current() => MvxBindingContextStack<IMvxAndroidBindingContext>.Current;
    }
}

namespace MvvmCross.Binding.Droid.Views
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxListItemView
    {
        int TemplateId { get; }
    }

    // A list adapter over ItemsSource: each position shows a view inflated from ItemTemplateId.
    public class MvxAdapter : BaseAdapter
    {
        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        /// <summary>
        /// Setting ItemsSource here does not call NotifyDataSetChanged or watch the collection,
        /// unlike MvvmCross, whose setter does both. The list keeps its old rows until the adapter
        /// is told of the change.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public int ItemTemplateId { get; set; }

        public override int Count => ItemsSource.Count();

        public virtual object GetRawItem(int position) => ItemsSource.ElementAt(position);

        public virtual int GetPosition(object item)
        {
            var position = 0;
            foreach (var candidate in ItemsSource ?? new object[0])
            {
                if (Equals(candidate, item))
                    return position;
                position++;
            }
            return -1;
        }

        // Items are not Java objects; GetRawItem gives them.
        public override Java.Lang.Object GetItem(int position) => null;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent, ItemTemplateId);

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            return GetBindableView(convertView, GetRawItem(position), templateId);
        }

        // A view of the same template is reused; it is bound to its data context only where views render.
        protected virtual View GetBindableView(View convertView, object dataContext, int templateId)
        {
            if (convertView is IMvxListItemView listItemView && listItemView.TemplateId == templateId)
                return convertView;
            return new MvxAndroidBindingContext(Context, BindingContext?.LayoutInflaterHolder, dataContext)
                .BindingInflate(templateId, null);
        }
    }
}

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }
}
