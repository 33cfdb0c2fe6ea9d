using Xunit;

// The game's world, session and chat are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
