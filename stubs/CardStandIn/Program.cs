// Stand-in for the DSP card, a device these machines lack. It listens on 127.0.0.1 at the port it
// is given (10001 by default) and answers each CR-terminated line with that line, CR-terminated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CardStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int intPort = args.Length > 0 ? int.Parse(args[0]) : 10001;
            TcpListener listener = new TcpListener(IPAddress.Loopback, intPort);
            listener.Start();
            Console.WriteLine("Card stand-in listening on 127.0.0.1:" + intPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Echo(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answer each line from one client with that line
        /// </summary>
        static void Echo(TcpClient client)
        {
            List<byte> line = new List<byte>();
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    int intByte;
                    while ((intByte = stream.ReadByte()) >= 0)
                    {
                        line.Add((byte)intByte);
                        if (intByte == '\r')
                        {
                            Console.WriteLine("Line: " + Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r'));
                            stream.Write(line.ToArray(), 0, line.Count);
                            line.Clear();
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
