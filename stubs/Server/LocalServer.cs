// Stand-in for the game makers' web servers (the More-Apps server, the screenplay update download): a tiny
// HTTP server on this machine that serves the files of a folder (stubs/Server/www) by their path; a query
// string is ignored, a missing file answers 404. The start runs it where the game reaches it.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;

public static class LocalServer
{
	static HttpListener listener;

	public static void Serve(string folder, int port)
	{
		if (listener != null) return;
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		try { listener.Start(); }
		catch (HttpListenerException e) { Debug.Log("LocalServer: port " + port + " not served: " + e.Message); return; }
		folder = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
		Task.Run(async () =>
		{
			while (true)
			{
				HttpListenerContext c = await listener.GetContextAsync();
				string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/')));
				if (file.StartsWith(folder) && File.Exists(file)) c.Response.OutputStream.Write(File.ReadAllBytes(file));
				else c.Response.StatusCode = 404;
				c.Response.Close();
			}
		});
	}
}
