// A stand-in for the two servers that SendYo talks to: the Yo API (/yo/ and /yoall/) and the
// geocoding service (/maps/api/geocode/xml). It serves as SendYo's HTTP proxy, so that the URLs
// in Form1.cs stay as they are. Usage: ServerStub.exe PORT TOKEN...
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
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
            var listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on port " + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                int status;
                string body;
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/yo/":
                    case "/yoall/":
                        status = Yo(context.Request, tokens, out body);
                        break;
                    case "/maps/api/geocode/xml":
                        status = 200;
                        body = Geocode(context.Request.QueryString["address"] ?? "", places);
                        break;
                    default:
                        status = 404;
                        body = "Not found";
                        break;
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static int Yo(HttpListenerRequest request, HashSet<string> tokens, out string body)
        {
            var values = new NameValueCollection();
            string form = new StreamReader(request.InputStream).ReadToEnd();
            foreach (var pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var nameValue = pair.Split('=');
                values[Decode(nameValue[0])] = nameValue.Length > 1 ? Decode(nameValue[1]) : "";
            }
            string token = values["api_token"] ?? "";
            string user = request.Url.AbsolutePath == "/yoall/" ? "all" : values["username"];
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
            if (places.TryGetValue(address.Replace('+', ' '), out place))
            {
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
