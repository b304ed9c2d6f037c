/*
 * A stand-in for the 12306 railway ticket web service and for a mail server, so that the program
 * can be run and tested on this machine (shared/protocol.md is the contract). It is not the real
 * service: its stations, trains and users come from data.json beside it, and it keeps sessions,
 * seats and orders in memory. It answers HTTP on 127.0.0.1 and SMTP on a port of its own, and
 * writes each mail that it receives to a file in the mail folder.
 *
 *     mono TicketServiceStub.exe [http://127.0.0.1:8306/] [8325] [mail]
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Galrinia.Train.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8306/";
            int smtpPort = args.Length > 1 ? int.Parse(args[1]) : 8325;
            string mailFolder = args.Length > 2 ? args[2] : "mail";
            if (new Uri(prefix).Host != "127.0.0.1")
            {
                Console.WriteLine("The stand-in listens on 127.0.0.1 only.");
                return;
            }
            TicketService service = new TicketService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Directory.CreateDirectory(mailFolder);
            TcpListener smtp = new TcpListener(IPAddress.Loopback, smtpPort);
            smtp.Start();
            new Thread(() => { while (true) { TcpClient client = smtp.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(o => ReceiveMail(client, mailFolder)); } }) { IsBackground = true }.Start();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Ticket service on {0}, SMTP on 127.0.0.1:{1}, mail to {2}", prefix, smtpPort, Path.GetFullPath(mailFolder));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        service.Handle(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Enough SMTP for System.Net.Mail.SmtpClient: greeting, EHLO/HELO, MAIL, RCPT, DATA, QUIT.
        /// The message is written with its envelope to a file of its own.
        /// </summary>
        private static void ReceiveMail(TcpClient client, string mailFolder)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                StringBuilder envelope = new StringBuilder();
                writer.WriteLine("220 127.0.0.1 stand-in SMTP ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                    if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    if (command == "MAIL" || command == "RCPT")
                    {
                        envelope.AppendLine(line);
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder(envelope.ToString()).AppendLine();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                        }
                        string file = Path.Combine(mailFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
                        File.WriteAllText(file, data.ToString());
                        Console.WriteLine("SMTP mail written to {0}", file);
                        envelope.Clear();
                        writer.WriteLine("250 OK queued");
                    }
                    else
                    {
                        writer.WriteLine(command == "EHLO" || command == "HELO" || command == "RSET" || command == "NOOP" ? "250 127.0.0.1" : "502 Command not implemented");
                    }
                }
            }
        }
    }
}
