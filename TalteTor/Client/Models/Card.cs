/*
 * Holds a stored transport card record and its helpers. The stored fields go to LiteDB under short
 * field names, and a copy constructor or UpdateCardInfo carries state between instances.
 * GetPanFormatted splits a card number into space-separated groups for display.
 * NotificationRequired compares trips left with a per-card threshold, and GetCardTypeMap maps type
 * code strings to CARD_TYPE values.
 */
using System;
using System.Collections.Generic;
using TalteTor.Helpers;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Card
	{
		/// <summary>
		/// BsonId makes Id the document key. The short BsonField names are what the database
		/// stores, so renaming one stops existing records from filling that property.
		/// </summary>
		[BsonId]
		public Int32 Id { get; set; }
		[BsonField("Pn")]
		public String Pan { get; set; }
		[BsonField("Nm")]
		public String Name { get; set; }
		[BsonField("Bl")]
		public Int32 Balance { get; set; }
		[BsonField("Tl")]
		public Int32 TripsLeft { get; set; }
		[BsonField("Pb")]
		public DateTime PassBeg { get; set; }
		[BsonField("Pe")]
		public DateTime PassEnd { get; set; }
		[BsonField("Up")]
		public DateTime Updated { get; set; }
		[BsonField("Tp")]
		public Int32 Type { get; set; }
		[BsonField("Nt")]
		public Int32 NotifyTripsLeft { get; set; }
		[BsonField("Ln")]
		public Int32 LastTripsNotified { get; set; }

		/// <summary>
		/// BsonIgnore keeps the UI selection state out of the database.
		/// </summary>
		[BsonIgnore]
		public Boolean Selected { get; set; }

		/// <summary>
		/// The defaults turn on notification at one trip left, with -1 in LastTripsNotified.
		/// </summary>
		public Card()
		{
			NotifyTripsLeft = 1;
			LastTripsNotified = -1;
		}

		/// <summary>
		/// Copies every stored field and also Selected, so the copy keeps the selection state.
		/// </summary>
		public Card(Card card)
		{
			Id = card.Id;
			Pan = card.Pan;
			Name = card.Name;
			Balance = card.Balance;
			TripsLeft = card.TripsLeft;
			PassBeg = card.PassBeg;
			PassEnd = card.PassEnd;
			Type = card.Type;
			NotifyTripsLeft = card.NotifyTripsLeft;
			Selected = card.Selected;
			Updated = card.Updated;
			LastTripsNotified = card.LastTripsNotified;
		}

		/// <summary>
		/// Takes only balance, trips and pass dates from the given card. Id, number, name, type and
		/// notification settings stay as they are, and Updated is stamped with the local time
		/// rather than copied.
		/// </summary>
		public void UpdateCardInfo(Card card)
		{
			Balance = card.Balance;
			TripsLeft = card.TripsLeft;
			PassBeg = card.PassBeg;
			PassEnd = card.PassEnd;
			Updated = DateTime.Now;
		}

		/// <summary>
		/// Inserts spaces from the rightmost position leftwards, so each earlier index still refers
		/// to the unchanged prefix. For example, 16 characters 1234567890123456 become 1234 56
		/// 78901 2345 6. Input longer than 19 characters is first cut to 19.
		/// </summary>
		public static String GetPanFormatted(String pan)
		{
			String result = pan;
			Int32 length = pan.Length;
			if (length > 19)
				result = pan.Substring(0, 19).Insert(15, " ").Insert(11, " ").Insert(6, " ").Insert(4, " ");
			else if (length > 15)
				result = pan.Insert(15, " ").Insert(11, " ").Insert(6, " ").Insert(4, " ");
			else if (length > 11)
				result = pan.Insert(11, " ").Insert(6, " ").Insert(4, " ");
			else if (length > 8)
			{
				// Lengths 9 to 11 get spaces after the fourth and sixth characters, so 123456789
				// becomes 1234 56 789.
				if (length > 6)
					result = pan.Insert(6, " ").Insert(4, " ");
				else if (length > 4)
					result = pan.Insert(4, " ");
			}
			else if (length > 4)
				result = pan.Insert(4, " ");
			return result;
		}

		[BsonIgnore]
		public Boolean NotificationRequired
		{
			// A threshold below zero turns notification off. With a threshold of 1, one trip left
			// gives true and two trips left give false.
			get { return NotifyTripsLeft > -1 && TripsLeft <= NotifyTripsLeft; }
		}

		[BsonIgnore]
		public static Dictionary<String, Int32> GetCardTypeMap()
		{
			Dictionary<String, Int32> result = new Dictionary<String, Int32>();
			result.Add("01.01", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("01.02", (int)CARD_TYPE.CARD_PUPIL);
			result.Add("01.03", (int)CARD_TYPE.CARD_STUDENT);
			result.Add("01.04", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("01.06", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("01.21", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("02.01", (int)CARD_TYPE.CARD_VETERAN);
			result.Add("02.02", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("02.04", (int)CARD_TYPE.CARD_VETERAN);
			result.Add("02.05", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("02.06", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("04.01", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("05.01", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("10.02", (int)CARD_TYPE.CARD_PUPIL);
			result.Add("0101", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("0102", (int)CARD_TYPE.CARD_PUPIL);
			result.Add("0103", (int)CARD_TYPE.CARD_STUDENT);
			result.Add("0104", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("0106", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("0121", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("0201", (int)CARD_TYPE.CARD_VETERAN);
			result.Add("0202", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("0204", (int)CARD_TYPE.CARD_VETERAN);
			result.Add("0205", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("0206", (int)CARD_TYPE.CARD_SOCIAL);
			result.Add("0401", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("0501", (int)CARD_TYPE.CARD_GENERAL);
			result.Add("1002", (int)CARD_TYPE.CARD_PUPIL);
			return result;
		}
	}
}
