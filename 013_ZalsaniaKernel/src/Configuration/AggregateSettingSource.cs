/*
 * Reads every wrapped source with the same options and merges the results, in the order given,
 * into a fresh dictionary from CreateDictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
    public class AggregateSettingSource : BaseSettingSource
    {
        private IList<ISettingSource> Sources { get; set; }

        public AggregateSettingSource(IEnumerable<ISettingSource> sources)
        {
            // Null source lists and null entries are dropped here, so ReadSettings never calls a
            // null source.
            this.Sources = (sources ?? Enumerable.Empty<ISettingSource>()).Where(it => it != null).ToList();
        }

        public override IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            return
                this.Sources.Select(source => source.ReadSettings(options))
                             .Aggregate(CreateDictionary().AsDictionary(), (it, source) => it.Merge(source));
        }
    }
}
