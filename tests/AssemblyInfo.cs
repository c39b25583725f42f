using Xunit;

// ExcelLoader clears its one temp folder on every read and the game keeps its state in statics, as the game
// itself does on one thread: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
