/* Projekt: Holmes - ein Suchprogramm
 * Datei: MailSuchen.cs
 * Zweck: Sucheklasse für Outlook-E-Mails
 */
using System;
using System.Collections;
using Microsoft.Office.Interop.Outlook;
using System.Text.RegularExpressions;

namespace MailSucher 
{
	/// <summary>
	/// Collects the mails in the default Outlook inbox whose body, subject or sender name match the
	/// search term. Subject, received time, sender and body go into four parallel lists, which the
	/// properties read through the zaehler cursor.
	/// </summary>
	public class MailSuchen 
	{
		private int position;
		private ArrayList	Fundstellen_Mail_Betreff;
		private ArrayList   Fundstellen_Mail_Gesendet;
		private ArrayList   Fundstellen_Mail_Absender;
		private ArrayList   Fundstellen_Mail_Body;
		private _NameSpace  oNameSpace;
		private MAPIFolder  oInboxFolder;

		#region Konstruktor
		public MailSuchen(string suchbegriff)
		{
			position = 0;
			Fundstellen_Mail_Betreff    = new ArrayList();
			Fundstellen_Mail_Gesendet   = new ArrayList();
			Fundstellen_Mail_Absender   = new ArrayList();
			Fundstellen_Mail_Body       = new ArrayList();


			try
			{
				// The term is a case-insensitive regular expression, so characters like "." or "*"
				// act as pattern syntax. A pattern that Regex rejects throws here, and the catch
				// below then leaves all lists empty.
				Regex cRx = new Regex(suchbegriff, RegexOptions.IgnoreCase);

				Microsoft.Office.Interop.Outlook.Application oOutlook;
				oOutlook = new Microsoft.Office.Interop.Outlook.Application();
				oNameSpace = oOutlook.GetNamespace("MAPI");
				oNameSpace.Logon(null, null, false, false);
				oInboxFolder = oNameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);

				// Items of another type, such as meeting requests or delivery reports, are skipped.
				foreach(object item in oInboxFolder.Items)
				{
					MailItem mail = item as MailItem;
					if(mail == null)
					{
						continue;
					}
					// Mail haben keinen Body
					if(mail.Body == null)
					{
						// Regex.Match throws on null input, so a missing body or subject is
						// replaced by a blank before matching.
						mail.Body = " ";
					}
					if(mail.Subject == null)
					{
						mail.Subject=" ";
					}

					Match bodymatch     = cRx.Match(mail.Body);
					Match betreffmatch  = cRx.Match(mail.Subject);
					Match absendermatch = cRx.Match(mail.SenderName);

					if (bodymatch.Success || betreffmatch.Success || absendermatch.Success)
					{
						Console.WriteLine("********************************************");
						Console.WriteLine("Betreff: "+mail.Subject);
						Console.WriteLine("Datum: "+mail.ReceivedTime);
						Console.WriteLine("Absender: "+mail.SenderName);
						Console.WriteLine("********************************************");
						// All four lists grow in the same step, so one index refers to one mail
						// and groesse_mail can count Betreff alone.
						Fundstellen_Mail_Betreff.Add(mail.Subject);
						Fundstellen_Mail_Gesendet.Add(mail.ReceivedTime);
						Fundstellen_Mail_Absender.Add(mail.SenderName);
						Fundstellen_Mail_Body.Add(mail.Body);
					}
				}
			}
			catch(System.Exception e) 
			{
				// An exception ends the scan, but the mails collected before it stay available.
				Console.WriteLine(e);
			}


		}
		#endregion

		#region Properties
		public int zaehler
		{
			get		{return position;}
			set		{position = value;}
		}

		public string abdafuer_mail
		{
			// Reading any abdafuer property with zaehler outside 0 to groesse_mail - 1 throws from
			// the ArrayList indexer.
			get		{ return Convert.ToString(Fundstellen_Mail_Betreff[position]);		}
		}

		public string abdafuer_mail_gesendet
		{
			get		{ return Convert.ToString(Fundstellen_Mail_Gesendet[position]);		}
		}

		public string abdafuer_mail_absender
		{
			get		{ return Convert.ToString(Fundstellen_Mail_Absender[position]);		}
		}

		public string abdafuer_mail_body
		{
			get		{ return Convert.ToString(Fundstellen_Mail_Body[position]);		}
		}

		public int groesse_mail
		{
			get   { return Fundstellen_Mail_Betreff.Count;				  }
		}
		#endregion
	}
}
