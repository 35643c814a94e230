// Stands in for the web services the app calls (adapter registration, vehicle reporting): HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

/// <summary>
/// Takes the registration service's SOAP calls (dispatched by SOAPAction, as an .asmx service does)
/// and vehicle reports (XML posted to any other path). Logs each request's XML and keeps it.
/// </summary>
public class WebServiceStandIn
{
	static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
	readonly HttpListener listener = new HttpListener();
	readonly TextWriter log;

	/// <summary>The XML of each request that was taken, in order.</summary>
	public readonly List<string> Received = new List<string>();

	public WebServiceStandIn(int port, TextWriter log)
	{
		this.log = log;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() => listener.Close();

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string action = context.Request.Headers["SOAPAction"]?.Trim('"');
			string reply = null;
			int status = 400;
			try
			{
				XElement root = XElement.Parse(body);
				if (action != null)
				{
					// The body's one element is the call: its name must be the action's method.
					XElement call = root.Element(Soap + "Body")?.Elements().FirstOrDefault();
					if (call != null && action == call.Name.NamespaceName + call.Name.LocalName)
					{
						reply = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(call.Name.Namespace + (call.Name.LocalName + "Response")))).ToString();
						status = 200;
					}
					else
					{
						reply = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
							new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Server did not recognize the value of HTTP Header SOAPAction: " + action)))).ToString();
						status = 500;
					}
				}
				else if (root.Name.LocalName == "VehicleReport")
				{
					status = 200;
				}
			}
			catch (System.Xml.XmlException) { }
			lock (Received)
			{
				if (status == 200) Received.Add(body);
				log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + (action ?? "") + " -> " + status);
				log.WriteLine(body);
				log.Flush();
			}
			try
			{
				context.Response.StatusCode = status;
				if (reply != null)
				{
					context.Response.ContentType = "text/xml; charset=utf-8";
					byte[] bytes = Encoding.UTF8.GetBytes(reply);
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				context.Response.Close();
			}
			// The caller went away or the stand-in was stopped while answering.
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
		}
	}

	static int Main(string[] args)
	{
		if (args.Length != 1 || !int.TryParse(args[0], out int port))
		{
			Console.Error.WriteLine("usage: WebServices <port>");
			return 2;
		}
		new WebServiceStandIn(port, Console.Out);
		Console.WriteLine("listening on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
