/*
 * Wraps UriBuilder so that a URI, including a relative one, can be edited part by part and its
 * query handled as a QueryInfo object. A relative URI is resolved against a placeholder absolute
 * base so that UriBuilder can hold it. When the Uri property is read, the relative form is rebuilt
 * from path, query and fragment. Every setter marks the cached Uri as stale. Query edits go
 * through queryInfo, whose Changed event writes the query text back into the builder.
 */
using System;

namespace Zalsania.Kernel.UriManipulation
{
  public class UriBuilderExt
  {
    private readonly UriBuilder uriBuilder;
    private readonly QueryInfo queryInfo;

    private Uri cachedUri;
    /// <summary>
    /// Starts as true, so the first read of Uri builds the value.
    /// </summary>
    private bool hasChanged = true;

    private void NotifyChange ()
    {
      hasChanged = true;
    }

    public UriBuilderExt (Uri uri)
    {
      uriBuilder = Init(uri);
      queryInfo = new QueryInfo(uriBuilder.Uri, StringComparer.InvariantCultureIgnoreCase);

      // The handler is attached to the instance created just above, so query edits reach
      // uriBuilder from then on.
      QueryInfo.Changed += OnQueryInfoOnChanged;
    }

    private void OnQueryInfoOnChanged (object s, EventArgs ea)
    {
      uriBuilder.Query = queryInfo.ToString();
      NotifyChange();
    }

    public bool IsAbsoluteUri { get; private set; }

    public string Fragment {
      get { return uriBuilder.Fragment; }
      set {
        uriBuilder.Fragment = value;
        NotifyChange();
      }
    }

    public string Host {
      get { return uriBuilder.Host; }
      set {
        uriBuilder.Host = value;
        NotifyChange();
      }
    }

    public string Password {
      get { return uriBuilder.Password; }
      set {
        uriBuilder.Password = value;
        NotifyChange();
      }
    }

    public string Path {
      get {
        var path = uriBuilder.Path;
        return path;
      }
      set {
        uriBuilder.Path = value;
        NotifyChange();
      }
    }

    public string PathAndQuery {
      get { return uriBuilder.Uri.GetComponents(UriComponents.PathAndQuery, UriFormat.UriEscaped); }
    }

    public int Port {
      get { return uriBuilder.Port; }
      set {
        uriBuilder.Port = value;
        NotifyChange();
      }
    }

    public string Query {
      get { return uriBuilder.Query; }
      // The text is loaded into queryInfo rather than stored in the builder. uriBuilder.Query
      // changes only through OnQueryInfoOnChanged.
      set { queryInfo.Load(value); }
    }

    public QueryInfo QueryInfo {
      get { return queryInfo; }
      set {
        if (ReferenceEquals(queryInfo, value)) return;
        // The given object's content is loaded into the existing instance, which keeps the Changed
        // subscription made in the constructor.
        queryInfo.Load(value);
      }
    }

    public string Scheme {
      get { return uriBuilder.Scheme; }
      set {
        uriBuilder.Scheme = value;
        NotifyChange();
      }
    }

    public Uri Uri
    {
      get {
        if (hasChanged) {
          if (IsAbsoluteUri) {
            cachedUri = uriBuilder.Uri;
          } else {
            var tmp = uriBuilder.Uri;
            cachedUri = new Uri(tmp.GetComponents(UriComponents.PathAndQuery, UriFormat.UriEscaped) + tmp.Fragment, UriKind.Relative);
          }

          hasChanged = false;
        }
        return cachedUri;
      }
    }

    public string UserName {
      get { return uriBuilder.UserName; }
      set {
        uriBuilder.UserName = value;
        NotifyChange();
      }
    }

    private Uri OriginalUri { get; set; }

    private UriBuilder Init (Uri uri)
    {
      OriginalUri = uri;
      IsAbsoluteUri = uri != null && uri.IsAbsoluteUri;
      UriBuilder builder;
      if (IsAbsoluteUri)
      {
        // Absolute
        builder = new UriBuilder(uri);
      }
      else if (uri == null)
      {
        // A null input gives an empty absolute-capable builder, but IsAbsoluteUri stays false, so
        // Uri returns the relative form.
        builder = new UriBuilder();
      }
      else
      {
        // Not absolute
        var temp = new Uri(new Uri("dummy:///", UriKind.Absolute), uri);
        builder = new UriBuilder(temp);
      }
      return builder;
    }
  }
}
