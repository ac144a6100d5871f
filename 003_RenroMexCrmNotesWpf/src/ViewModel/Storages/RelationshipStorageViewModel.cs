// ReSharper disable AssignNullToNotNullAttribute
namespace RenroMex.Crm.Notes.Wpf.ViewModel.Storages {
  using System.Collections.Generic;
  using System.Linq;
  using RenroMex.Kernel.Differences;
  using RenroMex.Kernel.Relationships;

  /// <summary>
  /// Keeps a local list of relationships, patched in place by Update.
  /// </summary>
  public class RelationshipStorageViewModel : BaseViewModel {
    private readonly List<RelationshipInfo> relationships = new List<RelationshipInfo>();

    public void Update(Difference<RelationshipInfo> difference) {
      this.relationships.ApplyPatch(difference, null, true);
    }

    /// <summary>
    /// A null filter returns every relationship; either way the caller receives a new list, never
    /// the stored one.
    /// </summary>
    public IList<RelationshipInfo> GetRelationships(System.Func<RelationshipInfo, bool> filter) {
      var list = relationships;
      return filter != null ? list.Where(filter).ToList() : list.ToList();
    }

  }
}
