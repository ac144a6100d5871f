/*
 * Holds an immutable code, display name and description, with value equality over all three
 * strings.
 */
namespace Zalsania.Kernel.Domain {
  public class CodeValue : ValueObject<CodeValue> {
    public CodeValue(string code, string displayName, string description) {
      Code = code;
      DisplayName = displayName;
      Description = description;
    }

    public string Code { get; private set; }

    public string DisplayName { get; private set; }

    public string Description { get; private set; }

    /// <summary>
    /// Ordinal comparison is case-sensitive and two null strings compare equal, so values differing
    /// only in letter case are not equal.
    /// </summary>
    public override bool IsEqualTo(CodeValue other) {
      return
        string.Compare(Code, other.Code, System.StringComparison.Ordinal) == 0 &&
        string.Compare(DisplayName, other.DisplayName, System.StringComparison.Ordinal) == 0 &&
        string.Compare(Description, other.Description, System.StringComparison.Ordinal) == 0;
    }

    public override string ToString() {
      return $"Code={Code}, DisplayName={DisplayName}, Description={Description}";
    }
  }
}
