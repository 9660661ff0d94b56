/* Projekt: Holmes - ein Suchprogramm
 * Datei: rek_Ordnerliste.cs
 * Zweck: Liefert die Collection mit allen Daten zurück, die es geben soll.
 */

using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace Dateisuche
{
	/// <summary>
	/// Scans every logical drive in the constructor, then writes all collected paths to test.xml in
	/// the current directory. StringSuchen reads that same file, so the file name and the
	/// Datei/Dateiname layout must stay in step.
	/// </summary>
	public class rek_Ordnerliste
	{
		private ArrayList Ordnerliste = new ArrayList();
		private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();

		public rek_Ordnerliste()
		{
			string[] strDrives;
			strDrives = System.Environment.GetLogicalDrives();
			foreach(string strDrive in strDrives)
			{
				Sucher(strDrive);
			}
			XMLDateifuellen();
		}


		/* Es wird nach allen .txt und .doc Dateien (sowie rtf) gesucht.
		 * Sub-Ordner werden rekursiv durchlaufen.
		 * Alle Dateien werden in einer ArrayList abgelegt. */
		public void Sucher(string strDirectory)
		{
			DirectoryInfo di = null;
			di = new DirectoryInfo(strDirectory);

			try 
			{
				// The trailing "*" also matches longer extensions, e.g. "a.txtold" or "b.docx".
				// StringSuchen only reads contents for paths ending in txt, doc or rtf.
				FileInfo [] txtDateien = di.GetFiles("*.txt*");
				for(int i=0;i<txtDateien.Length;i++)
				{
					Ordnerliste.Add(txtDateien[i].FullName) ;
				}

				FileInfo [] docDateien = di.GetFiles("*.doc*");

				for(int i=0;i<docDateien.Length;i++)
				{
					Ordnerliste.Add(docDateien[i].FullName) ;
				}

				FileInfo [] rtfDateien = di.GetFiles("*.rtf*");

				for(int i=0;i<rtfDateien.Length;i++)
				{
					Ordnerliste.Add(rtfDateien[i].FullName) ;
				}

				// Subfolders are visited only after all three file patterns have run, so an
				// exception from one of them also skips this folder's subfolders.
				DirectoryInfo[] unterordner = di.GetDirectories() ;
				for(int i=0;i<unterordner.Length;i++)
				{
					// Dieser Ordner und Ordner-Verknüpfungen sollen nicht durchsucht werden.
					if(Convert.ToString(unterordner[i])!="ReinstallBackups" && (unterordner[i].Attributes & FileAttributes.ReparsePoint)==0)
					{
                        Sucher(unterordner[i].FullName) ;
					}
				}

			} // Ausnahmebehandlung
			catch(StackOverflowException e) 
			{
				Console.WriteLine(e);
			}
			catch(UnauthorizedAccessException e) 
			{
				Console.WriteLine(e);
			}
			catch(IOException e)
			{
				Console.WriteLine(e);
			}

		}


		/* Schreibt alle gefunden Dateinamen in eine XML-Datei */
		public void XMLDateifuellen()
		{
			try
			{
				// Overwrites the previous result each run. A null encoding makes the writer use
				// UTF-8.
				XmlTextWriter datei=new XmlTextWriter(Arbeitsverzeichnis+"\\test.xml",null);
				datei.Formatting=Formatting.Indented;
				datei.Indentation=3;
				datei.WriteStartDocument();
				datei.WriteComment("Diese Datei speichert die File-Suchergebnisse.");
				datei.WriteStartElement("data");
				for(int i=0;i<Ordnerliste.Count;i++)
				{
					datei.WriteStartElement("Datei",null);
					datei.WriteElementString("Dateiname",Convert.ToString(Ordnerliste[i]));
					datei.WriteEndElement();
				}
				datei.WriteEndElement();
				datei.Flush();
				datei.Close();
			}
				
			catch(Exception e)
			{
				Console.WriteLine(e);
			}
		}
	}
}
