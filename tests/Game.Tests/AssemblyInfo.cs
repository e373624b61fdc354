using Xunit;

// The engine stand-in is one process-wide loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
