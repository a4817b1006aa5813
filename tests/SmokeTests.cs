using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
    [Fact]
    public void SlowCarryScores()
    {
        Play();
        Assert.Equal("Move This", Text("LevelName"));
        CarryToTarget();
        Assert.True(ShownFidelity > 0.9, "fidelity " + ShownFidelity);
        Assert.Equal(Color.white, Obj("Star3").GetComponent<UnityEngine.UI.Image>().color);
    }
}
