using System;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    public class ModalMessage<T> : MessageBase
    {
        public T ViewModel { get; private set; }

        /// <summary>
        /// The handler passes back a bool result together with a T, so the caller receives the view
        /// model in the callback.
        /// </summary>
        public Action<bool, T> Callback { get; private set; }

        /// <summary>
        /// Used to display a modal dialog from the view model layer.
        /// </summary>
        public ModalMessage(T viewModel, Action<bool, T> callback)
        {
            this.ViewModel = viewModel;
            this.Callback = callback;
        }
    }
}
