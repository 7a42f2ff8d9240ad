/*
 * JSON-mapped blueprint drop settings: BluePrintConfig holds a bonus for duplicated parts and one
 * Config per room with its drop rate and per-part drop rates. Each ToString writes its lists as
 * JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaDor.Zombie.Model.BluePrint
{
	public class Config {
		
		public Config () { }

		public int RoomID {get;set;}

		public float DropRate{ get ;set;}

		public List<float> PartDropRate {get;set;}

		/// <summary>
		/// JsonIgnore keeps it out of JSON, so it is null after deserialization until some code
		/// sets it.
		/// </summary>
		[JsonIgnore]
		public List<float> PartDropRateCummulative {get;set;}

		public override string ToString ()
		{
			return string.Format ("[Config: RoomID={0}, DropRate={1}, PartDropRate={2}, PartDropRateCummulative={3}]", RoomID, DropRate, JsonConvert.SerializeObject( PartDropRate), JsonConvert.SerializeObject(PartDropRateCummulative));
		}
	}

	public class BluePrintConfig
	{
		public BluePrintConfig () { }

		public float DuplicatedPartGPSBonus{ get; set;}

		public List<Config> Config{ get; set;}

		[JsonIgnore]
		public List<float> RoomDropRateCummulative {get;set;}


		public override string ToString ()
		{
			return string.Format ("[BluePrintConfig: DuplicatedPartGPSBonus={0}, Config={1}, RoomDropRateCummulative={2}]", DuplicatedPartGPSBonus, JsonConvert.SerializeObject(Config), JsonConvert.SerializeObject(RoomDropRateCummulative));
		}
	}
}
