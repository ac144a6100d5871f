/*
 * Holds the host Uri for derived repository factories; the parameterless constructor leaves it
 * null.
 */
using System;

namespace RenroMex.Wpf.Infrastructure.Caching
{
  public class RepositoryFactoryBase
  {
    public RepositoryFactoryBase()
    {
    }
    public RepositoryFactoryBase(Uri hostUri)
    {
      HostUri = hostUri;
    }

    protected Uri HostUri { get; set; }
  }
}
