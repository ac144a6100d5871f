/*
 * Contract for checking and reading text content by id.
 */
namespace RenroMex.Kernel.Content
{
	public interface IContentProvider
	{
		bool HasContent(string id);
		string FindContent(string id);
	}
}
