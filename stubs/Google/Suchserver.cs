/* Projekt: Holmes - ein Suchprogramm
 * Datei: Suchserver.cs
 * Zweck: Platzhalter (Stand-in) für den Suchserver, den GetGoogle fragt und den dieser
 * Rechner nicht erreicht. Das Programm erreicht ihn über http_proxy=http://127.0.0.1:PORT.
 * Die Seiten liegen im Ordner aus GOOGLE_SEITEN: jede *.txt-Datei ist eine Seite,
 * erste Zeile die Adresse (mit http://), zweite der Titel, der Rest der Text.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Suchserver
{
	public class Suchserver
	{
		/* Argument: der Port. Monos HttpListener ordnet eine Anfrage in Proxy-Form
		 * (GET http://www.google.de/search?q=...) nur einem Präfix mit "*" zu. */
		static void Main(string[] args)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + args[0] + "/");
			listener.Start();
			while(true)
			{
				HttpListenerContext context = listener.GetContext();
				string begriff = null;
				foreach(string teil in context.Request.Url.Query.TrimStart('?').Split('&'))
				{
					if(teil.StartsWith("q="))
					{
						begriff = Uri.UnescapeDataString(teil.Substring(2).Replace('+', ' '));
					}
				}
				if(context.Request.Url.AbsolutePath != "/search" || begriff == null)
				{
					context.Response.StatusCode = 404;
					context.Response.Close();
					continue;
				}
				byte[] antwort = Encoding.UTF8.GetBytes(Trefferseite(begriff));
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.Close(antwort, false);
			}
		}

		/* Eine Zeile je Seite, deren Titel oder Text den Begriff enthält; die Seiten
		 * werden für jede Anfrage neu gelesen. */
		static string Trefferseite(string begriff)
		{
			StringBuilder seite = new StringBuilder("<html><head><meta charset=utf-8></head><body>\n");
			string ordner = Environment.GetEnvironmentVariable("GOOGLE_SEITEN");
			if(ordner != null && Directory.Exists(ordner))
			{
				string[] dateien = Directory.GetFiles(ordner, "*.txt");
				Array.Sort(dateien, StringComparer.Ordinal);
				foreach(string datei in dateien)
				{
					string[] zeilen = File.ReadAllLines(datei, Encoding.UTF8);
					if(zeilen.Length < 2)
					{
						continue;
					}
					string text = String.Join("\n", zeilen, 1, zeilen.Length - 1);
					if(text.IndexOf(begriff, StringComparison.OrdinalIgnoreCase) >= 0)
					{
						seite.Append("<p class=g><a href=" + zeilen[0] + ">" + WebUtility.HtmlEncode(zeilen[1]) + "</a>\n");
					}
				}
			}
			return seite.Append("</body></html>\n").ToString();
		}
	}
}
