/*
 * Wraps one CallStatus for display. Phone, extension and status are read straight from it. Its
 * accounts are copied into a list whose qualifiers are cut down to those named by a setting and
 * sorted by start-up metadata, all once in the constructor.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using System.Windows.Threading;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;
using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;
using RenroMex.MasterDashboard.Wpf.Capability;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

#endregion

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
	/// <summary>
	/// Represents the status of a phone call.
	/// </summary>
	public class CallStatusViewModel : BaseViewModel
	{
        #region Constructors

        public CallStatusViewModel(CallStatus value)
		{
						Value = value;

				    Accounts = new List<Account>();
		    // StartUpData must be set before the account projection runs, because building each
		    // ObservableCollection enumerates the OrderBy at once and its sort key reads
		    // StartUpData.
		    StartUpData = AccountsBootStrapperViewModel.StartUpData;

		    // The setting is split on commas and each entry loses its spaces and hyphens, so "
		    // Account-Type " becomes "AccountType"; qualifier names are compared exactly against
		    // these normalized forms.
		    List<string> listQualifiersKey = FindSetting("RenroMex.Crm.Accounts.PhonePopup.ShowQualifiers", ",")
		            .Select(it => it.Trim().Replace(" ", "").Replace("-", "")).ToList();
		    // An "All" entry turns filtering off and leaves every account's qualifiers as they
		    // came.
		    bool isContainAll = listQualifiersKey.Contains("All");

						// A null account list on the call gives an empty list.
						Accounts = value.Accounts != null? value.Accounts.Select(ac =>
				                                                               {
				                                                                     // Otherwise each account's Qualifiers is replaced
				                                                                     // with those whose name is listed and whose value is
				                                                                     // not empty.
				                                                                     if (!isContainAll)
				                                                                         ac.Qualifiers = new System.Collections.ObjectModel.ObservableCollection<Qualifier>(
				                                                                     ac.Qualifiers
				                                                                     .Where(qualifier => listQualifiersKey.Contains(qualifier.QualifierName) &&
				                                                                         !String.IsNullOrEmpty(qualifier.Value))
				                                                                     .OrderBy(it =>
				                                                                     {
				                                                                         QualifierMetadata m = StartUpData.QualifierMetadata.FirstOrDefault(qu => qu.QualifierName == it.QualifierName);

				                                                                         // Qualifiers with no metadata get short.MinValue and
				                                                                         // sort first; OrderBy is stable, so ties keep their
				                                                                         // incoming order. Display orders 2, none, 1 come out
				                                                                         // as none, 1, 2.
				                                                                         return m == null ? short.MinValue : m.DisplayOrder;
				                                                                     }));

				                                                                 return ac;
				                                                             }).ToList() : new List<Account>();
		    // IsEmpty is fixed here, since Accounts can only be set inside this class.
		    IsEmpty = Accounts.Count == 0;
		}

        #endregion
        
        #region Properties

		private StartUpData StartUpData { get; set; }
	    public IList<Account> Accounts { get; private set; }
	    public CallStatus Value { get; private set; }
	    public string Phone { get { return Value.Phone; } }
		public string Extension { get { return Value.Extension; } }
	    public string Status { get { return Value.Status; } }
		public bool IsEmpty { get; private set; }
		#endregion
    }
}
