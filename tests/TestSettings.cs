using Xunit;

// Windows Forms under Mono keeps one message loop: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
