// Stand-in for the SMTP server the mail profiles point at (MailKit SmtpClient in
// Id.Messaging.Tools.CommunicationClientHelper, used by the CalreRex and IdCuverie notifiers).
// Plain SMTP on 127.0.0.1, no TLS and no AUTH: every message received is written as a .eml file
// (envelope in X-Envelope-From / X-Envelope-To, then the message as sent) into the given folder.
// Usage: SmtpServer <mail folder> [port, default 2525]
using System.Net;
using System.Net.Sockets;
using System.Text;

var folder = Directory.CreateDirectory(args.Length > 0 ? args[0] : "mails").FullName;
var port = args.Length > 1 ? int.Parse(args[1]) : 2525;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SMTP stand-in listening on 127.0.0.1:{port}, storing mails in {folder}");
var count = 0;
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using var _ = client;
    var stream = client.GetStream();
    // Latin-1 maps every byte to one char and back, so 8-bit message bodies are stored unchanged.
    var reader = new StreamReader(stream, Encoding.Latin1);
    var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
    string? from = null;
    var rcpts = new List<string>();
    await writer.WriteLineAsync("220 localhost SMTP stand-in ready");
    try
    {
        while (await reader.ReadLineAsync() is { } line)
        {
            var verb = line.Split(' ', 2)[0].ToUpperInvariant();
            var arg = line.Length > verb.Length ? line[(verb.Length + 1)..].Trim() : "";
            switch (verb)
            {
                case "EHLO":
                    await writer.WriteLineAsync("250-localhost\r\n250 8BITMIME");
                    from = null; rcpts.Clear();
                    break;
                case "HELO":
                case "NOOP":
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "RSET":
                    from = null; rcpts.Clear();
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "MAIL" when arg.StartsWith("FROM:", StringComparison.OrdinalIgnoreCase):
                    from = Address(arg[5..]); rcpts.Clear();
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "RCPT" when arg.StartsWith("TO:", StringComparison.OrdinalIgnoreCase):
                    if (from == null) { await writer.WriteLineAsync("503 MAIL first"); break; }
                    rcpts.Add(Address(arg[3..]));
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "DATA":
                    if (rcpts.Count == 0) { await writer.WriteLineAsync("503 RCPT first"); break; }
                    await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                    var message = new StringBuilder();
                    message.Append($"X-Envelope-From: <{from}>\r\nX-Envelope-To: {string.Join(", ", rcpts.Select(r => $"<{r}>"))}\r\n");
                    while (await reader.ReadLineAsync() is { } data && data != ".")
                    {
                        message.Append(data.StartsWith('.') ? data[1..] : data).Append("\r\n");
                    }
                    var name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref count)}";
                    var path = Path.Combine(folder, name + ".eml");
                    // Written aside then moved, so a reader polling the folder never sees half a mail.
                    await File.WriteAllTextAsync(path + ".tmp", message.ToString(), Encoding.Latin1);
                    File.Move(path + ".tmp", path);
                    Console.WriteLine($"Stored {path} from {from} to {string.Join(", ", rcpts)}");
                    from = null; rcpts.Clear();
                    await writer.WriteLineAsync($"250 OK queued as {name}");
                    break;
                case "QUIT":
                    await writer.WriteLineAsync("221 Bye");
                    return;
                default:
                    await writer.WriteLineAsync("502 Command not implemented");
                    break;
            }
        }
    }
    catch (IOException)
    {
        // Client went away.
    }
}

// "<a@b> SIZE=123" -> "a@b"
static string Address(string arg)
{
    var text = arg.Trim();
    var end = text.IndexOf('>');
    return end > 0 ? text[1..end] : text.Split(' ')[0];
}
