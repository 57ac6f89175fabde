// Stand-in for the ad server that FutureAd asks (not the service): an HTTP server on 127.0.0.1
// that serves the files of one folder by name (ad.txt, ad.png), 404 for a missing one. WWW reaches
// it as a proxy, so any address's file name is looked up in the folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class AdServer
{
	// Returns the port it listens on.
	public static int Start(string folder)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Task.Run(() => { while (true) Serve(listener.AcceptTcpClient(), folder); });
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Serve(TcpClient client, string folder)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream);
			string target = reader.ReadLine().Split(' ')[1];
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string file = Path.Combine(folder, Path.GetFileName(new Uri(new Uri("http://localhost"), target).AbsolutePath));
			byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
			string status = File.Exists(file) ? "200 OK" : "404 Not Found";
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
		}
	}
}
