namespace RenroMex.Wpf.Infrastructure.Mvvm
{
    /// <summary>
    /// Holds the message and title of an error for display. Both are bindable and can change after
    /// construction.
    /// </summary>
    public class ExceptionViewModel : BaseViewModel
    {
        /// <summary>
        /// Takes the message first and the title second, which is the reverse of BalloonMessage.
        /// </summary>
        public ExceptionViewModel(string message, string title)
        {
            Message = message;
            Title = title;
        }

        private string message;

        /// <summary>
        /// Gets or sets the message which is will be displayed to the user.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { Set(() => Message, ref message, value); }
        }

        private string title;

        /// <summary>
        /// Gets or sets the title which is will be displayed to the user.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { Set(() => Title, ref title, value); }
        }
    }
}
