/*
 * Runs a TCP peer on a free loopback port that accepts a single connection. The constructor binds
 * the listener and starts Serve on a background thread. Serve splits the incoming bytes at CR,
 * queues each line in Lines and writes back the pieces Replies returns for it. Dispose stops the
 * listener. PumpUntil and CloseMessageBoxSoon are static helpers that let the form and settings
 * tests keep the UI running instead of blocking on it.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Booter.Tests
{
    /// <summary>
    /// Plays the card on 127.0.0.1 for one connection: records each CR-terminated line it gets and
    /// sends back the pieces that Replies gives for it
    /// </summary>
    internal sealed class CardListener : IDisposable
    {
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
        public readonly int Port;
        private readonly TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, string[]> Replies;

        public CardListener(Func<string, string[]> replies)
        {
            Replies = replies;
            Listener.Start();
            // Port 0 lets the system pick a free port, and the real port is only known from
            // LocalEndpoint after Start, which is why Start comes first.
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            // Listener.Stop in Dispose makes a pending AcceptTcpClient throw, and the client may
            // drop the connection; either way the thread just ends.
            try
            {
                using (TcpClient client = Listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StringBuilder line = new StringBuilder();
                    int intByte;
                    while ((intByte = stream.ReadByte()) >= 0)
                    {
                        line.Append((char)intByte);
                        if (intByte != '\r')
                            continue;
                        Lines.Add(line.ToString());
                        foreach (string piece in Replies(line.ToString()))
                        {
                            stream.Write(Encoding.ASCII.GetBytes(piece), 0, piece.Length);
                            // The 200 ms pause after each piece spreads a multi-piece reply over
                            // time, as the split-reply case in CommsTests needs.
                            Thread.Sleep(200);
                        }
                        line.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            Listener.Stop();
        }

        /// <summary>
        /// Pump the window's messages until the condition holds or 5 s have passed
        /// </summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            DateTime until = DateTime.Now.AddSeconds(5);
            // Pumps in 20 ms steps until the deadline; the final call decides the result, so a
            // condition that turns true right at the deadline still counts.
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Close the "Settings saved." box that OptionsClass.Save shows, once it is up
        /// </summary>
        public static void CloseMessageBoxSoon()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Copied first because closing a form changes OpenForms, which would break a
                // foreach run over it directly.
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        timer.Stop();
                        form.Close();
                    }
                }
            };
            timer.Start();
        }
    }
}
