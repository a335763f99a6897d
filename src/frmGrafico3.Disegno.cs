/*
 * Paints a force-versus-time chart of one or more recorded tests into pcbGrafico, and handles
 * closing and printing the form. On the first paint, or whenever lstFile has items, the paint
 * handler looks up the limit values for the position chosen in cmbPosizione from the Jet database.
 * It derives the .dat file name from the selected file's text, draws the axes, limit lines and
 * curves, and writes the PASS/FAIL outcome with its image and the measured or averaged values.
 * Otherwise it draws only the empty axes. The print handler rebuilds the same .dat name from the
 * form title, which the paint handler sets to the selected file's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

using System.Drawing.Printing;

namespace Pinch_1_windows
{
	public partial class frmGrafico3 :System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the chart on every repaint. Axes come first, then the scale, from the larger of
		/// the measured peak and FdMax1. Limit lines and curves follow, and the verdict comes last.
		/// The order matters because the curves and the verdict both need maxy, path and the reader
		/// row.
		/// </summary>
		private void pcbGrafico_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			// The X axis sits 41 pixels below asseY, which is the baseline passed to
			// convertToPixelY; both follow lblColonnaFd so the chart keeps its position relative
			// to that label.
			int asseX = lblColonnaFd.Top - pcbGrafico.Top - MXY + 41;
			int asseY = lblColonnaFd.Top - pcbGrafico.Top - MXY;
			
			int maxTD = 400; //scala di quantità sull'asse X
			// Horizontal units per pixel over the plot width, which starts at x = 65. The span is
			// 6000 normally and 2000 when zoomed.
			double scala_x = (6000.0/(pcbGrafico.Width-65));
			if (ZOOM)
			{
				scala_x = (2000.0/(pcbGrafico.Width-65));
			}
			// Truncates and then adds 1, so SCALE always rounds up and is at least 1. For a 665 px
			// box, 6000/600 = 10.0 gives SCALE 11 and maxTD = 6000/11 = 545.
			SCALE = (int)scala_x+1;
			
			maxTD = 6000/SCALE;

			if (ZOOM)
			{
				maxTD = 2000/SCALE;
			}

			Graphics g = e.Graphics;

			Font normalFont = new Font(formP.Font.FontFamily,formP.Font.Size);
			SolidBrush pennelloNero = new SolidBrush(Color.Black);
			SolidBrush redBrush = new SolidBrush(Color.Red);
			Image image;
			double maxy = 1;
			
			Point lbl_posM = lblEsito.Location;
			// Adds the form's scroll offsets so text drawn beside lblEsito stays aligned with the
			// label when the form is scrolled.
			int xEsito = lbl_posM.X + this.HorizontalScroll.Value + 10;
			int yEsito = lblEsito.Location.Y + this.VerticalScroll.Value;
					//posizione immagine
			

			Font fontPiccolo1 = new Font("Arial",10,FontStyle.Bold);
			Font fontPiccolo2 = new Font("Arial",10);

			if ((formP.lstFile.Items.Count > 0)
					||PRIMA_VOLTA)
			{
				// Cleared here, so later repaints with an empty lstFile take the axes-only branch
				// below.
				PRIMA_VOLTA = false;
				//connessione e apertura del database
				OleDbConnection connection = new OleDbConnection();
				// Blanks all five legend rows first, so rows from a larger earlier selection do
				// not remain.
				lblRiga1.Text = "";
                lblRiga2.Text = "";
                lblRiga3.Text = "";
                lblRiga4.Text = "";
                lblRiga5.Text = "";
				
				string[] path;
				if (formP.lstPrincipale.SelectedItems.Count > 0)
				{
					// One path slot per selected test; the loop below labels only the first five
					// selections.
					path = new string[formP.lstPrincipale.SelectedItems.Count];

					if (formP.lstPrincipale.SelectedItems.Count > 0)
					{
						for (int z = 0; z < formP.lstPrincipale.SelectedItems.Count; z++)
						{
							switch (z)
							{
								case 0 :
									lblGraf1.Text = formP.lstPrincipale.SelectedItems[z].Text;
									lblGraf1.BringToFront();
									lblRiga1.Text = lblGraf1.Text;
									break;
								case 1:
									lblGraf2.Text = formP.lstPrincipale.SelectedItems[z].Text;
									lblGraf2.BringToFront();
									lblRiga2.Text = lblGraf2.Text;
									break;
								case 2:
									lblGraf3.Text = formP.lstPrincipale.SelectedItems[z].Text;
									lblGraf3.BringToFront();
									lblRiga3.Text = lblGraf3.Text;
									break;
								case 3:
									lblGraf4.Text = formP.lstPrincipale.SelectedItems[z].Text;
									lblGraf4.BringToFront();
									lblRiga4.Text = lblGraf4.Text;
									break;
								case 4:
									lblGraf5.Text = formP.lstPrincipale.SelectedItems[z].Text;
									lblGraf5.BringToFront();
									lblRiga5.Text = lblGraf5.Text;
									break;
							}
							//Disegna prime due righe legenda
							g.DrawLine(colori[z],
								lblGraf1.Left-40,lblGraf1.Top+z*20+5,lblGraf1.Left-25,lblGraf1.Top+z*20+5);
							// Each legend swatch is two lines one pixel apart, giving a 2 px
							// stroke. Rows are 20 px apart, starting at lblGraf1, in the same
							// colori[z] later used for curve z.
							g.DrawLine(colori[z],
								lblGraf1.Left-40,lblGraf1.Top+1+z*20+5,lblGraf1.Left-25,lblGraf1.Top+1+z*20+5);
						}
					}
				}
				else
				{
					// With no multi-selection there is a single path, taken from the lstFile
					// selection, if any.
					path = new string[1];
					if (formP.lstFile.SelectedItems.Count >0)
					{
						lblRiga1.Text = formP.lstFile.SelectedItems[0].Text;
					}
					else
					{
						lblRiga1.Text = "";
					}
				}

				// The database is expected in the Database folder under the executable's folder.
				connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "
					+Application.StartupPath+@"\Database\db.mdb";
				
				try
				{
					connection.Open();
					//selezione del record relativo alla posizione scelta
					string commandString = @" SELECT TBL_Posizioni.FdMax1,
         TBL_Posizioni.FdMax2,
         TBL_Posizioni.FsMax,
         TBL_Posizioni.FEnd,
         TBL_Posizioni.Td,
         TBL_Posizioni.Tt,
         TBL_Posizioni.IDTipoCancello
    FROM TBL_Posizioni
   WHERE ID = ?";
					// Set on each database paint; frmGrafico3_Deactivate closes the form only
					// while dove is "Temp", and data files are searched under Prove\Pinch-1.
					dove = "Pinch-1";
					menuItem8.Enabled = true;//riabilitazione di Configurazione
					
						
					OleDbCommand command = new OleDbCommand(commandString,connection);
					// OleDb binds "?" placeholders by position, so the "@ID" name has no effect;
					// only the order of added parameters matters.
					command.Parameters.AddWithValue("@ID", formP.cmbPosizione.SelectedValue);
					OleDbDataReader reader = command.ExecuteReader();
					
					// Path i is filled from row i. ID_TIPOCANCELLO keeps column 6 of the last row
					// read.
					for (int i = 0; reader.Read(); i++)
					{
						//se è visualizzato il documento attuale ...
						if (formP.lstFile.SelectedItems.Count > 0)
						{

							string nome_file =formP.lstFile.SelectedItems[0].Text;
							this.Text = formP.lstFile.SelectedItems[0].Text;

							// Numeric format specifiers have no effect on string arguments, so
							// each substring is copied as is. A text laid out like "0012 05/03/24
							// 14:30" gives "0012_20240305_1430.dat": characters 0–3, then 11–12,
							// 8–9 and 5–6 after "20", then 14–15 and 17–18.
							path[i] = String.Format(@"{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat"
								,nome_file.Substring(0,4)
								,nome_file.Substring(11,2)
								,nome_file.Substring(8,2)
								,nome_file.Substring(5,2)
								,nome_file.Substring(14,2)
								,nome_file.Substring(17,2));

							ID_TIPOCANCELLO=reader.GetInt32(6);
						}
						else
						{

							path[i] = "";
							ID_TIPOCANCELLO=reader.GetInt32(6);
						}
					}
					//riapertura del reader
					reader.Close();
					// The loop above consumed the forward-only reader, so the query runs again.
					// The following Read positions it on the first row, whose columns 0–5 (FdMax1,
					// FdMax2, FsMax, FEnd, Td, Tt) feed all the drawing below.
					reader = command.ExecuteReader();

					reader.Read();

					//asse Y
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        65, 20, 65, asseX+15); 
					// Each axis line is doubled one pixel apart for a 2 px stroke. The Y axis runs
					// at x = 64–65 from y = 20 down past the X axis.
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        64, 20, 64, asseX+16);
					//fine asse Y
					//asse X
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        50, asseX, pcbGrafico.Width-20, asseX); 
					// The X axis runs from x = 50 to 20 px short of the box's right edge; the next
					// four lines draw its arrowhead.
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        50, asseX+1, pcbGrafico.Width - 20, asseX+1); 
					
					//freccia asseX
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-20, asseX, pcbGrafico.Width - 25, asseX-4); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-21, asseX, pcbGrafico.Width - 26,asseX-4); 

					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-20, asseX+1, pcbGrafico.Width - 25, asseX+5);
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-21, asseX+1, pcbGrafico.Width - 26,asseX+5); 
					
					//freccia asseY
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65, 20, 65+5, 20+5); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65, 21, 65+5, 20+6);

					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65-1, 20, 65-1-5, 20+5); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65-1, 21, 65-1-5, 20+6);
					// If the first data file is missing, only the axes are left on screen and the
					// method returns before any scale or curve is drawn.
					if (!System.IO.File.Exists(Application.StartupPath+@"\Prove\"+dove+@"\"+path[0]))
					{
						reader.Close();
						connection.Close();
						return;
					}
					//ricerca picco massimo forza fra le prove selezionate
					int valMaxFm = 0;
					// Keeps the largest valMaxFile result over all selected tests. graficoCorrente
					// is set to each test's index before the call and reset to 0 afterwards.
					if (formP.lstPrincipale.SelectedItems.Count > 1)
					{
						for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
						{
							graficoCorrente = i;
							if (valMaxFm < valMaxFile(path[i],reader.GetInt32(2)))
								valMaxFm = valMaxFile(path[i],reader.GetInt32(2));
						}
					}
					else
					{
						valMaxFm = valMaxFile(path[0],reader.GetInt32(2));
					}
					graficoCorrente = 0;
					//fine
					if (convertToNewton(valMaxFm)>reader.GetInt32(0))
					{
						maxy = convertToNewton(valMaxFm);
					}
					else
					{
						maxy = reader.GetInt32(0);
					}
					//scritte degli assi
					e.Graphics.DrawString("F (N)",fontPiccolo1,
						pennelloNero,20,10);
					e.Graphics.DrawString("t (s)",fontPiccolo1,
						pennelloNero,pcbGrafico.Width-30,asseX+11);
					//asse Y
					e.Graphics.DrawString(
						reader.GetInt32(0).ToString()+" N",
						normalFont,pennelloNero,15,convertToPixelY(reader.GetInt32(0),maxy,asseY) - ((formP.Font.Size)/2 + 1));
					e.Graphics.DrawString(
						" Fd max ",fontPiccolo2,pennelloNero,10,convertToPixelY(reader.GetInt32(0),maxy,asseY) - ((formP.Font.Size)/2)-15);

					e.Graphics.DrawString(
						reader.GetInt32(1).ToString()+" N",
						normalFont,pennelloNero,15,convertToPixelY(reader.GetInt32(1),maxy,asseY) - (formP.Font.Size/2 + 1));
					e.Graphics.DrawString(" Fd max ",fontPiccolo2,
						pennelloNero,10,convertToPixelY(reader.GetInt32(1),maxy,asseY) - ((formP.Font.Size)/2)-15);
					e.Graphics.DrawString(
						reader.GetInt32(2).ToString()+" N",
						normalFont,pennelloNero,15,convertToPixelY(reader.GetInt32(2),maxy,asseY) - (formP.Font.Size/2 + 1));
					e.Graphics.DrawString(" Fs max ",
						fontPiccolo2,pennelloNero,10,
						convertToPixelY(reader.GetInt32(2),maxy,asseY) - ((formP.Font.Size)/2)-15);
					e.Graphics.DrawString(
						reader.GetInt32(3).ToString()+" N",
						normalFont,pennelloNero,15,convertToPixelY(reader.GetInt32(3),maxy,asseY) - (formP.Font.Size/2 + 1));
					e.Graphics.DrawString(" Fe max ",
						fontPiccolo2,pennelloNero,5,convertToPixelY(reader.GetInt32(3),maxy,asseY) - (formP.Font.Size/2) + 10);

					//asse X
					if (!GRIGLIA && !ZOOM)
					{
						e.Graphics.DrawString(reader.GetFloat(4).ToString(),fontPiccolo2,pennelloNero
							,convertToPixelX(superoLim[graficoCorrente]+(reader.GetFloat(4)/3),6,maxTD)-4,asseX+15);
						e.Graphics.DrawString(" Td max ",fontPiccolo2,pennelloNero
							,convertToPixelX(superoLim[graficoCorrente]+(reader.GetFloat(4)/3),6,maxTD)-15,asseX+29);
						e.Graphics.DrawString(reader.GetFloat(5).ToString(),fontPiccolo2,pennelloNero
							,convertToPixelX(reader.GetFloat(5),6,maxTD)-4,asseX+15);
					}
					else if (ZOOM)
					{
						for (int i = 0;i<31;i++)
						{
							if ((i!=0) && ((i % 10) == 0))
							{
								// The second argument is 2 here, matching the 2000 span used when
								// zoomed.
								e.Graphics.DrawString(Convert.ToString(i*0.050),fontPiccolo2,pennelloNero
									,convertToPixelX(0.05*i,2,maxTD)-5
									,asseX+11);
							}
						}
					}
					else
					{
						for (int i = 0;i<61;i++)
						{
							if ((i!=0) && ((i % 10) == 0))
							{
								e.Graphics.DrawString(Convert.ToString(i*0.100),fontPiccolo2,pennelloNero
									,convertToPixelX(0.1*i,6,maxTD)-5
									,asseX+11);
							}
						}
					}

					// Limit lines are drawn before the curves, so the curves are painted over
					// them.
					disegnaLimiti(maxy,300,e.Graphics
						,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
						reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
					
					//caso di più prove selezionate
					if (formP.lstPrincipale.SelectedItems.Count > 1)
					{
						//calcolo valori medi prove selezionati
						//e scrittura nel Label apposito
						lblEsitoM.Text = frasi[188];//Risultato prove
						// With several tests the title goes to lblEsitoM and lblEsito is emptied;
						// the single-test branch does the opposite.
						lblEsito.Text = "";
						for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
						{
							graficoCorrente = i;
							// Each curve uses the same colori index as its legend row.
							disegnaGrafico(path[i],maxy,300,colori[i],e.Graphics);
						}
						graficoCorrente = 0;

						//stampa PASS o FAIL
						if (proveValideReport(path,path.Length,reader.GetInt32(0),
							reader.GetInt32(1),reader.GetInt32(2),reader.GetInt32(3),
							reader.GetFloat(4),reader.GetFloat(5)))
						{
							e.Graphics.DrawString("PASS",fontPiccolo1
								,pennelloNero
								,lblEsitoM.Left,
								lblEsitoM.Top+lblEsitoM.Height);
							// Both branches assign image, so the DrawImage call after the if
							// always has a bitmap.
							image = new Bitmap(Path.Combine(Application.StartupPath, "Img", formP.semaforo_OK));
						}
						else
						{
			
							e.Graphics.DrawString("FAIL",fontPiccolo1
								,redBrush
								,lblEsitoM.Left,
								lblEsitoM.Top+lblEsitoM.Height);
							image = new Bitmap(Path.Combine(Application.StartupPath, "Img", formP.semaforo_noOK));
						}

						//stampa valori medi
						scriviForzaDinamicaMaxMedia(path
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviForzaStaticaMedMedia(path
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviForzaFinaleMedia(path
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviTempoDinamicoMedia(path
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
					}
					else
					{
						lblEsito.Text = frasi[188];//Risultato prove
						lblEsitoM.Text = "";
						// A single test is always drawn in blue, whatever colori holds.
						disegnaGrafico(path[0],maxy,300,Pens.Blue,e.Graphics);
						//stampa PASS o FAIL
						if (proveValideReport(path,1,reader.GetInt32(0),
							reader.GetInt32(1),reader.GetInt32(2),reader.GetInt32(3),
							reader.GetFloat(4),reader.GetFloat(5)))
						{
							// For one test the verdict is placed under lblEsito, using the
							// scroll-adjusted coordinates.
							e.Graphics.DrawString("PASS",fontPiccolo1
								,pennelloNero,xEsito
								,yEsito+lblEsito.Height);
							image = new Bitmap(Path.Combine(Application.StartupPath, "Img", formP.semaforo_OK));
						}
						else
						{

							e.Graphics.DrawString("FAIL",fontPiccolo1
								,redBrush
								,xEsito
								,yEsito+lblEsito.Height);
							image = new Bitmap(Path.Combine(Application.StartupPath, "Img", formP.semaforo_noOK));
						}
						//scrittura valori
						scriviForzaStaticaMed(path[0]
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviForzaDinamicaMax(path[0]
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviForzaFinale(path[0]
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
						scriviTempoDinamico(path[0]
							,reader.GetInt32(0),reader.GetInt32(1),reader.GetInt32(2),
							reader.GetInt32(3),reader.GetFloat(4),reader.GetFloat(5));
					}
					// The traffic-light image is placed from lblEsito's position in both the
					// single and multiple cases.
					e.Graphics.DrawImage(image,xEsito-20, yEsito+50);
					reader.Close();
					connection.Close();
					connection.Dispose();

					// The message pair shown depends on the gate type read from column 6.
					if (tipoEN1125(ID_TIPOCANCELLO))
					{
						textMessaggio.Text = frasi[260]+"\n"+frasi[282];
					}
					else
					{
						textMessaggio.Text = frasi[248]+"\n"+frasi[259];
					}
				}
				catch (Exception exc)
				{
					// Any failure while opening the database, reading or drawing ends the paint
					// with a message box. Whatever was already drawn stays on screen.
					System.Windows.Forms.MessageBox.Show(exc.Message.ToString());
				}
			}
			else
			{
				// Same axes, arrowheads and titles as the database branch, with no values, limits
				// or curves.
				e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        65, 20, 65, asseX+15); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        64, 20, 64, asseX+16);
					//fine asse Y
					//asse X
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        50, asseX, pcbGrafico.Width-20, asseX); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        50, asseX+1, pcbGrafico.Width - 20, asseX+1); 
					
					//freccia asseX
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-20, asseX, pcbGrafico.Width - 25, asseX-4); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-21, asseX, pcbGrafico.Width - 26,asseX-4); 

					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-20, asseX+1, pcbGrafico.Width - 25, asseX+5);
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
                        pcbGrafico.Width-21, asseX+1, pcbGrafico.Width - 26,asseX+5); 
					
					//freccia asseY
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65, 20, 65+5, 20+5); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65, 21, 65+5, 20+6);

					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65-1, 20, 65-1-5, 20+5); 
					e.Graphics.DrawLine(System.Drawing.Pens.Black,
						65-1, 21, 65-1-5, 20+6);
				//scritte degli assi
					e.Graphics.DrawString("F (N)",fontPiccolo1,
						pennelloNero,20,10);
					e.Graphics.DrawString("t (s)",fontPiccolo1,
						pennelloNero,pcbGrafico.Width-30,asseX+11);
			}
		}

		private void frmGrafico3_Deactivate(object sender, System.EventArgs e)
		{
			// The form closes itself on losing focus only while dove is "Temp"; focus then returns
			// to formPocket.
			if (dove == "Temp")
			{
				this.Close();
				this.Owner = this.formPocket;
				this.formPocket.Focus();
				this.formPocket.Activate();
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// The form title holds either the selected file's text, set in pcbGrafico_Paint, or
			// "Grafico".
			string s = this.Text;

			string nome_file = s;

			// Titles longer than 18 characters are turned into the same .dat name pcbGrafico_Paint
			// builds. Substring(17,2) needs at least 19 characters, which this test guarantees.
			if (s.Length>18)
			{
				nome_file = String.Format(@"{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat"
					,s.Substring(0,4)
					,s.Substring(11,2)
					,s.Substring(8,2)
					,s.Substring(5,2)
					,s.Substring(14,2)
					,s.Substring(17,2));
			}
			else if (nome_file == "Grafico")
			{
				// The default title is replaced by frasi[125] followed by the selected tree node's
				// text.
				nome_file = frasi[125]+formP.treePrincipale.SelectedNode.Text;
			}
			printGrafico.DocumentName =  nome_file;
			printDialog1.Document = printGrafico;
			// Printing starts only when the dialog returns OK; any other result leaves the
			// document unprinted.
			DialogResult result = printDialog1.ShowDialog();
            
			//Se la scelta è OK
			if (result == DialogResult.OK)
				//Avvia la successione di stampa.
				printGrafico.Print();

		}
	}
}
