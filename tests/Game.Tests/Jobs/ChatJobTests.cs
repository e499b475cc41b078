using System;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class ChatJobTests
    {
        const string Rows = "Camera/Center/ChatPanel/Win/WordBG/SV/Table/";

        [Fact]
        public async Task WorldLinesFacesAndVoiceReachBothPlayers()
        {
            using var server = new Server();
            // A: an empty line (refused), a line, a voice (10 s later, as the chat allows); B: the ticker, a face, A's voice.
            var a = Task.Run(() => server.Play("sdk", "chata", [.. Server.Login, "click _WordChat", "wait 1", "click SendBtn", server.AtMenu("chatb"),
                "type SendInput 你好", "click SendBtn", "wait 10", "until 60 " + Rows + "w1/L/L_face", "drag WorldVoice 0 0",
                "until 20 " + Rows + "w2/R/R_Voice", "show"]));
            var b = Task.Run(() => server.Play("sdk", "chatb", [.. Server.Login, "until 60 ChatTable/row0/ContentLab text=\"你好\"", "show",
                "click _WordChat", "wait 1", "click _ChatFaceBtn", "click _faceitem", "until 60 " + Rows + "w2/L/L_Voice",
                "click " + Rows + "w2/L/L_Voice", "wait 1", "show"]));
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
