using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;

namespace VellaDor.HTTP
{
	/// <summary>
	/// Sends the requests and hands their results back to the frame loop before the frame that sent
	/// them ends. The game's server is a setting (GAME_SERVER_URL, default http://127.0.0.1:8081/); a
	/// root written as a fixed IP address in the code is sent there instead.
	/// </summary>
	public static class HTTPRequestManager
	{
		public static string ServerRoot {
			get { return ReadServerRoot (); }
		}

		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };
		static readonly List<KeyValuePair<Task<string>, Action<string>>> pending = new List<KeyValuePair<Task<string>, Action<string>>> ();
		static HTTPUpdateDelegator updateDelegator;

		static string ReadServerRoot ()
		{
			string root = Environment.GetEnvironmentVariable ("GAME_SERVER_URL");
			if (string.IsNullOrEmpty (root)) {
				root = "http://127.0.0.1:8081/";
			}
			return root.EndsWith ("/") ? root : root + "/";
		}

		/// <summary>
		/// True when the configured server accepts a connection.
		/// </summary>
		public static bool IsInternetAvailable ()
		{
			Uri uri = new Uri (ServerRoot);
			try {
				using (var tcp = new TcpClient ()) {
					return tcp.ConnectAsync (uri.Host, uri.Port).Wait (1000) && tcp.Connected;
				}
			} catch (Exception) {
				return false;
			}
		}

		public static string ResolveRoot (string root)
		{
			Uri uri;
			IPAddress address;
			if (Uri.TryCreate (root, UriKind.Absolute, out uri) && IPAddress.TryParse (uri.Host, out address)) {
				return ServerRoot;
			}
			return root;
		}

		/// <summary>
		/// Sends one request; onDone gets the body of a successful answer, or null on any failure,
		/// at the end of the frame.
		/// </summary>
		public static void Send (HttpRequestMessage message, Action<string> onDone)
		{
			if (updateDelegator == null) {
				var obj = new GameObject ("HTTPRequestManager");
				UnityEngine.Object.DontDestroyOnLoad (obj);
				updateDelegator = obj.AddComponent<HTTPUpdateDelegator> ();
			}
			pending.Add (new KeyValuePair<Task<string>, Action<string>> (Answer (message), onDone));
		}

		static async Task<string> Answer (HttpRequestMessage message)
		{
			try {
				HttpResponseMessage response = await client.SendAsync (message);
				return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync () : null;
			} catch (Exception) {
				return null;
			}
		}

		/// <summary>
		/// Waits for every request sent so far and runs their callbacks, those that the callbacks send
		/// too; a callback that throws is logged and the others still run.
		/// </summary>
		public static void RunFinished ()
		{
			while (pending.Count > 0) {
				var done = pending [0];
				pending.RemoveAt (0);
				try {
					done.Value (done.Key.Result);
				} catch (Exception e) {
					Debug.LogException (e);
				}
			}
		}
	}
}
