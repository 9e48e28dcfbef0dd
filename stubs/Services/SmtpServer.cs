// Replaces the feedback mail server smtp.inbox.ru: SMTP on loopback with STARTTLS (self-signed
// certificate) and AUTH LOGIN accepting any login; each message is stored as an .eml file.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

public class SmtpServer(X509Certificate2 cert, string mailDir)
{
    public const string Host = "smtp.inbox.ru";

    // Loads the certificate from dataDir, making and saving it (PFX and PEM) on first use.
    public static X509Certificate2 Certificate(string dataDir)
    {
        var pfx = Path.Combine(dataDir, Host + ".pfx");
        if (!File.Exists(pfx))
        {
            Directory.CreateDirectory(dataDir);
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + Host, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var made = request.CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddYears(10));
            File.WriteAllBytes(pfx, made.Export(X509ContentType.Pfx));
            File.WriteAllText(Path.Combine(dataDir, Host + ".crt"), made.ExportCertificatePem() + "\n");
        }
        return X509CertificateLoader.LoadPkcs12FromFile(pfx, null);
    }

    public TcpListener Start(int port)
    {
        Directory.CreateDirectory(mailDir);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () => { while (true) { var c = await listener.AcceptTcpClientAsync(); _ = Task.Run(() => Serve(c)); } });
        return listener;
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            Stream stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.UTF8);
            void Say(string text) { stream.Write(Encoding.UTF8.GetBytes(text + "\r\n")); stream.Flush(); }
            Say("220 " + Host + " ESMTP ready");
            bool tls = false;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                switch (line.Split(' ')[0].ToUpperInvariant())
                {
                    case "EHLO":
                        Say("250-" + Host + (tls ? "" : "\r\n250-STARTTLS") + "\r\n250 AUTH LOGIN");
                        break;
                    case "STARTTLS":
                        Say("220 Ready to start TLS");
                        var ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(cert);
                        stream = ssl;
                        reader = new StreamReader(ssl, Encoding.UTF8);
                        tls = true;
                        break;
                    case "AUTH": // "AUTH LOGIN <user>", then the password
                        Say("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                        Say("235 Authentication succeeded");
                        break;
                    // DATA is accepted even before any MAIL or RCPT, while RFC 5321 has it refused
                    // until a recipient has been accepted.
                    case "DATA":
                        Say("354 End data with <CR><LF>.<CR><LF>");
                        var mail = new StringBuilder();
                        while ((line = reader.ReadLine()) != ".")
                            mail.Append(line.StartsWith('.') ? line.Substring(1) : line).Append("\r\n");
                        var path = Path.Combine(mailDir, $"{DateTime.UtcNow:yyyyMMdd-HHmmss-fffffff}.eml");
                        File.WriteAllText(path, mail.ToString());
                        Console.WriteLine("mail stored: " + path);
                        Say("250 OK stored");
                        break;
                    // QUIT also gets 250 here, and the connection stays open until the client
                    // closes it; RFC 5321 servers answer QUIT with 221 and close, and answer
                    // unknown commands with an error.
                    default: // MAIL, RCPT
                        Say("250 OK");
                        break;
                }
            }
        }
    }
}
