// Stands in for an ELM327-style OBD-II adapter on TCP, answering requests from a JSON vehicle file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class Elm327Adapter
{
    readonly string vehiclePath;
    readonly TextWriter log;
    readonly TcpListener listener;
    DateTime loadedAt = DateTime.MinValue;
    Dictionary<string, string[]> vehicle = new Dictionary<string, string[]>();
    bool codesCleared;
    TcpClient current;

    /// <summary>Every request received, in order.</summary>
    public readonly List<string> Requests = new List<string>();

    public Elm327Adapter(int port, string vehicleFile, TextWriter log)
    {
        vehiclePath = Path.GetFullPath(vehicleFile);
        this.log = log;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Log("listening on 127.0.0.1:" + Port);
        Reload();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get; }

    /// <summary>The adapter goes away: it stops listening and drops its client.</summary>
    public void Stop()
    {
        listener.Stop();
        current?.Close();
    }

    static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: Elm327 <port> <vehicle.json>");
            return 2;
        }
        new Elm327Adapter(port, args[1], Console.Out);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    void Accept()
    {
        while (true)
        {
            try { current = listener.AcceptTcpClient(); }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
            using (current)
            {
                try { Serve(current.GetStream()); }
                catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            }
        }
    }

    void Serve(NetworkStream stream)
    {
        var line = new StringBuilder();
        var buffer = new byte[1024];
        int n;
        while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            for (int i = 0; i < n; i++)
            {
                char c = (char)buffer[i];
                // No echo here: an ELM327 sends each request back before its answer until ATE0
                // turns echo off.
                if (c != '\r' && c != '\n') { line.Append(c); continue; }
                string request = Normalise(line.ToString());
                line.Clear();
                if (request.Length == 0) continue;
                lock (Requests) Requests.Add(request);
                Log("> " + request);
                string[] answer = Answer(request);
                foreach (string a in answer) Log("< " + a);
                byte[] reply = Encoding.ASCII.GetBytes(string.Join("\r", answer) + "\r\r>");
                stream.Write(reply, 0, reply.Length);
            }
        }
    }

    string[] Answer(string request)
    {
        if (request == "ATZ" || request == "ATI") return new[] { "ELM327 v1.5" };
        if (request == "AT@1") return new[] { "OBDII to RS232 Interpreter" };
        // Any other AT command gets OK here, where an ELM327 answers ? to a command it does not
        // know.
        if (request.StartsWith("AT")) return new[] { "OK" };
        Reload();
        if (request == "04")
        {
            string[] cleared = vehicle.TryGetValue("04", out string[] answer) ? answer : new[] { "44" };
            codesCleared |= cleared[0].StartsWith("44");
            return cleared;
        }
        if (codesCleared && request == "03") return new[] { "43 00" };
        if (codesCleared && request == "07") return new[] { "47 00" };
        return vehicle.TryGetValue(request, out string[] lines) ? lines : new[] { "NO DATA" };
    }

    void Reload()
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

    void Log(string text)
    {
        lock (log)
        {
            log.WriteLine(text);
            log.Flush();
        }
    }
}
