/*
 * Pairs an operation string with an optional prefix and suffix, both null by default. The values
 * are set only in the constructor.
 */
namespace RenroMex.Kernel.Search
{
    public class SearchDatabaseOperation
    {
        public string Operation { get; private set; }
        public string Prefix { get; private set; }
        public string Suffix { get; private set; }

        public SearchDatabaseOperation(string operation, string prefix = null, string suffix = null)
        {
            this.Operation = operation;
            this.Prefix = prefix;
            this.Suffix = suffix;
        }
    }
}
