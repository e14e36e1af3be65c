using Xunit;

// The app's services live in one process-wide IoC container and UI loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
