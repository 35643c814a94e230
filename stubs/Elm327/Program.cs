// Stands in for an ELM327-style OBD-II adapter on TCP, answering requests from a JSON vehicle file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

static class Program
{
    static string vehiclePath;
    static DateTime loadedAt = DateTime.MinValue;
    static Dictionary<string, string[]> vehicle = new Dictionary<string, string[]>();
    static bool codesCleared;

    static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: Elm327 <port> <vehicle.json>");
            return 2;
        }
        vehiclePath = Path.GetFullPath(args[1]);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Reload();
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                try { Serve(client.GetStream()); }
                catch (IOException) { }
                catch (SocketException) { }
            }
        }
    }

    static void Serve(NetworkStream stream)
    {
        var line = new StringBuilder();
        var buffer = new byte[1024];
        int n;
        while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            for (int i = 0; i < n; i++)
            {
                char c = (char)buffer[i];
                if (c != '\r' && c != '\n') { line.Append(c); continue; }
                string request = Normalise(line.ToString());
                line.Clear();
                if (request.Length == 0) continue;
                Log("> " + request);
                string[] answer = Answer(request);
                foreach (string a in answer) Log("< " + a);
                byte[] reply = Encoding.ASCII.GetBytes(string.Join("\r", answer) + "\r\r>");
                stream.Write(reply, 0, reply.Length);
            }
        }
    }

    static string[] Answer(string request)
    {
        if (request == "ATZ" || request == "ATI") return new[] { "ELM327 v1.5" };
        if (request == "AT@1") return new[] { "OBDII to RS232 Interpreter" };
        if (request.StartsWith("AT")) return new[] { "OK" };
        Reload();
        if (request == "04")
        {
            codesCleared = true;
            return vehicle.TryGetValue("04", out string[] cleared) ? cleared : new[] { "44" };
        }
        if (codesCleared && request == "03") return new[] { "43 00" };
        if (codesCleared && request == "07") return new[] { "47 00" };
        return vehicle.TryGetValue(request, out string[] lines) ? lines : new[] { "NO DATA" };
    }

    static void Reload()
    {
        try
        {
            DateTime written = File.GetLastWriteTimeUtc(vehiclePath);
            if (written == loadedAt) return;
            var map = new Dictionary<string, string[]>();
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(vehiclePath)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    var lines = new List<string>();
                    if (p.Value.ValueKind == JsonValueKind.Array)
                        foreach (JsonElement e in p.Value.EnumerateArray()) lines.Add(e.GetString());
                    else
                        lines.Add(p.Value.GetString());
                    map[Normalise(p.Name)] = lines.ToArray();
                }
            }
            vehicle = map;
            loadedAt = written;
            Log("loaded " + map.Count + " answers from " + vehiclePath);
        }
        catch (Exception e) when (e is IOException || e is JsonException || e is InvalidOperationException)
        {
            Log("cannot read " + vehiclePath + ": " + e.Message);
        }
    }

    static string Normalise(string s)
    {
        return s.Trim().Replace(" ", "").ToUpperInvariant();
    }

    static void Log(string text)
    {
        Console.Out.WriteLine(text);
        Console.Out.Flush();
    }
}
