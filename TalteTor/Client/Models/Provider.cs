/*
 * Holds a stored provider record with names in three languages plus phone and email text, and
 * GetName picks the name for a LANGUAGE.
 */
using System;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Provider
	{
		public Int32 Id { get; set; }
		[BsonField("Kz")]
		public String NameKz { get; set; }
		[BsonField("Ru")]
		public String NameRu { get; set; }
		[BsonField("En")]
		public String NameEn { get; set; }
		[BsonField("Phn")]
		public String PhoneNumbers { get; set; }
		[BsonField("Eml")]
		public String Email { get; set; }

		[BsonIgnore]
		public bool Deleted { get; set; }

		/// <summary>
		/// Any language other than Kazakh or Russian gets the English name.
		/// </summary>
		public string GetName(LANGUAGE lang)
		{
			if (lang == LANGUAGE.KAZAKH)
				return NameKz;
			if (lang == LANGUAGE.RUSSIAN)
				return NameRu;
			return NameEn;
		}
	}
}
