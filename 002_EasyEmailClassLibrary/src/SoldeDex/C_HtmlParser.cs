using System;
using System.Collections.Generic;
using System.IO;

using EasyEmailClassLibrary;
using UsEmailDesigner;

namespace SoldeDex
{
	/// <summary>
	/// Class provides methods to parse html text.
	/// </summary>
	public class C_HtmlParser
	{
		private string _htmlDirectoryPath;


		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="htmlFilePath">HTML file path.</param>
		public C_HtmlParser(string htmlFilePath)
		{
			try
			{
				_htmlDirectoryPath = Directory.GetCurrentDirectory();

				try
				{
					if (htmlFilePath != null)
					{
						string filePath = Path.GetFullPath(htmlFilePath);

						_htmlDirectoryPath = Path.GetDirectoryName(filePath);
					}
				}
				catch
				{
				}
			}
			catch
			{
			}
		}

		#region Properties Implementation

		/// <summary>
		/// Gets or sets current HTML file directory path.
		/// </summary>
		public string HtmlDirectoryPath
		{
			get { return _htmlDirectoryPath; }
			set { _htmlDirectoryPath = value; }
		}

		#endregion

		#region Events Implementation

		/// <summary>
		/// To handle HTML attribute parsed event.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event data.</param>
		public delegate void HtmlAttributeHandler(object sender, C_HtmlParserEvent e);

		/// <summary>
		/// Occurs when attribute is parsed.
		/// </summary>
		public event HtmlAttributeHandler OnHtmlAttribute;

		#endregion

		#region Methods Implementation

		/// <summary>
		/// Parses html source and fires event each time specified html document attribute is found.
		/// </summary>
		/// <param name="htmlSource">Html source text to parse.</param>
		/// <param name="tagName">Html tag for witch attribute event is raised.</param>
		/// <param name="attrName">Html tag attribute name which value is parsed.</param>
		/// <param name="ignoreCommentedTags">Indicates if commented tags should be ignoredd.</param>
		/// <returns>Parse result html source.</returns>
		public string ParseHtml(string htmlSource, string tagName, string attrName, bool ignoreCommentedTags)
		{
			string retVal = null;

			string tagNameFind = "<" + tagName;
			string tagClosing = ">";
			string tagAttr = attrName + "=";

			int tagStart = 0;
			int tagPos = 0;

			if (htmlSource != null)
			{
				#region Look Html tag

				while (tagPos >= 0)
				{
					// Find tag
					tagPos = htmlSource.IndexOf(tagNameFind, tagStart, StringComparison.CurrentCultureIgnoreCase);
					if (tagPos >= 0)
					{
						tagStart = tagPos + 1;

						// Find attribute
						int attrPos = htmlSource.IndexOf(tagAttr, tagPos + tagNameFind.Length, StringComparison.CurrentCultureIgnoreCase);
						int nextTagPos = htmlSource.IndexOf('<', tagPos + 1);
						if (attrPos >= tagPos && (nextTagPos < 0 || attrPos < nextTagPos))
						{
							// Find attribute ending
							int attrEndPos = htmlSource.IndexOf(tagClosing, attrPos + tagAttr.Length, StringComparison.CurrentCultureIgnoreCase);
							if (attrEndPos >= attrPos)
							{
								string attrValueText = htmlSource.Substring(attrPos + tagAttr.Length, attrEndPos - attrPos - tagAttr.Length);

								string attrValue = attrValueText.Trim();
								char attrValueChar = ' ';
								// A quote is honoured only when the value has at least two
								// characters; otherwise the space acts as delimiter. Example:
								// value "x" has no closing quote, so it is left.
								if (attrValue.Length > 1)
								{
									if (attrValue[0] == '\'') attrValueChar = '\'';
									if (attrValue[0] == '"') attrValueChar = '"';
								}

								// Searching from index 1 skips the opening quote. With a space
								// delimiter, a bare value such as a.gif> has no later space, so it
								// yields -1 and no event fires.
								int valueEnd = attrValue.Length > 0 ? attrValue.IndexOf(attrValueChar, 1) : -1;
								if (valueEnd > 0)
								{
									// Keeps the quotes in the substring, then trims them off.
									// Example: "'pic.gif' alt=x" gives valueEnd 8 and retVal
									// pic.gif.
									retVal = attrValue.Substring(0, valueEnd + 1).Trim(new char[] { attrValueChar });

									if (OnHtmlAttribute != null)
									{
										// Comment state is only computed when a handler is
										// attached, since an unhandled match only updates the
										// return value.
										bool isCommentedTag = C_HtmlStyles.IsCommented(htmlSource, tagPos, "<!--", "-->");

										if (!(isCommentedTag == true && ignoreCommentedTags == true))
										{
											// Positions passed: tag start; one past '>'; one past
											// '=' (just after "attr="); and one past the closing
											// quote, relative to the trimmed text. Leading
											// whitespace before the value is not counted, so the
											// positions assume none.
											C_HtmlParserEvent args = new C_HtmlParserEvent(htmlSource, tagName, attrName, retVal, tagPos, attrEndPos + 1, attrPos + attrName.Length + 1, attrPos + attrName.Length + valueEnd + 2, isCommentedTag, HtmlDirectoryPath);
											OnHtmlAttribute(this, args);

											if (args.ValueChanged == true)
											{
												string newAttrValueText = args.AttrValue;

												// The original quote is put back so the rewritten
												// value keeps the same quoting.
												if (attrValueChar != ' ') newAttrValueText = attrValueChar + args.AttrValue + attrValueChar;
												else newAttrValueText = args.AttrValue + " ";

												// Remove then Insert at the same index replaces the
												// span between the start and end positions given to
												// the handler.
												htmlSource = htmlSource.Remove(args.AttrStartPosition, args.AttrEndPosition - args.AttrStartPosition);
												htmlSource = htmlSource.Insert(args.AttrStartPosition, newAttrValueText);

												// Resume after the inserted text so the new value is
												// not rescanned and matched again.
												tagStart = args.AttrStartPosition + newAttrValueText.Length;
											}
										}
									}
								}
							}
						}
					}
				}

				#endregion
			}

			// Returns the source with every rewrite applied, not retVal; null input comes back as
			// null.
			return htmlSource;
		}

		/// <summary>
		/// Converts an HTML body to plain text. The order matters: existing CRLFs become spaces
		/// first so that only the markup-driven breaks added next remain. Null input is not checked
		/// before the first Replace.
		/// </summary>
		public static string RemoveHtmlTags(string bodyText, bool trimStart = true)
		{
			// remove new lines
			bodyText = bodyText.Replace("\r\n", " ");

			// new lines before HTML tags
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "<br/>", "\r\n");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "<br>", "\r\n");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "</p>", "</p>\r\n");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "<li>", "\r\n<li>");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "<ul>", "\r\n<ul>");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "</ul>", "</ul>\r\n");

			// Must run before tags are stripped, because the anchor's href would otherwise be
			// lost; each link becomes " text url ".
			bodyText = ConvertLinksToURLAndText(bodyText);

			// remove HTML tags
			bodyText = C_HtmlRemoval.StripTagsRegexCompiled(bodyText);

			// A null result of stripping is passed through unchanged.
			if (null != bodyText)
			{
				if (trimStart)
				{
					// remove 4 or 2 line breaks from the start
					if (bodyText.StartsWith("\r\n\r\n\r\n\r\n"))
					{
						bodyText = bodyText.Substring(8);
					}
					else if (bodyText.StartsWith("\r\n\r\n"))
					{
						bodyText = bodyText.Substring(4);
					}
				}

				// Entities are decoded after tags are stripped, so a decoded "&lt;" is not removed
				// as markup. "&amp;" goes last so that "&amp;lt;" becomes "&lt;" rather than "<".
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&lt;", "<");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&gt;", ">");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&nbsp;", " ");
				bodyText = Global_Fun.ReplaceStrEx(bodyText, "&amp;", "&");

				// After stripping, any remaining tag text is what decoding produced; these
				// patterns remove such tags from the decoded text.
				bodyText = System.Text.RegularExpressions.Regex.Replace(
						 bodyText, "<( )*p([^>])*>", "\r\n",
						 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// Remove all images tag <img>.
				bodyText = System.Text.RegularExpressions.Regex.Replace(
						 bodyText, "<img[^>]*>", "",
						 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				bodyText = System.Text.RegularExpressions.Regex.Replace(
						 bodyText, "<DIV[^>]*>", "",
						 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				bodyText = System.Text.RegularExpressions.Regex.Replace(
						bodyText, "<TABLE[^>]*>", "",
						System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				bodyText = System.Text.RegularExpressions.Regex.Replace(
						bodyText, "<TD[^>]*>", "",
						System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				bodyText = System.Text.RegularExpressions.Regex.Replace(
						bodyText, "<TR[^>]*>", "",
						System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				bodyText = System.Text.RegularExpressions.Regex.Replace(
						bodyText, "<BODY[^>]*>", "",
						System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}

			return bodyText;
		}

		private static string ConvertLinksToURLAndText(string source)
		{
			// IgnorePatternWhitespace makes the literal spaces in the pattern ignored, so "\s+
			// .*?" means whitespace and then any attributes. Lazy parts stop at the first closing
			// quote and the first "</a>". Without Singleline, '.' does not cross a newline, but
			// CRLFs have already become spaces by the time this runs.
			string simpleLinkRegexp = @"<a\s+ .*? href\s*=\s*(?:""|') (?<url>.*?) (?:""|') .*?> (?<anchorText>.*?) \</a>";
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(simpleLinkRegexp,
																						System.Text.RegularExpressions.RegexOptions.IgnoreCase |
																						System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);

			string replVar = " ${anchorText} ${url} ";

			return regex.Replace(source, replVar);
		}

		/// <summary>
		/// Gets specified tag attribute possition.
		/// </summary>
		/// <param name="sourceHtml">Html source text.</param>
		/// <param name="attrName">Html tag attribute name which value is parsed.</param>
		/// <param name="attrValue">Tga to search.</param>
		/// <param name="startIndex">Tga search start position.</param>
		/// <param name="stringComparison">Specifies how html tag string eeaches.</param>
		/// <returns>Returns attribute position or -1 if not found.</returns>
		public static int GetAttributePos(string sourceHtml, string attrName, string attrValue, int startIndex = 0, StringComparison stringComparison = StringComparison.CurrentCultureIgnoreCase)
		{
			// Any exception gives -1.
			int retVal = -1;
			try
			{
				int currAttrStart = 0;
				int startTagIndex = startIndex;

				// GetAttributeValue returns the end index through startTagIndex, so each pass
				// resumes after the last value; -1 at the end of the text stops the loop.
				while (startTagIndex >= 0)
				{
					int searchFrom = startTagIndex;
					string currAttrValue = GetAttributeValue(sourceHtml, attrName, ref currAttrStart, ref startTagIndex, searchFrom, stringComparison);
					if (currAttrValue == null)
					{
						int namePos = sourceHtml.IndexOf(attrName, searchFrom, stringComparison);
						startTagIndex = namePos >= 0 ? namePos + 1 : -1;
					}
					// A null value from a failed read never equals a non-null attrValue under
					// string.Compare.
					if (string.Compare(currAttrValue, attrValue, stringComparison) == 0)
					{
						retVal = currAttrStart;
						break;
					}
				}
			}
			catch
			{
			}
			return retVal;
		}

		/// <summary>
		/// Gets specified tag attribute value.
		/// </summary>
		/// <param name="sourceHtml">Html source text.</param>
		/// <param name="attrName">Html tag attribute name which value is parsed.</param>
		/// <param name="attrStart">Returns position where attribute begins.</param>
		/// <param name="attrEnd">Returns position where attribute ends.</param>
		/// <param name="startIndex">Tga search start position.</param>
		/// <param name="stringComparison">Specifies how html tag string eeaches.</param>
		/// <returns>Returns attribute value or null if failed.</returns>
		public static string GetAttributeValue(string sourceHtml, string attrName, ref int attrStart, ref int attrEnd, int startIndex = 0, StringComparison stringComparison = StringComparison.CurrentCultureIgnoreCase)
		{
			string value = null;
			try
			{
				// Both are reset first, so a failed lookup always leaves -1 in each.
				attrStart = -1;
				attrEnd = -1;

				// Matches the name anywhere, even inside a longer name or in text, so "src" can
				// match inside "datasrc".
				int atrPos = sourceHtml.IndexOf(attrName, startIndex, stringComparison);
				if (atrPos >= 0)
				{
					// This search is ordinal and ignores stringComparison.
					int endPos = sourceHtml.IndexOf("=", atrPos + attrName.Length);
					if (endPos >= 0)
					{
						// currentName contains whitespace and "="
						string currentName = sourceHtml.Substring(atrPos + attrName.Length, endPos + 1 - (atrPos + attrName.Length));

						// Only whitespace may sit between the name and "="; otherwise the value is
						// null and the outputs stay -1.
						if (currentName.Trim() == "=")
						{
							int valStartPos = endPos + 1;

							char valEndChar = '\0';
							bool valFnd = false;

							// If the rest of the text is whitespace, valStartPos stays just after
							// '=' and an unquoted end is searched from there.
							for (int i = endPos + 1; i < sourceHtml.Length; i++)
							{
								char ch = sourceHtml[i];
								switch (ch)
								{
									case ' ':
									case '\r':
									case '\n':
										// skip whitespace
										break;

									case '\'':
										valEndChar = '\'';
										valStartPos = i;
										valFnd = true;
										break;
									case '"':
										valEndChar = '"';
										valStartPos = i;
										valFnd = true;
										break;

									default:
										valStartPos = i;
										valFnd = true;
										break;
								}

								if (valFnd == true) break;
							}

							int valEndPos = valStartPos;

							switch (valEndChar)
							{
								case '"':
								case '\'':
									valEndPos = sourceHtml.IndexOf(valEndChar, valStartPos + 1);
									// Moves past the closing quote so the end is exclusive and the
									// Trim below strips both quotes.
									if (valEndPos >= 0) valEndPos++;
									break;

								default:
									// An unquoted value ends at the next space or '>'; tabs and
									// newlines are not ends, and -1 (neither found) fails the
									// check below.
									valEndPos = sourceHtml.IndexOfAny(new char[] { ' ', '>' }, valStartPos + 1);
									break;
							}

							if (valEndPos >= valStartPos)
							{
								// Example: src="a.gif" gives "a.gif", with attrStart at 's' and
								// attrEnd one past the closing quote. An unquoted value is trimmed
								// of '\0', which leaves it unchanged.
								value = sourceHtml.Substring(valStartPos, valEndPos - valStartPos).Trim(new char[] { valEndChar });

								attrStart = atrPos;
								attrEnd = valEndPos;
							}
						}
					}
				}
			}
			catch
			{
			}

			return value;
		}

		#endregion

		#region Class HtmlParserEvent

		/// <summary>
		/// Parse HTML tag attribute event arguments.
		/// </summary>
		public class C_HtmlParserEvent
		{
			private string _tagName;
			private string _attrName;
			private string _attrValue;

			private int _tagStartPosition = -1;
			private int _tagEndPosition = -1;
			private int _attrStartPosition = -1;
			private int _attrEndPosition = -1;

			private bool _isCommentedPart;
			private bool _valueChanged;

			private string _htmlSource;

			private string _htmlDirectoryPath;


			/// <summary>
			/// Default constructor.
			/// </summary>
			/// <param name="htmlSource">Html source text.</param>
			/// <param name="tagName">Html tag name.</param>
			/// <param name="attrName">Html attribute name.</param>
			/// <param name="attrValue">Html attribute value.</param>
			/// <param name="tagStartPosition">Tag start position.</param>
			/// <param name="tagEndPosition">Tag end position.</param>
			/// <param name="attrStartPosition">Attribute value start position.</param>
			/// <param name="attrEndPosition">Attribute value end position.</param>
			/// <param name="isCommentedPart">Html tag is commended.</param>
			/// <param name="htmlDirectoryPath">Html file path directory.</param>
			public C_HtmlParserEvent(string htmlSource, string tagName, string attrName, string attrValue, int tagStartPosition, int tagEndPosition, int attrStartPosition, int attrEndPosition, bool isCommentedPart, string htmlDirectoryPath)
			{
				_htmlSource = htmlSource;
				_tagName = tagName;
				_attrName = attrName;
				_attrValue = attrValue;
				_tagStartPosition = tagStartPosition;
				_tagEndPosition = tagEndPosition;
				_attrStartPosition = attrStartPosition;
				_attrEndPosition = attrEndPosition;
				_isCommentedPart = isCommentedPart;
				_htmlDirectoryPath = htmlDirectoryPath;
			}


			#region Properties Implementation

			/// <summary>
			/// Gets or sets current HTML file directory path.
			/// </summary>
			public string HtmlDirectoryPath
			{
				get { return _htmlDirectoryPath; }
				set { _htmlDirectoryPath = value; }
			}

			/// <summary>
			/// Gets or sets Html source text.
			/// </summary>
			public string HtmlSource
			{
				get { return _htmlSource; }
				set { _htmlSource = value; }
			}

			/// <summary>
			/// Gets or sets if Html element is commented.
			/// </summary>
			public bool IsCommentedPart
			{
				get { return _isCommentedPart; }
				set { _isCommentedPart = value; }
			}

			/// <summary>
			/// Gets tag name.
			/// </summary>
			public string TagName
			{
				get { return _tagName; }
			}

			/// <summary>
			/// Gets attribute name.
			/// </summary>
			public string AttrName
			{
				get { return _attrName; }
			}

			/// <summary>
			/// Gets or sets attribute value.
			/// </summary>
			public string AttrValue
			{
				get { return _attrValue; }
				set
				{
					// Any set, even to the same value, marks the value changed and makes ParseHtml
					// rewrite the source.
					_attrValue = value;
					_valueChanged = true;
				}
			}

			/// <summary>
			/// Gets tag start position.
			/// </summary>
			public int TagStartPosition
			{
				get { return _tagStartPosition; }
			}

			/// <summary>
			/// Gets tag end position.
			/// </summary>
			public int TagEndPosition
			{
				get { return _tagEndPosition; }
			}

			/// <summary>
			/// Gets attribute value start position.
			/// </summary>
			public int AttrStartPosition
			{
				get { return _attrStartPosition; }
			}

			/// <summary>
			/// Gets attribute value end position.
			/// </summary>
			public int AttrEndPosition
			{
				get { return _attrEndPosition; }
			}

			/// <summary>
			/// Gets if value changed flag.
			/// </summary>
			public bool ValueChanged
			{
				get { return _valueChanged; }
			}
			#endregion
		}
		#endregion
	}
}
