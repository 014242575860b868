/*
 * Stored stop location with names in Kazakh, Russian and English, one of which is chosen by
 * LANGUAGE. Deleted is marked BsonIgnore and is not persisted.
 */
using System.Collections.Generic;
using TalteTor.Protocol;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Stop : Point
	{
		public int Id { get; set; }

		[BsonField("Kz")]
		public string NameKz { get; set; }

		[BsonField("Ru")]
		public string NameRu { get; set; }

		[BsonField("En")]
		public string NameEn { get; set; }

        [BsonField("Ue")]
        public bool UserEdited { get; set; }

        [BsonField("Rt")]
		public List<int> Routes { get; set; }

		[BsonIgnore]
		public bool Deleted { get; set; }

		/// <summary>
		/// Any language other than Kazakh or Russian reads the English name here, and writes it in
		/// SetName.
		/// </summary>
		public string GetName(LANGUAGE lang)
		{
			switch (lang)
			{
				case LANGUAGE.KAZAKH:
					return NameKz;
				case LANGUAGE.RUSSIAN:
					return NameRu;
				default:
					return NameEn;
			}
		}

		public void SetName(string name, LANGUAGE lang)
		{
			switch (lang)
			{
				case LANGUAGE.KAZAKH:
					NameKz = name;
					break;
				case LANGUAGE.RUSSIAN:
					NameRu = name;
					break;
				default:
					NameEn = name;
					break;
			}
		}
	}
}
