using Xunit;

// Some tests set process-wide state (PATH, XDG_CONFIG_HOME, the context language), so the test
// classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
