/*
 * Runs the player with an FPS component added and checks its 30-frame label.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FpsCounterDrawsItsLabel()
    {
        string output = PlayerRun.Run("add FPS\nframes 30\nscreen\n");
        Assert.Matches("gui label \"FPS=(29|30)\"", output);
    }
}
