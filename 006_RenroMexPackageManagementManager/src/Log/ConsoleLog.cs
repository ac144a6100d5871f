using System;
using System.IO;

namespace RenroMex.PackageManagement.ManagerApplication.Log
{
	/// <summary>
	/// Each message sets the colour, writes, then resets, all under one lock.
	/// </summary>
	public class ConsoleLog : ILog
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConsoleLog"/> class.
		/// </summary>
		public ConsoleLog() : this(true)
		{
		}

		private readonly object lockObj = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="ConsoleLog"/> class.
		/// </summary>
		/// <param name="showMessageType">if set to <c>true</c> [show message type].</param>
		public ConsoleLog(bool showMessageType)
		{
			ShowMessageType = showMessageType;
		}

		/// <summary>
		/// Gets a value indicating whether [show message type].
		/// </summary>
		///
		/// <value>
		/// <c>true</c> if [show message type]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowMessageType { get; private set; }

		/// <summary>
		/// Add information message
		/// </summary>
		/// <param name="message">The message.</param>
		public void Add(string message)
		{
			WriteFormattedMessage(message, MessageType.Info);
		}

		/// <summary>
		/// Add typed message
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="type">The type.</param>
		public void Add(string message, MessageType type)
		{
			WriteFormattedMessage(message, type);
		}

		/// <summary>
		/// Prints the specified message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="type">The type.</param>
		public void Print(string message, MessageType type)
		{
			// Print writes the message as given, with no type prefix and no trailing newline.
			Write(message, type);
		}

		/// <summary>
		/// Writes the formatted message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="type">The type.</param>
		private void WriteFormattedMessage(string message, MessageType type)
		{
			// With the prefix on, an error "Disk full" is written as "Error: Disk full" followed
			// by a newline.
			string finalMessage = ShowMessageType ? string.Format("{0}: {1}{2}", type, message, Environment.NewLine) : string.Format("{0}{1}", message, Environment.NewLine);
			Write(finalMessage, type);
		}

		/// <summary>
		/// Writes the specified message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="type">The type.</param>
		private void Write(string message, MessageType type)
		{
			// The lock is per instance, so two ConsoleLog objects can still interleave output and
			// colours with each other.
			lock (lockObj)
			{
				SetColor(type);
				GetOutput(type).Write(message);
				ResetColor();
			}
		}

		/// <summary>
		/// Gets the output.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		private TextWriter GetOutput(MessageType type)
		{
			switch (type)
			{
				case MessageType.Error:
					// Only Error goes to the error stream; Warn is yellow but still written to
					// standard output.
					return Console.Error;

				default:
					return Console.Out;
			}
		}

		/// <summary>
		/// Sets the color.
		/// </summary>
		/// <param name="type">The type.</param>
		private void SetColor(MessageType type)
		{
			switch (type)
			{
				case MessageType.Info:
					// Info resets rather than picking a colour, so it uses the console's own
					// default colours.
					Console.ResetColor();
					break;

				case MessageType.Warn:
					Console.ForegroundColor = ConsoleColor.Yellow;
					break;

				default:
					// Any type other than Info and Warn, including Error and any added later, is
					// shown in red.
					Console.ForegroundColor = ConsoleColor.Red;
					break;
			}
		}

		/// <summary>
		/// Resets the color.
		/// </summary>
		private void ResetColor()
		{
			Console.ResetColor();
		}
	}
}
