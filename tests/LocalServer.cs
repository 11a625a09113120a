// Test helper: a listener on this machine that the game's WWW reaches through HTTP_PROXY; it answers
// each request with the reply of the first key found in its URL (else 404).
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed class LocalServer : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	public readonly List<string> Asked = new List<string>();

	public LocalServer(Dictionary<string, string> replies)
	{
		listener.Start();
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task.Run(async () =>
		{
			while (true)
			{
				using var c = await listener.AcceptTcpClientAsync();
				var s = c.GetStream();
				// Only the request line is read, and its second token is the URL, as in "GET url
				// HTTP/1.1".
				string url = new StreamReader(s).ReadLine()?.Split(' ')[1] ?? "";
				lock (Asked) Asked.Add(url);
				// The first matching key in dictionary order wins. With no match, the default pair
				// has a null Key, which gives the 404.
				var hit = replies.FirstOrDefault(r => url.Contains(r.Key));
				byte[] body = Encoding.UTF8.GetBytes(hit.Value ?? "");
				// Content-Length with Connection: close marks where the body ends, and the client
				// is disposed when the loop turns.
				string head = (hit.Key == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				await s.WriteAsync(Encoding.ASCII.GetBytes(head).Concat(body).ToArray());
			}
		});
	}

	/// <summary>
	/// HTTP_PROXY is set back to NoServer rather than cleared, so later requests still stay on this
	/// machine.
	/// </summary>
	public void Dispose() { Environment.SetEnvironmentVariable("HTTP_PROXY", Game.NoServer); listener.Stop(); }
}
