/*
 * Creates GameObjects by cloning a prefab that is loaded from Resources by name on first use; the
 * requested type is ignored. Each clone gets the given layer and a name with a rising counter,
 * such as name_0 and name_1, and the generic overload casts the clone to T.
 */
using System;
using strange.framework.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
	public class ResourceInstanceProvider : IInstanceProvider
	{
		private GameObject prototype;
		private string resourceName;
		private int layer;
		private int id;

		public ResourceInstanceProvider(string name, int layer)
		{
			resourceName = name;
			this.layer = layer;
		}

		public T GetInstance<T>()
		{
			object instance = GetInstance(typeof(T));
			T retv = (T)instance;
			return retv;
		}

		public object GetInstance(Type key)
		{
			if (prototype == null)
			{
				prototype = Resources.Load<GameObject>(resourceName);
			}
			var temp = UnityEngine.Object.Instantiate(prototype) as GameObject;
			temp.layer = layer;
			temp.name = resourceName + "_" + id++;
			return temp;
		}
	}
}
