/*
 * Declares a logging contract whose messages carry an Info, Warn or Error severity, with Info as
 * Print's default.
 */
namespace RenroMex.PackageManagement.ManagerApplication.Log
{
	public interface ILog
	{
        void Add(string message);

        void Add(string message, MessageType type);

        void Print(string message, MessageType type = MessageType.Info);
	}

    public enum MessageType
    {
        Info = 0, 
        Warn = 1, 
        Error = 2, 

    }
}
