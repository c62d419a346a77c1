/*
 * Drives BooterComms against a CardListener on loopback, and once over a serial pseudo-terminal.
 * Each case checks that a command yields exactly one whole response or exactly one "Timed Out".
 * Connect wires ResponseAvailable into Responses before connecting, Send writes a command, and
 * OnlyResponse takes the single expected response.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Booter.Comms;
using Xunit;

namespace Booter.Tests
{
    public class CommsTests
    {
        private readonly BlockingCollection<string> Responses = new BlockingCollection<string>();

        private BooterComms Connect(ConnectorType type, string strAddress, int intPortBaud)
        {
            // ReceiveTimeoutInterval is set low so the timeout tests get their "Timed Out" within
            // OnlyResponse's 5000 ms wait.
            BooterComms comms = new BooterComms(type, strAddress, intPortBaud) { ReceiveTimeoutInterval = 500 };
            // xUnit makes a new class instance for each test, so every test starts with an empty
            // Responses.
            comms.ResponseAvailable += Responses.Add;
            Assert.True(comms.Connect());
            return comms;
        }

        private void Send(BooterComms comms, string strCommand)
        {
            byte[] bytCommand = Encoding.ASCII.GetBytes(strCommand);
            Assert.True(comms.Send(bytCommand, 0, bytCommand.Length, 1));
        }

        /// <summary>
        /// The one response that came, or null
        /// </summary>
        private string OnlyResponse()
        {
            string strResponse;
            Assert.True(Responses.TryTake(out strResponse, 5000));
            string strMore;
            // Waiting a further 1000 ms and getting nothing proves the reply was not reported
            // twice or in parts; it also adds a second to every call.
            Assert.False(Responses.TryTake(out strMore, 1000), "Second response: " + strMore);
            return strResponse;
        }

        /// <summary>
        /// The second case sends the reply as two pieces 200 ms apart, and both cases must come
        /// back as the single response "VER 1.2\r".
        /// </summary>
        [Theory]
        [InlineData("VER 1.2\r")]
        [InlineData("VER ", "1.2\r")]
        public void EthernetReplyComesBackOnceAndWhole(params string[] pieces)
        {
            using (CardListener card = new CardListener(line => pieces))
            {
                BooterComms comms = Connect(ConnectorType.Ethernet, "127.0.0.1", card.Port);
                Send(comms, "VER\r");
                Assert.Equal("VER 1.2\r", OnlyResponse());
                comms.Disconnect(1);
            }
        }

        [Fact]
        public void NoReplyTimesOut()
        {
            using (CardListener card = new CardListener(line => new string[0]))
            {
                BooterComms comms = Connect(ConnectorType.Ethernet, "127.0.0.1", card.Port);
                Send(comms, "VER\r");
                Assert.Equal("Timed Out", OnlyResponse());
                comms.Disconnect(1);
            }
        }

        [Fact]
        public void PartReplyTimesOutAndIsNotAddedToTheNextReply()
        {
            // Only VER gets a full reply, while PART gets "VE" with no CR; a leftover "VE" joined
            // to the next reply would show up as "VEVER 1.2\r".
            using (CardListener card = new CardListener(line => line == "VER\r" ? new[] { "VER 1.2\r" } : new[] { "VE" }))
            {
                BooterComms comms = Connect(ConnectorType.Ethernet, "127.0.0.1", card.Port);
                Send(comms, "PART\r");
                Assert.Equal("Timed Out", OnlyResponse());
                Send(comms, "VER\r");
                Assert.Equal("VER 1.2\r", OnlyResponse());
                comms.Disconnect(1);
            }
        }

        [Fact]
        public void EmptyIpAddressDoesNotConnect()
        {
            Assert.False(new BooterComms(ConnectorType.Ethernet, string.Empty, 10001).Connect());
        }

        [Fact]
        public void SerialReplyComesBackOverPty()
        {
            // A GUID in N form gives each run a fresh link path with no hyphens.
            string strPort = Path.Combine(Path.GetTempPath(), "booter-tty-" + Guid.NewGuid().ToString("N"));
            // socat creates a raw, non-echoing pseudo-terminal at strPort and bridges it to the
            // card's TCP port; the card echoes each line back, so the response is "VER\r".
            using (CardListener card = new CardListener(line => new[] { line }))
            using (Process socat = Process.Start("socat", "PTY,link=" + strPort + ",raw,echo=0 TCP:127.0.0.1:" + card.Port))
            {
                try
                {
                    // Waits up to 50 × 100 ms = 5 s for socat to create the link.
                    for (int i = 0; i < 50 && !File.Exists(strPort); i++)
                        Thread.Sleep(100);
                    BooterComms comms = Connect(ConnectorType.Serial, strPort, 115200);
                    Send(comms, "VER\r");
                    Assert.Equal("VER\r", OnlyResponse());
                    comms.Disconnect(1);
                }
                finally
                {
                    // Killed in finally so socat does not outlive a failed assertion.
                    socat.Kill();
                }
            }
        }
    }
}
