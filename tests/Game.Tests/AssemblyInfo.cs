// The game's engine, facade and managers are single instances: the tests run one at a time, and the
// start (which runs the whole path from the first scene, once per process) runs first.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("StartFirst", "Game.Tests")]

public class StartFirst : ITestCollectionOrderer
{
	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
	{
		return collections.OrderBy(c => c.DisplayName.Contains("StartTests") ? 0 : 1);
	}
}
