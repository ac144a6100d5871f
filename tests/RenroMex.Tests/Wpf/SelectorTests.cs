/*
 * RefreshPossibleItems prunes the current selection to the values still offered. It keeps
 * SelectedItems and the IsSelected flags on PossibleItems in step.
 */
using System.Linq;
using RenroMex.Wpf.Infrastructure.Mvvm.Selector;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    public class SelectorTests
    {
        [Fact]
        public void NewPossibleItemsKeepTheSelectedValuesThatAreStillPossible()
        {
            var selector = new SelectorViewModel<string>();
            selector.RefreshPossibleItems(new[] {"a", "b", "c"});
            selector.RefreshSelectedItems(new[] {"a", "b"});

            selector.RefreshPossibleItems(new[] {"b", "c"});

            // "a" left the possible set, so only "b" survives out of {"a","b"}.
            Assert.Equal(new[] {"b"}, selector.SelectedItems);
            Assert.Equal(new[] {"b"}, selector.PossibleItems.Where(it => it.IsSelected).Select(it => it.Value));

            selector.RefreshPossibleItems(new[] {"c"});

            // {"c"} holds no selected value, so the selection becomes empty.
            Assert.Empty(selector.SelectedItems);
        }
    }
}
