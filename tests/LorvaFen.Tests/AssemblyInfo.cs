using Xunit;

// The pages keep state in static fields shared by all sessions, as the site does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
