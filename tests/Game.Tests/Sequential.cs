// The job tests run the game in real time in their own processes; one at a time keeps their timing.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
