using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Tools
{
    public class SpreadsheetLoadTests : Game
    {
        /// <summary>
        /// A &lt;NEWLINE&gt; in a cell becomes a line break, so the first phrase is looked up as
        /// "はい\nいいえ".
        /// </summary>
        const string Rows = "[{\"jp\":\"はい<NEWLINE>いいえ\",\"en\":\"Yes/No\",\"sch\":\"是/否\",\"kr\":\"예/아니오\"}," +
                            "{\"jp\":\"戻る\",\"en\":\"Back\",\"sch\":\"返回\",\"kr\":\"뒤로\"}]";

        [Fact]
        public void LoadDataFillsThePhrasesFromTheRowsAtTheUrl()
        {
            // Port 0 makes the OS pick a free port. The probe is stopped right away so that
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            // Answers one request with the rows. The catches end the thread quietly if the
            // listener is stopped before a request arrives.
            var serving = new Thread(() =>
            {
                try
                {
                    var context = server.GetContext();
                    var body = Encoding.UTF8.GetBytes(Rows);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                var list = ScriptableObject.CreateInstance<LocalizeTextListSO>();
                JsonUtility.FromJsonOverwrite($"{{\"url\":\"http://127.0.0.1:{port}/sheet\"}}", list);

                Inspector.Press(list, "LoadData");
                var clock = Stopwatch.StartNew();
                // LoadData returns before the rows arrive, so frames are pumped until phrases
                // appear or 5 seconds pass.
                while (list.localizationPhrases.Count == 0 && clock.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(5);
                    EngineLoop.RunFrame();
                }

                Assert.Equal(2, list.localizationPhrases.Count);
                Assert.Equal("Yes/No", list.FindTranslation("はい\nいいえ", Language.EN));
                Assert.Equal("뒤로", list.FindTranslation("戻る", Language.KR));
            }
            finally
            {
                // Stopping the listener releases a thread still waiting in GetContext, so Join
                // need not wait out its full second.
                server.Stop();
                serving.Join(1000);
            }
        }
    }
}
