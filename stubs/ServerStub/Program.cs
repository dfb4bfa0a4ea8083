// A stand-in for the two servers that SendYo talks to: the Yo API (https://api.justyo.co/yo/ and
// /yoall/) and the geocoding service (http://maps.google.com/maps/api/geocode/xml). It serves as
// SendYo's HTTP proxy, so that the URLs in Form1.cs stay as they are. An https request comes as a
// CONNECT, and the stand-in answers it over TLS with stub.pfx, a certificate for api.justyo.co that
// only a run with XDG_CONFIG_HOME set to its trust/ folder trusts. A Yo over plain HTTP is not found.
// Usage: ServerStub.exe PORT TOKEN...
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace ServerStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            var tokens = new HashSet<string>(args.Skip(1));
            var places = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "places.txt")))
            {
                var parts = line.Split(';');
                if (!line.StartsWith("#") && parts.Length == 3)
                    places[parts[0]] = new[] { parts[1], parts[2] };
            }
            var certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stub.pfx"), "");
            var listener = new TcpListener(IPAddress.Any, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on port " + args[0]);
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                {
                    try
                    {
                        // A proxy's request line holds the whole URL, or host:port for a CONNECT.
                        Stream stream = client.GetStream();
                        string[] request = ReadLine(stream).Split(' ');
                        string url = request[1];
                        if (request[0] == "CONNECT")
                        {
                            ReadHeaders(stream);
                            Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                            var tls = new SslStream(stream);
                            tls.AuthenticateAsServer(certificate);
                            stream = tls;
                            url = "https://" + url.Split(':')[0] + ReadLine(stream).Split(' ')[1];
                        }
                        var headers = ReadHeaders(stream);
                        if (headers["expect"] == "100-continue")
                            Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                        var form = new byte[int.Parse(headers["content-length"] ?? "0")];
                        for (int read = 0; read < form.Length; )
                            read += stream.Read(form, read, form.Length - read);
                        var uri = new Uri(url);
                        int status;
                        string body;
                        switch (uri.Scheme + ":" + uri.AbsolutePath)
                        {
                            case "https:/yo/":
                            case "https:/yoall/":
                                status = Yo(uri.AbsolutePath, Parse(Encoding.UTF8.GetString(form)), tokens, out body);
                                break;
                            case "http:/maps/api/geocode/xml":
                                status = 200;
                                body = Geocode(Parse(uri.Query.TrimStart('?'))["address"] ?? "", places);
                                break;
                            default:
                                status = 404;
                                body = "Not found";
                                break;
                        }
                        var bytes = Encoding.UTF8.GetBytes(body);
                        Write(stream, "HTTP/1.1 " + status + (status == 200 ? " OK" : " Error") + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Flush();
                    }
                    catch (Exception e)
                    {
                        // A client that refuses the certificate drops the connection.
                        Console.WriteLine("Connection lost: " + e.Message);
                    }
                }
            }
        }

        static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n' && b != -1; b = stream.ReadByte())
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }

        // Reads header lines up to the blank one, names in lower case.
        static NameValueCollection ReadHeaders(Stream stream)
        {
            var headers = new NameValueCollection();
            for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
                headers[line.Split(':')[0].ToLowerInvariant()] = line.Substring(line.IndexOf(':') + 1).Trim();
            return headers;
        }

        static void Write(Stream stream, string text)
        {
            stream.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
        }

        static NameValueCollection Parse(string query)
        {
            var values = new NameValueCollection();
            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var nameValue = pair.Split('=');
                values[Decode(nameValue[0])] = nameValue.Length > 1 ? Decode(nameValue[1]) : "";
            }
            return values;
        }

        static int Yo(string path, NameValueCollection values, HashSet<string> tokens, out string body)
        {
            string token = values["api_token"] ?? "";
            string user = path == "/yoall/" ? "all" : values["username"];
            if (!tokens.Contains(token))
            {
                body = "{\"error\": \"Invalid api_token\"}";
                return 401;
            }
            if (string.IsNullOrEmpty(user))
            {
                body = "{\"error\": \"Missing username\"}";
                return 400;
            }
            Console.WriteLine("Yo from " + token + " to " + user
                + (values["link"] != null ? " link " + values["link"] : "")
                + (values["location"] != null ? " location " + values["location"] : ""));
            body = "{\n  \"success\": true\n}";
            return 200;
        }

        static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        static string Geocode(string address, Dictionary<string, string[]> places)
        {
            string[] place;
            var response = new XElement("GeocodeResponse");
            if (places.TryGetValue(address, out place))
            {
                // The real geocoding service's XML gives more per result, such as
                // formatted_address and address components, and resolves addresses in general;
                // this stub knows only the addresses in places.txt, matched whole and without
                // regard to case, and gives each just status and geometry/location with lat and
                // lng.
                response.Add(new XElement("status", "OK"),
                    new XElement("result",
                        new XElement("geometry",
                            new XElement("location", new XElement("lat", place[0]), new XElement("lng", place[1])))));
            }
            else
            {
                response.Add(new XElement("status", "ZERO_RESULTS"));
            }
            return response.ToString();
        }
    }
}
