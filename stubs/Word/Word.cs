/* Projekt: Holmes - ein Suchprogramm
 * Datei: Word.cs
 * Zweck: Platzhalter (Stand-in) für Microsoft Word und seine Interop-Bibliothek,
 * die es auf diesem Rechner nicht gibt. Nur was StringSuchen aufruft:
 * Dokument öffnen, ganzen Text markieren und in die Zwischenablage kopieren.
 */
using System;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Die Mitglieder von Application; die Eigenschaft Application liefert dasselbe Objekt.
	/// </summary>
	public class _Application
	{
		private static int laufend;
		private Documents dokumente = new Documents();

		/* Jedes neue Objekt startet ein Word, das bis Quit läuft. */
		public _Application()
		{
			laufend++;
		}

		/* Wie viele gestartete Word noch laufen. */
		public static int Laufend
		{
			get		{ return laufend; }
		}

		public bool Visible
		{
			get		{ return false; }
			set		{ }
		}

		public Documents Documents
		{
			get		{ return dokumente; }
		}

		public _Application Application
		{
			get		{ return this; }
		}

		/* Beendet den Platzhalter: die geöffneten Dokumente werden vergessen. */
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			laufend--;
			dokumente = new Documents();
		}
	}

	public class Application : _Application
	{
	}

	public class Documents
	{
		/* Liest die Datei des ersten Arguments; RTF wird über eine RichTextBox zu reinem Text,
		 * alles andere gilt als reiner Text. Die übrigen Argumente werden nicht gebraucht. */
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog)
		{
			string inhalt = File.ReadAllText(Convert.ToString(FileName));
			if(inhalt.StartsWith("{\\rtf"))
			{
				using(System.Windows.Forms.RichTextBox rtf = new System.Windows.Forms.RichTextBox())
				{
					rtf.Rtf = inhalt;
					inhalt = rtf.Text;
				}
			}
			return new Document(inhalt);
		}
	}

	public class Document
	{
		private Window fenster;

		public Document(string inhalt)
		{
			fenster = new Window(inhalt);
		}

		public Window ActiveWindow
		{
			get		{ return fenster; }
		}
	}

	public class Window
	{
		private Selection auswahl;

		public Window(string inhalt)
		{
			auswahl = new Selection(inhalt);
		}

		public Selection Selection
		{
			get		{ return auswahl; }
		}
	}

	public class Selection
	{
		private string inhalt;
		private string markiert = "";

		public Selection(string inhalt)
		{
			this.inhalt = inhalt;
		}

		/* Markiert den ganzen Text des Dokuments. */
		public void WholeStory()
		{
			markiert = inhalt;
		}

		/* Legt den markierten Text in die Zwischenablage, wo StringSuchen ihn liest. */
		public void Copy()
		{
			System.Windows.Forms.Clipboard.SetDataObject(markiert, true);
		}
	}
}
