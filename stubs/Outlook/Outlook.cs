/* Projekt: Holmes - ein Suchprogramm
 * Datei: Outlook.cs
 * Zweck: Platzhalter (Stand-in) für Microsoft Outlook und seine Interop-Bibliothek,
 * die es auf diesem Rechner nicht gibt. Nur was MailSuchen aufruft.
 * Der Posteingang ist der Ordner aus der Umgebungsvariablen OUTLOOK_POSTEINGANG;
 * jede *.eml-Datei darin ist eine Mail.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderInbox = 6
	}

	public class Application
	{
		public _NameSpace GetNamespace(string Type)
		{
			return new _NameSpace();
		}
	}

	public class _NameSpace
	{
		public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
		{
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			return new MAPIFolder();
		}
	}

	public class MAPIFolder
	{
		/* Liest den Posteingang erst, wenn nach den Mails gefragt wird; fehlt der Ordner, ist er leer. */
		public IEnumerable Items
		{
			get
			{
				ArrayList mails = new ArrayList();
				string ordner = Environment.GetEnvironmentVariable("OUTLOOK_POSTEINGANG");
				if(ordner != null && Directory.Exists(ordner))
				{
					string[] dateien = Directory.GetFiles(ordner, "*.eml");
					Array.Sort(dateien, StringComparer.Ordinal);
					foreach(string datei in dateien)
					{
						string[] zeilen = File.ReadAllLines(datei);
						// Eine Besprechungsanfrage ist in Outlook keine Mail, sondern ein MeetingItem.
						if(Array.IndexOf(zeilen, "Content-Class: urn:content-classes:calendarmessage") >= 0)
						{
							mails.Add(new MeetingItem());
						}
						else
						{
							mails.Add(new MailItem(zeilen));
						}
					}
				}
				return mails;
			}
		}
	}

	public class MeetingItem
	{
	}

	public class MailItem
	{
		private string body;
		private string subject;
		private string senderName = "";
		private DateTime receivedTime;

		/* Kopfzeilen bis zur ersten leeren Zeile, danach der Text der Mail. */
		public MailItem(string[] zeilen)
		{
			int i = 0;
			for(; i < zeilen.Length && zeilen[i].Length > 0; i++)
			{
				int doppelpunkt = zeilen[i].IndexOf(':');
				if(doppelpunkt < 0)
				{
					continue;
				}
				string wert = zeilen[i].Substring(doppelpunkt + 1).Trim();
				switch(zeilen[i].Substring(0, doppelpunkt).ToLowerInvariant())
				{
					case "subject":
						subject = wert;
						break;
					case "from":
						// Anzeigename vor "<", sonst der ganze Wert
						string name = wert.IndexOf('<') > 0 ? wert.Substring(0, wert.IndexOf('<')).Trim(' ', '"') : "";
						senderName = name.Length > 0 ? name : wert;
						break;
					case "date":
						receivedTime = DateTime.Parse(wert, CultureInfo.InvariantCulture);
						break;
				}
			}
			if(i + 1 < zeilen.Length)
			{
				body = String.Join(Environment.NewLine, zeilen, i + 1, zeilen.Length - i - 1);
			}
		}

		public string Body
		{
			get		{ return body; }
			set		{ body = value; }
		}

		public string Subject
		{
			get		{ return subject; }
			set		{ subject = value; }
		}

		public string SenderName
		{
			get		{ return senderName; }
		}

		public DateTime ReceivedTime
		{
			get		{ return receivedTime; }
		}
	}
}
