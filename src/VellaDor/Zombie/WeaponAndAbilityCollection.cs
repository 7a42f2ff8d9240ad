/*
 * Joins the weapon, active and passive collections behind one object for lookup, equip reset, JSON
 * export and FlatBuffers save and load. The first instance constructed becomes the ServiceLocator
 * entry and owns fresh collections. Later instances share those same three collections, so a
 * change made through any instance is seen by all. Saving writes each element's name, cards, level
 * and room id into three vectors. Loading copies those values back onto elements already present
 * with a matching name.
 */
using System;
using VellaDor.Utils;
using Vellador.SaveGame;
using FlatBuffers;
using Vellador.Flatbuffer;

namespace VellaDor.Zombie
{
	[System.Serializable]
	public class WeaponAndAbilityCollection : SaveGameElement<WeaponNAbilitySaveData>, IWeaponAndAbilityCollection
	{
		

		public WeaponAndAbilityCollection()
		{
			if (!ServiceLocator.IsSet<WeaponAndAbilityCollection>()) {
				ServiceLocator.Set<WeaponAndAbilityCollection>(this);
				weaponCollection = new WeaponCollection();
				activeAbilityCollection = new ActiveAbilityCollection();
				passiveAbilityCollection = new PassiveAbilityCollection();
			} else {
				// Shares references rather than building new lists, so every instance reads and
				// writes the same data.
				WeaponAndAbilityCollection settedCollection = ServiceLocator.Get<WeaponAndAbilityCollection>();

				weaponCollection = settedCollection.weaponCollection;
				activeAbilityCollection = settedCollection.activeAbilityCollection;
				passiveAbilityCollection = settedCollection.passiveAbilityCollection;

			}
		}



		public WeaponCollection weaponCollection { get; set; }
		public ActiveAbilityCollection activeAbilityCollection { get; set; }
		public PassiveAbilityCollection passiveAbilityCollection{ get;set; }

		#region IWeaponAndAbilityCollection

		/// <summary>
		/// Searches weapons, then passives, then actives, and returns the first name match. A name
		/// found in more than one list resolves to the weapon, and an unknown name returns null.
		/// </summary>
		public IWeaponAndAbility FindByName(string name)
		{
			IWeaponAndAbility result = null;
			result = weaponCollection.data.Find(e => e.Name == name);

			if (result == null)
			{
				result = passiveAbilityCollection.data.Find(e => e.Name == name);

				if (result == null)
				{
					result = activeAbilityCollection.data.Find(e => e.Name == name);
				}
			}

			return result;
		}


		public void ResetByName (string name)
		{
			IWeaponAndAbility element = FindByName (name);

			// Unknown names are ignored without error.
			if (element != null) {
				element.roomIdEquip = 0;
			}
		}

		/// <summary>
		/// Unlike ResetByName, this also clears elements with duplicate names, since every element
		/// of all three lists is visited.
		/// </summary>
		public void ResetAll ()
		{
			foreach(var item in weaponCollection.data) {
				item.roomIdEquip = 0;
			}

			foreach(var item in activeAbilityCollection.data) {
				item.roomIdEquip = 0;
			}

			foreach(var item in passiveAbilityCollection.data) {
				item.roomIdEquip = 0;
			}
		}


		#endregion


		/// <summary>
		/// Produces an object with three arrays keyed by collection, each array following its
		/// list's order.
		/// </summary>
		public JSONObject ToJson() {
			JSONObject result = new JSONObject();
			result.AddField ("WeaponCollection",weaponCollection.ToJson());
			result.AddField ("ActiveAbilityCollection",activeAbilityCollection.ToJson() );

			result.AddField ("PassiveAbilityCollection",passiveAbilityCollection.ToJson() );
			return result;
		}





		#region implemented abstract members of SaveGameElement

		/// <summary>
		/// Builds in FlatBuffers' bottom-up order. Each name string is created before its table
		/// starts, because a table under construction cannot contain another object being built.
		/// All element tables and the three vectors exist before the root table references them.
		/// Array positions mirror list order, so the saved vectors keep element order.
		/// </summary>
		public override Offset<WeaponNAbilitySaveData> ToFlatBuffersOffset (FlatBufferBuilder fbb)
		{
			var weaponList = weaponCollection.data;
			var abilityHolding = activeAbilityCollection.data;
			var passive = passiveAbilityCollection.data;


			var weaponQuantity = weaponList.Count;
			var abilityQuantity = abilityHolding.Count;
			var passiveQuantity = passive.Count;
		
			var elementInfoOffsets = new Offset<WeaponOrAbilityInfo>[weaponQuantity];

			for (int i = 0; i < weaponQuantity; ++i) {
				// Must come before StartWeaponOrAbilityInfo; creating a string while a table is
				// open is rejected by the builder.
				var elementInfoName = fbb.CreateString (weaponList [i].Name);
				WeaponOrAbilityInfo.StartWeaponOrAbilityInfo (fbb);
				WeaponOrAbilityInfo.AddName (fbb, elementInfoName);
				WeaponOrAbilityInfo.AddCards (fbb, weaponList [i].Cards);
				WeaponOrAbilityInfo.AddLevel (fbb, weaponList [i].Level);
				WeaponOrAbilityInfo.AddRoomIdEquip (fbb, weaponList [i].roomIdEquip);
				var elementOffset = WeaponOrAbilityInfo.EndWeaponOrAbilityInfo (fbb);
				elementInfoOffsets [i] = elementOffset;
			}

			var abilityOffsets = new Offset<WeaponOrAbilityInfo>[abilityQuantity];

			for (int i = 0; i < abilityQuantity; ++i) {
				var elementInfoName = fbb.CreateString (abilityHolding [i].Name);
				WeaponOrAbilityInfo.StartWeaponOrAbilityInfo (fbb);
				WeaponOrAbilityInfo.AddName (fbb, elementInfoName);
				WeaponOrAbilityInfo.AddCards (fbb, abilityHolding [i].Cards);
				WeaponOrAbilityInfo.AddLevel (fbb, abilityHolding [i].Level);
				WeaponOrAbilityInfo.AddRoomIdEquip (fbb, abilityHolding [i].roomIdEquip);
				var elementOffset = WeaponOrAbilityInfo.EndWeaponOrAbilityInfo (fbb);
				abilityOffsets [i] = elementOffset;
			}

			var passiveOffsets = new Offset<WeaponOrAbilityInfo>[passiveQuantity];

			for (int i = 0; i < passiveQuantity; ++i) {
				var elementInfoName = fbb.CreateString (passive [i].Name);
				WeaponOrAbilityInfo.StartWeaponOrAbilityInfo (fbb);
				WeaponOrAbilityInfo.AddName (fbb, elementInfoName);
				WeaponOrAbilityInfo.AddCards (fbb, passive [i].Cards);
				WeaponOrAbilityInfo.AddLevel (fbb, passive [i].Level);
				WeaponOrAbilityInfo.AddRoomIdEquip (fbb, passive [i].roomIdEquip);
				var elementOffset = WeaponOrAbilityInfo.EndWeaponOrAbilityInfo (fbb);
				passiveOffsets [i] = elementOffset;
			}

			var weaponOffsetVec = WeaponNAbilitySaveData.CreateWeaponVector (fbb, elementInfoOffsets);
			var abilityVec = WeaponNAbilitySaveData.CreateActiveAbilityVector (fbb, abilityOffsets);
			var passiveVec = WeaponNAbilitySaveData.CreatePassiveAbilityVector (fbb, passiveOffsets);

			return WeaponNAbilitySaveData.CreateWeaponNAbilitySaveData (fbb, weaponOffsetVec, abilityVec, passiveVec);
		}

		public override WeaponNAbilitySaveData ToFlatBuffersData (ByteBuffer bb)
		{
			// Reads the root table in place over the buffer, so the result is valid only while the
			// buffer's bytes stay unchanged.
			return WeaponNAbilitySaveData.GetRootAsWeaponNAbilitySaveData (bb);
		}

		/// <summary>
		/// Loads only onto elements that already exist. Each saved entry is matched by name with a
		/// linear search, and entries with unknown names are skipped. Elements missing from the
		/// save keep their current cards, level and room id, so the lists must be filled from game
		/// data before this runs.
		/// </summary>
		public override void LoadFromFlatBuffersData (WeaponNAbilitySaveData data)
		{
			WeaponCollection mWeaponCollection = this.weaponCollection;
			ActiveAbilityCollection mActiveAbilityCollection = this.activeAbilityCollection;
			PassiveAbilityCollection mPassiveAbilityCollection = this.passiveAbilityCollection;

			var weaoponQuantity = data.WeaponLength;
			var activeAbilityQuantity = data.ActiveAbilityLength;
			var passiveAbilityQuantity = data.PassiveAbilityLength;



			for (int i = 0; i < weaoponQuantity; ++i) {
				var elementInfo = data.GetWeapon (i);
				// With duplicate names, Find updates only the first matching element.
				var elementObj = mWeaponCollection.data.Find(e=>e.Name == elementInfo.Name);
				if (elementObj != null){
					elementObj.SetData(elementInfo.Cards, elementInfo.Level,elementInfo.RoomIdEquip);
				}
			}

			for (int i = 0; i < activeAbilityQuantity; ++i) {
				var elementInfo = data.GetActiveAbility (i);
				var elementObj = mActiveAbilityCollection.data.Find(e=>e.Name == elementInfo.Name);
				if (elementObj != null){
					elementObj.SetData(elementInfo.Cards, elementInfo.Level,elementInfo.RoomIdEquip);
				}
			}

			for (int i = 0; i < passiveAbilityQuantity; ++i) {
				var elementInfo = data.GetPassiveAbility (i);
				var elementObj = mPassiveAbilityCollection.data.Find(e=>e.Name == elementInfo.Name);
				if (elementObj != null){
					elementObj.SetData(elementInfo.Cards, elementInfo.Level,elementInfo.RoomIdEquip);
				}
			}
		}
		#endregion
	}

}
