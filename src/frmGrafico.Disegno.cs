/*
 * Paints a force-versus-time chart for gate tests and handles the form's deactivation and print
 * menu. The paint handler reads the force and time limits of a position from an Access database
 * through OleDb and draws the axes and limit labels. It then asks helper methods to draw the limit
 * lines and the curves stored in data files, and to write the measured values and a PASS/FAIL
 * verdict. In "Temp" mode it charts one fixed file, picked through formPocket. Otherwise the owner
 * form's list, file and tree selections choose the query and the files. The dove field picks the
 * data folder and is read again on deactivation, and graficoCorrente tells the helpers which curve
 * is current.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;

namespace Pinch_1_windows
{
	/// <summary>
	/// Summary description for frmGrafico.
	/// </summary>
	public partial class frmGrafico : System.Windows.Forms.Form
	{
        /// <summary>
        /// Every query below starts with FdMax1, FdMax2, FsMax, FEnd, Td and Tt in that order, so
        /// the reader indexes 0–5 used throughout are those limits: 0–3 are read as Int32 forces
        /// and 4–5 as float times.
        /// </summary>
        private void pcbGrafico_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Connection failures are shown in a message, and painting stops there.
			OleDbConnection myConnection = new OleDbConnection();
			OleDbCommand	myCommand;
			OleDbDataReader	myDataReader;
			string 	mySelectQuery;
			// OleDb binds "?" placeholders by position, not by name, so values must be added here
			// in the same order as the placeholders appear in the query text.
			ArrayList parametri = new ArrayList();
			int maxV;
			int count;
			// This five-slot array is replaced in every path before it is used: by a one-slot
			// array in Temp mode and the single-file path, or by one slot per selected item.
			string[] nomiFile = new string[5];

			Graphics myGraphics = e.Graphics;
			// Every cast of Owner to frmPrincipale requires the form to be owned by that form; the
			// chart fonts copy the owner's font family and size.
			Font fontGrassetto = new Font(((frmPrincipale)Owner).Font.FontFamily,((frmPrincipale)Owner).Font.Size,FontStyle.Bold);
			Font fontNormale = new Font(((frmPrincipale)Owner).Font.FontFamily,((frmPrincipale)Owner).Font.Size);
            SolidBrush pennelloNero = new SolidBrush(Color.Black);
            SolidBrush pennelloRosso = new SolidBrush(Color.Red);

             Image imm;

            // In Temp mode the chart shows only the fixed file grafico.dat, checked against the
            // limits of the position selected in the owner's combo box; a null selection is sent
            // as DBNull.
            if (dove == "Temp")
            {
                nomiFile = new string[1];
                /* Settaggio dei parametri di connessione a db access */
					myConnection.ConnectionString	= "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+percorsoArchivio;
			
					/* Connessione al db access */
					try
					{
						myConnection.Open();
					}
					catch(Exception errore)
					{
						MessageBox.Show(errore.Message.ToString());
						return;
					}
					mySelectQuery = " SELECT TBL_Posizioni.FdMax1, "+
                        "        TBL_Posizioni.FdMax2, "+
						"        TBL_Posizioni.FsMax, "+
						"        TBL_Posizioni.FEnd, "+
						"        TBL_Posizioni.Td, "+
						"        TBL_Posizioni.Tt "+
						"   FROM TBL_Posizioni "+
						"  WHERE ID = ?";
					nomiFile[0]="grafico.dat";
                    // The window title comes from the first selected item of formPocket.listProve,
                    // so an item must be selected there.
                    this.Text=formPocket.listProve.SelectedItems[0].Text;
				
					myCommand		= new OleDbCommand(mySelectQuery, myConnection);
					myCommand.Parameters.AddWithValue("?", ((frmPrincipale)Owner).cmbPosizione.SelectedValue ?? DBNull.Value);
					myDataReader	= myCommand.ExecuteReader();
					// The result of Read is not checked, so the Get calls below assume the query
					// returned a row.
					myDataReader.Read();

                    // Axes are two pixels thick: horizontal at y 341–342 from x 50 to the box
                    // width minus 20, vertical at x 64–65 from y 20 to 356, each closed by a
                    // 5-pixel arrowhead at its far end.
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 50,341,pcbGrafico.Width-20,341);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 50,342,pcbGrafico.Width-20,342);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 65,20,65,356);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 64,20,64,356);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20,341,pcbGrafico.Width-20-5,336);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20-1,341,pcbGrafico.Width-20-6,336);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20,342,pcbGrafico.Width-20-5,346);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20-1,342,pcbGrafico.Width-20-6,346);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 65,20,65+5,25);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 65,21,65+5,26);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 64,20,64-5,25);
                    myGraphics.DrawLine(System.Drawing.Pens.Black, 64,21,64-5,26);

				
					// The data path is percorsoProve + dove + "\" + file name, so in this branch
					// the file is looked for in the "Temp" folder.
					if(!File.Exists(percorsoProve+dove+"\\"+nomiFile[0]))
					{
                        myGraphics.DrawString("Dati prova non presenti.",((frmPrincipale)Owner).Font,Brushes.Red, new Point (200,180));
						myDataReader.Close();
						myConnection.Close();
						myConnection.Dispose();
						return;
					}

					else 
					{
						maxV = 0;
						// The vertical scale top is the larger of the file's converted peak and
						// FdMax1. For example, a peak converting to 1200 against FdMax1 = 1400
						// gives max = 1400, so the highest limit line stays inside the 300-pixel
						// plot.
						maxV = valMaxFile(nomiFile[0],myDataReader.GetInt32(2));
						// graficoCorrente is set to 0 so that superoLim[0] is used to place the Td
						// label.
						graficoCorrente = 0;
						double max = 0;
						if(convertToNewton(maxV) > myDataReader.GetInt32(0))
							max = convertToNewton(maxV);
						else
							max = myDataReader.GetInt32(0);
						e.Graphics.DrawString("F (N)",fontGrassetto,pennelloNero, 20,15);
						e.Graphics.DrawString("t (s)",fontGrassetto,pennelloNero, pcbGrafico.Width-40,351);
						// Each force value is drawn at the y of its limit line from
						// convertToPixelY(value, max, 300), moved up by half the font size plus
						// one pixel so the text sits level with the line.
						e.Graphics.DrawString(myDataReader.GetInt32(0).ToString()+" N",fontNormale,pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(0),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
						e.Graphics.DrawString(myDataReader.GetInt32(1).ToString()+" N",fontNormale, pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(1),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
						e.Graphics.DrawString(myDataReader.GetInt32(2).ToString()+" N",fontNormale, pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(2),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
						e.Graphics.DrawString(myDataReader.GetInt32(3).ToString()+" N",fontNormale, pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(3),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
                        // The Tt label sits at x from Tt·15/SCALE; the Td label starts from
                        // superoLim[graficoCorrente] and adds Td·15/SCALE/3. Both use the same 6
                        // and 400 arguments as the tick labels.
                        e.Graphics.DrawString(myDataReader.GetFloat(5).ToString(), fontNormale, pennelloNero, (float)(convertToPixelX(myDataReader.GetFloat(5) * 15f / (float)SCALE, 6, 400) - 4), 356);
                        e.Graphics.DrawString(myDataReader.GetFloat(4).ToString(), fontNormale, pennelloNero, (float)(convertToPixelX(superoLim[graficoCorrente] + myDataReader.GetFloat(4) * 15f / (float)SCALE / 3f, 6, 400) - 4), 356);

						// Limit lines are drawn before the curve, so the curve is painted over
						// them.
						disegnaLimiti(max,300,e.Graphics,myDataReader.GetInt32(0),myDataReader.GetInt32(1),
							myDataReader.GetInt32(2),myDataReader.GetInt32(3),
							myDataReader.GetFloat(4),myDataReader.GetFloat(5));
						lblEsito.Text = frasi[188];
						lblEsitoM.Text = "";
						disegnaGrafico(nomiFile[0],max,300,System.Drawing.Pens.Blue,e.Graphics);
                        scriviForzaStaticaMed(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                            myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                            myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                        scriviForzaDinamicaMax(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                            myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                            myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                        scriviForzaFinale(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                            myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                            myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                        scriviTempoDinamico(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                            myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                            myDataReader.GetFloat(4), myDataReader.GetFloat(5));
						// Temp mode decides PASS/FAIL with provaValida on the single file, while
						// the selection path below uses proveValideReport.
						if(provaValida(nomiFile[0],myDataReader.GetInt32(0),myDataReader.GetInt32(1),myDataReader.GetInt32(2),myDataReader.GetInt32(3),
							myDataReader.GetFloat(4),myDataReader.GetFloat(5)))
						{
							e.Graphics.DrawString("PASS",fontGrassetto,pennelloNero, 535,420);
                            // The verdict image is loaded from the Img folder under the
                            // application's startup path, using a file name held by the owner
                            // form.
                            imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_OK));
						}
						else
						{
							e.Graphics.DrawString("FAIL",fontGrassetto,pennelloNero, 535,420);
                            imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_noOK));
						}
						myGraphics.DrawImage(imm,530,450);
					}
                    myDataReader.Close();
                    myConnection.Close();
                    myConnection.Dispose();

				// This return keeps Temp mode out of the selection-driven code below.
				return;
			}


			// All five legend rows are cleared first, so a smaller selection does not leave names
			// from a previous paint.
			lblRiga1.Text = "";
			lblRiga2.Text = "";
			lblRiga3.Text = "";
			lblRiga4.Text = "";
			lblRiga5.Text = "";
			// With list items selected, each of the first five gets a legend label, and every item
			// gets a colour swatch 28 pixels below the previous one. For example, count 2 draws at
			// y 79–80.
			if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count>0)
			{
				nomiFile = new string[((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count];

				if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count>0)
				{
					for(count=0;count < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;count++)
					{
						switch(count)
						{
							case 0:
								lblGraf1.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text;
								lblGraf1.BringToFront();
								lblRiga1.Text = lblGraf1.Text;
								break;
							case 1:
								lblGraf2.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text;
								lblGraf2.BringToFront();
								lblRiga2.Text = lblGraf2.Text;
								break;
							case 2:
								lblGraf3.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text;
								lblGraf3.BringToFront();
								lblRiga3.Text = lblGraf3.Text;
								break;
							case 3:
								lblGraf4.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text;
								lblGraf4.BringToFront();
								lblRiga4.Text = lblGraf4.Text;
								break;
							case 4:
								lblGraf5.Text = ((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text;
								lblGraf5.BringToFront();
								lblRiga5.Text = lblGraf5.Text;
								break;
						}
						// Two lines one pixel apart make a swatch two pixels thick in that curve's
						// colour from colori.
						e.Graphics.DrawLine(colori[count], 400, 23+count*28, 435, 23+count*28);
						e.Graphics.DrawLine(colori[count], 400, 24+count*28, 435, 24+count*28);
					}
				}
			}
			else
			{
				// With nothing selected in the main list, the legend names either the first
				// selected file or the selected tree node, and both are drawn in colori[0].
				nomiFile = new string[1];

				if(((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					lblGraf1.Text = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					lblGraf1.BringToFront();
					lblRiga1.Text = lblGraf1.Text;
					e.Graphics.DrawLine(colori[0], 400, 23, 435, 23);
					e.Graphics.DrawLine(colori[0], 400, 24, 435, 24);
				}
				else
				{
					// This branch requires a node to be selected in treePrincipale.
					lblGraf1.Text = ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
					lblGraf1.BringToFront();
					lblRiga1.Text = lblGraf1.Text;
					e.Graphics.DrawLine(colori[0], 400, 23, 435, 23);
					e.Graphics.DrawLine(colori[0], 400, 24, 435, 24);
				}
			}

			/* Settaggio dei parametri di connessione a db access */
			myConnection.ConnectionString	= "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+percorsoArchivio;
			
			/* Connessione al db access */
			try
			{
				myConnection.Open();
			}
			catch(Exception errore)
			{
				MessageBox.Show(errore.Message.ToString());
				return;
			}
			/* Costruisco la query di selezione */
			if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count>1)
			{
				// Five tables are joined through WHERE conditions. The "0=1" seed lets each
				// selected test reference add a uniform "OR" clause, so rows match any of them.
				// Column 8, the test reference, is returned for RigaDellaProva.
				mySelectQuery = " SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile, "+
					"        TBL_Posizioni.IDTipoCancello, "+
					"        TBL_Prove.Riferimento "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove  "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"    AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+ 
					"    AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"    AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione "+
					"    AND ( 0=1 ";
				// The selected node and its three ancestors fill the first four placeholders:
				// great-grandparent for installer, grandparent for client, parent for gate
				// reference, node for position.
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Text);
				for(count=0;count < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;count++)
				{
					// One placeholder and one value are added per selected item, in the same
					// order, keeping the positional binding aligned.
					mySelectQuery += "    OR RTRIM(TBL_Prove.Riferimento) = ?";
					parametri.Add(((frmPrincipale)Owner).lstPrincipale.SelectedItems[count].Text);
				}
				mySelectQuery += " ) ";
			}
			else if(((frmPrincipale)Owner).lstFile.SelectedItems.Count>0)
			{
				// A selected file is charted against the limits of the combo-selected position
				// only. Here the gate type is column 6 because this query has no file-name column.
				mySelectQuery = " SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Posizioni.IDTipoCancello  "+
					"   FROM TBL_Posizioni "+
					"  WHERE ID = ?";
				parametri.Add(((frmPrincipale)Owner).cmbPosizione.SelectedValue ?? DBNull.Value);
				// Setting dove to "Pinch-1" changes the folder used by the File.Exists check
				// below. The value also stays on the form, so later paints and the Deactivate
				// handler see it.
				this.dove = "Pinch-1";
			}
			else if(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
			{
				mySelectQuery = " SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile,  "+
					"        TBL_Posizioni.IDTipoCancello  "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove  "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"    AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"    AND RTRIM(TBL_Prove.Riferimento) = ? "+
					"    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+ 
					"    AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"    AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Text);
				// Reached only with no file selected and at most one list item selected, so
				// exactly one list item must be selected here.
				parametri.Add(((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text);
				this.Text=((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text;
			}
			else
			{
				mySelectQuery = " SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile,  "+
					"        TBL_Posizioni.IDTipoCancello  "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove  "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"    AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"    AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"    AND RTRIM(TBL_Prove.Riferimento) = ? "+
					"    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+ 
					"    AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"    AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
				// The node is one level deeper here, so the five placeholders take the node and
				// its four ancestors from the top down.
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(((frmPrincipale)Owner).treePrincipale.SelectedNode.Text);
				this.Text=((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
			}
			// Parameters are bound in the order they were collected, matching the placeholder
			// order of whichever query was built.
			myCommand		= new OleDbCommand(mySelectQuery, myConnection);
			foreach(object valore in parametri)
				myCommand.Parameters.AddWithValue("?", valore);
			myDataReader	= myCommand.ExecuteReader();
			// count is reused here as the row index into nomiFile. The array was sized from
			// the selection count, or to 1, so a query that returns more rows than that goes past
			// its end.
			count=0;
			while(myDataReader.Read()) 
			{
				// For a selected file, the item text is cut into fixed slices to build the data
				// file name. The text needs at least 19 characters. A text such as "1234 ab cd ef
				// gh ij" gives "1234_20efcdab_ghij.dat". The numeric format strings have no effect
				// on string arguments, so the slices pass through as they are.
				if(((frmPrincipale)Owner).lstFile.SelectedItems.Count > 0)
				{
					string stringa = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					this.Text = ((frmPrincipale)Owner).lstFile.SelectedItems[0].Text;
					nomiFile[count]=string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat",
						stringa.Substring(0,4),
						stringa.Substring(11,2),
						stringa.Substring(8,2),
						stringa.Substring(5,2),
						stringa.Substring(14,2),
						stringa.Substring(17,2));
					this.ID_TIPOCANCELLO = myDataReader.GetInt32(6);
				}
				else
				{
					// RigaDellaProva is given the reader, column 8 and the row counter, and
					// returns the nomiFile slot that receives this row's file name (column 6).
					nomiFile[((frmPrincipale)Owner).RigaDellaProva(myDataReader, 8, count)]=myDataReader.GetValue(6).ToString();
					this.ID_TIPOCANCELLO = myDataReader.GetInt32(7);
				}
				count++;
			}
			// The command is run again and only its first row is read, so the limit values used
			// for scaling, labels and verdicts all come from that row.
			myDataReader.Close();

			myDataReader	= myCommand.ExecuteReader();
			myDataReader.Read();

            myGraphics.DrawLine(System.Drawing.Pens.Black, 50,341,pcbGrafico.Width-20,341);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 50,342,pcbGrafico.Width-20,342);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 65,20,65,356);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 64,20,64,356);
            myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20,341,pcbGrafico.Width-20-5,336);
            myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20-1,341,pcbGrafico.Width-20-6,336);
            myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20,342,pcbGrafico.Width-20-5,346);
            myGraphics.DrawLine(System.Drawing.Pens.Black, pcbGrafico.Width-20-1,342,pcbGrafico.Width-20-6,346);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 65,20,65+5,25);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 65,21,65+5,26);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 64,20,64-5,25);
            myGraphics.DrawLine(System.Drawing.Pens.Black, 64,21,64-5,26);

		
			// Only the first file is checked for existence. If it is missing, the reader and the
			// connection are closed and the method returns.
			if(!File.Exists(percorsoProve+dove+"\\"+nomiFile[0]))
			{
                myGraphics.DrawString("Dati prova non presenti.",((frmPrincipale)Owner).Font,Brushes.Red, new Point (200,180));
				myDataReader.Close();
				myConnection.Close();
				myConnection.Dispose();
				return;
			}

			else 
			{
				// With several curves, the scale uses the largest peak across all files; for peaks
				// 800, 950 and 900, maxV is 950. graficoCorrente is set before each valMaxFile
				// call so the helper works on that curve.
				maxV = 0;
				if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					for(count=0;count < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;count++)
					{
						graficoCorrente = count;
						if(maxV < valMaxFile(nomiFile[count],myDataReader.GetInt32(2)))
							maxV = valMaxFile(nomiFile[count],myDataReader.GetInt32(2));
					}
				}
				else
					maxV = valMaxFile(nomiFile[0],myDataReader.GetInt32(2));
				graficoCorrente = 0;
				double max = 0;
				if(convertToNewton(maxV) > myDataReader.GetInt32(0))
					max = convertToNewton(maxV);
				else
					max = myDataReader.GetInt32(0);
				// Each force value gets its limit name drawn 14 pixels higher; the Fe name is
				// drawn lower instead.
				e.Graphics.DrawString("F (N)",fontGrassetto,pennelloNero, 20, 10);
				e.Graphics.DrawString("t (s)",fontGrassetto,pennelloNero, pcbGrafico.Width-30,352);
				e.Graphics.DrawString(myDataReader.GetInt32(0).ToString()+" N",fontNormale,pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(0),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
				e.Graphics.DrawString(" Fd max ",fontNormale,pennelloNero, 10,(float)(convertToPixelY(myDataReader.GetInt32(0),max,300)-((frmPrincipale)Owner).Font.Size/2-15));
				e.Graphics.DrawString(myDataReader.GetInt32(1).ToString()+" N",fontNormale,pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(1),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
				e.Graphics.DrawString(" Fd max ",fontNormale,pennelloNero, 10,(float)(convertToPixelY(myDataReader.GetInt32(1),max,300)-((frmPrincipale)Owner).Font.Size/2-15));
				e.Graphics.DrawString(myDataReader.GetInt32(2).ToString()+" N",fontNormale,pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(2),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
				e.Graphics.DrawString(" Fs max ",fontNormale,pennelloNero, 10,(float)(convertToPixelY(myDataReader.GetInt32(2),max,300)-((frmPrincipale)Owner).Font.Size/2-15));
				e.Graphics.DrawString(myDataReader.GetInt32(3).ToString()+" N",fontNormale,pennelloNero, 15,(float)(convertToPixelY(myDataReader.GetInt32(3),max,300)-((frmPrincipale)Owner).Font.Size/2-1));
				e.Graphics.DrawString(" Fe max ",fontNormale,pennelloNero, 5,(float)(convertToPixelY(myDataReader.GetInt32(3),max,300)-((frmPrincipale)Owner).Font.Size/2+10));
                // Time labels depend on the grid flag and SCALE. Without the grid at SCALE 15,
                // only the Td and Tt values are drawn. At SCALE 3, the ticks are drawn whether or
                // not the grid is on. With the grid at SCALE 15, the ticks are drawn. Any other
                // SCALE gets no time labels.
                if (!GRIGLIA && SCALE == 15)
                {
                    e.Graphics.DrawString(myDataReader.GetFloat(4).ToString(), fontNormale, pennelloNero, (float)(convertToPixelX(superoLim[graficoCorrente] + myDataReader.GetFloat(4) * 15f / (float)SCALE / 3f, 6, 400) - 4), 356);
                    e.Graphics.DrawString(" Td max ", fontNormale, pennelloNero, (float)(convertToPixelX(superoLim[graficoCorrente] + myDataReader.GetFloat(4) * 15f / (float)SCALE / 3f, 6, 400) - 15), 370);
                    e.Graphics.DrawString(myDataReader.GetFloat(5).ToString(), fontNormale, pennelloNero, (float)(convertToPixelX(myDataReader.GetFloat(5) * 15f / (float)SCALE, 6, 400) - 4), 356);
                }
                else if (SCALE == 3)
                {
                    // At SCALE 3, only count1 = 10, 20 and 30 are labelled, as 0.5, 1 and 1.5 at x
                    // arguments 2.5, 5 and 7.5 (0.05·count1·15/3).
                    for (int count1 = 0; count1 < 31; count1++)
                        if (count1 != 0 && count1 % 10 == 0)
                            e.Graphics.DrawString(Convert.ToString(count1 * 0.05), fontNormale, pennelloNero, (float)(convertToPixelX((double)0.05 * count1 * 15 / SCALE, 6, 400) - 5), 352);
                }
                else if (SCALE == 15)
                {
                    // At SCALE 15, count1 = 10 to 60 in steps of 10 are labelled 1 to 6, each at x
                    // argument 1 to 6, since 0.1·count1·15/15 = 0.1·count1.
                    for (int count1 = 0; count1 < 61; count1++)
                        if (count1 != 0 && count1 % 10 == 0)
                            e.Graphics.DrawString(Convert.ToString(count1 * 0.1), fontNormale, pennelloNero, (float)(convertToPixelX((double)0.1 * count1 * 15 / SCALE, 6, 400) - 5), 352);
                }
				disegnaLimiti(max,300,e.Graphics,myDataReader.GetInt32(0),myDataReader.GetInt32(1),
					myDataReader.GetInt32(2),myDataReader.GetInt32(3),
					myDataReader.GetFloat(4),myDataReader.GetFloat(5));
				// Each curve is drawn in colori[count], with graficoCorrente set to its index.
				// When the loop ends, count equals the number of selected items, and that value is
				// passed on as the file count for the verdict.
				if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					lblEsitoM.Text = frasi[188];
					lblEsito.Text = "";
					for(count=0;count < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;count++)
					{
						graficoCorrente = count;
						disegnaGrafico(nomiFile[count],max,300,colori[count],e.Graphics);
					}
					graficoCorrente = 0;
					if(proveValideReport(nomiFile,count,myDataReader.GetInt32(0),myDataReader.GetInt32(1),
						myDataReader.GetInt32(2),myDataReader.GetInt32(3),
						myDataReader.GetFloat(4),myDataReader.GetFloat(5)))
					{
						e.Graphics.DrawString("PASS",fontGrassetto,pennelloNero,535,560);
						imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_OK));
					}
					else
					{
						e.Graphics.DrawString("FAIL",fontGrassetto,pennelloRosso,535,560);
						imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_noOK));
					}
					// The averaged writers receive the whole nomiFile array rather than a single
					// name.
					scriviForzaDinamicaMaxMedia(nomiFile,myDataReader.GetInt32(0),myDataReader.GetInt32(1),myDataReader.GetInt32(2),
						myDataReader.GetInt32(3),myDataReader.GetFloat(4),myDataReader.GetFloat(5));
                    scriviForzaStaticaMedMedia(nomiFile, myDataReader.GetInt32(0), myDataReader.GetInt32(1), myDataReader.GetInt32(2),
                        myDataReader.GetInt32(3), myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                    scriviForzaFinaleMedia(nomiFile, myDataReader.GetInt32(0), myDataReader.GetInt32(1), myDataReader.GetInt32(2),
                        myDataReader.GetInt32(3), myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                    scriviTempoDinamicoMedia(nomiFile, myDataReader.GetInt32(0), myDataReader.GetInt32(1), myDataReader.GetInt32(2),
                        myDataReader.GetInt32(3), myDataReader.GetFloat(4), myDataReader.GetFloat(5));
				}
				else
				{
					lblEsito.Text = frasi[188];
					lblEsitoM.Text = "";
					disegnaGrafico(nomiFile[0],max,300,System.Drawing.Pens.Blue,e.Graphics);
					// One curve is drawn in blue, and proveValideReport is called with a file
					// count of 1, so only nomiFile[0] is considered.
					if(proveValideReport(nomiFile,1,myDataReader.GetInt32(0),myDataReader.GetInt32(1),
						myDataReader.GetInt32(2),myDataReader.GetInt32(3),
						myDataReader.GetFloat(4),myDataReader.GetFloat(5)))
					{
						e.Graphics.DrawString("PASS",fontGrassetto,pennelloNero, 540,440);
						imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_OK));
					}
					else
					{
						e.Graphics.DrawString("FAIL",fontGrassetto,pennelloRosso, 540,440);
						imm = new Bitmap(Path.Combine(Application.StartupPath, "Img", ((frmPrincipale)Owner).semaforo_noOK));
					}

                    scriviForzaStaticaMed(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                        myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                        myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                    scriviForzaDinamicaMax(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                        myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                        myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                    scriviForzaFinale(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                        myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                        myDataReader.GetFloat(4), myDataReader.GetFloat(5));
                    scriviTempoDinamico(nomiFile[0], myDataReader.GetInt32(0), myDataReader.GetInt32(1),
                        myDataReader.GetInt32(2), myDataReader.GetInt32(3),
                        myDataReader.GetFloat(4), myDataReader.GetFloat(5));
				}
				// One image variable serves both verdict branches, so it is always assigned before
				// this draw.
				myGraphics.DrawImage(imm,530,460);
			}
			myDataReader.Close();

			myConnection.Close();
			myConnection.Dispose();
            // ID_TIPOCANCELLO keeps the value from the last row of the first reader, or its
            // earlier value if no row came back. It picks which pair of frasi messages is shown.
            if (tipoEN1125(this.ID_TIPOCANCELLO))
            {
                
                textMessaggio.Text = frasi[260] + "\n" + frasi[282];
            }
            else
            {
                textMessaggio.Text = frasi[248] + "\n" + frasi[259];
            }
        }
			


        /// <summary>
        /// In Temp mode, losing activation closes the chart and hands ownership and focus back to
        /// formPocket. Once a paint has set dove to "Pinch-1", this does nothing.
        /// </summary>
        private void frmGrafico_Deactivate(object sender, EventArgs e)
		{
			if(dove=="Temp")
			{
				Close();
				Owner = formPocket;
				formPocket.Focus();
				formPocket.Activate();
			}
		}

		/// <summary>
		/// The print job's document name comes from the window title. A title longer than 18
		/// characters is rebuilt into a data file name with the same slices as the paint handler.
		/// "Grafico" becomes frasi[125] plus the selected tree node's text. Any other title is used
		/// as it is.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			string stringa = this.Text;
			string labelStampa;
			labelStampa=stringa;
			if(stringa.Length > 18)
			{
				labelStampa=string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat",
					stringa.Substring(0,4),
					stringa.Substring(11,2),
					stringa.Substring(8,2),
					stringa.Substring(5,2),
					stringa.Substring(14,2),
					stringa.Substring(17,2));
			}
			else if(labelStampa == "Grafico")
			{
				labelStampa = frasi[125] + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text;
			}
			printGrafico.DocumentName = labelStampa;
			printDialog1.Document = printGrafico;
			// Printing starts only when the user confirms the print dialog; cancelling leaves the
			// document unprinted.
			if(printDialog1.ShowDialog() == DialogResult.OK)
			{
				printGrafico.Print();
            }
		}

	}

}
