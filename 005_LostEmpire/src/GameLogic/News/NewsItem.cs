/*
 * Holds one immutable news entry and converts it to and from its NewsItemData save record. The
 * location and data constructors both chain to the base constructor, then set the location fields.
 * Store copies every field back, so an item saved and reloaded keeps the same values.
 */
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.News
{
	/// <summary>
	/// A news item ("round in galaxy...", "leader name has died",..) that displays on the galaxy news page
	/// </summary>
	internal class NewsItem
	{
		public readonly string Caption;
		public readonly string CaptionVariable;
		public readonly string Body;
		public readonly string ImageLocation;
		public readonly NewsType NewsType;
		public readonly int Player;
		public readonly int TurnNo;

		public readonly int X;
		public readonly int Y;
		/// <summary>
		/// This is true only when the item was built with coordinates, or loaded with HasLocation
		/// set; otherwise X and Y stay 0.
		/// </summary>
		public readonly bool HasLocation;

		public NewsItem(NewsType newsType, int player, int turnno, string caption, string captionVariable, string body, string imageLocation)
		{
			NewsType = newsType;
			Player = player;
			TurnNo = turnno;
			Caption = caption;
			CaptionVariable = captionVariable;
			Body = body;
			ImageLocation = imageLocation;
		}

		public NewsItem(NewsType newsType, int player, int turnno, string caption, string captionVariable, string body, string imageLocation, int x, int y) :
			this(newsType, player, turnno, caption, captionVariable, body, imageLocation)
		{
			HasLocation = true;
			X = x;
			Y = y;
		}

		/// <summary>
		/// The save record keeps NewsType as an int. It is cast back here, and Store casts it to
		/// int again, so the value round-trips.
		/// </summary>
		public NewsItem(NewsItemData data) : this((NewsType)data.NewsType, data.Player, data.TurnNo, data.Caption, data.CaptionVariable, data.Body, data.ImageLocation)
		{
			HasLocation = data.HasLocation;
			X = data.X;
			Y = data.Y;
		}

		public NewsItemData Store()
		{
			return new NewsItemData() { Body = Body, Caption = Caption, CaptionVariable = CaptionVariable, HasLocation = HasLocation, ImageLocation = ImageLocation, NewsType = (int)NewsType, Player = Player, TurnNo = TurnNo, X = X, Y = Y };
		}
	}
}
