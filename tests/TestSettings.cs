using Xunit;

// Forms made on two threads at once crash Mono's libgdiplus: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
