/* Projekt: Holmes - ein Suchprogramm
 * Datei: GetGoogle.cs
 * Zweck: Sucheklasse für GoogleTreffer
 */

using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;

namespace WebSucher 
{
	/// <summary>
	/// Fetches one results page and scans the HTML line by line. On any network or parsing
	/// exception, the hits collected so far are kept.
	/// </summary>
	public class GetGoogle 
	{
		private int position=0;
		string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
		private ArrayList WebTreffer = new ArrayList();

		public GetGoogle(string suchbegriff)
		{
			try
			{
				// Suelle vorgeben plus URL-Suche-Modifikation mit Suchbegriff
				string strUrl = "http://www.google.de/search?q=" + Uri.EscapeDataString(suchbegriff) + "&ie=UTF-8&oe=UTF-8&hl=de&btnG=Google+Suche&meta=";
 
				// Text Encoding ist UTF8, cod
				// Web-Request erstellen
				// Antwort holen
				// Antwort in StreamReader packen
				System.Text.Encoding cod = System.Text.Encoding.GetEncoding("utf-8");
				System.Net.WebRequest req = System.Net.WebRequest.Create(strUrl);
				System.Net.WebResponse resp = req.GetResponse();
				StreamReader sr = new StreamReader(resp.GetResponseStream(), cod );

				// Deklarierung des Namespaces und der Klassen, die im RegulärenAusruck verwendet
				// werden: 
				// Hier ist die Instanz ein Zeile
				// Matches sind Treffer.

				string inhalt;
				string expression;
				inhalt = sr.ReadLine();

				// Wenn es etwas zum Lesen gibt.
				while(inhalt !=null)
				{
					// Regex.Escape makes the marker literal. Only the first marker on each line is
					// used.
					expression = Regex.Escape("<p class=g><");
					Regex rx = new Regex(expression); 

					// Hier wird geschaut, ob in der Zeile mit dem letzten Vergleichswert übereinstimmt
					Match m = rx.Match(inhalt);

					// Falls ein regulärer Ausdruck mit dem Eintrag in inhalt übereinstimmt ...
					if (m.Success) 
					{
						// The marker is 12 characters long, so removing 26 from its start also
						// drops the next 14. The hit is the text after that up to the next ">".
						inhalt = inhalt.Remove(0,inhalt.IndexOf("<p class=g><")+26);
						inhalt = inhalt.Substring(0,inhalt.IndexOf(">"));
                        WebTreffer.Add(inhalt);

					}

					// So lange lesen, bis nichts mehr da ist.
					inhalt = sr.ReadLine();
				}
				sr.Close();
				resp.Close();
			} // Ausnahmebehandlung
			catch(Exception e) 
			{
				Console.WriteLine(e);
			}
		}

		#region Properties
		public int zaehler
		{
			get		{return position;}
			set		{position = value;}
		}

		/// <summary>
		/// Valid for zaehler from 0 to groesse_web - 1.
		/// </summary>
		public string abdafuer_web
		{
			get		{ return Convert.ToString(WebTreffer[position]);		}
		}

		public int groesse_web
		{
			get   { return WebTreffer.Count;				  }
		}

		#endregion
	}
}
