using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class ChatJobTests
    {
        static readonly string[] Login = { "wait 4", "click RandomNameBtn", "wait 1", "click SureChangeNameBtn", "wait 4", "click _skip", "wait 4" };
        const string Rows = "Camera/Center/ChatPanel/Win/WordBG/SV/Table/";

        static string[] Then(params string[] more) => [.. Login, .. more];

        [Fact]
        public async Task WorldLinesFacesAndVoiceReachBothPlayers()
        {
            using var server = new Server();
            // A sends an empty line (refused), a line, and 10 s later a voice message; B opens the chat, sends a face, plays A's voice.
            var a = Task.Run(() => server.Play("sdk", "chata", Then("click _WordChat", "wait 1", "click SendBtn", "type SendInput 你好",
                "click SendBtn", "wait 11", "drag WorldVoice 0 0", "wait 8", "show")));
            var b = Task.Run(() => server.Play("sdk", "chatb", Then("wait 7", "show", "click _WordChat", "wait 1", "click _ChatFaceBtn",
                "click _faceitem", "wait 11", "click " + Rows + "w2/L/L_Voice", "wait 1", "show")));
            string outA = await a, outB = await b;
            Assert.Contains("ChatTable/row0/ContentLab text=\"你好\"", outB); // B's menu ticker
            Assert.Contains("ChatTable/row0/_sprite sprite=zjm_shijie", outB); // marked as a world line
            Assert.Contains(Rows + "w0/R/R_ContentSpr/R_ContentLab text=\"你好\"", outA);
            Assert.Contains(Rows + "w0/L/L_ContentSpr/L_ContentLab text=\"你好\"", outB);
            Assert.Contains(Rows + "w1/L/L_face sprite=bq_xiao", outA); // B's face
            Assert.Contains(Rows + "w2/L/L_Voice", outB);
            Assert.Contains("GCloudVoice playing", outB);
            Assert.DoesNotContain(Rows + "w3", outA); // the empty line made no row
        }
    }
}
