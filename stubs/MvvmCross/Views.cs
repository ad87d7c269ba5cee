// Stand-in for MvvmCross 5 (not served here): the view dispatcher, the presenter interface and the views container.
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
        void AddPresentationHintHandler<THint>(Func<THint, bool> action) where THint : MvxPresentationHint;
    }

    // Hands requests and hints to the presenter, on the main thread (inline here).
    public class MvxViewDispatcher : MvxMainThreadDispatcher, IMvxViewDispatcher
    {
        private readonly IMvxViewPresenter _presenter;

        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return Present(() => _presenter.Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return Present(() => _presenter.ChangePresentation(hint));
        }

        private bool Present(Action action)
        {
            if (_presenter != null)
                return RequestMainThreadAction(action);
            Mvx.TaggedWarning("MvxViewDispatcher", "No presenter, nothing is shown");
            return false;
        }
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewType, Type viewModelType);
        Type GetViewType(Type viewModelType);
    }

    // Null for a view model type with no view.
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _viewTypes = new Dictionary<Type, Type>();

        public void Add(Type viewType, Type viewModelType)
        {
            lock (_viewTypes)
                _viewTypes[viewModelType] = viewType;
        }

        /// <summary>
        /// A view model type with no entry gives null in this stub, while the MvvmCross container
        /// throws a KeyNotFoundException.
        /// </summary>
        public Type GetViewType(Type viewModelType)
        {
            lock (_viewTypes)
                return viewModelType != null && _viewTypes.TryGetValue(viewModelType, out var viewType) ? viewType : null;
        }
    }
}
