/*
 * Drives the Resultat window through its mail, file and web searches. Each test writes input files
 * into a fresh temp folder or the GOOGLE_SEITEN folder, calls Einlesen with one flag on, then
 * selects a tree group and reads the ListView rows by reflecting on the private fields tree and
 * liste. Fresh GUID search terms keep files left from other runs out of the results.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dateisuche;
using Ergebnis;
using Xunit;

// Windows Forms unter Mono will einen Thread nach dem anderen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class ResultatTests
	{
		private static string NeuerOrdner()
		{
			string ordner = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(ordner);
			return ordner;
		}

		private static T Feld<T>(Resultat resultat, string name)
		{
			// A wrong field name makes GetField return null, so the call throws; a wrong T throws
			// InvalidCastException.
			return (T)typeof(Resultat).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(resultat);
		}

		/* Wählt eine Gruppe im Baum und liefert die Zeilen der Liste. */
		private static string[][] Gruppe(Resultat resultat, string name)
		{
			TreeView tree = Feld<TreeView>(resultat, "tree");
			foreach(TreeNode node in tree.Nodes)
			{
				if(node.Text == name)
				{
					// If no node has that text, the list keeps the rows of the group selected
					// before.
					tree.SelectedNode = node;
				}
			}
			ListView liste = Feld<ListView>(resultat, "liste");
			string[][] zeilen = new string[liste.Items.Count][];
			for(int i = 0; i < zeilen.Length; i++)
			{
				zeilen[i] = new string[liste.Items[i].SubItems.Count];
				for(int j = 0; j < zeilen[i].Length; j++)
				{
					zeilen[i][j] = liste.Items[i].SubItems[j].Text;
				}
			}
			return zeilen;
		}

		[Fact]
		public void MailSuche_ListetTrefferNachBetreffUndAbsender()
		{
			string ordner = NeuerOrdner();
			// Ohne Betreff und Text, und vor den Treffern: MailSuchen ersetzt beides, statt abzubrechen.
			File.WriteAllText(Path.Combine(ordner, "0.eml"), "From: Carl <carl@beispiel.de>\nDate: Wed, 09 Dec 2026 12:00:00 +0000\n");
			// Eine Besprechungsanfrage ist keine Mail: die Suche geht an ihr vorbei weiter.
			File.WriteAllText(Path.Combine(ordner, "00.eml"), "From: Dora <dora@beispiel.de>\nSubject: Holmeswort\nContent-Class: urn:content-classes:calendarmessage\n");
			// The mails are read in ordinal name order: 0, 00, 1, 2. 1.eml matches by its subject
			// and 2.eml only by its display name, which loses its quotes. The lower-case term
			// still has to find Holmeswort.
			File.WriteAllText(Path.Combine(ordner, "1.eml"), "From: Anna <anna@beispiel.de>\nSubject: Rechnung Holmeswort\nDate: Mon, 07 Dec 2026 10:00:00 +0000\n\nHallo\n");
			File.WriteAllText(Path.Combine(ordner, "2.eml"), "From: \"Holmeswort Berta\" <berta@beispiel.de>\nSubject: Treffen\nDate: Tue, 08 Dec 2026 11:00:00 +0000\n\nBis morgen\n");
			Environment.SetEnvironmentVariable("OUTLOOK_POSTEINGANG", ordner);

			Resultat resultat = new Resultat();
			resultat.Show();
			resultat.Einlesen("holmeswort", false, true, false);
			string[][] zeilen = Gruppe(resultat, "Mail");
			resultat.Close();

			Assert.Equal(2, zeilen.Length);
			// Both sides turn a UTC moment into local time, so the expected text holds in any time
			// zone. m0 shows that numbering counts hits, not files.
			Assert.Equal(new string[] {"m0", "Rechnung Holmeswort", "Anna", Convert.ToString(DateTime.Parse("2026-12-07T10:00:00Z"))}, zeilen[0]);
			Assert.Equal(new string[] {"m1", "Treffen", "Holmeswort Berta", Convert.ToString(DateTime.Parse("2026-12-08T11:00:00Z"))}, zeilen[1]);
		}

		/* Die zweite Spalte der Liste, sortiert; die Reihenfolge der Dateien gibt das Dateisystem vor. */
		private static string[] Pfade(string[][] zeilen)
		{
			string[] pfade = new string[zeilen.Length];
			for(int i = 0; i < zeilen.Length; i++)
			{
				pfade[i] = zeilen[i][1];
			}
			// Ordinal order puts a<term>.txt before b.txt and c.rtf before d.doc, as in the
			// expected arrays.
			Array.Sort(pfade, StringComparer.Ordinal);
			return pfade;
		}

		[Fact]
		public void TextSuche_ListetTextUndWordTreffer()
		{
			string begriff = Guid.NewGuid().ToString("N");
			string ordner = NeuerOrdner();
			string zeile2 = Path.Combine(ordner, "b.txt");
			string name = Path.Combine(ordner, "a" + begriff + ".txt");
			string rtf = Path.Combine(ordner, "c.rtf");
			string doc = Path.Combine(ordner, "d.doc");
			File.WriteAllText(zeile2, "erste Zeile\nzweite " + begriff + "\n");
			File.WriteAllText(name, "ohne");
			File.WriteAllText(Path.Combine(ordner, "e.txt"), "nichts");
			// Both files start with {\rtf, so the Word class turns them into plain text such as
			// "Brief mit <term>".
			File.WriteAllText(rtf, @"{\rtf1\ansi{\b Brief} mit " + begriff + @"\par}");
			File.WriteAllText(doc, @"{\rtf1\ansi Dokument " + begriff + @"\par}");
			// Ein leeres Dokument gibt keinen Text: Word muss trotzdem beendet werden.
			File.WriteAllText(Path.Combine(ordner, "f.doc"), "");

			new rek_Ordnerliste();
			Resultat resultat = new Resultat();
			resultat.Show();
			resultat.Einlesen(begriff, true, false, false);
			string[] texte = Pfade(Gruppe(resultat, "Text-Dateien"));
			string[] worte = Pfade(Gruppe(resultat, "Word-Dokumente"));
			resultat.Close();

			Assert.Equal(new string[] {name, zeile2}, texte);
			Assert.Equal(new string[] {rtf, doc}, worte);
			// Zero means every Word application the search started was quit, including the one for
			// the empty f.doc.
			Assert.Equal(0, Microsoft.Office.Interop.Word._Application.Laufend);
		}

		[Fact]
		public void WebSuche_ListetTrefferNachTextUndTitel()
		{
			string begriff = Guid.NewGuid().ToString("N");
			// This must name an existing folder. The server rereads it for each request, so pages
			// written just now are found.
			string ordner = Environment.GetEnvironmentVariable("GOOGLE_SEITEN");
			// The upper-case term still matches because the server ignores case. Page b matches
			// through its title line, and page c not at all.
			File.WriteAllText(Path.Combine(ordner, begriff + "a.txt"), "http://www.text.de/seite\nTitel\nText mit " + begriff.ToUpper() + "\n");
			File.WriteAllText(Path.Combine(ordner, begriff + "b.txt"), "http://www.titel.de/\n" + begriff + " im Titel\nText\n");
			File.WriteAllText(Path.Combine(ordner, begriff + "c.txt"), "http://www.ohne.de/\nTitel\nText\n");

			Resultat resultat = new Resultat();
			resultat.Show();
			resultat.Einlesen(begriff, false, false, true);
			string[][] zeilen = Gruppe(resultat, "Internet");
			resultat.Close();

			Assert.Equal(2, zeilen.Length);
			Assert.Equal(new string[] {"i0", "www.text.de/seite"}, zeilen[0]);
			Assert.Equal(new string[] {"i1", "www.titel.de/"}, zeilen[1]);
		}
	}
}
