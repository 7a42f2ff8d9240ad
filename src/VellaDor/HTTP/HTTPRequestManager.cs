using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using UnityEngine;

namespace VellaDor.HTTP
{
	/// <summary>
	/// Sends the requests and hands their results back to the frame loop. The game's server is a
	/// setting read at start (GAME_SERVER_URL, default http://127.0.0.1:8081/); a root written as a
	/// fixed IP address in the code is sent there instead.
	/// </summary>
	public static class HTTPRequestManager
	{
		public static readonly string ServerRoot = ReadServerRoot ();

		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };
		static readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action> ();
		static HTTPUpdateDelegator updateDelegator;

		static string ReadServerRoot ()
		{
			string root = Environment.GetEnvironmentVariable ("GAME_SERVER_URL");
			if (string.IsNullOrEmpty (root)) {
				root = "http://127.0.0.1:8081/";
			}
			return root.EndsWith ("/") ? root : root + "/";
		}

		public static bool IsInternetAvailable ()
		{
			return NetworkInterface.GetIsNetworkAvailable ();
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
		/// in a later frame.
		/// </summary>
		public static void Send (HttpRequestMessage message, Action<string> onDone)
		{
			if (updateDelegator == null) {
				var obj = new GameObject ("HTTPRequestManager");
				UnityEngine.Object.DontDestroyOnLoad (obj);
				updateDelegator = obj.AddComponent<HTTPUpdateDelegator> ();
			}
			client.SendAsync (message).ContinueWith (task => {
				string body = null;
				try {
					if (task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && task.Result.IsSuccessStatusCode) {
						body = task.Result.Content.ReadAsStringAsync ().Result;
					}
				} catch (Exception) {
					body = null;
				}
				finished.Enqueue (() => onDone (body));
			});
		}

		public static void RunFinished ()
		{
			Action callback;
			while (finished.TryDequeue (out callback)) {
				callback ();
			}
		}
	}
}
