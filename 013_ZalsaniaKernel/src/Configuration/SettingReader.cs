/*
 * Builds a tree of setting sources from an XML description and reads a settings dictionary from
 * its root. ReadSettings calls Create recursively. For each element, child "options" and "sources"
 * blocks are consumed first, in document order, to extend the options and the case-insensitive
 * table of named sources passed to the remaining children. The element then becomes a simple
 * source, chosen by a name-keyed factory, a sourceRef lookup or a "type" attribute, or else an
 * aggregate of its unconsumed children. SettingReaderOptions carries this per-level state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Zalsania.Kernel.Conversion;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
  public class SettingReader : BaseSettingSource
  {
    #region Properties

    /// <summary>
    /// Factories keyed by element name. Each receives the element and the named sources known at
    /// that level. The constructor seeds "config" and "copyOptions" and then merges in any
    /// factories the caller supplies.
    /// </summary>
    public Dictionary<XName, Func<XElement, IDictionary<string, ISettingSource>, ISettingSource>>
      SimpleSourceFactories { get; set; }

    private IDictionary<string, ISettingSource> NamedSources { get; set; }

    #endregion

    #region ctor

    public SettingReader()
      : this(null)
    {
    }

    public SettingReader(IDictionary<string, ISettingSource> namedSources, IDictionary<string, object> options = null,
      IDictionary<XName, Func<XElement, IDictionary<string, ISettingSource>, ISettingSource>> simpleSourceFactories =
        null)
    {
      SimpleSourceFactories = new Dictionary<XName, Func<XElement, IDictionary<string, ISettingSource>, ISettingSource>>
      {
        {"config", CreateConfigSource},
        {"copyOptions", CreateCopyOptionsSource}
      };
      SimpleSourceFactories.Merge(simpleSourceFactories);
      // Each named source is wrapped with the constructor options, and names match
      // case-insensitively.
      NamedSources = namedSources
        .ToDictionarySafe(kv => kv.Key, kv => kv.Value.WithOptions(options), StringComparer.InvariantCultureIgnoreCase);
    }

    #endregion

    #region Helpers

    private static ISettingSource CreateCopyOptionsSource(XElement arg1, IDictionary<string, ISettingSource> arg2)
    {
      return new CopyOptionsSource();
    }


    public IDictionary<string, object> ReadSettings(XElement xElement, IDictionary<string, object> options = null)
    {
      // A null element yields null rather than an empty dictionary. The same options are used both
      // to build the tree and to read from its root.
      return xElement == null
               ? null
               : Create(xElement, new SettingReaderOptions(NamedSources, options)).ReadSettings(options);
    }

    public IDictionary<string, object> ReadSettings(string xmlString, IDictionary<string, object> options = null)
    {
      if (string.IsNullOrEmpty(xmlString))
      {
        return null;
      }
      XElement element;
      try
      {
        element = XElement.Parse(xmlString);
      }
      catch
      {
        return null;
      }
      return ReadSettings(element, options);
    }

    public override IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
    {
      // The XML text travels inside the options under the key "xmlSettings", so this reader can
      // itself be read like any other source.
      return ReadSettings(options.SafeGetValue<string>("xmlSettings"), options);
    }

    private SettingReaderOptions UpdateSourcesAndOptions(XElement xElement, SettingReaderOptions readerOptions)
    {
      List<XElement> processedElements = new List<XElement>();
      var options = readerOptions.Options;
      var knownSources = readerOptions.KnownSources;
      if (xElement == null || xElement.IsEmpty)
      {
        return new SettingReaderOptions(processedElements, knownSources, options);
      }
      // Only direct children are inspected, and each block sees what earlier blocks produced: with
      // options before sources, the sources are built with the new options, and in the reverse
      // order they are not.
      foreach (var element in xElement.Elements())
      {
        SettingReaderOptions submap = new SettingReaderOptions(processedElements, knownSources, options);
        if (element.Name == "options")
        {
          // Recording the element makes CreateAggregateSource skip it, so an options or sources
          // block never becomes a source itself.
          processedElements.Add(element);
          options = UpdateOptions(element, submap);
        }
        else if (element.Name == "sources")
        {
          processedElements.Add(element);
          knownSources = UpdateSources(element, submap);
        }
      }

      return new SettingReaderOptions(processedElements, knownSources, options);
    }

    private ISettingSource Create(XElement xElement, SettingReaderOptions readerOptions)
    {
      if (xElement == null)
      {
        return null;
      }
      var submap = UpdateSourcesAndOptions(xElement, readerOptions);

      var options = submap.Options;

      // The simple source is resolved with the incoming readerOptions, so a sourceRef here looks
      // only in sources known before this element. Only the resulting source receives the updated
      // options.
      ISettingSource source = CreateSimpleSource(xElement, readerOptions);

      return source != null ? source.WithOptions(options) : CreateAggregateSource(xElement, submap);
    }

    private ISettingSource CreateAggregateSource(XContainer xElement, SettingReaderOptions readerOptions)
    {
      var processedElements = readerOptions.ProcessedElements ?? Enumerable.Empty<XElement>();

      // Each child is built with this element's updated sources and options, and children that
      // produce no source are dropped.
      return new AggregateSettingSource(
        xElement.Elements()
          .Except(processedElements)
          .Select(it => Create(it, readerOptions))
          .Where(it => it != null)
        );
    }

    private IDictionary<string, ISettingSource> UpdateSources(XContainer element, SettingReaderOptions readerOptions)
    {
      // Sources from the enclosing level are merged first and the new children after. A child
      // without "key" is stored under the empty string, and keys differing only in case make
      // ToDictionary throw.
      return new Dictionary<string, ISettingSource>(StringComparer.InvariantCultureIgnoreCase)
        .Merge(readerOptions.KnownSources)
        .Merge(element.Elements().Select(it => new {key = (string)it.Attribute("key") ?? "", value = Create(it, readerOptions)})
                 .Where(it => it.value != null)
                 .ToDictionary(it => it.key, it => it.value, StringComparer.InvariantCultureIgnoreCase)
               );
    }

    private IDictionary<string, object> UpdateOptions(XElement element,
      SettingReaderOptions readerOptions)
    {
      var converter = new SmartConverter();
      // A missing or unconvertible includeBaseOptions counts as false, so by default the block
      // starts empty instead of inheriting the enclosing options.
      var includeBaseOptions = converter.ChangeType<bool?>((string)element.Attribute("includeBaseOptions")) ?? false;
      var useSourceRef = (string)element.Attribute("sourceRef") != null;
      // With sourceRef on the block itself, the block is its own single entry. Otherwise each
      // child names a source to pull options from, and a child whose source is unknown contributes
      // nothing.
      var elements = useSourceRef ? new[] {element} : element.Elements();
      return CreateDictionary()
        .Merge(includeBaseOptions ? readerOptions.Options : null)
        .Merge(elements.Select(it => GetOptions(it, readerOptions)).Where(it => it != null));
    }

    private static IDictionary<string, object> GetOptions(XElement element,
      SettingReaderOptions readerOptions)
    {
      string sourceRef = (string)element.Attribute("sourceRef");
      ISettingSource source = readerOptions.KnownSources.SafeGetValue(sourceRef);
      if (source == null)
      {
        return null;
      }
      var ret = source.ReadSettings(readerOptions.Options);
      if (element.IsEmpty)
      {
        return ret;
      }
      // Listed children select and rename values: <item key="Timeout" sourceKey="DbTimeout"/>
      // stores the source's DbTimeout under Timeout. An item without sourceKey copies its own key,
      // and items without key are skipped.
      var optionKeys = element.Elements().ToList();
      if (!optionKeys.Any())
      {
        return ret;
      }
      return optionKeys.Select(it => new {key = (string)it.Attribute("key"), sourceKey = (string)it.Attribute("sourceKey")})
                       .Where(it => it.key != null).ToDictionarySafe(it => it.key,
                                                                     it => ret.SafeGetValue(it.sourceKey ?? it.key),
                                                                     StringComparer.InvariantCultureIgnoreCase
                                                                     );
    }

    private ISettingSource CreateSimpleSource(XElement xElement, SettingReaderOptions readerOptions)
    {
      if (xElement == null)
      {
        return null;
      }
      Func<XElement, IDictionary<string, ISettingSource>, ISettingSource> factory =
        SimpleSourceFactories.SafeGetValue(xElement.Name);

      ISettingSource ret;

      if (factory != null)
      {
        // A throwing factory counts as producing no source, which sends the element to aggregate
        // handling in Create.
        try
        {
          ret = factory(xElement, readerOptions.KnownSources);
        }
        catch
        {
          ret = null;
        }
      }
      else
      {
        ret = CreateFromRefSource(xElement, readerOptions.KnownSources) ?? CreateSourceFromType(xElement);
      }
      return ret;
    }

    private static ISettingSource CreateSourceFromType(XElement xElement)
    {
      string typeFullName = (string)xElement.Attribute("type");
      if (string.IsNullOrWhiteSpace(typeFullName))
      {
        return null;
      }
      try
      {
        Type type = Type.GetType(typeFullName);
        if (type == null)
        {
          return null;
        }
        // Passing true allows a non-public parameterless constructor. A type that is not an
        // ISettingSource, or any failure to load or construct it, yields null.
        return Activator.CreateInstance(type, true) as ISettingSource;
      }
      catch
      {
      }
      return null;
    }

    private static ISettingSource CreateFromRefSource(XElement xElement, IDictionary<string, ISettingSource> knownSourcesCopy)
    {
      string sourceRef = (string) xElement.Attribute("sourceRef");
      return sourceRef != null ? knownSourcesCopy.SafeGetValue(sourceRef) : null;
    }

    private static ISettingSource CreateConfigSource(XElement xElement,
      IDictionary<string, ISettingSource> knownSourcesCopy)
    {
      // Paths and section names that lack their attribute are ignored, and excludeAppSettings
      // defaults to false.
      var extPaths = xElement.Elements("externalConfig").Select(it => (string)it.Attribute("path")).Where(it => it != null);
      var sectionNames = xElement.Elements("section").Select(it => (string)it.Attribute("name")).Where(it => it != null);
      var excludeAppsettings = new SmartConverter().ChangeType<bool?>((string)xElement.Attribute("excludeAppSettings")) ?? false;

      return new ConfigurationSettingSource(sectionNames, extPaths, excludeAppsettings);
    }

    #endregion

    /// <summary>
    /// ProcessedElements lists the children already consumed as options or sources blocks,
    /// KnownSources maps names to sources, and Options holds the options for one level.
    /// </summary>
    public class SettingReaderOptions
    {
      public IList<XElement> ProcessedElements { get; private set; }

      public IDictionary<string, ISettingSource> KnownSources { get; private set; }

      public IDictionary<string, object> Options { get; private set; }

      public SettingReaderOptions(IList<XElement> processedElements, IDictionary<string, ISettingSource> knownSources,
        IDictionary<string, object> options)
      {
        ProcessedElements = processedElements;
        KnownSources = knownSources;
        Options = options;
      }

      public SettingReaderOptions(IDictionary<string, ISettingSource> knownSources, IDictionary<string, object> options)
        : this(new List<XElement>(), knownSources, options)
      {
      }

      public SettingReaderOptions()
        : this(null, null)
      {
      }
    }
  }
}
