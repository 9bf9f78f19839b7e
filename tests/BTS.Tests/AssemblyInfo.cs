using Xunit;

// The stand-ins listen on fixed ports and the database is one: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
