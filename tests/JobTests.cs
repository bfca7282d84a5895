using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void J1_Start()
    {
        Play.Fresh();
    }
}
