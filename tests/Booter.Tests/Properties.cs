using Xunit;

// The forms and the settings store are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
