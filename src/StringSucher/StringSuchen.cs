/* Projekt: Holmes - ein Suchprogramm
 * Datei: StringSuchen.cs
 * Zweck: Sucheklasse für Textdatein, Microsoft Worddatein
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;

namespace StringSucher 
{
	/// <summary>
	/// Scans the file paths in test.xml in the working directory, as written by rek_Ordnerliste,
	/// and sorts hits into a text list and a Word list read through one shared zaehler cursor. A
	/// path whose name matches goes to the text list whatever its extension. Otherwise .txt files
	/// are read line by line, and .doc or .rtf files are opened in a hidden Word instance so that
	/// their text can be matched.
	/// </summary>
	public class StringSuchen 
	{
		private int position=0;
		private ArrayList Fundstellen_Text = new ArrayList();
		private ArrayList Fundstellen_Word = new ArrayList();

		#region Konstruktor
		public StringSuchen(string suchbegriff)
		{
			string Arbeitsverzeichnis;
			Arbeitsverzeichnis = Directory.GetCurrentDirectory();
			XmlTextReader Reader=new XmlTextReader(Arbeitsverzeichnis+"\\test.xml");
			Regex cRx = new Regex(suchbegriff, RegexOptions.IgnoreCase);

			while(Reader.Read())
			{
				XmlNodeType Nodetype =Reader.NodeType;
				// Only text nodes hold paths; the XML comment and the element nodes are skipped.
				if(Nodetype==XmlNodeType.Text)
				{
					// Match prüft den Dateinamen auf den Suchbegriff
					Match namensmatch = cRx.Match(Reader.Value);
					// For example, with the term "bericht" the path C:\bericht.doc matches on its
					// name, so it lands in Fundstellen_Text and is never opened in Word.
					if (namensmatch.Success)
					{
						Fundstellen_Text.Add(Reader.Value);
					} 
					else 
					{
						// Textdokumente prüfen
						if (String.Compare(Reader.Value,Reader.Value.Length-3,"txt",0,3,true)==0)
						{
							try
							{
								StreamReader sr=File.OpenText(Reader.Value);
								string line =null;
								int ergebnis=0;

								// Text zeilenweise abprüfen
								while((line=sr.ReadLine()) !=null)
								{
									Match zeilenmatch = cRx.Match(line);
									if(zeilenmatch.Success) 
									{
										ergebnis++;
									}
								}
								if(ergebnis>0)
								{
									Fundstellen_Text.Add(Reader.Value);
								}
								sr.Close();
							}
							catch(Exception e) 
							{
								Console.WriteLine(e);
							}
						}

						// Word- Dokumente durchlaufen
						if (String.Compare(Reader.Value,Reader.Value.Length-3,"doc",0,3,true)==0 || 
							String.Compare(Reader.Value,Reader.Value.Length-3,"rtf",0,3,true)==0)
						{

							Microsoft.Office.Interop.Word.Application oWord = null;
							object index = Type.Missing;
							try 
							{
								// Word wird gestartet
								oWord = new Microsoft.Office.Interop.Word.Application();
								oWord.Visible = false;

								// Dateinamen werden übergeben
								object filename = Reader.Value;
								object falsch = false;
								object wahr = true;
								// The arguments open the file read-only and keep it off the
								// recent-files list.
								Document doc = oWord.Documents.Open(ref filename, ref falsch, ref wahr, ref falsch, ref index, ref index, ref index, ref index, ref index, ref index, ref index, ref wahr, ref index, ref index, ref falsch);
								doc.ActiveWindow.Selection.WholeStory();
												
								// Dokument wird in einen String kopiert.
								doc.ActiveWindow.Selection.Copy();
								System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
								String rtftext = data.GetData(System.Windows.Forms.DataFormats.Text).ToString();
								Match rtfmatch = cRx.Match(rtftext);

								// Word-Dokumente prüfen
								if (rtfmatch.Success)
								{
									Fundstellen_Word.Add(filename);
								}

								// Replaces the copied document text on the clipboard; false means
								// the new content is not kept after the program exits.
								System.Windows.Forms.Clipboard.SetDataObject("",false);

							}
							catch(Exception e) 
							{
								Console.WriteLine(e);
							}
							finally
							{
								// Word wird auch nach einem Fehler beendet
								if(oWord != null)
								{
									// Each Word document starts and quits its own Word instance,
									// including after a failed open.
									oWord.Application.Quit(ref index, ref index, ref index);
								}
							}
						}
					}
				}	              
			}  // while-Schleife
			Reader.Close();
		}
		#endregion

		#region Properties
		public int zaehler
		{
			get		{return position;}
			set		{position = value;}
		}

		public string abdafuer_text
		{
			get		{ return Convert.ToString(Fundstellen_Text[position]);		}
		}

		public int groesse_text
		{
			get   { return Fundstellen_Text.Count;				  }
		}

		public string abdafuer_word
		{
			get		{ return Convert.ToString(Fundstellen_Word[position]);		}
		}

		public int groesse_word
		{
			get   { return Fundstellen_Word.Count;				  }
		}

		#endregion
	}
}
