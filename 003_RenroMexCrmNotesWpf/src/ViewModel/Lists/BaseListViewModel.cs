/*
 * Base class for list view models that depend on an account. It holds the selected account, and
 * the request context strings used with the shared NotesManagerViewModel are built from that
 * account and the subclass's EntityType.
 */
using System;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists
{
    public class BaseListViewModel : BaseViewModel
    {
        private Guid accountGuid;

        public Guid AccountGuid
        {
            get => accountGuid;
            set => Set(() => AccountGuid, ref accountGuid, value);
        }

        protected string RequestContext => RequestContexts.GetFollowupListContext(AccountGuid, "");

        public string RefreshRequestContext => RequestContexts.GetEntityListContext(EntityType, AccountGuid, "");

        protected virtual string EntityType => string.Empty;

        protected SimpleCompoundCriteria Criteria => NotesManagerViewModel.GetSimpleCriteria(RefreshRequestContext, AccountGuid);

        /// <summary>
        /// Sets relationship depth to zero on the criteria for this context before firing the
        /// update for the same context and account.
        /// </summary>
        protected void FireUpdate()
        {
            Criteria.RelationshipDepth = 0;
            NotesManagerViewModel.FireUpdate(RefreshRequestContext, AccountGuid);
        }
    }
}
