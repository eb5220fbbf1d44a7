using Xunit;

// The engine stand-in and the Lua state are process-wide, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
