// Stands in for the maker's update server, which AssetTracker asks for the newest version with a
// POST to http://updates.example/checkversion.php. It listens on 127.0.0.1:PORT, which
// stubs/winenv.sh names to the program as its http_proxy, and answers every request with VERSION.
// Usage: mono UpdateServer.exe VERSION [PORT]   (PORT defaults to 8126; stop it with Ctrl+C)
// Each request's first line and body are printed, e.g. "POST http://updates.example/checkversion.php
// HTTP/1.1" and "VERSION=1.26&REGGED=Unregistered".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class Program
    {
        public const int DefaultPort = 8126;

        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono UpdateServer.exe VERSION [PORT]");
                Environment.Exit(2);
            }
            TcpListener listener = Start(args[0], args.Length > 1 ? int.Parse(args[1]) : DefaultPort, Console.Out);
            Console.WriteLine("Answering " + args[0] + " on " + listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        // Listens on 127.0.0.1:port (0: a free one, see LocalEndpoint) on a background thread.
        public static TcpListener Start(string version, int port, TextWriter log)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return; // stopped
                    }
                    using (client)
                    {
                        try
                        {
                            Answer(client.GetStream(), version, log);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        static void Answer(NetworkStream stream, string version, TextWriter log)
        {
            // Reads the header lines, then Content-Length bytes of body.
            StringBuilder line = new StringBuilder();
            int length = 0, b;
            bool first = true;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\r') continue;
                if (b != '\n') { line.Append((char)b); continue; }
                if (line.Length == 0) break;
                string text = line.ToString();
                if (first) log.WriteLine(text);
                if (text.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(text.Substring(15).Trim());
                first = false;
                line.Clear();
            }
            byte[] body = new byte[length];
            for (int read = 0; read < length && (b = stream.Read(body, read, length - read)) > 0; read += b) { }
            log.WriteLine(Encoding.ASCII.GetString(body));
            log.Flush();
            byte[] answer = Encoding.ASCII.GetBytes(version);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(answer, 0, answer.Length);
        }
    }
}
