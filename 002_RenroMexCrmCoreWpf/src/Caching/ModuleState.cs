/*
 * Acts as the Core module's cached state. It gives the base a function that builds a
 * RepositoryFactory, registers how to create the bootstrapper view model, and exposes both service
 * proxies through whatever factory the base holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RenroMex.Crm.Core.Wpf.Model;
using RenroMex.Crm.Core.Wpf.ViewModel;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Crm.Core.Wpf.Caching
{
	[ExportModuleState("Core")]
	public class ModuleState : ModuleStateBase<ModuleState, IRepositoryFactory>
	{
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Requires registration of each ViewModel in ModuleState.")]
		public ModuleState()
			: base(() => new RepositoryFactory())
		{
			RegisterViewModels(
				new Dictionary<Type, Func<INotifyPropertyChanged>>
				{
					{ typeof(CoreBootStrapperViewModel), () => new CoreBootStrapperViewModel() }
				});
		}

		public ICoreBootStrapper CoreBootStrapper
		{
			get { return RepositoryFactory.CreateCoreBootStrapper(); }
		}

		public IActivityCatalog ActivityCatalog
		{
			get { return RepositoryFactory.CreateActivityCatalog(); }
		}

		public override void SetHostUri(Uri hostUri)
		{
			// This replaces only the factory-building function, so the host address reaches
			// proxies made by a factory built from it afterwards.
			RepositoryFactoryFunc = () => new RepositoryFactory(hostUri);
		}
	}
}
