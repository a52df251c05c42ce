[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestFramework("Renrafen.Tests.UiThreadTestFramework", "Renrafen.Tests")]
