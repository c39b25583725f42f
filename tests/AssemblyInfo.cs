using Xunit;

// The game keeps its state in statics and the game tests play one game in this process: test classes run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
