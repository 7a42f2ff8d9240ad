using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace VellaDor.HTTP
{
	/// <summary>
	/// A request to the game's server: the subclass names its route and method and adds its fields
	/// in BeforeSend. Send goes off at once; the Success callback, registered after Send, runs at the
	/// end of the frame with the parsed answer. A failed request never calls it.
	/// </summary>
	public abstract class BaseRequest<TResponse, TRequest>
		where TResponse : BaseResponse
		where TRequest : BaseRequest<TResponse, TRequest>
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		private Action<TResponse> success;
		private TResponse response;

		public abstract string Route { get; }

		public abstract HTTPMethods Method { get; }

		public abstract void BeforeSend ();

		protected virtual bool RequireAuthorization {
			get { return true; }
		}

		protected virtual string CustomRoot {
			get { return Constants.HOST; }
		}

		protected void AddField (string key, string value)
		{
			fields.Add (new KeyValuePair<string, string> (key, value));
		}

		protected void AddField (string key, int value)
		{
			AddField (key, value.ToString ());
		}

		public TRequest Send ()
		{
			BeforeSend ();
			string url = HTTPRequestManager.ResolveRoot (CustomRoot) + Route;
			HttpRequestMessage message;
			if (Method == HTTPMethods.POST) {
				message = new HttpRequestMessage (HttpMethod.Post, url) { Content = new FormUrlEncodedContent (fields) };
			} else {
				if (fields.Count > 0) {
					url += "?" + new FormUrlEncodedContent (fields).ReadAsStringAsync ().Result;
				}
				message = new HttpRequestMessage (HttpMethod.Get, url);
			}
			HTTPRequestManager.Send (message, OnDone);
			return (TRequest)this;
		}

		public TRequest Success (Action<TResponse> callback)
		{
			success += callback;
			if (response != null) {
				callback (response);
			}
			return (TRequest)this;
		}

		void OnDone (string body)
		{
			if (body == null) {
				return;
			}
			try {
				response = JsonConvert.DeserializeObject<TResponse> (body, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Populate });
			} catch (JsonException) {
				response = null;
			}
			if (response != null && success != null) {
				success (response);
			}
		}
	}
}
