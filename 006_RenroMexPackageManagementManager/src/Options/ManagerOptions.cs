/*
 * Turns the command line into a ManagerOptions holding the common options, the chosen verb's name
 * and that verb's options object. Parse splits the arguments at the first known verb: the leading
 * part fills CommonOptions and the rest goes to verb parsing, which records the verb in
 * CommandName. "help <verb>" is answered before any parsing by writing GetUsage(verb) and
 * returning null, as is any parse failure. Both usage methods build on one man-page style text of
 * name, synopsis and common options. The verb-specific usage then finds the verb's options
 * property through its attribute name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandLine;
using CommandLine.Text;
using VO = CommandLine.VerbOptionAttribute;
using HOA = CommandLine.HelpOptionAttribute;
using HVOA = CommandLine.HelpVerbOptionAttribute;
using System.Text;

namespace RenroMex.PackageManagement.ManagerApplication.Options
{
    public class ManagerOptions
    {
        /// <summary>
        /// CommonOptions is created up front because Parse fills it in place and
        /// GetCommonOptionsUsage reads it.
        /// </summary>
        public ManagerOptions()
        {
            CommonOptions = new CommonOptions();
        }

        public static ManagerOptions Parse(IList<string> args, System.IO.TextWriter helpTextWriter)
        {
            
            var options = new ManagerOptions();
            var nameComparer = StringComparer.InvariantCultureIgnoreCase;
            // The split below relies on this list holding every verb name; an unlisted verb would
            // be taken as a common option.
            var knownVerbs = new[] {"help", "update", "install", "download", "add", "pack"};
            // For "-v -p install foo =1.0" the common part is "-v -p" and the verb part "install
            // foo =1.0"; with no verb at all, every argument counts as a common option and the
            // verb part is empty.
            var commonOptionArgs = args.TakeWhile(it => !knownVerbs.Contains(it, nameComparer)).ToArray();
            var verbArgs = args.Skip(commonOptionArgs.Length).ToArray();
            var parser = new CommandLine.Parser(with =>
            {
                with.CaseSensitive = false;
                with.ParsingCulture = System.Globalization.CultureInfo.InvariantCulture;
                with.HelpWriter = helpTextWriter;
            });

            // CommandLineParser 1.9.71 hands its help verb's GetUsage the word "help" itself, not
            // the verb asked about, so "help <verb>" is answered here.
            if (verbArgs.Length > 1 && nameComparer.Equals(verbArgs[0], "help"))
            {
                // The verb is lowercased because GetVerbOptionsInstanceByName compares attribute
                // names with a case-sensitive ==; a null writer just skips the output.
                if (helpTextWriter != null) helpTextWriter.Write(options.GetUsage(verbArgs[1].ToLowerInvariant()));
                return null;
            }

            // The && means the verb part is parsed only when the common options parsed, and the
            // callback stores the verb lowercased for later dispatch.
            if (parser.ParseArguments(commonOptionArgs, options.CommonOptions)
                &&
                parser.ParseArguments(verbArgs, options, (verb, verbOptions) => { options.CommandName = verb.ToLowerInvariant(); }))
            {
                return options;
            }
            return null;
        }

        public CommonOptions CommonOptions { get; private set; }

        /// <summary>
        /// Lists only the common options, with dashes; returning the HelpText as a String relies on
        /// the library's implicit conversion.
        /// </summary>
        private String GetCommonOptionsUsage()
        {
            var ht = new CommandLine.Text.HelpText();
            ht.AddDashesToOption = true;
            ht.AddOptions(CommonOptions);

            return ht;
        }
        [HOA()]
        public string GetUsage()
        {
            return GetCommonHelpText();
        }

        /// <summary>
        /// Puts the whole hand-built synopsis into the Heading, then appends the options of this
        /// class without dashes.
        /// </summary>
        private HelpText GetCommonHelpText()
        {
            var usage = new StringBuilder();
            // Two spaces, the indent used under each section title.
            var basePadding = "".PadLeft(2);
            usage.AppendLine("NAME");
            usage.AppendLine(basePadding + "PackageManager - simple package manager");
            usage.AppendLine("SYNOPSIS");
            var manager = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            usage.AppendLine(basePadding+manager + " [-v|-vv|-vvv] [--progress]");
            // Command prototypes start under the text that follows the program name: for a name of
            // 7 characters the padding is 7 + 1 + 2 = 10 spaces.
            var paddingLength = manager.Length + 1 + basePadding.Length;
            var padding = "".PadLeft(paddingLength);
            var commandsPrototypes = new[]
                                         {
                                             "{update [-d] |",
                                             "install [-t destination] {pkg [=pkg_version_number], ...} |",
                                             "download [-r] {pkg [=pkg_version_number], ...} |",
                                             "add [-r] {package_file.zip, ...} |",
                                             "pack package_source { -o output_path | -f output_file }",
                                             "help}"
                                         };
            foreach (var commandPrototype in commandsPrototypes)
            {
                usage.AppendLine(padding + commandPrototype);
            }
            usage.Append(Environment.NewLine);
            usage.Append("  common options:");
            usage.Append(Environment.NewLine);
            usage.Append(Environment.NewLine);
            // Leading and trailing line breaks are cut so the blank lines come only from the
            // explicit NewLine appends above.
            usage.Append(GetCommonOptionsUsage().Trim(new[] {'\r', '\n'}));
            var ht = new CommandLine.Text.HelpText();

            ht.Heading = usage.ToString();
            ht.AddDashesToOption = false;
            ht.AddOptions(this);
            return ht;
        }

        /// <summary>
        /// Picks the public read-write instance property whose verb attribute's long name equals
        /// the verb exactly; an empty verb, a null target or no match gives null.
        /// </summary>
        private static object GetVerbOptionsInstanceByName<T>(T target, String verb)
        {
            if (String.IsNullOrEmpty(verb) || ReferenceEquals(target, null)) return null;
            var prop = typeof (T).GetProperties(
                System.Reflection.BindingFlags.Public
                |
                System.Reflection.BindingFlags.Instance
                )
                .Where(pi => pi.CanRead && pi.CanWrite)
                .FirstOrDefault(pi => pi.GetCustomAttributes(typeof (VO), true).OfType<VO>().Any(it => it.LongName == verb));
            // A verb the parser has not filled gets a fresh instance, so its options can be shown.
            return prop != null ? (prop.GetValue(target, null) ?? Activator.CreateInstance(prop.PropertyType)) : null;
        }

        /// <summary>
        /// Returns the common help alone unless the verb is known and its options class produces
        /// non-blank option text, in which case a "&lt;verb&gt; options:" section follows it.
        /// </summary>
        [HVOA()]
        public string GetUsage(string verb)
        {
            var baseUsage = GetCommonHelpText();
            String verbUsage = "";
            if (verb != null)
            {
                var verbOptionsInstance = GetVerbOptionsInstanceByName(this, verb);
                if (verbOptionsInstance != null)
                {
                    var verbOptionsHelp = new HelpText { AddDashesToOption = true };
                    verbOptionsHelp.AddOptions(verbOptionsInstance);
                    var verbOptionsHelpText = verbOptionsHelp.ToString().Trim(new[] { '\r', '\n' });
                    if (!string.IsNullOrWhiteSpace(verbOptionsHelpText))
                    {
                        var verbUsageBuilder = new StringBuilder();
                        verbUsageBuilder.AppendLine("  " + verb + " options:");
                        verbUsageBuilder.Append(Environment.NewLine);

                        verbUsageBuilder.Append(verbOptionsHelp.ToString().Trim(new[] {'\r', '\n'}));

                        verbUsage = verbUsageBuilder.ToString();
                    }
                }
            }

            if (String.IsNullOrWhiteSpace(verbUsage)) return baseUsage;
            return baseUsage + Environment.NewLine + verbUsage;
        }
		/// <summary>
		/// Set by the Parse callback to the lowercased verb; stays null when Parse returns before
		/// verb parsing.
		/// </summary>
		public string CommandName { get; set; }

        /// <summary>
        /// These long names are what GetVerbOptionsInstanceByName matches; the constructor leaves
        /// every verb property null.
        /// </summary>
        [VO("update")]
        public UpdateOptions UpdateOptions { get; set; }

        [VO("install")]
        public InstallOptions InstallOptions { get; set; }

        [VO("download")]
        public DownloadOptions DownloadOptions { get; set; }

        [VO("add")]
        public AddOptions AddOptions { get; set; }

        [VO("pack")]
        public PackOptions PackOptions { get; set; }
    }
}
