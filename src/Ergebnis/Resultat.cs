/*
 * Shows the results of one search run in a three-pane window. Einlesen creates the text/Word, mail
 * and web searchers according to the flags and walks each one through its cursor, setting zaehler
 * and then reading an abdafuer property. It copies each hit into a child node under one of four
 * fixed root nodes and into the form's ArrayLists. Selecting a root node rebuilds the ListView
 * from those lists, tagging each row with a category letter and an index. Activating a row
 * dispatches on that letter: it opens a file or URL, or shows a mail body in the bottom
 * RichTextBox.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StringSucher;
using MailSucher;
using WebSucher;
using Microsoft.Office.Interop.Word;

namespace Ergebnis
{
	public class Resultat : System.Windows.Forms.Form
	{

		/// <summary>
		/// Txtbox is created in InitializeComponent but not added to Controls there;
		/// liste_ItemActivate adds it when a mail is opened, and every category switch removes it
		/// again.
		/// </summary>
		private RichTextBox Txtbox;
		private TreeView tree;
		private ListView liste;
		private ColumnHeader columnHeader_id;
		private ColumnHeader columnHeader_betreff;
		private ColumnHeader columnHeader_sender;
		private ColumnHeader columnHeader_datum;
		private ColumnHeader columnHeader_Name;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Filled by Einlesen and read by tree_AfterSelect. The four mail lists are parallel, so
		/// one index in Betreff, Gesendet, Absender and Body belongs to one mail.
		/// </summary>
		ArrayList text  = new ArrayList();
		ArrayList docs  = new ArrayList();
		ArrayList Internet = new ArrayList();
		ArrayList Betreff  = new ArrayList();
		ArrayList Gesendet = new ArrayList();
		ArrayList Absender = new ArrayList();
		ArrayList Body     = new ArrayList();
		/// <summary>
		/// Each tree_AfterSelect case resets this row counter to 0, so row ids restart per
		/// category, e.g. t0, t1, t2.
		/// </summary>
		int nummer=0;


		public Resultat()
		{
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
			this.Txtbox = new RichTextBox();
			this.columnHeader_id = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_betreff = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_sender = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_datum = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
			this.tree = new System.Windows.Forms.TreeView();
			this.liste = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// Txtbox
			// 
			this.Txtbox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Txtbox.Location = new System.Drawing.Point(0, 300);
			this.Txtbox.Name = "Txtbox";
			this.Txtbox.Size = new System.Drawing.Size(290, 300);
			this.Txtbox.TabIndex = 0;
			this.Txtbox.Text = "";
			this.Txtbox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.Txtbox_LinkClicked);
			// 
			// columnHeader_id
			// 
			this.columnHeader_id.Text = "ID";
			this.columnHeader_id.Width = 30;
			// 
			// columnHeader_betreff
			// 
			this.columnHeader_betreff.Text = "Betreff";
			this.columnHeader_betreff.Width = 240;
			// 
			// columnHeader_sender
			// 
			this.columnHeader_sender.Text = "Absender";
			this.columnHeader_sender.Width = 140;
			// 
			// columnHeader_datum
			// 
			this.columnHeader_datum.Text = "Datum";
			this.columnHeader_datum.Width = 70;
			// 
			// columnHeader_Name
			// 
			this.columnHeader_Name.Text = "Dateiname";
			this.columnHeader_Name.Width = 300;
			// 
			// tree
			// 
			this.tree.Dock = System.Windows.Forms.DockStyle.Left;
			this.tree.ShowPlusMinus = false;
			this.tree.HotTracking = true;
			this.tree.ImageIndex = -1;
			this.tree.Location = new System.Drawing.Point(0, 0);
			this.tree.Name = "tree";
			this.tree.SelectedImageIndex = -1;
			this.tree.Size = new System.Drawing.Size(290, 300);
			this.tree.TabIndex = 0;
			this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			// 
			// liste
			// 
			this.liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.columnHeader_id,
																					this.columnHeader_betreff,
																					this.columnHeader_sender,
																					this.columnHeader_datum});
			this.liste.Dock = System.Windows.Forms.DockStyle.Right;
			this.liste.Location = new System.Drawing.Point(302, 0);
			this.liste.Name = "liste";
			this.liste.Size = new System.Drawing.Size(490, 566);
			this.liste.TabIndex = 1;
			this.liste.View = System.Windows.Forms.View.Details;
			this.liste.ItemActivate += new System.EventHandler(this.liste_ItemActivate);
			// 
			// Resultat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.tree);
			this.Controls.Add(this.liste);
			this.Name = "Resultat";
			this.Text = "Resultat";
			this.Load += new System.EventHandler(this.Resultat_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Resultat_Load(object sender, System.EventArgs e)
		{
		}

		public void Einlesen(string Suchbegriff, bool txtsuche, bool mailsuche, bool websuche) 
		{

			// Nodes hinzufügen

			tree.Nodes.Add(new TreeNode("Text-Dateien"));
			// The order of these root nodes must match the Nodes[0] to Nodes[3] indices used
			// below.
			tree.Nodes.Add(new TreeNode("Word-Dokumente"));
			tree.Nodes.Add(new TreeNode("Mail"));
			tree.Nodes.Add(new TreeNode("Internet"));

			tree.BeginUpdate();
			int strings;
			int word;
			int mails;
			int web;


			// Textdokumente prüfen
			if (txtsuche) 
			{
				// StringSuchen scans every listed file inside its constructor, so this line blocks
				// until the whole file list has been checked.
				StringSuchen Stringsuche = new StringSuchen(Suchbegriff);
				strings=Stringsuche.groesse_text;
				word=Stringsuche.groesse_word;

				// Textdokumente anzeigen
				for (int i=0;i<strings;i++) 
				{
					// zaehler must be set before each read of abdafuer_text; the Word loop below
					// reuses the same cursor.
					Stringsuche.zaehler=i;
					tree.Nodes[0].Nodes.Add(new TreeNode(Stringsuche.abdafuer_text));
					text.Add(Stringsuche.abdafuer_text);
				} // for-Schleife

				// Word-Documents anzeigen
				for (int i=0;i<word;i++)
				{
					Stringsuche.zaehler=i;
					tree.Nodes[1].Nodes.Add(new TreeNode(Stringsuche.abdafuer_word));
					docs.Add(Stringsuche.abdafuer_word);
				}
			}

			// Mail prüfen
			if(mailsuche)
			{
				MailSuchen Mailsuche = new MailSuchen(Suchbegriff);

				mails=Mailsuche.groesse_mail;

				// MailDokumente anzeigen
				for(int i=0;i<mails;i++)
				{
					Mailsuche.zaehler=i;
					tree.Nodes[2].Nodes.Add(new TreeNode(Mailsuche.abdafuer_mail));
					Betreff.Add(Mailsuche.abdafuer_mail);
					Gesendet.Add(Mailsuche.abdafuer_mail_gesendet);
					Body.Add(Mailsuche.abdafuer_mail_body);
					Absender.Add(Mailsuche.abdafuer_mail_absender);
				}
			} // Webdokumente prüfen
			if(websuche)
			{
				GetGoogle WebSuche = new GetGoogle(Suchbegriff);
				web=WebSuche.groesse_web;

				// WebDokumente anzeigen
				for(int i=0;i<web;i++)
				{
					WebSuche.zaehler=i;
					tree.Nodes[3].Nodes.Add(new TreeNode(WebSuche.abdafuer_web));
					Internet.Add(WebSuche.abdafuer_web);
				}
			}

			tree.EndUpdate();
		}

		private void Txtbox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// Links starting with "fi" are passed to Word and links starting with "ht" to the
			// browser; any other link is ignored.
			if(e.LinkText.Substring(0,2)=="fi")
			{
				System.Diagnostics.Process.Start("Winword.exe",e.LinkText);
			}
			if(e.LinkText.Substring(0,2)=="ht")
			{
				System.Diagnostics.Process.Start("IExplore.exe",e.LinkText);
			}
		}

		private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Only the four root labels match a case; clicking a child node leaves the list
			// unchanged.
			switch(e.Node.Text)
			{
				case "Text-Dateien":
					// Box am unteren Rand löschen	
					this.Controls.Remove(this.Txtbox);

					// Liste löschen
					liste.Items.Clear();
					// The shared ColumnHeader objects are re-added after clearing, so the mail
					// view shows ID, Betreff, Absender and Datum, and the other views show ID and
					// Dateiname.
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_id,
																						this.columnHeader_Name});

					// Neuer Inhalt wird gezeigt:
					nummer=0;
					foreach(string treffer in text)
					{
						// The prefix letter is what liste_ItemActivate switches on; the hit itself
						// goes into SubItems[1].
						System.Windows.Forms.ListViewItem zeile = new ListViewItem("t"+Convert.ToString(nummer));
						zeile.SubItems.Add(treffer);
						liste.Items.Add(zeile);
						nummer++;
					}
					break;
				case "Word-Dokumente":
                    // Box am unteren Rand löschen	
					this.Controls.Remove(this.Txtbox);
					// Liste löschen
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_id,
																						this.columnHeader_Name});

					// Neuer Inhalt wird gezeigt:
					nummer=0;
					foreach(string treffer in docs)
					{
						System.Windows.Forms.ListViewItem zeile = new ListViewItem("w"+Convert.ToString(nummer));
						zeile.SubItems.Add(treffer);
						liste.Items.Add(zeile);
						nummer++;
					}
					break;
				case "Mail":
					// Box am unteren Rand löschen	
					this.Controls.Remove(this.Txtbox);

					// Liste löschen
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_id,
																						this.columnHeader_betreff,
																						this.columnHeader_sender,
																						this.columnHeader_datum});

					// Neuer Inhalt wird gezeigt:
					nummer=0;
					foreach(string treffer in Betreff)
					{
						System.Windows.Forms.ListViewItem zeile = new ListViewItem("m"+Convert.ToString(nummer));
						zeile.SubItems.Add(treffer);
						// Absender and Gesendet are indexed by nummer and rely on having as many
						// entries as Betreff.
						zeile.SubItems.Add(Convert.ToString(Absender[nummer]));
						zeile.SubItems.Add(Convert.ToString(Gesendet[nummer]));
						liste.Items.Add(zeile);
						nummer++;
					}
					break;
				case "Internet":
					// Box am unteren Rand löschen	
					this.Controls.Remove(this.Txtbox);

					// Liste löschen
					liste.Items.Clear();
					liste.Columns.Clear();
					liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_id,
																						this.columnHeader_Name});

					// Neuer Inhalt wird gezeigt:
					nummer=0;
					foreach(string treffer in Internet)
					{
						System.Windows.Forms.ListViewItem zeile = new ListViewItem("i"+Convert.ToString(nummer));
						zeile.SubItems.Add(treffer);
						liste.Items.Add(zeile);
						nummer++;
					}
					break;
			}
		}

		private void liste_ItemActivate(object sender, System.EventArgs e)
		{
			// Only the first character of the id column picks the action; SubItems[1] holds the
			// path or URL.
			switch(liste.FocusedItem.Text.Substring(0,1))
			{
				case "i":
					try 
					{
						System.Diagnostics.Process.Start("IExplore.exe",liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception e2)
					{
						Console.WriteLine (e2);
					}
					break;
				case "t":
					try 
					{
						System.Diagnostics.Process.Start(liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception e2)
					{
						Console.WriteLine (e2);
					}
					break;
				case "w":
					try 
					{
						System.Diagnostics.Process.Start(liste.FocusedItem.SubItems[1].Text);
					}
					catch(Exception e2)
					{
						Console.WriteLine (e2);
					}
					break;
				case "m":
					int i=0;
					// Stripping the prefix letter leaves the index into Body: "m12" becomes "12",
					// is parsed as 12 and shows Body[12].
					string substr = liste.FocusedItem.Text.Remove(0,1);
					i=Convert.ToInt16(substr);
					// Box am unteren Rand auf sichbar stellen
					this.Controls.Remove(this.Txtbox);
					this.Controls.Add(this.Txtbox);
					Txtbox.Clear();
					Txtbox.AppendText(Convert.ToString(Body[i]));
					break;

			}

		}


	}
}
