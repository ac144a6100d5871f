/*
 * Contract for a string-keyed content store that can be checked, read, listed whole, or filled
 * with a set of values.
 */
using System.Collections.Generic;

namespace RenroMex.Kernel.Content
{
    public interface IContentRepository
    {
        bool Contains(string id);
        string FindById(string id);
        IDictionary<string, string> FindAll();
        void SetContent(IDictionary<string, string> values);
    }
}
