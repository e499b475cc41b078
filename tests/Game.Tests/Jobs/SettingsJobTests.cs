using Xunit;

namespace Game.Tests
{
    public class SettingsJobTests
    {
        [Fact]
        public void SettingsAreKeptAndShownAgainAndTheMovieClosesAtItsEnd()
        {
            using var server = new Server();
            const string open = "click _Xialabtn", set = "click SetGameBtn";
            string[] shows = server.Play("sdk", "setuser", Server.Login, "wait 2",
                open, "wait 1", set, "wait 1", "show", "click _musicbgbtn", "click _ControlBtn", "click _JoystickXL", "click _Joystick1", "click _exit", "wait 1",
                open, "wait 1", set, "wait 1", "show", "click _ControlBtn", "show", "click _exit", "wait 1",
                open, "wait 1", "click _showMovie", "wait 1", "click _play", "wait 1", "click _pause", "wait 3", "show", "click _play", "wait 3", "show").Split("\nCamera\n");
            Assert.Contains("_musiclab text=\"开启\"", shows[1]);
            Assert.Contains("_musiclab text=\"关闭\"", shows[2]); // muted music and the fixed joystick show again on reopening
            Assert.Contains("_JoystickLab text=\"固定摇杆\"", shows[3]);
            string again = server.Play("sdk", "setuser", "until 30 _Xialabtn", open, "wait 1", set, "wait 1", "show", "click _ControlBtn", "show");
            Assert.Contains("_musiclab text=\"关闭\"", again); // and again when the game starts anew
            Assert.Contains("_JoystickLab text=\"固定摇杆\"", again);
            Assert.Contains("Camera/Center/MoviePanel", shows[4]); // paused past its length, it still plays
            Assert.DoesNotContain("MoviePanel", shows[5]); // played to its end, it closed
        }
    }
}
