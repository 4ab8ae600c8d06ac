/*
 * Turns setting text into XmlFormatOptions flags and tests whether the text includes given flags.
 * Parse first tries the enum's own case-insensitive parsing. If that throws, it lowercases the
 * text and reads it either as single-letter codes or as a list of words that may be abbreviated.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Drareno.Drawing
{
	public class XmlFormatUtil
	{
		public static readonly string OPTIONS = "Options";
		public static readonly string VERSION = "Version";

		private XmlFormatUtil()
		{
		}

		public static XmlFormatOptions Parse(string str)
		{
			XmlFormatOptions opt = XmlFormatOptions.None;

			// Null or empty text yields None.
			if(str != null && str.Length > 0)
			{

				try
				{
					opt = (XmlFormatOptions)Enum.Parse(typeof(XmlFormatOptions), 
							str, true);
				}
				catch(Exception)
				{
					str	= str.ToLower();
					// Text made only of these letters sets one flag per letter, so "bp" gives
					// IncludeBrushes with IncludePens.
					if(Regex.Match(str, @"^[abcdipt]+$").Success)
					{
						foreach(char ch in str)
						{
							switch(ch)
							{
								case 'a':
									opt |= XmlFormatOptions.IncludePlotAttribs;
									break;
								case 'b':
									opt |= XmlFormatOptions.IncludeBrushes;
									break;
								case 'c':
									opt |= XmlFormatOptions.IncludePages;
									break;
								case 'd':
									opt |= XmlFormatOptions.IncludeDrawContext;
									break;
								case 'i':
									opt |= XmlFormatOptions.IncludeImages;
									break;
								case 'p':
									opt |= XmlFormatOptions.IncludePens;
									break;
								case 'e':
									break;
								case 'f':
									break;
								case 'g':
									break;
								case 'h':
									break;
								case 't':
									opt |= XmlFormatOptions.IncludeTemplate;
									break;
							}
						}
					}
					else
					{
						// Each word takes the first name it abbreviates, and unknown words are
						// ignored. Example: in "p, images", "p" is too short for plotattributes,
						// which needs two letters, so it matches pens.
						foreach(string name in str.Split(new char[] { ',', ' ' }))
						{
							if(name.Length > 0)
							{
								if(Match(name, "attributes", 1))
								{
									opt |= XmlFormatOptions.IncludePlotAttribs;
								}
								else if(Match(name, "brushes", 1))
								{
									opt |= XmlFormatOptions.IncludeBrushes;
								}
								else if(Match(name, "containedpages", 1))
								{
									opt |= XmlFormatOptions.IncludePages;
								}
								else if(Match(name, "drawcontext", 1))
								{
									opt |= XmlFormatOptions.IncludeDrawContext;
								}
								else if(Match(name, "plotattributes", 2))
								{
									opt |= XmlFormatOptions.IncludePlotAttribs;
								}
								else if(Match(name, "images", 1))
								{
									opt |= XmlFormatOptions.IncludeImages;
								}
								else if(Match(name, "pens", 1))
								{
									opt |= XmlFormatOptions.IncludePens;
								}
								else if(Match(name, "template", 1))
								{
									opt |= XmlFormatOptions.IncludeTemplate;
								}
							}
						}
					}
				}
			}
			return opt;
		}

		/// <summary>
		/// The text must be a prefix of pattern and at least min characters long. The comparison is
		/// case-sensitive, so Parse lowercases the text first.
		/// </summary>
		static bool Match(string text, string pattern, int min)
		{
			return pattern.StartsWith(text) 
				&& text.Length >= min
				&& text.Substring(0, min) == pattern.Substring(0, min);
		}

		public static bool Contains(string format, XmlFormatOptions option)
		{
			// Every bit of option must be present, so an option of None always gives true.
			return (Parse(format) & option) == option;
		}
	}
}
