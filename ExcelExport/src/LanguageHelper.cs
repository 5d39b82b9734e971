using System;

namespace ExcelExport
{
	internal class LanguageHelper
	{
		public static bool Change2ENU()
		{
			return false;
		}

		/// <summary>
		/// No translation takes place: underscores become spaces, e.g. "Net_price" gives "Net
		/// price".
		/// </summary>
		public static string Change2ENULanguage(string modul, string txt)
		{
			// modul = name of the modul were txt is used
			// txt = text to be translated
			txt = txt.Replace('_', ' ');
			return txt;
		}
	}
}
