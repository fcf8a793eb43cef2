// The game's engine, facade and managers are single instances: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
