/*
 * Builds a one-page A4 PDF report of a force-over-time test chart and opens it once saved. It
 * proposes a file name from the form caption, asks for a target path, and draws a header and
 * legend from what the owner form has selected: several tests in lstPrincipale, one file in
 * lstFile, or a tree node. It then queries the database once to collect test file names, again to
 * read the limit row that scales and labels the chart, and, in report modes, a third time to print
 * the header and notes. Drawing of limits, curves and averages goes through helper methods, with
 * the field graficoCorrente set to each curve's index around those calls and reset to 0
 * afterwards. The fields dove, ID_TIPOCANCELLO and this.Text are also changed along the way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using dbAutoTrack;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using System.IO;
using System.Diagnostics;

namespace Pinch_1_windows
{
	public partial class frmGrafico : System.Windows.Forms.Form
	{

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			String nomeDaSalvare = this.Text;
			String nomeNoAst = nomeDaSalvare;
			// A caption longer than 18 characters is treated as a fixed-layout timestamp, and
			// fixed substrings are reordered into a .dat name. Because the arguments are strings,
			// the format specifiers have no effect and each substring is inserted as is. For
			// example, "1234/05/06/07 08:09" gives "1234_20070605_0809.dat".
			if (nomeDaSalvare.Length > 18) 
			{
				nomeNoAst = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", nomeDaSalvare.Substring(0, 4), nomeDaSalvare.Substring(11, 2), nomeDaSalvare.Substring(8, 2), nomeDaSalvare.Substring(5, 2), nomeDaSalvare.Substring(14, 2), nomeDaSalvare.Substring(17, 2)); 
			}
			else
				if (nomeNoAst == frasi[183]) //"(Nessun Grafico)"
				{
					// Any other caption is used unchanged as the base name.
					nomeNoAst = frasi[125] + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;    // "Posizione  "
				}

			// GetFileNameWithoutExtension removes both the directory part and the last extension,
			// so ".dat" becomes ".pdf". A tree-node name that contains a dot loses the text after
			// that dot.
			String nomeFilePDF = Path.GetFileNameWithoutExtension(nomeNoAst) + ".pdf";
			
			saveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*" ;
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.FileName = nomeFilePDF;
			saveFileDialog1.AddExtension = true;
			if(saveFileDialog1.ShowDialog() == DialogResult.OK) 
			{
					Stream myStream;
				// Opening the stream and closing it at once only confirms the chosen path can be
				// opened. The PDF itself is written later to saveFileDialog1.FileName.
				if((myStream = saveFileDialog1.OpenFile()) != null) 
				{
					myStream.Close();
					nomeFilePDF = saveFileDialog1.FileName;
				}
			}else
			{
				// Cancelling the dialog leaves before any drawing or database work.
				return;
			}
			

			// The document and page exist only in memory until doc.Generate is called near the
			// end, so any early return writes nothing.
			Document doc = new Document();
			doc.Title = Path.GetFileName(nomeFilePDF);
			doc.Author = "OBBEZO SRL, ITALY";
			doc.Creator = "Blue Force software";
			Page page = new Page(dbAutoTrack.PDFWriter.PageSize.A4);
			PDFGraphics graph = page.Graphics;
			System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand cmd;
			System.Data.OleDb.OleDbDataReader dr;
			String strSQLlok;
			double secondo;
			int valoreFmax;
			int i;
			String[] nomiFileCorrenti;
			Boolean stamparedati = false;
			object idPosizione = null;
			dbAutoTrack.PDFWriter.PDFFont fsubtitle = new PDFFont(dbAutoTrack.PDFWriter.StandardFonts.Helvetica, FontStyle.Regular);
			// Five colours, indexed by a test's position among the selected items. The legend
			// switch below likewise places text only for positions 0 to 4.
			dbAutoTrack.PDFWriter.Graphics.PDFColor[] colori = new dbAutoTrack.PDFWriter.Graphics.PDFColor[5] {
																			dbAutoTrack.PDFWriter.Graphics.PDFColor.Blue, 
																			dbAutoTrack.PDFWriter.Graphics.PDFColor.Maroon, 
																			dbAutoTrack.PDFWriter.Graphics.PDFColor.Green, 
																			dbAutoTrack.PDFWriter.Graphics.PDFColor.Coral, 
																			dbAutoTrack.PDFWriter.Graphics.PDFColor.Cyan}; // le altre:Chocolate  DarkCyan  DarkGoldenRod  DarkOrange Olive

			if ( dove == "Temp")
			{
				MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
				return;
			}

			// ratio converts the on-screen chart coordinates into PDF page units. For example, the
			// header rule's end at 750 becomes 543.75.
			float ratio = (float)0.725;    // altrimenti sarebbe 1.5 perche' A4 800x1200
			// n starts as the header margin (50) and is reassigned to the chart origin further
			// down. p is the legend row step.
			int n = 50;
			int p = 10;   // distanza tra le righe
			graph.DrawLine((float)n, (float)n, (float)(ratio*750), (float)n, 1, LineStyle.Solid, PDFColor.Gray);
			graph.DrawString( ratio*(float)580, n + 2*p , frasi[192], PDFColor.Black, fsubtitle, 8 ); 
			// Header and legend have three layouts: tests selected in lstPrincipale, else a file
			// selected in lstFile, else the selected tree node itself.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 0)
			{
				nomiFileCorrenti = new string[((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count];
				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 0)
				{
					// Uses the parent of the selected tree node, so the node must not be a root.
					String strStampa = frasi[191] + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text;   // "Done by ");         // CLIENTE
					strStampa = strStampa + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;  // "Position "
					graph.DrawString( (float)n, n+p, strStampa, PDFColor.Black, fsubtitle, 8 ); 
					
					// Each selected test gets a legend line in the right column at y = 82 + 10k,
					// and a copy under the chart at y = 72.5 + 0.725*(425 + 25k). For k = 1 that
					// copy lands at 398.75.
					for(int k = 0; k < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;k++)
					{
						switch (k)
						{
							case 0:
								graph.DrawString( ratio*(float)580, n + 3*p + 2  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								graph.DrawString( (float)n, ratio*100+ratio*425  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								break;
							case 1:
								graph.DrawString( ratio*(float)580, n + 4*p + 2  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								graph.DrawString( (float)n, ratio*100+ratio*450, ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								break;
							case 2:
								graph.DrawString( ratio*(float)580, n + 5*p + 2  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								graph.DrawString( (float)n, ratio*100+ratio*475, ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								break;
							case 3:
								graph.DrawString( ratio*(float)580, n + 6*p + 2  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								graph.DrawString( (float)n, ratio*100+ratio*500, ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								break;
							case 4:
								graph.DrawString( ratio*(float)580, n + 7*p + 2  , ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								graph.DrawString( (float)n, ratio*100+ratio*525, ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text, PDFColor.Black, fsubtitle, 8 ); 
								break;

						}
						
						// A coloured swatch from x 398.75 to 416.875, level with legend row k,
						// matching the colour its curve is drawn in later.
						graph.DrawLine( ratio*550, n + 3*p + k*p, ratio*575, n + 3*p + k*p , 1, LineStyle.Solid, colori[k]); 
					}
				}
			}
			else
			{
				// These modes collect exactly one file name, so one slot is enough.
				nomiFileCorrenti = new string[1];
				if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					graph.DrawString( ratio*(float)580, n + 3*p + 2  , ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text, PDFColor.Black, fsubtitle, 8 ); 
					String strStampa = frasi[191] + ((frmPrincipale)Owner).cmbTipoChiusura.Text;         //frasi[191] = "Done by ";
					strStampa = strStampa + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).cmbPosizione.Text;  // frasi[194] = "Position ";
					graph.DrawString( (float)n, n+p, strStampa, PDFColor.Black, fsubtitle, 8 ); 

					graph.DrawString( (float)n, ratio*100+ratio*425, ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text, PDFColor.Black, fsubtitle, 8 ); 
					// The cast applies to ratio alone, so the x position is 72.5.
					graph.DrawString( (float)ratio*100, ratio*100+ratio*400, frasi[197], PDFColor.Black, fsubtitle, 8 );    // frasi[197] = "Details";
				}
				else
				{
					// Reads the selected node's grandparent and parent, so the node must be at
					// least two levels below a root.
					String strStampa = "Porta: " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text;
					strStampa = strStampa + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text;  // "Position "
					graph.DrawString( (float)n, n+p, strStampa, PDFColor.Black, fsubtitle, 8 ); 

					graph.DrawString( ratio*(float)580, n + 3*p + 2  , ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text, PDFColor.Black, fsubtitle, 8 ); 
					graph.DrawString( (float)n, ratio*100+ratio*425, ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text, PDFColor.Black, fsubtitle, 8 ); 
				}
				// Single swatch at legend row 0, in the first colour.
				graph.DrawLine( ratio*550, n + 3*p, ratio*575, n + 3*p , 1, LineStyle.Solid,colori[0]); 
			}

			// percorsoArchivio is appended as the database file path.
			cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;

			try
			{
				// An open failure is reported, and the method returns.
				cn.Open();
			}
				catch (Exception eccezione)
			{
				MessageBox.Show(eccezione.Message.ToString());
				return;
			}


			// Query choice: more than one selected test joins all tables and ORs over each
			// selected reference. An lstFile selection reads one position row by ID. Otherwise a
			// single-test report join is used.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)  // History - Piu' Prove - Report
			{
				stamparedati = true;
				// Column order matters for the ordinal reads below: 0–3 are force limits, 4–5
				// times, 6 file name, 7–12 header and note fields, 13 IDTipoCancello. Each tree
				// text has quotes doubled so it can sit inside a SQL literal, and the node must
				// have three ancestors.
				strSQLlok = " SELECT TBL_Posizioni.FdMax1, " +
							"        TBL_Posizioni.FdMax2, " +
							"        TBL_Posizioni.FsMax, " +
							"        TBL_Posizioni.FEnd, " +
							"        TBL_Posizioni.Td, " +
							"        TBL_Posizioni.Tt, " +
							"        TBL_Prove.NomeFile, " +
							"        TBL_Installatore.RagioneSociale, " +
							"        TBL_Cancello.Rapporto, " +
							"        TBL_Posizioni.Posizione, " +
							"        TBL_Cancello.Riferimento, " +
							"        TBL_Prove.Riferimento, " +
							"        TBL_Prove.Nota, TBL_Posizioni.IDTipoCancello   " +
							"   FROM TBL_Cliente, " +
							"        TBL_Installatore, " +
							"        TBL_Cancello, " +
							"        TBL_Posizioni, " +
							"        TBL_Prove  " +
							"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CLIENTE
							"   AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CANCELLO
							"   AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'  " +          //POSIZIONE
							"   AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'  " +
							"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
							"   AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
							"   AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
							"   AND TBL_Posizioni.ID = TBL_Prove.IDPosizione " +
							"   AND ( 0=1 ";
							// The clause opens with 0=1, so every selected reference can be
							// appended uniformly as an OR term. Two selections give "( 0=1 OR
							// ...='A' OR ...='B' )".
							for(int k = 0; k < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;k++)
							{
								strSQLlok = strSQLlok + "    OR RTRIM(TBL_Prove.Riferimento) = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[k].Text.Replace("'", "''") + "'";
							}
							strSQLlok = strSQLlok + " ) ";
			}
			else if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0) // Details
			{
				// This query has only seven columns, so IDTipoCancello sits at ordinal 6 here and
				// not 13. The OleDb provider binds ? parameters by position, so the name given
				// when adding it is not used to match.
				strSQLlok = " SELECT TBL_Posizioni.FdMax1, " +
							"        TBL_Posizioni.FdMax2, " +
							"        TBL_Posizioni.FsMax, " +
							"        TBL_Posizioni.FEnd, " +
							"        TBL_Posizioni.Td, " +
							"        TBL_Posizioni.Tt, " +
							"        TBL_Posizioni.IDTipoCancello    " +
							"   FROM TBL_Posizioni " + 
							"  WHERE ID = ? ";
				idPosizione = ((frmPrincipale)Owner).cmbPosizione.SelectedValue;
				// Overwrites the shared field dove, which selects the folder the test file is
				// looked up in below. The new value stays after this method returns.
				dove = "Pinch-1" ;
			}
			else			// Report 
			{
				stamparedati = true;
				// If the selected node has no great-great-grandparent, the node is a position and
				// the test comes from lstPrincipale's first selection. Otherwise the node is the
				// test itself, and every tree column is read one level higher.
				if (((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
				{
					strSQLlok = " SELECT TBL_Posizioni.FdMax1, " +
						"        TBL_Posizioni.FdMax2, " +
						"        TBL_Posizioni.FsMax, " +
						"        TBL_Posizioni.FEnd, " +
						"        TBL_Posizioni.Td, " +
						"        TBL_Posizioni.Tt, " +
						"        TBL_Prove.NomeFile, " +
						"        TBL_Installatore.RagioneSociale, " +
						"        TBL_Cancello.Rapporto, " +
						"        TBL_Posizioni.Posizione, " +
						"        TBL_Cancello.Riferimento, " +
						"        TBL_Prove.Riferimento, " +
						"        TBL_Prove.Nota, " +
						"        TBL_Posizioni.IDTipoCancello    " +
						"   FROM TBL_Cliente, " +
						"        TBL_Installatore, " +
						"        TBL_Cancello, " +
						"        TBL_Posizioni, " +
						"        TBL_Prove  " +
						"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CLIENTE
						"   AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CANCELLO
						"   AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'  " +          //POSIZIONE
						"   AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'  " +
						"   AND RTRIM(TBL_Prove.Riferimento) = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "'  " +
						"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
						"   AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
						"   AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
						"   AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
					this.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text;
				}
				else
				{
					strSQLlok = " SELECT TBL_Posizioni.FdMax1, " +
						"        TBL_Posizioni.FdMax2, " +
						"        TBL_Posizioni.FsMax, " +
						"        TBL_Posizioni.FEnd, " +
						"        TBL_Posizioni.Td, " +
						"        TBL_Posizioni.Tt, " +
						"        TBL_Prove.NomeFile, " +
						"        TBL_Installatore.RagioneSociale, " +
						"        TBL_Cancello.Rapporto, " +
						"        TBL_Posizioni.Posizione, " +
						"        TBL_Cancello.Riferimento, " +
						"        TBL_Prove.Riferimento, " +
						"        TBL_Prove.Nota, " +
						"        TBL_Posizioni.IDTipoCancello    " +
						"   FROM TBL_Cliente, " +
						"        TBL_Installatore, " +
						"        TBL_Cancello, " +
						"        TBL_Posizioni, " +
						"        TBL_Prove  " +
						"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CLIENTE
						"   AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'  " +  //CANCELLO
						"   AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'  " +          //POSIZIONE
						"   AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'  " +
						"   AND RTRIM(TBL_Prove.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'  " +
						"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
						"   AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
						"   AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
						"   AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";

					this.Text = ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
				}
			}

			// The same command is executed up to three times: to collect file names, to read the
			// limit row, and to list notes.
			cmd = new System.Data.OleDb.OleDbCommand(strSQLlok, cn);
			if (idPosizione != null)
			{
				cmd.Parameters.AddWithValue("@ID", idPosizione);
			}
			dr = cmd.ExecuteReader();
		
			i = 0;
			while (dr.Read())
			{
				if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					String data = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					this.Text = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					// Same fixed-offset conversion as for the caption, so the lstFile text needs
					// at least 19 characters. The array has one slot, filled while i is 0.
					nomiFileCorrenti[i] = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", data.Substring(0, 4), data.Substring(11, 2), data.Substring(8, 2), data.Substring(5, 2), data.Substring(14, 2), data.Substring(17, 2));

					ID_TIPOCANCELLO = dr.GetInt32(6);
				}
				else
				{
					// The slot is chosen by RigaDellaProva from the reader, column 11 (test
					// reference) and the row counter. The value stored is column 6, the file name.
					nomiFileCorrenti[((frmPrincipale)Owner).RigaDellaProva(dr, 11, i)] = dr.GetValue(6).ToString();

					// ID_TIPOCANCELLO ends up holding the value from the last row read.
					ID_TIPOCANCELLO = dr.GetInt32(13);
				}
				i++;
			}
			dr.Close();



				// The reader is re-executed to get back to the first row. Its limit columns 0–5
				// scale and label the whole chart; the result of Read is not checked.
				dr = cmd.ExecuteReader();
			dr.Read();
			// n becomes the chart origin offset: 0.725*100 = 72.5, truncated to 72.
			n = (int)(ratio*100);
			// The X axis sits at y = 72 + 0.725*341 = 319.225 and runs to the picture box width
			// minus 20, scaled. The chart geometry reuses pcbGrafico's on-screen size.
			graph.DrawLine(n + ratio*50, n + ratio*341, n + ratio*pcbGrafico.Width-ratio*20, n + ratio*341, 1, LineStyle.Solid, PDFColor.Black); 
			graph.DrawLine(n + ratio*65, n + ratio*0, n + ratio*65, n + ratio*356, 1, LineStyle.Solid, PDFColor.Black); 
			
			// Two short diagonals form the arrowhead at the X axis end. The pair at 325–326 does
			// the same at the top of the Y axis.
			graph.DrawLine(n + ratio*pcbGrafico.Width-ratio*20, n + ratio*341, n + ratio*pcbGrafico.Width-ratio*25, n + ratio*336, 1, LineStyle.Solid, PDFColor.Black); 
			graph.DrawLine(n + ratio*pcbGrafico.Width-ratio*20, n + ratio*342, n + ratio*pcbGrafico.Width-ratio*25, n + ratio*346, 1, LineStyle.Solid, PDFColor.Black); 

			graph.DrawLine(n + ratio*65, n + ratio*0, n + ratio*70, n + ratio*5, 1, LineStyle.Solid, PDFColor.Black); 
			graph.DrawLine(n + ratio*64, n + ratio*0, n + ratio*59, n + ratio*5, 1, LineStyle.Solid, PDFColor.Black); 

			// Only the first test's file is checked. It is looked up under percorsoProve + dove.
			// When the file is missing, the reader and connection are closed and the method
			// returns without generating the PDF.
			if (!File.Exists(percorsoProve + dove + "\\" + nomiFileCorrenti[0]))
			{
				graph.DrawString( ratio*200, ratio*180, "Dati prova non presenti."  , PDFColor.Red, fsubtitle, 10 ); 
				dr.Close();
				cn.Close();
				cn.Dispose();
				return;

			}
			valoreFmax = 0;

            if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				// Finds the largest valMaxFile result over all selected tests. Each call gets the
				// file name and the Fs max column, with graficoCorrente set to that test's index
				// first.
				for(int filaperleggere = 0; filaperleggere < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; filaperleggere++)
				{
				
					graficoCorrente = filaperleggere;
					if (valoreFmax < valMaxFile(nomiFileCorrenti[filaperleggere], dr.GetInt32(2)))
					{
						valoreFmax = valMaxFile(nomiFileCorrenti[filaperleggere], dr.GetInt32(2));
					}
					
				}
			}
			else
			{
				valoreFmax = valMaxFile(nomiFileCorrenti[0], dr.GetInt32(2));
			}

			graficoCorrente = 0;
			
			// The top of the force scale, secondo, is the larger of the converted file maximum and
			// Fd max 1. For example, 900 converted against an Fd max 1 of 1400 gives 1400.
			if (convertToNewton(valoreFmax) > dr.GetInt32(0))	// scalo sulla Fmax massima dei file
			{
				secondo = convertToNewton(valoreFmax);
			}
			else						// altrimenti scalo sulla Fdmax 1
			{
				secondo = dr.GetInt32(0);
			}


			graph.DrawString( n + ratio*20, n + ratio*5, "F (N)", PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*pcbGrafico.Width-ratio*40, n + ratio*351, "t (s)", PDFColor.Black, fsubtitle, 8 ); 
			
			// Each limit gets a name and a value label at the height convertToPixelY gives for a
			// full scale of secondo over 300 units, the same height passed to the limit and curve
			// helpers. The name sits 15 scaled units above the value.
			graph.DrawString( n + ratio*10, n + ratio*convertToPixelY(dr.GetInt32(0),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*15, " Fd max " , PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*15, n + ratio*convertToPixelY(dr.GetInt32(0),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*1, dr.GetInt32(0).ToString() + " N", PDFColor.Black, fsubtitle, 8 ); 
			
			graph.DrawString( n + ratio*10, n + ratio*convertToPixelY(dr.GetInt32(1),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*15, " Fd max " , PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*15, n + ratio*convertToPixelY(dr.GetInt32(1),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*1, dr.GetInt32(1).ToString() + " N", PDFColor.Black, fsubtitle, 8 ); 
			
			graph.DrawString( n + ratio*10, n + ratio*convertToPixelY(dr.GetInt32(2),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*15, " Fs max " , PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*15, n + ratio*convertToPixelY(dr.GetInt32(2),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*1, dr.GetInt32(2).ToString() + " N", PDFColor.Black, fsubtitle, 8 ); 
			
			// The Fe label is placed below its value line instead of above it.
			graph.DrawString( n + ratio*5, n + ratio*convertToPixelY(dr.GetInt32(3),secondo,300) - ((frmPrincipale)Owner).Font.Size/2+ratio*10, " Fe max " , PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*15, n + ratio*convertToPixelY(dr.GetInt32(3),secondo,300) - ((frmPrincipale)Owner).Font.Size/2-ratio*1, dr.GetInt32(3).ToString() + " N", PDFColor.Black, fsubtitle, 8 ); 
			
			
			// Time positions come from convertToPixelX with the fixed arguments 6 and 400. Tt
			// (column 5) is placed at its own value. Td (column 4) is placed at superoLim for test
			// 0 plus a third of Td, because graficoCorrente is 0 here.
			graph.DrawString( n + ratio*convertToPixelX(dr.GetFloat(5),6,400) - ratio*4, n + ratio*356, dr.GetFloat(5).ToString(), PDFColor.Black, fsubtitle, 8 ); 
			graph.DrawString( n + ratio*convertToPixelX(superoLim[graficoCorrente] + dr.GetFloat(4)/3,6,400) - ratio*4, n + ratio*351, dr.GetFloat(4).ToString(), PDFColor.Black, fsubtitle, 8 ); 
			
			graph.DrawString( n + ratio*convertToPixelX(superoLim[graficoCorrente] + dr.GetFloat(4)/3,6,400) - ratio*15, n + ratio*365, " Td max " , PDFColor.Black, fsubtitle, 8 ); 
			
			
			
			///////////////////////////////////// STAMPA LIMITI //////////////////////////////
			PDFstampaLimiti(secondo, 300, graph, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
			
			
			///////////////////////////////////// STAMPA GRAFICI //////////////////////////////
            if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				// The loop counter is declared outside the loop because, after it ends, it equals
				// the number of tests. That count places the verdict below the legend: for 2
				// tests, y = 72 + 315.375 + 36.25 = 423.625.
				int filaperleggere;
				for(filaperleggere = 0; filaperleggere < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; filaperleggere++)
				{
					graficoCorrente = filaperleggere;
					PDFstampaGrafico(nomiFileCorrenti[filaperleggere], secondo, 300, colori[filaperleggere], graph);
				}
				graficoCorrente = 0;

				graph.DrawString( n + ratio*540, n + ratio*435 + ratio*25*filaperleggere, frasi[188], PDFColor.Black, fsubtitle, 8 ); 
				// proveValideReport receives all file names, the test count and the six limits,
				// and its result selects PASS in black or FAIL in red.
				if (proveValideReport(nomiFileCorrenti, filaperleggere, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)))
				{
					graph.DrawString( n + ratio*540, n + ratio*450 + ratio*25*filaperleggere, "PASS", PDFColor.Black, fsubtitle, 10 ); 
				}
				else
				{
					graph.DrawString( n + ratio*540, n + ratio*450 + ratio*25*filaperleggere, "FAIL", PDFColor.Red, fsubtitle, 10 ); 
				}
			

				// The four averaged summaries for the multi-test report, each given every file
				// name and the same limits.
				PDFstampaForzaDinamicaMaxMedia(graph, nomiFileCorrenti, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				PDFstampaForzaStaticaMedMedia(graph, nomiFileCorrenti, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				PDFstampaForzaFinaleMedia(graph, nomiFileCorrenti, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				PDFstampaTempoDinamicoMedia(graph, nomiFileCorrenti, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
			}
			else
			{
				// The single-test path passes 1 as the count and draws its one curve in blue.
				if (proveValideReport(nomiFileCorrenti, 1, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)))
				{
					graph.DrawString( n + ratio*540, n + ratio*425, "PASS", PDFColor.Black, fsubtitle, 10 ); 
				}
				else
				{
					graph.DrawString( n + ratio*540, n + ratio*425, "FAIL", PDFColor.Red, fsubtitle, 10 ); 
				}
				graph.DrawString( n + ratio*540, n + ratio*400, frasi[188], PDFColor.Black, fsubtitle, 8 ); 
			

				PDFstampaGrafico(nomiFileCorrenti[0], secondo, 300, PDFColor.Blue, graph);
				PDFstampaForzaStaticaMed(graph, nomiFileCorrenti[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				
				PDFstampaForzaDinamicaMax(graph, nomiFileCorrenti[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				PDFstampaForzaFinale(graph, nomiFileCorrenti[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
				PDFstampaTempoDinamico(graph, nomiFileCorrenti[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
			}

			// The Details mode leaves stamparedati false, so it prints no header names or notes.
			if (stamparedati) // Report
			{
				dr.Close();
				dr = cmd.ExecuteReader();
				// Notes start at 650 screen units, that is 471.25 on the page, and offset grows
				// for each printed note.
				float offset = (float)650 * ratio;
				Boolean unavolta = true;
				while (dr.Read())
				{
					// The header fields are taken from the first row only.
					if (unavolta)
					{
						graph.DrawString( 50, n - ratio*40, frasi[193] + dr.GetValue(7).ToString(), PDFColor.Gray, fsubtitle, 8 );         // CLIENTE
						graph.DrawString( n + ratio*250, n - ratio*40, frasi[195] + dr.GetValue(8).ToString(), PDFColor.Gray, fsubtitle, 8 );// CANCELLO

						String strLimite = frasi[194] + dr.GetValue(9).ToString(); // POSIZIONE
						graph.DrawString( n + ratio*500, n - ratio*40, strLimite, PDFColor.Gray, fsubtitle, 8 );



						graph.DrawString( 50, n + ratio*400, frasi[197], PDFColor.Black, fsubtitle, 8 );     // frasi[197] = "Details";
						graph.DrawString( 50, n + ratio*625, frasi[196], PDFColor.Black, fsubtitle, 8 );         //  frasi[196] = "Note";
						unavolta = false;
					}
									
					String s = dr.GetValue(12).ToString();
					// Tests with an empty note are skipped entirely, including their reference
					// line.
					if (s != "")
					{
						graph.DrawString( 50, n + offset, "- " + dr.GetValue(11).ToString(), PDFColor.Black, fsubtitle, 8 );   
						// Notes are cut at fixed 60-character boundaries into at most three lines,
						// and the third line holds all the rest. A 130-character note prints as
						// 60, 60 and 10 characters, each extra line moving offset down 15 scaled
						// units.
						if (s.Length < 60)
						{
							graph.DrawString( 50, n + offset + ratio*15, s, PDFColor.Gray, fsubtitle, 8 );         // Note
						}
						else
						{
							if (s.Length < 120)
							{
								graph.DrawString( 50, n + offset + ratio*15, s.Substring(0,60), PDFColor.Gray, fsubtitle, 8 );         // Note
								offset = offset + ratio*15;
								graph.DrawString( 50, n + offset + ratio*15, s.Substring(60), PDFColor.Gray, fsubtitle, 8 );         // Note
							}
							else
							{
								graph.DrawString( 50, n + offset + ratio*15, s.Substring(0,60), PDFColor.Gray, fsubtitle, 8 );         // Note
								offset = offset + ratio*15;
								graph.DrawString( 50, n + offset + ratio*15, s.Substring(60,60), PDFColor.Gray, fsubtitle, 8 );         // Note
								offset = offset + ratio*15;
								graph.DrawString( 50, n + offset + ratio*15, s.Substring(120), PDFColor.Gray, fsubtitle, 8 );         // Note
							}
							
							
						}
						// After each note block, a gap of 40 scaled units (29) is added.
						offset = offset + ratio*40;
					}
				}
			}

			dr.Close();
			cn.Close();
			cn.Dispose();

			// The footer rule sits at 0.725*1048 = 759.8.
			graph.DrawLine( 50, ratio*1048, ratio*750, ratio*1048, 1, LineStyle.Solid, PDFColor.Gray); 


			// The footer phrases are chosen by tipoEN1125 from ID_TIPOCANCELLO, the value left by
			// the last row of the first query pass.
			if(tipoEN1125(ID_TIPOCANCELLO))
			{
				// EN 1125 limit
				graph.DrawTextBox(50, ratio*1050, ratio*700, ratio*72, frasi[260] + "\n" + frasi[282], new TextStyle(fsubtitle, 8, PDFColor.Black));
			}
			else
			{
				graph.DrawTextBox(50, ratio*1050, ratio*700, ratio*72, frasi[248] + "\n" + frasi[259], new TextStyle(fsubtitle, 8, PDFColor.Black));
			}

			// The page is added only after all drawing is finished.
			doc.Pages.Add(page);

			// FileMode.Create overwrites the file touched by the save dialog. The finally block
			// closes the stream even if Generate throws, but the exception still propagates.
			FileStream fs = new FileStream(nomeFilePDF, FileMode.Create, FileAccess.Write);
			try
			{
				doc.Generate(fs);
			}
			finally
			{
				fs.Flush();
				fs.Close();
			}
			try 
			{
				// Passing a file path to Process.Start opens it with the shell's associated
				// program. Any failure is reported in a message box instead of being thrown.
				System.Diagnostics.Process.Start(nomeFilePDF);
			} 
			catch(Exception Ex)
			{
				Ex.ToString(); // serve solo releasa
				MessageBox.Show("File or PDF reader not found", "PDF error");
			}
		}
	}
}
