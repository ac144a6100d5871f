namespace Zalsania.Kernel.Logging
{
	public interface ILogger
	{
        /// <summary>
        /// Info is the default level when none is given.
        /// </summary>
        void Log(object message, Level level = Level.Info);
	}

	/// <summary>
	/// Levels are ordered by value, so a level threshold passes only entries at or above it. All
	/// and Off sit at the int extremes, so every level falls between them.
	/// </summary>
	public enum Level
	{
        /// <summary>
        /// The All logging level will enable all levels for log entages.
        /// <![CDATA[ (All <= every messages).]]>
        /// </summary>
        All = int.MinValue,

        /// <summary>
        /// The Debug logging level will only write log entries with a logging level equal to or greater than Debug.
        /// <![CDATA[ (Debug <= my messages).]]>
        /// </summary>
        Debug,

        /// <summary>
        /// The Info logging level will only write log entries with a logging level equal to or greater than Info.
        /// <![CDATA[ (Info <= my messages).]]>
        /// </summary>
		Info,

        /// <summary>
        /// The Warn logging level will only write log entries with a logging level equal to or greater than Warn.
        /// <![CDATA[ (Warn <= my messages).]]>
        /// </summary>
        Warn,

        /// <summary>
        /// The Error logging level will only write log entries with a logging level equal to or greater than Error.
        /// <![CDATA[ (Error <= my messages).]]>
        /// </summary>
        Error,

        /// <summary>
        /// The Fatal logging level will only write log entries with a logging level equal to or greater than Fatal.
        /// <![CDATA[ (Fatal <= my messages).]]>
        /// </summary>
        Fatal,

        /// <summary>
        /// The Off logging level will disable all levels for log entages.
        /// <![CDATA[ (Off <= nothing).]]>
        /// </summary>
        Off = int.MaxValue,
    }
}
