using System.IO;
using Xunit;

namespace Game.Tests
{
    public class SettingsJobTests
    {
        [Fact]
        public void SettingsAreKeptAndShownAgainAndTheMovieClosesAtItsEnd()
        {
            using var server = new Server();
            string prefs = Path.Combine(Path.GetTempPath(), "prefs-setuser.json");
            File.Delete(prefs);
            const string open = "click _Xialabtn", set = "click SetGameBtn";
            string[] shows = server.Play("sdk", "setuser", "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 6",
                open, "wait 1", set, "wait 1", "show", "click _musicbgbtn", "click _ControlBtn", "click _JoystickXL", "click _Joystick1", "click _exit", "wait 1",
                open, "wait 1", set, "wait 1", "show", "click _ControlBtn", "show", "click _exit", "wait 1",
                open, "wait 1", "click _showMovie", "wait 1", "click _play", "wait 1", "click _pause", "wait 3", "show", "click _play", "wait 3", "show").Split("\nCamera\n");
            Assert.Contains("_musiclab text=\"开启\"", shows[1]);
            Assert.Contains("_musiclab text=\"关闭\"", shows[2]); // muted music and the fixed joystick show again on reopening
            Assert.Contains("_JoystickLab text=\"固定摇杆\"", shows[3]);
            string kept = File.ReadAllText(prefs);
            Assert.Contains("\"MusicVolume\":0", kept);
            Assert.Contains("\"SetJoystick\":0", kept);
            Assert.Contains("Camera/Center/MoviePanel", shows[4]); // paused past its length, it still plays
            Assert.DoesNotContain("MoviePanel", shows[5]); // played to its end, it closed
        }
    }
}
