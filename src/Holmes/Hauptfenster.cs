/* Projekt: Holmes - ein Suchprogramm
 * Datei: Hauptfenster.cs
 * Zweck: Startseite des Programms
 * Funktion:
 * 1. Textbox für Suchbegriff
 * 2. Button für Suche
 * 3. CheckBox für => Textdokumente
 * 4. CheckBox für => E-Mails
 * 5. CheckBox für => Webseiten
 */

using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Dateisuche;
using StringSucher;
using Ergebnis;

namespace Holmes
{
	public class Hauptfenster : System.Windows.Forms.Form
	{
		private TextBox Suchbegriff;
		private Button Start;
		private CheckBox Textchk;
		private CheckBox Mailchk;
		private CheckBox Webchk;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Hauptfenster()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
		//	Neue TextBox anlegen
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(300, 200);
			this.Name = "Hauptfenster";
			this.Text = "Holmes";
			this.Load += new System.EventHandler(this.Hauptfenster_Load);

			Suchbegriff = new TextBox();
			Suchbegriff.Size = new Size(100,20);
			Suchbegriff.Location = new Point(10,10);

			Start = new Button();
			Start.Text="Suche!";
			Start.Size = new Size(70,20);
			Start.Location = new Point(120,10);
			Start.Click+=new EventHandler(Start_Click);

			//	Dazugehörige Checkboxen
			Textchk = new CheckBox();
			Textchk.Appearance=Appearance.Normal;
			Textchk.Location = new Point(10,50);
			Textchk.Checked=false;
			Textchk.Text="Textdokumente";

			Mailchk = new CheckBox();
			Mailchk.Appearance=Appearance.Normal;
			Mailchk.Location = new Point(10,70);
			Mailchk.Checked=false;
			Mailchk.Text="E-Mails";

			Webchk = new CheckBox();
			Webchk.Appearance=Appearance.Normal;
			Webchk.Location = new Point(10,90);
			Webchk.Checked=false;
			Webchk.Text="Internet";

			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.Start, this.Suchbegriff, this.Textchk, this.Mailchk, this.Webchk});
		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread is kept because the Word search uses the Windows Forms clipboard, which
			// needs a single-threaded apartment.
			Application.Run(new Hauptfenster());
		}

		private void Hauptfenster_Load(object sender, System.EventArgs e)
		{
		}

		/* Hier läuftalles ab, was nach dem Start
		 * des Hauptfensters passieren soll.
		 * Die Textdateien werden gesucht.
		 * Es wird in jedes Dokument geschaut, ob Suchbegriff enthalten ist.
		 * Alle Dokumente, das den Suchbegriff enthalten, werden 
		 * unter TextView aufgelistet.
		 * Gleiches gilt für den Microsoft Word-Bereich.
		 */
		private void Start_Click(object sender, System.EventArgs e)
		{
			// The term is later used as a regular expression, so characters like "." or "*" keep
			// their pattern meaning.
			if(Suchbegriff.Text.Length<3)
			{
				MessageBox.Show("Bitte mindestenst drei Zeichen eingeben");
			}
			else 
			{
				if(Textchk.Checked)
				{
					Start.Enabled=false;
					// The drive scan runs on the UI thread and rewrites test.xml. It must finish
					// before Einlesen, because StringSuchen reads that file.
					new rek_Ordnerliste();
					Start.Enabled=true;
				}

				// The result window is shown before it is filled. Einlesen runs on this thread, so
				// both windows stay unresponsive until all searches finish.
				Resultat resultat = new Resultat();
				resultat.Show();
				Thread.Sleep(1000);
				resultat.Einlesen(Suchbegriff.Text,Textchk.Checked,Mailchk.Checked,Webchk.Checked);
			}
			Start.Enabled=true;
		}
	}
}
