/*
 * Builds request-context names from a prefix, an account Guid and an optional sub-path;
 * GetFollowupListContext(g, "Outdated/Opportunity") yields "FollowupList/g/Outdated/Opportunity",
 * while a blank sub-path adds no segment.
 */
namespace RenroMex.Crm.Notes.Wpf.ViewModel {
  using System;

  public static class RequestContexts {
    public const string FollowupEditor = "FollowupEditor";
    private const string followupList = "FollowupList";

    public static string GetFollowupListContext(Guid accountGuid, string subPath = "") {
      return string.Format("{0}/{1}{2}", followupList, accountGuid, !string.IsNullOrWhiteSpace(subPath) ? "/" + subPath : "");
    }

    /// <summary>
    /// Same shape, prefixed with entityType plus "List", e.g. "OpportunityList/g".
    /// </summary>
    public static string GetEntityListContext(string entityType, Guid accountGuid, string subPath = "") {
      return string.Format("{0}List/{1}{2}", entityType, accountGuid, !string.IsNullOrWhiteSpace(subPath) ? "/" + subPath : "");
    }
  }
}
