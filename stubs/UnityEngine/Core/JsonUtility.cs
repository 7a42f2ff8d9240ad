// Stand-in for UnityEngine: JsonUtility, handed on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static T FromJson<T> (string json) { return JsonConvert.DeserializeObject<T> (json); }
	}
}
