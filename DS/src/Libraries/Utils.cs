/*
 * Replaces each run of non-word characters with one underscore, so "Red & Blue!" becomes
 * "Red_Blue_".
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace DS.Libraries
{
	public static class Utils
	{
		public static string TextForUrl(string text)
		{
			Regex rgx = new Regex("\\W+");
			return rgx.Replace(text, "_");
		}
	}
	//END OF CLASS
}
