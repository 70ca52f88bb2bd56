using Xunit;

// The engine stand-in's scene and the battle manager are process-wide singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
