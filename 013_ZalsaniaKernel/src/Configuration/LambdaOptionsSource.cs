/*
 * Turns a delegate into a setting source: ReadSettings passes the options straight to it and
 * returns whatever it produces.
 */
using System;
using System.Collections.Generic;

namespace Zalsania.Kernel.Configuration
{
    public class LambdaOptionsSource : ISettingSource
    {
        private Func<IDictionary<string, object>, IDictionary<string, object>> Func { get; set; }

        public LambdaOptionsSource(Func<IDictionary<string, object>,IDictionary<string, object>> func)
        {
            // Rejecting null here lets ReadSettings call the delegate without a check.
            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            this.Func = func;
        }

        public IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            return this.Func(options);
        }
    }
}
