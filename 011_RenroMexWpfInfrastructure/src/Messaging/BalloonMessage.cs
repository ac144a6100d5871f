/*
 * Messenger payload for a user notification. It holds a title, text, severity and optional
 * callback, all fixed at construction.
 */
using System;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Messaging
{
    /// <summary>
    /// This message is used to show a notification to the user.
    /// </summary>
    public class BalloonMessage : MessageBase
    {
        public enum Severity
        {
            /// <summary>
            /// None is zero, so it is also the value used when the constructor gets no severity.
            /// </summary>
            None = 0,
            Information,
            Warning,
            Error
        }

        public string Title
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        public Severity MessageSeverity
        {
            get;
            private set;
        }

        /// <summary>
        /// Null when no callback is supplied, so a receiver has to check it before invoking.
        /// </summary>
        public Action Callback { get; private set; }

        public BalloonMessage(string title, string message,
                              Severity severity = Severity.None,
                              Action callback = null)
        {
            this.Message = message;
            this.MessageSeverity = severity;
            this.Callback = callback;
            this.Title = title;
        }
    }
}
