/*
 * Prints one page of a force-over-time test report for the test or tests chosen in the owning
 * frmPrincipale form. The page holds a header and colour legend, axes with limit labels, the
 * recorded curves, a PASS/FAIL verdict, measured values, notes and a footer.
 * printGrafico_PrintPage reads the selection from the owner's list views, combo boxes and tree,
 * and builds one of three Jet OLEDB queries against percorsoArchivio. Columns 0 to 5 of the first
 * result row (FdMax1, FdMax2, FsMax, FEnd, Td, Tt) then drive scaling and checks. Helpers such as
 * valMaxFile, stampaGrafico and the stampa* value printers share form fields with it, and
 * graficoCorrente is set to the file index before each per-file call. stampaForzaDinamicaMax
 * prints the dynamic-force column for a single test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.Drawing.Printing;
using dbAutoTrack;
using dbAutoTrack.PDFWriter;

namespace Pinch_1_windows
{
	public partial class frmGrafico : Form
	{
		/// <summary>
		/// PrintPage handler that draws everything at fixed page coordinates on e.Graphics. It
		/// returns early with nothing drawn when the test is still in the Temp area. It also
		/// returns early when the archive cannot be opened, or when the first test's data file is
		/// missing.
		/// </summary>
		private void printGrafico_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Connection String
			OleDbConnection conn = new OleDbConnection();
			OleDbCommand objCmdSelect;
			OleDbDataReader objDataReader;
			string querystring;
			object idPosizione = null;
			int maxFile;
			double graficoMax;
			int iFile;

			string[] nomeFile;
			bool singolaProva = false;
			// Box near the bottom of the page for the two-line footer drawn last; DrawString wraps
			// the footer text inside it.
			RectangleF rectFooter = new RectangleF(75, 1050, 670, 72);
			Graphics g = e.Graphics;
			// Copy of the owner's font family and size, used for all page text except the
			// missing-data message.
			Font font = new Font(((frmPrincipale)Owner).Font.FontFamily, ((frmPrincipale)Owner).Font.Size);
			SolidBrush pennelloNero = new SolidBrush(Color.Black);
			SolidBrush pennelloGrigio = new SolidBrush(Color.Gray);
			SolidBrush pennelloRosso = new SolidBrush(Color.Red);




			// Tests still in the Temp area are not printed; the user is told to move them to the
			// PC first.
			if (dove == "Temp")
			{
				MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
				return;
			}
			// stampo linea grigia orizzontale 
			e.Graphics.DrawLine(Pens.Gray, MXY, 75, 700, 75);
			e.Graphics.DrawString(frasi[192], font, pennelloNero, 580, 105);

			// se ho selezionato prove, ciclo su di esse per stampare la legenda							
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 0)
			{
				// One slot per selected test, filled later from the query rows at indexes chosen
				// by the owner's RigaDellaProva.
				nomeFile = new string[((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count];
				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 0)
				{
					// Header at y=80 takes the parent node text, then, after frasi[194], the
					// selected node text.
					string intestazione = frasi[191] + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text;
					intestazione = intestazione + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
					e.Graphics.DrawString(intestazione, font, pennelloNero, 100, 80);

					// Each selected test gets a legend entry at x=580, stepping 15 down from
					// y=125. It also gets a row label at x=100, stepping 25 down from y=525. Only
					// indexes 0 to 4 have positions in the switch.
					for (int i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
					{
						switch (i)
						{
							case 0:
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 580, 125);
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 100, 525);
								break;
							case 1:
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 580, 140);
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 100, 550);
								break;
							case 2:
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 580, 155);
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 100, 575);
								break;
							case 3:
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 580, 170);
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 100, 600);
								break;
							case 4:
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 580, 185);
								e.Graphics.DrawString(((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text, font, pennelloNero, 100, 625);
								break;
						}

						// Two adjacent lines form a thick colour sample, in the same colori pen
						// later used for that test's curve. Example: i=2 draws at y=162 and 163.
						g.DrawLine(colori[i], 550, 132 + i * 15, 575, 132 + i * 15);
						g.DrawLine(colori[i], 550, 133 + i * 15, 575, 133 + i * 15);
					}
				}
			}
			else
			{
				// Only one name slot is needed here, for either a file picked in lstFile or the
				// archive entry selected in the tree.
				nomeFile = new string[1];

				// se ho selezionato un file, stampo la legenda
				if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					e.Graphics.DrawString(((frmPrincipale)Owner).lstFile.SelectedItems[0].Text, font, pennelloNero, 580, 125);

					// Header for a file from lstFile comes from the owner's cmbTipoChiusura and
					// cmbPosizione combo boxes, drawn at y=60 rather than 80.
					string intestazione = frasi[191] + ((frmPrincipale)Owner).cmbTipoChiusura.Text;
					intestazione = intestazione + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).cmbPosizione.Text;
					e.Graphics.DrawString(intestazione, font, pennelloNero, 100, 60);
				}
				// altrimenti stampo i dati dell'archivio

				else
				{
					// The selected node is one level deeper here: its grandparent text follows the
					// Porta: label, and its parent text follows frasi[194].
					string intestazione = "Porta: " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text;
					intestazione = intestazione + "   -   " + frasi[194] + " " + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text;
					e.Graphics.DrawString(intestazione, font, pennelloNero, 100, 80);
					e.Graphics.DrawString(((frmPrincipale)Owner).treePrincipale.SelectedNode.Text, font, pennelloNero, 580, 125);

				}
				// Thick colour sample for the single legend entry, drawn as two adjacent lines.
				g.DrawLine(colori[0], 550, 132, 575, 132);
				g.DrawLine(colori[0], 550, 133, 575, 133);




			}
			//stampo la tabella con i valori richiamati dal database
			// stringa di connessione
			conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;



			// If opening fails, the error text is shown and the page keeps only the header and
			// legend already drawn.
			try
			{
				conn.Open();
			}
			catch (System.Exception Ex)
			{
				MessageBox.Show(Ex.Message.ToString());
				conn.Dispose();
				return;
			}

			// Several selected tests are fetched with one query that returns a row per test. Rows
			// are matched on installer, customer, TBL_Cancello reference and position text taken
			// from the tree node and its ancestors. Single quotes are doubled so names containing
			// an apostrophe stay inside the SQL literals. singolaProva is set so the notes section
			// runs later.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				singolaProva = true;
				// stamo le tabelle delle prove
				querystring = @"SELECT TBL_Posizioni.FdMax1,		TBL_Posizioni.FdMax2,		TBL_Posizioni.FsMax,		TBL_Posizioni.FEnd,		TBL_Posizioni.Td,		TBL_Posizioni.Tt,		TBL_Prove.NomeFile,		TBL_Installatore.RagioneSociale,		TBL_Cancello.Rapporto,		TBL_Posizioni.Posizione,		TBL_Cancello.Riferimento,		TBL_Prove.Riferimento,		TBL_Prove.Nota,		TBL_Posizioni.IDTipoCancello
		FROM TBL_Cliente,		TBL_Installatore,		TBL_Cancello,		TBL_Posizioni,		TBL_Prove
		WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + @"'
		AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID
		AND TBL_Cancello.IDCliente = TBL_Cliente.ID
		AND TBL_Prove.IDCancello = TBL_Cancello.ID
		AND TBL_Posizioni.ID = TBL_Prove.IDPosizione
		AND ( 0=1 ";
				// The clause opens with ( 0=1 so every selected reference can be appended the same
				// way. With two tests the tail reads ( 0=1 OR RTRIM(...) = 'A' OR RTRIM(...) = 'B'
				// ).
				for (int i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
				{
					querystring = querystring +
										"    OR RTRIM(TBL_Prove.Riferimento) = '" +
										((frmPrincipale)Owner).lstPrincipale.SelectedItems[i].Text.Replace("'", "''") + "'";
				}

				querystring = querystring + " ) ";
			}



			else
			{
				// For a file picked in lstFile, only the position limits are fetched, by the ID
				// bound to cmbPosizione through the ? parameter. dove becomes Pinch-1, so the data
				// file path built later uses that folder.
				if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					// query che restituisce i dati da utilizzare per posizionare i valori
					querystring = @"SELECT TBL_Posizioni.FdMax1,		TBL_Posizioni.FdMax2,		TBL_Posizioni.FsMax,		TBL_Posizioni.FEnd,		TBL_Posizioni.Td,		TBL_Posizioni.Tt,		TBL_Posizioni.IDTipoCancello
		FROM TBL_Posizioni
		WHERE ID = ?";
					idPosizione = ((frmPrincipale)Owner).cmbPosizione.SelectedValue;
					dove = "Pinch-1";
				}




				else
				{
					singolaProva = true;
					// query che restituisce i dati da utilizzare per posizionare i valori

					if (((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
					{
						querystring = @"SELECT TBL_Posizioni.FdMax1,		TBL_Posizioni.FdMax2,		TBL_Posizioni.FsMax,		TBL_Posizioni.FEnd,		TBL_Posizioni.Td,		TBL_Posizioni.Tt,		TBL_Prove.NomeFile,		TBL_Installatore.RagioneSociale,		TBL_Cancello.Rapporto,		TBL_Posizioni.Posizione,		TBL_Cancello.Riferimento,		TBL_Prove.Riferimento,		TBL_Prove.Nota,		TBL_Posizioni.IDTipoCancello
		FROM TBL_Cliente,		TBL_Installatore,		TBL_Cancello,		TBL_Posizioni,		TBL_Prove
		WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Prove.Riferimento) = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + @"'
		AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID
		AND TBL_Cancello.IDCliente = TBL_Cliente.ID
		AND TBL_Prove.IDCancello = TBL_Cancello.ID
		AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
						// The window title shows the reference of the test being printed.
						this.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text;
					}
					else
					{
						querystring = @"SELECT TBL_Posizioni.FdMax1,		TBL_Posizioni.FdMax2,		TBL_Posizioni.FsMax,		TBL_Posizioni.FEnd,		TBL_Posizioni.Td,		TBL_Posizioni.Tt,		TBL_Prove.NomeFile,		TBL_Installatore.RagioneSociale,		TBL_Cancello.Rapporto,		TBL_Posizioni.Posizione,		TBL_Cancello.Riferimento,		TBL_Prove.Riferimento,		TBL_Prove.Nota,		TBL_Posizioni.IDTipoCancello
		FROM TBL_Cliente,		TBL_Installatore,		TBL_Cancello,		TBL_Posizioni,		TBL_Prove
		WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cliente.RagioneSociale) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Cancello.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Posizioni.Posizione) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + @"'
		AND RTRIM(TBL_Prove.Riferimento) = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + @"'
		AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID
		AND TBL_Cancello.IDCliente = TBL_Cliente.ID
		AND TBL_Prove.IDCancello = TBL_Cancello.ID
		AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
						this.Text = ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
					}
				}
			}
			// Only the lstFile query has a parameter; the other two carry their values inline.
			objCmdSelect = new OleDbCommand(querystring, conn);
			if (idPosizione != null)
			{
				objCmdSelect.Parameters.AddWithValue("?", idPosizione);
			}
			objDataReader = objCmdSelect.ExecuteReader();




			// array con nomi dei file: li popolo a zero se dob è stata chiamata dall'elenco prove; altrimenti assegno il file che arriva da lstFIle

			iFile = 0;
			// Each row yields a data file name and a gate type id. The IDTipoCancello index
			// differs because the lstFile query selects only seven columns.
			while (objDataReader.Read())
			{
				if (((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					string fileInLista = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					this.Text = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					// The list text is cut at fixed positions to rebuild the data file name. The
					// format specifiers have no effect on string arguments, so each piece is
					// copied as it is. Example: "0012 05/03/21 14:30" gives
					// 0012_20210305_1430.dat.
					nomeFile[iFile] = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", fileInLista.Substring(0, 4), fileInLista.Substring(11, 2), fileInLista.Substring(8, 2), fileInLista.Substring(5, 2), fileInLista.Substring(14, 2), fileInLista.Substring(17, 2));
					ID_TIPOCANCELLO = objDataReader.GetInt32(6);
				}
				else
				{
					// The owner's RigaDellaProva receives the reader, column 11
					// (TBL_Prove.Riferimento) and the row counter, and picks the slot for this
					// row's NomeFile.
					nomeFile[((frmPrincipale)Owner).RigaDellaProva(objDataReader, 11, iFile)] = (objDataReader.GetValue(6)).ToString();
					ID_TIPOCANCELLO = objDataReader.GetInt32(13);
				}

				iFile++;
			}

			// The loop has consumed every row, so the command runs again and is advanced once.
			// From here on, columns 0 to 5 of the first row supply the limits, which sit at the
			// same indexes in all three queries.
			objDataReader.Close();
			objDataReader = objCmdSelect.ExecuteReader();
			objDataReader.Read();



			// disegno gli assi e la griglia
			g.DrawLine(Pens.Black, 150, 441 , MXY + pcbGrafico.Width - 20, 441);
			// Doubled lines give a two-unit thick x axis at y=441–442 and a y axis at x=164–165,
			// running from y=120 to 456.
			g.DrawLine(Pens.Black, 150, 442 , MXY + pcbGrafico.Width - 20, 442);
			g.DrawLine(Pens.Black, 165, 120, 165, 456);
			g.DrawLine(Pens.Black, 164, 120, 164, 456);
			

			// disegno asse x
			g.DrawLine(Pens.Black, MXY + pcbGrafico.Width - 20, 441 ,MXY + pcbGrafico.Width - 25 , 436);
			// Arrowhead at the right end of the x axis, each stroke doubled like the axis.
			g.DrawLine(Pens.Black, MXY + pcbGrafico.Width - 21, 441 ,MXY + pcbGrafico.Width - 26 , 436);
			g.DrawLine(Pens.Black, MXY + pcbGrafico.Width - 20, 442 ,MXY + pcbGrafico.Width - 25 , 446);
			g.DrawLine(Pens.Black, MXY + pcbGrafico.Width - 21, 442 ,MXY + pcbGrafico.Width - 26 , 446);

			// disegno asse y
			g.DrawLine(Pens.Black, 165, 120, 170, 125);
			// Arrowhead at the top of the y axis, drawn the same doubled way.
			g.DrawLine(Pens.Black, 165, 121, 170, 126);
			g.DrawLine(Pens.Black, 164, 120, 159, 125);
			g.DrawLine(Pens.Black, 164, 121, 159, 126);

			// Only the first file is checked. When it is missing, a red message replaces the graph
			// and the page ends after closing the reader and connection.
			if (!File.Exists(percorsoProve + dove + "\\" + nomeFile[0]))
			{
				g.DrawString("Dati prova non presenti.", ((frmPrincipale)Owner).Font, Brushes.Red, new Point(200, 180));
				objDataReader.Close();
				conn.Close();
				conn.Dispose();
				return;
			}

			// ricavo max del grafico
			maxFile = 0;
			// graficoCorrente is set to the file index before each valMaxFile call, with FsMax
			// (column 2) passed along. The largest result across all files is kept.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				for (iFile = 0; iFile < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; iFile++)
				{
					graficoCorrente = iFile;
					if (maxFile < valMaxFile(nomeFile[iFile], objDataReader.GetInt32(2)))
					{
						maxFile = valMaxFile(nomeFile[iFile], objDataReader.GetInt32(2));
					}
				}
			}
			else
			{
				maxFile = valMaxFile(nomeFile[0], objDataReader.GetInt32(2));
			}

			graficoCorrente = 0;
			// The vertical scale covers the larger of the converted file peak and FdMax1. Example:
			// a peak converting to 900 with FdMax1 400 gives graficoMax 900, while a peak
			// converting to 300 gives 400.
			if (convertToNewton(maxFile) > (objDataReader.GetInt32(0)))
			{
				graficoMax = convertToNewton(maxFile);
			}
			else
			{
				graficoMax = objDataReader.GetInt32(0);
			}

			// stampo scritte degli assi
			e.Graphics.DrawString("F (N)", font, pennelloNero, 120, 115);
			e.Graphics.DrawString("t (s)",font, pennelloNero, MXY + pcbGrafico.Width  - 40 , 451);



			// disegno la griglia
			// stampo delle scritte sull'asse delle y
			e.Graphics.DrawString(" Fd max ", font, pennelloNero, 110, MXY + convertToPixelY(objDataReader.GetInt32(0), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 15);
			e.Graphics.DrawString(objDataReader.GetInt32(0).ToString() + " N", font, pennelloNero, 115, MXY + convertToPixelY(objDataReader.GetInt32(0), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 1);

			e.Graphics.DrawString(" Fd max ", font, pennelloNero, 110, MXY + convertToPixelY(objDataReader.GetInt32(1), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 15);
			e.Graphics.DrawString(objDataReader.GetInt32(1).ToString() + " N", font, pennelloNero, 115, MXY + convertToPixelY(objDataReader.GetInt32(1), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 1);

			e.Graphics.DrawString(" Fs max ", font, pennelloNero, 110, MXY + convertToPixelY(objDataReader.GetInt32(2), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 15);
			e.Graphics.DrawString(objDataReader.GetInt32(2).ToString() + " N", font, pennelloNero, 115, MXY + convertToPixelY(objDataReader.GetInt32(2), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 1);

			// The Fe max name goes 10 units below its level instead of above it.
			e.Graphics.DrawString(" Fe max ", font, pennelloNero, 105, MXY + convertToPixelY(objDataReader.GetInt32(3), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 + 10);
			e.Graphics.DrawString(objDataReader.GetInt32(3).ToString() + " N", font, pennelloNero, 115, MXY + convertToPixelY(objDataReader.GetInt32(3), graficoMax, 300) - ((frmPrincipale)Owner).Font.Size / 2 - 1);

			// stampo delle scritte sull'asse x

			e.Graphics.DrawString(objDataReader.GetFloat(5).ToString(), font, pennelloNero, MXY + convertToPixelX(objDataReader.GetFloat(5), 6, 400) - 4, 456);

			e.Graphics.DrawString(objDataReader.GetFloat(4).ToString(), font, pennelloNero, MXY + convertToPixelX(superoLim[graficoCorrente] + (objDataReader.GetFloat(4) / 3), 6, 400) - 4, 451);
			e.Graphics.DrawString(" Td max ", font, pennelloNero, MXY + convertToPixelX(superoLim[graficoCorrente] + (objDataReader.GetFloat(4) / 3), 6, 400) - 15, 465);

			// Limit lines use the same graficoMax and 300-unit height as the labels above, so
			// labels and lines share one scale.
			stampaLimiti(graficoMax,300, e.Graphics, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));


			// After the loop, iFile equals the number of selected tests, so the verdict block
			// lands below the last test row. Example: with 3 tests, the frasi[188] heading sits at
			// y=610 and PASS or FAIL at y=625.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				for (iFile = 0; iFile < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; iFile++)
				{
					graficoCorrente = iFile;
					// Each curve is drawn with the colori pen used for its legend sample.
					stampaGrafico(nomeFile[iFile], graficoMax, 300, colori[iFile], e.Graphics);
				}
				graficoCorrente = 0;
				e.Graphics.DrawString(frasi[188], font, pennelloNero, 640, 535 + 25 * iFile);
				// proveValideReport judges the first iFile names against the six limits; FAIL is
				// drawn in red.
				if (proveValideReport(nomeFile, iFile, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5)))
				{
					e.Graphics.DrawString("PASS", font, pennelloNero, 640, 525 + 25 * iFile + 25);
				}
				else
				{
					e.Graphics.DrawString("FAIL", font, pennelloRosso, 640, 525 + 25 * iFile + 25);
				}
				

				// The multi-test value printers receive the whole nomeFile array, not a single
				// name.
				stampaForzaDinamicaMaxMedia(e, nomeFile, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaForzaStaticaMedMedia(e, nomeFile, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaForzaFinaleMedia(e, nomeFile, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaTempoDinamicoMedia(e, nomeFile, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
			}
			else
			{
				// Single test: the verdict goes at y=525 under the heading at 500, and the curve
				// is drawn in blue.
				if (proveValideReport(nomeFile, 1, objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5)))
				{
					e.Graphics.DrawString("PASS", font, pennelloNero, 640, 525);
				}
				else
				{
					e.Graphics.DrawString("FAIL", font, pennelloRosso, 640, 525);
				}
	
				e.Graphics.DrawString(frasi[188], font, pennelloNero, 640, 500);
				stampaGrafico(nomeFile[0], graficoMax, 300, Pens.Blue, e.Graphics);
				// stampaForzaStaticaMed runs before stampaForzaDinamicaMax here, the reverse of
				// the multi-test order.
				stampaForzaStaticaMed(e, nomeFile[0], objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaForzaDinamicaMax(e, nomeFile[0], objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaForzaFinale(e, nomeFile[0], objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));
				stampaTempoDinamico(e, nomeFile[0], objDataReader.GetInt32(0), objDataReader.GetInt32(1), objDataReader.GetInt32(2), objDataReader.GetInt32(3), objDataReader.GetFloat(4), objDataReader.GetFloat(5));

			}

			// vado a pescarmi i campi della tabella posizioni

			if (singolaProva)
			{
				// Notes need every row again, so the query runs a third time. singolaProva is set
				// only on the tree-based paths, so a file from lstFile prints no notes.
				objDataReader.Close();
				objDataReader = objCmdSelect.ExecuteReader();

				int y = 650; // 100 + 550
				// The first row supplies the grey info line at y=60 (installer name, Rapporto,
				// Posizione) and the two section headings.
				bool first = true;
				while (objDataReader.Read())
				{
					string nota;
					if (first)
					{
						e.Graphics.DrawString(frasi[193] + objDataReader.GetValue(7).ToString(), font, pennelloGrigio, 100, 60);
						e.Graphics.DrawString(frasi[195] + objDataReader.GetValue(8).ToString(), font, pennelloGrigio, 350, 60);
						string rappRIm = frasi[194] + objDataReader.GetValue(9).ToString();
						e.Graphics.DrawString(rappRIm, font, pennelloGrigio, 600, 60);
						e.Graphics.DrawString(frasi[197], font, pennelloNero, 100, 500);
						e.Graphics.DrawString(frasi[196], font, pennelloNero, 100, 725);
						first = false;
					}
					
					// note: se ce ne sono stampo alla fine della pagina una riga con la provatura
					nota = objDataReader.GetValue(12).ToString();
					// Rows with an empty note print nothing and leave y unchanged.
					if (nota != "")
					{
						e.Graphics.DrawString("- " + objDataReader.GetValue(11).ToString(), font, pennelloNero, 100, MXY + y);
						// Each note is printed under its test reference. Notes wrap at 60
						// characters into at most three lines, and the third line takes the whole
						// remainder, however long. Example: a 130-character note prints characters
						// 0–59, 60–119 and 120–129, and y advances 15+15+40 = 70.
						if (nota.Length < 60)
						{
							e.Graphics.DrawString(nota, font, pennelloGrigio, 100, MXY + y + 15);
						}
						else if (nota.Length < 120)
						{
							e.Graphics.DrawString(nota.Substring(0, 60), font, pennelloGrigio, 100, MXY + y + 15);
							y = y + 15;
							e.Graphics.DrawString(nota.Substring(60), font, pennelloGrigio, 100, MXY + y + 15);

						}
						else
						{
							e.Graphics.DrawString(nota.Substring(0, 60), font, pennelloGrigio, 100, MXY + y + 15);
							y = y + 15;
							e.Graphics.DrawString(nota.Substring(60, 60), font, pennelloGrigio, 100, MXY + y + 15);
							y = y + 15;
							e.Graphics.DrawString(nota.Substring(120), font, pennelloGrigio, 100, MXY + y + 15);

						}
						y = y + 40;
					}


				}
			}
			// Reader and connection are closed here on the normal path; the early returns above
			// close them themselves.
			objDataReader.Close();
			conn.Close();
			conn.Dispose();

			// The footer text depends on whether tipoEN1125 accepts ID_TIPOCANCELLO, which holds
			// the value from the last row read in the file-name loop.
			if (tipoEN1125(ID_TIPOCANCELLO))
			{
				e.Graphics.DrawString(frasi[260] + "\n" + frasi[282], font, pennelloNero, rectFooter);
				

			}
			else
			{
				e.Graphics.DrawString(frasi[248] + "\n" + frasi[259], font, pennelloNero, rectFooter);

			}
 

		}

		/// <summary>
		/// Prints the dynamic-force column at x=250 for one test: heading frasi[177], the Fd [N]
		/// caption, then the ForzaDinamicaMax result for the file and six limits. The result is
		/// drawn in red when the field esitoFd is false, and that field is read before
		/// ForzaDinamicaMax runs on this call.
		/// </summary>
		private void stampaForzaDinamicaMax(PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// stampo Forza Dinamica e forza statica
			SolidBrush nero = new SolidBrush(Color.Black);
			SolidBrush rosso = new SolidBrush(Color.Red);
			Font font = new Font(((frmPrincipale)Owner).Font.FontFamily, ((frmPrincipale)Owner).Font.Size);



			

			e.Graphics.DrawString(frasi[177], font, nero, 250, 485);
			e.Graphics.DrawString("Fd [N]", font, nero, 250, 500);
			if (esitoFd)
			{
				e.Graphics.DrawString(ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", font, nero, 250, 525);
			}
			else
			{
				e.Graphics.DrawString(ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", font, rosso, 250, 525);

			}
		}

	}
}
