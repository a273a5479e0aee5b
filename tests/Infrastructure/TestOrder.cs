using Xunit;

// The hosts and the managers keep their container and connection settings in statics, so the test
// classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
