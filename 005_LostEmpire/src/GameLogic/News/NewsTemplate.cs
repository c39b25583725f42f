/*
 * Builds NewsItems from a fixed caption, an optional caption variable, a list of body parts and an
 * image name. Placeholders are filled from a dictionary keyed by NewsData. A body part starting
 * with "*" names a NewsData member and is replaced by that key's value; other parts are copied
 * verbatim.
 */
using System.Collections.Generic;
using System.Text;

namespace LostEmpire.GameLogic.News
{
	/// <summary>
	/// Template for a newsitem. newsitems will be build from this template by replacing the variables
	/// </summary>
	internal class NewsTemplate
	{
		/// <summary>
		/// The constructor prefixes this to the image name, so every item's ImageLocation is a
		/// relative path under this folder.
		/// </summary>
		const string IMAGELOCATION = @"Pictures\Events\";

		NewsType newsType;
		string caption;
		NewsData captionVariable;
		List<string> Body;
		string image;

		public NewsTemplate(NewsType newsType, string caption, NewsData captionVariable, List<string> body, string image)
		{
			this.newsType = newsType;
			this.caption = caption;
			this.captionVariable = captionVariable;
			this.Body = body;
			this.image = IMAGELOCATION + image;
		}

		public NewsItem CreateNewsItem(int player, int turnno, Dictionary<NewsData, string> newsVariables)
		{
			return new NewsItem(newsType, player, turnno, caption, CaptionValue(newsVariables), BuildNewsBody(newsVariables), image);
		}

		public NewsItem CreateNewsItem(int player, int turnno, int x, int y, Dictionary<NewsData, string> newsVariables)
		{
			return new NewsItem(newsType, player, turnno, caption, CaptionValue(newsVariables), BuildNewsBody(newsVariables), image, x, y);
		}

		string CaptionValue(Dictionary<NewsData, string> newsVariables)
		{
			string captionvalue;
			// NewsData.None means the caption has no variable and yields "-". Otherwise the value
			// is looked up, and "Missing" is used when the key is absent.
			if (captionVariable != NewsData.None)
			{
				if (!newsVariables.TryGetValue(captionVariable, out captionvalue))
					captionvalue = "Missing";
			}
			else
				captionvalue = "-";
			return captionvalue;
		}

		string BuildNewsBody(Dictionary<NewsData, string> newsVariables)
		{
			StringBuilder sb = new StringBuilder();
			string value;

			// Parts are joined in list order with no separator, so any spacing must be inside the
			// parts themselves.
			foreach(string bodyPart in Body)
			{
				if (bodyPart.StartsWith("*"))
				{
					// The text after the star must exactly match a NewsData member name.
					// Otherwise, including a lone "*", Enum.Parse throws ArgumentException.
					NewsData variable = (NewsData)System.Enum.Parse(typeof(NewsData), bodyPart.Substring(1, bodyPart.Length - 1));
					// An absent variable puts visible error text into the body instead of
					// throwing.
					if (!newsVariables.TryGetValue(variable, out value))
						value = "!ERROR! Missing newsVariable: " + bodyPart.Substring(1, bodyPart.Length - 1);

					sb.Append(value);
				}
				else
					sb.Append(bodyPart);
			}

			return sb.ToString();
		}
	}
}
