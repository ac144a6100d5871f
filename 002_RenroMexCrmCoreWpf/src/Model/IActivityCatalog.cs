/*
 * Queries activities matching given criteria asynchronously; the callback receives either the
 * results or an exception.
 */
using System;
using System.Collections.Generic;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;

namespace RenroMex.Crm.Core.Wpf.Model
{
    public interface IActivityCatalog
    {
        void ListActivitiesByCriteria(ActivityCriteria criteria, Action<IEnumerable<Activity>, Exception> callback);
    }
}
