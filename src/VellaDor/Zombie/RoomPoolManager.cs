/*
 * Pre-builds a fixed pool of inactive room objects on Awake and hands them out by index. Both
 * lists share indices with the created objects. SpawnRoom takes a view back under this transform,
 * disabled and inactive.
 */
using VellaDor.Zombie.UI;
using System.Collections.Generic;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie
{
	public class RoomPoolManager : MonoBehaviour
	{
		public GameObject roomTemplate;
		public int roomQuantity;
		public List<RoomView> roomPools;
		public List<tk2dUILayout> roomPoolLayout;

		public void Awake ()
		{
			Init();
			ServiceLocator.Set<RoomPoolManager>(this);
		}

		void Init ()
		{
			roomPools = new List<RoomView>();
			roomPoolLayout = new List<tk2dUILayout>();
			for (int i = 0; i < roomQuantity; i++) {
				var obj = Instantiate(roomTemplate);
				obj.SetActive(false);
				roomPools.Add(obj.GetComponent<RoomView>());
				roomPoolLayout.Add(obj.GetComponent<tk2dUILayout>());
			}
		}

		public void SpawnRoom (RoomView view)
		{
			view.transform.SetParent(transform);
			view.enabled = false;
			view.gameObject.SetActive(false);
		}

		public RoomView GetRoomByID (int id)
		{
			// Only ids past the end return null; a negative id makes the list indexer throw.
			if (id >= roomPools.Count) {
				return null;
			}
			return roomPools [id];
		}
	}
}
