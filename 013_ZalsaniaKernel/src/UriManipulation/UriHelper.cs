/*
 * Offers extension methods on Uri for reading and changing query parameters. Each method that
 * changes the URI goes through UriBuilderExt, so a relative URI stays relative.
 */
using System;
using System.Collections.Generic;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.UriManipulation
{
  public static class UriHelper
  {
    public static Uri AddParametersToUri (this Uri uri, IDictionary<string, string> parameters)
    {
      var uriBuilder = new UriBuilderExt(uri);
      uriBuilder.QueryInfo.Merge(parameters);
      return uriBuilder.Uri;
    }

    public static string GetQueryString (this Uri uri)
    {
      if (uri == null) return "";
      // GetComponents works only on absolute URIs, so a relative one is first resolved against a
      // placeholder base. The query part is the same either way.
      if (!uri.IsAbsoluteUri) uri = new Uri(new Uri("dummy:///", UriKind.Absolute), uri.OriginalString);
      return uri.GetComponents(UriComponents.Query, UriFormat.SafeUnescaped);
    }

    public static QueryInfo GetQueryParameters (this Uri uri)
    {
      return new QueryInfo(uri, StringComparer.InvariantCultureIgnoreCase);
    }

    public static Uri WithQueryInfo (this Uri uri, QueryInfo queryInfo)
    {
      // The object initializer runs the QueryInfo setter, which copies the given parameters into
      // the builder's own QueryInfo.
      return new UriBuilderExt(uri) {QueryInfo = queryInfo}.Uri;
    }
  }
}
