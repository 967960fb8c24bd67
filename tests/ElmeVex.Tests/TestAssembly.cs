using Xunit;

// The programs keep their state in statics (the engine stand-in, the channel base, the action list): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
