/*
 * Creates the fragment registered for a view model request. It looks up the view type for the
 * request's view model, instantiates it through a parameterless constructor, and stores the
 * serialized request in the fragment's arguments bundle. Each lookup or type check that fails
 * throws MvxException.
 */
using System;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;

namespace QuasaDex.Core.Droid
{
    public class NMSupportFragmentViewLoader : INMSupportFragmentViewLoader
    {
        public AndroidX.Fragment.App.Fragment LoadFragment(MvxViewModelRequest request)
        {
            return LoadFragment(request, new Bundle());
        }

        public AndroidX.Fragment.App.Fragment LoadFragment(MvxViewModelRequest request, Bundle argumentsBundle)
        {
            var viewsContainer = Mvx.Resolve<IMvxViewsContainer>();

            var viewType = viewsContainer.GetViewType(request.ViewModelType);
            if (viewType == null)
            {
                throw new MvxException("View Type not found for " + request.ViewModelType);
            }

            // Activator.CreateInstance needs a public parameterless constructor and throws if
            // there is none.
            var viewObject = Activator.CreateInstance(viewType);
            if (viewObject == null)
            {
                throw new MvxException("View not loaded for " + viewType);
            }

            if (!(viewObject is AndroidX.Fragment.App.Fragment fragment))
            {
                throw new MvxException("Loaded View is not a MvxFragment" + viewType);
            }

            // The request is added to the bundle the caller passed, so the caller's other entries
            // stay in the arguments.
            PutSerializedRequestIntoBundle(request, argumentsBundle);

            fragment.Arguments = argumentsBundle;

            return fragment;
        }

        void PutSerializedRequestIntoBundle(MvxViewModelRequest request, Bundle bundle)
        {
            var serializer = Mvx.Resolve<IMvxNavigationSerializer>();

            var outString = serializer.Serializer.SerializeObject(request);
            // The request is stored as a serialized string under the "__mvxViewModelRequest" key.
            bundle.PutString("__mvxViewModelRequest", outString);
        }
    }
}
