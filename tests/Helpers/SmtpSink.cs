/*
 * Receives SMTP on loopback for tests. The constructor binds a free port and starts a background
 * accept thread, and each connection gets its own thread running Talk. Every message finished by
 * DATA is split into decoded MIME leaf parts and appended to Mails. Mails is shared by all
 * connection threads and is added to under a lock on itself. Dispose stops the listener, which
 * makes the pending accept throw and so ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// A mail sink on 127.0.0.1: answers SMTP and keeps each mail's envelope and MIME parts.
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// One leaf MIME part: its Content-Type value as written (empty when absent) and its body
        /// after transfer decoding. Text reads that body as UTF-8.
        /// </summary>
        internal class Part
        {
            public string ContentType = "";
            public byte[] Body;
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        /// <summary>
        /// The envelope sender and recipients from MAIL FROM and RCPT TO, plus the leaf parts of
        /// the DATA content. To gets one entry per RCPT command, duplicates included.
        /// </summary>
        internal class Mail
        {
            public string From;
            public List<string> To = new List<string>();
            public List<Part> Parts = new List<Part>();
        }

        /// <summary>
        /// Port 0 lets the system choose any free port. Port reads back the one actually bound,
        /// which exists only after Start in the constructor.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<Mail> Mails = new List<Mail>();

        public SmtpSink()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        private void Serve()
        {
            try
            {
                // Runs until AcceptTcpClient throws after Dispose stops the listener; the outer
                // catch then ends the thread quietly.
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    // A thread per client means one slow session does not block the next accept.
                    // Errors inside a session are swallowed, so they end only that connection.
                    new Thread(() =>
                    {
                        try
                        {
                            using (client)
                            using (NetworkStream stream = client.GetStream())
                            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                                Talk(reader, writer);
                        }
                        catch (Exception)
                        {
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Greets with 220, then answers every command with 250, except QUIT, which gets 221 and
        /// returns. Commands are matched upper-cased, but addresses are cut from the original line,
        /// so their case is kept; 10 and 8 are the lengths of MAIL FROM: and RCPT TO:. One
        /// connection can carry several messages, because after each DATA the mail is stored and a
        /// fresh one begins with no sender or recipients.
        /// </summary>
        private void Talk(StreamReader reader, StreamWriter writer)
        {
            Mail mail = new Mail();
            writer.WriteLine("220 sink ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.ToUpperInvariant();
                if (command.StartsWith("MAIL FROM:"))
                    mail.From = line.Substring(10).Trim(' ', '<', '>');
                else if (command.StartsWith("RCPT TO:"))
                    mail.To.Add(line.Substring(8).Trim(' ', '<', '>'));
                else if (command == "DATA")
                {
                    writer.WriteLine("354 go ahead");
                    StringBuilder data = new StringBuilder();
                    // Reads up to the lone dot line and undoes dot-stuffing, so a line starting
                    // with two dots loses one. Lines are rejoined with CRLF so ReadParts sees the
                    // line endings it splits on.
                    while ((line = reader.ReadLine()) != "." && line != null)
                        data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    ReadParts(data.ToString(), mail.Parts);
                    lock (Mails)
                        Mails.Add(mail);
                    mail = new Mail();
                }
                else if (command == "QUIT")
                {
                    writer.WriteLine("221 bye");
                    return;
                }
                // After DATA the loop also reaches this line, so a 250 acknowledges each stored
                // message.
                writer.WriteLine(command.StartsWith("EHLO") ? "250 sink" : "250 OK");
            }
        }

        /// <summary>
        /// Splits a MIME entity into its leaf parts, decoding base64 and quoted-printable bodies.
        /// </summary>
        private static void ReadParts(string entity, List<Part> parts)
        {
            // The headers end at the first blank line. Folded header lines (CRLF followed by a
            // space or tab) are joined back into one before lookup.
            int split = entity.IndexOf("\r\n\r\n");
            string headers = entity.Substring(0, split).Replace("\r\n ", " ").Replace("\r\n\t", " ");
            string body = entity.Substring(split + 4);
            // Returns the trimmed value of the first header with that name, compared
            // case-insensitively, or an empty string when there is none.
            Func<string, string> header = name => headers.Split(new[] { "\r\n" }, StringSplitOptions.None)
                .Where(h => h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase)).Select(h => h.Substring(name.Length + 1).Trim()).FirstOrDefault() ?? "";
            string contentType = header("Content-Type");
            int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b >= 0)
            {
                // The boundary parameter runs to the next semicolon, with quotes removed, and each
                // delimiter is two dashes plus it. For example, boundary="xyz" gives --xyz.
                string boundary = "--" + contentType.Substring(b + 9).Split(';')[0].Trim('"');
                // The preamble before the first delimiter is skipped, and a piece starting with --
                // follows the closing delimiter and is ignored. Every other piece drops its
                // leading CRLF and is parsed recursively, so nested multiparts flatten into parts
                // in order.
                foreach (string piece in body.Split(new[] { boundary }, StringSplitOptions.None).Skip(1))
                    if (!piece.StartsWith("--"))
                        ReadParts(piece.Substring(2), parts);
                return;
            }
            string encoding = header("Content-Transfer-Encoding").ToLowerInvariant();
            byte[] bytes;
            if (encoding == "base64")
                bytes = Convert.FromBase64String(body.Replace("\r\n", ""));
            else if (encoding == "quoted-printable")
            {
                List<byte> decoded = new List<byte>();
                // Soft line breaks (= at the end of a line) are removed first. Then = followed by
                // two characters is read as a hex byte, so =3D becomes 61 and the index skips both
                // digits; every other character becomes the byte of its char code.
                string text = body.Replace("=\r\n", "");
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '=' && i + 2 < text.Length)
                    {
                        decoded.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                        decoded.Add((byte)text[i]);
                }
                bytes = decoded.ToArray();
            }
            else
                bytes = Encoding.UTF8.GetBytes(body);
            parts.Add(new Part { ContentType = contentType, Body = bytes });
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
