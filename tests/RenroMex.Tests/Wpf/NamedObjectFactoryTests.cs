/*
 * These tests cover the named factories used for view-models and windows.
 * NamedObjectFactoryFactory hands out one NamedObjectFactory per target type. Each factory keys
 * registrations by a name, creates the shared instance lazily on the first GetShared, and builds a
 * fresh object on every Create. The unregister action receives the shared instances that are
 * dropped when a name is replaced or unregistered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using RenroMex.Wpf.Infrastructure.Caching;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    // ModuleStateBase holds a Window factory, so it does not load without WPF; its view-model and
    // window registries are the NamedObjectFactoryFactory<string> tested here.
    public class NamedObjectFactoryTests
    {
        private class NotesViewModel : ObservableObject
        {
        }

        [Fact]
        public void ViewModelsAreRegisteredByTypeNameSharedReplacedAndUnregistered()
        {
            var factories = new NamedObjectFactoryFactory<string>();
            var viewModels = factories.GetFactory<INotifyPropertyChanged>();
            // The same type argument yields the cached factory, so every caller shares one
            // registry per type.
            Assert.Same(viewModels, factories.GetFactory<INotifyPropertyChanged>());

            var released = new List<INotifyPropertyChanged>();
            viewModels.SetUnregisterAction(released.Add);
            // Registering from a Type keys the entry on the type's short name, which is why the
            // lookups below use "NotesViewModel".
            viewModels.Register(new[] { new KeyValuePair<Type, Func<INotifyPropertyChanged>>(typeof(NotesViewModel), () => new NotesViewModel()) });

            Assert.True(viewModels.IsRegistered("NotesViewModel"));
            // Registering alone builds nothing; the shared instance appears only on the first
            // GetShared.
            Assert.False(viewModels.IsSharedCreated("NotesViewModel"));
            var shared = viewModels.GetShared("NotesViewModel");
            Assert.IsType<NotesViewModel>(shared);
            Assert.Same(shared, viewModels.GetShared("NotesViewModel"));
            // Create bypasses the shared slot, and its result is never passed to the unregister
            // action (see the released list below).
            Assert.NotSame(shared, viewModels.Create("NotesViewModel"));
            Assert.True(viewModels.HasSharedCreated);

            // Replacing releases the created shared instance and hands out the new factory's.
            var replacement = new NotesViewModel();
            viewModels.Register("NotesViewModel", () => replacement);
            Assert.Equal(new[] { shared }, released);
            Assert.Same(replacement, viewModels.GetShared("NotesViewModel"));

            viewModels.Unregister(new[] { typeof(NotesViewModel) });
            // Unregistering by Type releases the replacement, which GetShared created, and uses
            // the same short-name key.
            Assert.Equal(new[] { shared, replacement }, released);
            Assert.False(viewModels.IsRegistered("NotesViewModel"));
            // After removal, lookups return null rather than throwing.
            Assert.Null(viewModels.GetShared("NotesViewModel"));
            Assert.Null(viewModels.Create("NotesViewModel"));
        }

        [Fact]
        public void NeverCreatedInstanceIsNotReleasedAndNullNamesAreIgnored()
        {
            var factory = new NamedObjectFactory<string, object>();
            var released = 0;
            factory.SetUnregisterAction(o => released++);

            // Both registrations and the unregister happen before any GetShared, so there is no
            // shared instance to release and the counter stays 0.
            factory.Register("Window", () => new object());
            factory.Register("Window", () => new object());
            factory.Unregister("Window");
            // A null name is dropped without an exception and leaves nothing registered.
            factory.Register(null, () => new object());

            Assert.Equal(0, released);
            Assert.False(factory.IsRegistered(null));
            Assert.Null(factory.GetShared(null));
        }
    }
}
