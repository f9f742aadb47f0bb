using Xunit;

// Windows Forms under mono wants one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
