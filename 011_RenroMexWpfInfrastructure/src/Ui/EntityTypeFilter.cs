using System.Windows.Controls;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// Place of the activity feed's entity-type filter; it shows what the template a view gives it
    /// holds.
    /// </Summary>
    public class EntityTypeFilter : Control
    {
    }
}
