using Xunit;

// The tests start servers and set process-wide settings (environment variables), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
