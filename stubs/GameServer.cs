// Stand-in for the game's time and gift servers: a small HTTP server on 127.0.0.1 on a free port.
// GET /time answers the Unix time in seconds (+ Offset); GET /gifts/NAME answers <save folder>/gifts/NAME, 404 when missing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameServer
{
	public static long Offset;   // seconds added to the time answered, so tests can simulate an absence
	static TcpListener listener;
	static string folder;

	public static string Start(string saveFolder)
	{
		folder = saveFolder;
		if (listener == null)
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start(listener);
		}
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
	}

	static void Serve(object l)
	{
		while (true)
		{
			TcpClient c;
			try { c = ((TcpListener)l).AcceptTcpClient(); }
			catch (Exception) { return; }
			try { Answer(c.GetStream()); }
			catch (IOException) { }
			finally { c.Dispose(); }
		}
	}

	static void Answer(NetworkStream s)
	{
		StreamReader r = new StreamReader(s, Encoding.ASCII);
		string[] req = (r.ReadLine() ?? "").Split(' ');
		while (!string.IsNullOrEmpty(r.ReadLine())) { }
		string path = req.Length > 1 ? Uri.UnescapeDataString(req[1]) : "";
		string f = Path.Combine(folder, "gifts", Path.GetFileName(path));
		byte[] body = null;
		if (path == "/time") body = Encoding.UTF8.GetBytes((DateTimeOffset.UtcNow.ToUnixTimeSeconds() + Offset).ToString());
		else if (path.StartsWith("/gifts/") && File.Exists(f)) body = File.ReadAllBytes(f);
		byte[] head = Encoding.ASCII.GetBytes((body != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + (body ?? new byte[0]).Length + "\r\nConnection: close\r\n\r\n");
		s.Write(head, 0, head.Length);
		if (body != null) s.Write(body, 0, body.Length);
	}
}
