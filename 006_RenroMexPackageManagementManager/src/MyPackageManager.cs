/*
 * Runs one command-line package command per call to Run, building a services package manager from
 * the local repository path and remote credentials and then passing the command name to the
 * update, install, download, add or pack handler. Each handler logs its failures and returns false
 * instead of throwing. Install and Download keep a per-call map of package statuses that download
 * event handlers update under a lock on the map, and PrintStatuses sums that map into one progress
 * line. The handlers are attached only for that call and removed in a finally block. Dispose
 * releases the manager that Run created.
 */
using RenroMex.PackageManagement.ManagerApplication.Log;
using RenroMex.PackageManagement.ManagerApplication.Options;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Packages.Exceptions;
using RenroMex.PackageManagement.Repositories;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Versioning;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PackageManager = RenroMex.PackageManagement.Services.PackageManager;

namespace RenroMex.PackageManagement.ManagerApplication
{
  public class MyPackageManager : IDisposable
  {
    /// <summary>
    /// Only Dispose takes this lock, around disposing the manager that Run created.
    /// </summary>
    private readonly object lockObj = new object();

    /// <summary>
    /// Logs to the console when no log is supplied.
    /// </summary>
    public MyPackageManager()
      : this(new ConsoleLog())
    {
    }

    public MyPackageManager(ILog log)
    {
      Logger = log;
    }
    
    public string BaseUri { get; set; }

    private ILog Logger
    {
      get;
      set;
    }

    public string Password { get; set; }

    private bool PrintProgress { get; set; }
    public string RepositoryPath { get; set; }

    public string UserName { get; set; }

    public void Dispose()
    {
      // Before any Run the manager is null, so Dispose does nothing.
      lock (lockObj)
      {
        if (PackageManager != null)
          PackageManager.Dispose();
      }
    }

    /// <summary>
    /// Null options return true with no work, and an unrecognised command prints usage and also
    /// returns true.
    /// </summary>
    public bool Run(ManagerOptions managerOptions)
    {
      if (managerOptions == null)
        return true;
      CurrentOptions = managerOptions;
      // Progress and verbosity are stored here because Add, Install and Download read them later.
      PrintProgress = CurrentOptions.CommonOptions.ShouldPrintProgress;
      VerbosityLevel = CurrentOptions.CommonOptions.VerbosityLevel;
      // BaseUri, UserName, Password and RepositoryPath are copied into the case-insensitive
      // "local" and "remote" settings now, so they must be set before Run, and later changes do
      // not reach this manager.
      PackageManager = new PackageManager(new PackageRepositoryFactory(), new RemotePackageSourceFactory(),
        new Dictionary<string, IDictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase)
        {
          {
            "local",
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
              { "path", RepositoryPath }
            }
          },
          {
            "remote",
            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
              { "BaseUri", BaseUri },
              { "User", UserName },
              { "Password", Password }
            }
          }
        });
      // String switch matching is case-sensitive, so "Install" falls through to the usage text.
      switch (CurrentOptions.CommandName)
      {
        case "update":
          return Update(CurrentOptions.UpdateOptions);
        case "install":
          return Install(CurrentOptions.InstallOptions);
        case "download":
          return Download(CurrentOptions.DownloadOptions);
        case "add":
          return Add(CurrentOptions.AddOptions);
        case "pack":
          return Pack(CurrentOptions.PackOptions);
        default:
          Logger.Print(managerOptions.GetUsage(), MessageType.Info);
          break;
      }
      return true;
    }

    private ManagerOptions CurrentOptions { get; set; }
    private PackageManager PackageManager { get; set; }

    private int VerbosityLevel { get; set; }
    /// <summary>
    /// Checks run in order: input given, input exists, input is not a root, output given, output
    /// not inside input. Only then are files packed.
    /// </summary>
    private bool Pack(PackOptions args)
    {
      try
      {
        if (string.IsNullOrWhiteSpace(args.InputPath))
        {
          Logger.Add("Input directory not specified", MessageType.Error);
          return false;
        }
        if (!Directory.Exists(args.InputPath))
        {
          Logger.Add("Input directory doesn't exist", MessageType.Error);
          return false;
        }

        var inputDir = Path.GetFullPath(new DirectoryInfo(args.InputPath).FullName);
        Logger.Add(string.Format("Input path is \"{0}\"", inputDir));
        // A directory with no parent is a drive or file-system root, which is refused.
        var invalidDir = new DirectoryInfo(inputDir).Parent;
        if (invalidDir == null)
        {
          Logger.Add("Can't pack input directory", MessageType.Error);
          return false;
        }

        // OutputFile wins over OutputDirectory when both are set; putIntoDir is true if either one
        // is set.
        var putIntoFile = !string.IsNullOrEmpty(args.OutputFile);
        var putIntoDir = !string.IsNullOrEmpty(args.OutputFile) || !string.IsNullOrEmpty(args.OutputDirectory);
        if (!putIntoDir)
        {
          Logger.Add("Output file or directory not specified", MessageType.Error);
          return false;
        }
        var outputPath = putIntoFile ? args.OutputFile : args.OutputDirectory;
        var inputUri = new Uri(inputDir);
        // Appending a file name makes the walk below start one level under the output path and
        // climb through its parents. The prefix test is only a quick filter and equality is the
        // real check. Example: input C:\a, output C:\a\b gives C:\a\b\1.tmp, then C:\a\b, then
        // C:\a, which equals the input and fails. Output C:\ab also passes the prefix test, but
        // climbing reaches C:\, which no longer has the prefix, and the loop ends.
        var outputUri = new Uri(Path.GetFullPath(Path.Combine(outputPath, "1.tmp")));
        var inputUriString = inputUri.ToString();
        while((outputUri != null) && outputUri.ToString().StartsWith(inputUriString, StringComparison.InvariantCultureIgnoreCase))
        {
          var outDirinfo = new DirectoryInfo(outputUri.LocalPath);
          if (inputUri == outputUri)
          {
            if(!putIntoFile)
              Logger.Add("Incorrect output path. Output path should not be subdirectory of input path", MessageType.Error);
            else
              Logger.Add("Incorrect output file. Output file should not point to subdirectory of input path", MessageType.Error);
            return false;
          }
          // Reaching a root ends the climb.
          outputUri = outDirinfo.Parent == null ? null : new Uri(outDirinfo.Parent.FullName);
        }

        if (!putIntoFile)
          Logger.Add(string.Format("Output path is \"{0}\"", outputPath));
        else
          Logger.Add(string.Format("Output file is \"{0}\"", outputPath));
        Logger.Add(string.Format("Files packing is started"));

        if (!putIntoFile)
          PackageFile.PackToDirectory(inputDir, outputPath);
        else
          PackageFile.PackToFile(inputDir, outputPath);
        Logger.Add(string.Format("Files packing is done"));
        return true;
      }
      catch (PackageDirectoryFormatException dfex)
      {
        // The exception's flags choose the message: no input, then no readable package id, else
        // the list of missing subdirectories, with null shown as an empty list.
        if (!dfex.HasInput)
          Logger.Add(string.Format("Input path {0} not found", dfex.InputPath), MessageType.Error);
        else if (!dfex.HasPackageId)
          Logger.Add(string.Format("Couldn't read proper package_info.xml from {0}", dfex.InputPath), MessageType.Error);
        else
          Logger.Add(
            string.Format("Directory {0} misses subdirectories: {1}",
              dfex.InputPath,
              string.Join(", ", dfex.MissingDirectories ?? new string[0])), MessageType.Error);
      }
      catch (Exception ex)
      {
        Logger.Add(ex.ToString(), MessageType.Error);
      }
      return false;
    }

    private bool Add(AddOptions args)
    {
      try
      {
        // A null list counts as nothing to add and succeeds; an exception on any file stops the
        // remaining files.
        var toAdd = args.PackageFiles;
        if (toAdd == null)
          return true;
        Logger.Add("Adding package files is started");
        var shouldReplaceExisting = args.ShouldReplaceExisting;
        var total = toAdd.Count;
        var i = 0;
        foreach (var fileName in toAdd)
        {
          PackageManager.AddPackageFile(fileName, shouldReplaceExisting);
          if (PrintProgress)
            Logger.Print(string.Format(i + 1 == total ? "\r{0:P1}" + Environment.NewLine : "\r{0:P1}", ++i*1.0/total));
        }
        Logger.Add("Adding package files is done");
        return true;
      }
      catch (Exception ex)
      {
        Logger.Add(ex.ToString(), MessageType.Error);
        return false;
      }
    }

    private bool Update(UpdateOptions args)
    {
      try
      {
        Logger.Add("Updating package list");
        // The outdated-removal flag is passed straight to the manager.
        PackageManager.Update(args.ShouldRemoveOutdated);
        Logger.Add("Update is finished");
        return true;
      }
      catch (Exception ex)
      {
        Logger.Add(ex.ToString(), MessageType.Error);
        return false;
      }
    }

    private bool Install(InstallOptions args)
    {
      // Without -t the packages are installed into the current directory.
      var targetDir = string.IsNullOrEmpty(args.TargetDirectory) ? Directory.GetCurrentDirectory() : args.TargetDirectory;
      // Ids are distinct, so the ToDictionary below, which uses the same default equality, gets no
      // duplicate keys.
      var packageIds = GetPackageIds(args.PackageIds);
      var packagesMap = packageIds.ToDictionary(it => it, it => new PackageStatus(it));
      // The handlers are created before the try so that the finally block can remove the same
      // delegate instances.
      var onPackageDownloadProgressChanged = CreateOnPackageDownloadProgressChanged(packagesMap);
      var onPackageDownloaded = CreateOnPackageDownloaded(packagesMap);
      try
      {
        if (!string.IsNullOrEmpty(targetDir))
        {
          var tdir = new DirectoryInfo(targetDir);
          Logger.Add($"Installing to {tdir.FullName}");
        }
        if (packageIds.Any())
          Logger.Add(
            $"Installing packages: {string.Join(", ", packageIds.Select(id => $"{id.Name} ({id.Version})"))}...");
        else
        {
          Logger.Add("No package to install");
          return true;
        }
        // Per-package download events are hooked only when progress output is on.
        if (PrintProgress)
        {
          Logger.Add("Started download...");
          PackageManager.PackageDownloaded += onPackageDownloaded;
          PackageManager.PackageDownloadProgressChanged += onPackageDownloadProgressChanged;
        }
        // Verbosity 2 forwards error data only; 3 or more also forwards normal output.
        if (VerbosityLevel > 1)
          PackageManager.ErrorDataReceived += OnPackageRepositoryOnErrorDataReceived;
        if (VerbosityLevel > 2)
          PackageManager.OutputDataReceived += OnPackageRepositoryOnOutputDataReceived;
        // Unlike Download, no final summary line is printed after installing.
        PackageManager.Install(packageIds, targetDir);
        Logger.Add("Installing packages is finished");
        return true;
      }
      catch (PackagesNotFoundException nfex)
      {
        if (nfex.NotFoundIds != null)
          Logger.Add(
            $"Packages not found: {string.Join(", ", nfex.NotFoundIds.Select(id => $"{id.Name} ({id.Version})"))}...",
            MessageType.Error);
        return false;
      }
      catch (InstallationFailedException ex)
      {
        // The package may be unknown, but the error text is logged either way.
        if (ex.Package != null)
          Logger.Add("Error installing " + $"{ex.Package.Name} ({ex.Package.Version})", MessageType.Error);
        Logger.Add(ex.Error, MessageType.Error);
        return false;
      }
      catch (Exception ex)
      {
        Logger.Add(ex.ToString(), MessageType.Error);
        return false;
      }
      finally
      {
        // All four handlers are removed whether or not the flags above attached them.
        PackageManager.PackageDownloaded -= onPackageDownloaded;
        PackageManager.PackageDownloadProgressChanged -= onPackageDownloadProgressChanged;
        PackageManager.OutputDataReceived -= OnPackageRepositoryOnOutputDataReceived;
        PackageManager.ErrorDataReceived -= OnPackageRepositoryOnErrorDataReceived;
      }
    }

    /// <summary>
    /// Forwards error data from the manager to the log as errors.
    /// </summary>
    private void OnPackageRepositoryOnErrorDataReceived(object s, DataReceivedEventArgs ea)
    {
      Logger.Add(ea.Data, MessageType.Error);
    }

    /// <summary>
    /// Forwards normal output from the manager to the log as info.
    /// </summary>
    private void OnPackageRepositoryOnOutputDataReceived(object s, DataReceivedEventArgs ea)
    {
      Logger.Add(ea.Data, MessageType.Info);
    }

    /// <summary>
    /// Formats an id as "Name (Version)", the form used in the log lines.
    /// </summary>
    private static string FormatPackageId(PackageId id) => string.Format("{0} ({1})", id.Name, id.Version);

    /// <summary>
    /// Immutable snapshot of one package's download; the event handlers replace the map entry each
    /// time instead of changing it.
    /// </summary>
    private class PackageStatus
    {
      /// <summary>
      /// Used for progress events, so IsComplete and IsFailed stay false.
      /// </summary>
      public PackageStatus(PackageId packageId, int progressPercentage, long bytesReceived, long totalBytesToReceive)
      {
        BytesReceived = bytesReceived;
        TotalBytesToReceive = totalBytesToReceive;
        PackageId = packageId;
        ProgressPercentage = progressPercentage;
      }

      public PackageStatus(PackageId packageId, bool isComplete = false, bool isFailed = false, int progressPercentage = 0, long bytesReceived = 0L, long totalBytesToReceive = 0L)
      {
        PackageId = packageId;
        IsComplete = isComplete;
        IsFailed = isFailed;
        ProgressPercentage = progressPercentage;
        BytesReceived = bytesReceived;
        TotalBytesToReceive = totalBytesToReceive;
      }

      public long BytesReceived { get; private set; }

      public bool IsComplete { get; private set; }

      public bool IsFailed { get; private set; }

      public PackageId PackageId { get; private set; }

      public int ProgressPercentage { get; private set; }

      public long TotalBytesToReceive { get; private set; }

      public override string ToString()
      {
        // Completion wins over percentage: a finished package shows [complete] or [failed], an
        // unfinished one shows its percent only when above zero.
        if (IsComplete)
          return $"{FormatPackageId(PackageId)} [{(IsFailed ? "failed" : "complete")}]";
        if (ProgressPercentage <= 0)
          return $"{FormatPackageId(PackageId)}";
        return $"{FormatPackageId(PackageId)} [{ProgressPercentage}%]";
      }
    }

    /// <summary>
    /// Sum of every PackageStatus in the map, built fresh by PrintStatuses.
    /// </summary>
    private class DownloadStatus
    {
      public DownloadStatus(long bytesReceived = 0, long totalBytesToReceive = 0, int packagesDownloaded = 0, int totalPackagesToDownload = 0)
      {
        BytesReceived = bytesReceived;
        TotalBytesToReceive = totalBytesToReceive;
        PackagesDownloaded = packagesDownloaded;
        TotalPackagesToDownload = totalPackagesToDownload;
        // The percentage comes from bytes, with a zero total treated as 1 to avoid dividing by
        // zero. Example: 150 of 600 bytes gives 25; 0 of 0 gives 0.
        ProgressPercentage = (int)((100f * bytesReceived) / (TotalBytesToReceive > 0 ? TotalBytesToReceive : 1));
      }

      public long BytesReceived { get; private set; }

      public int PackagesDownloaded { get; private set; }

      public int ProgressPercentage { get; private set; }

      public long TotalBytesToReceive { get; private set; }

      public int TotalPackagesToDownload { get; private set; }
    }
    /// <summary>
    /// Same flow as Install, without the verbosity hooks but with a final summary after the
    /// download.
    /// </summary>
    private bool Download(DownloadOptions args)
    {

      var shouldReplaceExisting = args.ShouldReplaceExisting;
      var packageIds = GetPackageIds(args.PackageIds);
      var packagesMap = packageIds.ToDictionary(it => it, it => new PackageStatus(it));
      var onPackageDownloadProgressChanged = CreateOnPackageDownloadProgressChanged(packagesMap);
      var onPackageDownloaded = CreateOnPackageDownloaded(packagesMap);

      try
      {
        if (packageIds.Any())
        {
          Logger.Add($"Downloading packages: {string.Join(", ", packageIds.Select(FormatPackageId))}...");
        }
        else
        {
          Logger.Add("No packages to download");
          return true;
        }
        if (PrintProgress)
        {
          PackageManager.PackageDownloaded += onPackageDownloaded;
          PackageManager.PackageDownloadProgressChanged += onPackageDownloadProgressChanged;
        }
        PackageManager.Download(packageIds, shouldReplaceExisting);
        // The last summary shows totals after every event has been handled.
        if (PrintProgress)
          PrintStatuses(packagesMap);
        // The leading newline ends the \r progress line before the closing message.
        Logger.Print(Environment.NewLine + "Downloading packages is finished", MessageType.Info);
        return true;
      }
      catch (PackagesNotFoundException nfex)
      {
        if (nfex.NotFoundIds != null)
          Logger.Add(
            $"Packages not found: {string.Join(", ", nfex.NotFoundIds.Select(id => $"{id.Name} ({id.Version})"))}...",
            MessageType.Error);
        return false;
      }
      catch (Exception ex)
      {
        Logger.Add(ex.ToString(), MessageType.Error);
        return false;
      }
      finally
      {
        PackageManager.PackageDownloaded -= onPackageDownloaded;
        PackageManager.PackageDownloadProgressChanged -= onPackageDownloadProgressChanged;
      }
    }

    private void PrintStatuses(IDictionary<PackageId, PackageStatus> packagesMap)
    {
      DownloadStatus ds;
      // Locking on the same map as the event handlers keeps the sum from reading it mid-update.
      lock (packagesMap)
      {
        // Every entry counts toward the package total, and only entries marked complete count as
        // downloaded, failed ones included.
        ds = packagesMap.Aggregate(new DownloadStatus(),
          (old, kv) =>
            new DownloadStatus(old.BytesReceived + kv.Value.BytesReceived,
              old.TotalBytesToReceive + kv.Value.TotalBytesToReceive,
              old.PackagesDownloaded + (kv.Value.IsComplete ? 1 : 0),
              old.TotalPackagesToDownload + 1));
      }
      // The leading \r lets each new summary overwrite the last one on the console.
      Logger.Print($"\r{ds.ProgressPercentage}% [{ds.PackagesDownloaded} of {ds.TotalPackagesToDownload}, {ds.BytesReceived} bytes of {ds.TotalBytesToReceive}]", MessageType.Info);
    }

    private EventHandler<PackageDownloadProgressChangedEventArgs> CreateOnPackageDownloadProgressChanged(
      IDictionary<PackageId, PackageStatus> packagesMap)
    {
      return
        (s, ea) =>
        {
          // Events without a usable id are ignored.
          if (PackageId.IsNullOrEmpty(ea.PackageId))
            return;
          // The indexer set also adds ids that were not in the starting map.
          lock (packagesMap)
            packagesMap[ea.PackageId] = new PackageStatus(ea.PackageId, ea.ProgressPercentage, ea.BytesReceived,
              ea.TotalBytesToReceive);
          PrintStatuses(packagesMap);
        };
    }

    private EventHandler<PackageDownloadedEventArgs> CreateOnPackageDownloaded(
      IDictionary<PackageId, PackageStatus> packagesMap)
    {

      return
        (s, ea) =>
        {
          if (PackageId.IsNullOrEmpty(ea.PackageId))
            return;
          PackageStatus ps;
          lock (packagesMap)
          {
            // Keeps the last reported byte counts when marking the package complete; with no
            // earlier progress the counts are zero.
            ps = packagesMap.SafeGetValue(ea.PackageId);
            var current = packagesMap[ea.PackageId] = (ps != null)
              ? new PackageStatus(ea.PackageId, true, ea.IsFailed, ps.ProgressPercentage, ps.BytesReceived, ps.TotalBytesToReceive)
              : new PackageStatus(ea.PackageId, true, ea.IsFailed, 0, 0L);
            // The finished package gets a line of its own, typed as an error when it failed,
            // before the summary is printed again.
            Logger.Print(Environment.NewLine + current + Environment.NewLine,
              ea.IsFailed ? MessageType.Error : MessageType.Info);
          }
          PrintStatuses(packagesMap);
        };
    }

    /// <summary>
    /// Turns command-line ids into concrete ones; it needs the manager from Run because name-only
    /// entries are looked up there.
    /// </summary>
    private IList<PackageId> GetPackageIds(IList<PackageId> args)
    {
      var packageIds = new List<PackageId>();
      foreach (var arg in args)
      {
        // Entries that PackageId.IsNullOrEmpty accepts are kept as given.
        if (!PackageId.IsNullOrEmpty(arg))
        {
          packageIds.Add(arg);
          continue;
        }

        // An entry rejected above but carrying a name is resolved to the highest version the
        // manager finds; if nothing matches, it is dropped silently.
        if (arg != null && !string.IsNullOrEmpty(arg.Name))
        {
          var id = arg;
          var package = (from p in PackageManager.Find(it => it.Name == id.Name).OrderByDescending(it => it.Version)
                         select p).FirstOrDefault();
          if (!ReferenceEquals(package, null))
            packageIds.Add(package.Id);
        }
      }

      // Removes duplicates, such as a name given twice that resolves to the same version.
      return packageIds.Distinct().ToList();
    }
  }
}
