/*
 * Reads recorded force curves and draws or checks them against limits. Each test file under
 * percorsoProve + dove holds byte pairs combined as high * 128 + low: 600 samples after a 10-byte
 * header (type 1) or 6000 from the start (type 0). stampaGrafico and PDFstampaGrafico squeeze a
 * curve into 400 columns on screen or PDF graphics, and the two limit methods shade the FdMax,
 * FsMax and FEnd zones from the earliest superoLim time. CercaPicchi fails a curve whose force
 * peaks grow, so a drawing method must run on the same file first. The constructor loads
 * calibration coefficients; menu handlers flip view flags and repaint.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;

namespace Pinch_1_windows.Globali
{
	/// <summary>
	/// Indices into frasi of the captions of the PDF columns.
	/// </summary>
	public enum frasiEnum
	{
		/// <summary>
		/// frmGrafico_Load takes the four column captions from these same indices, 177 to 180.
		/// </summary>
		forzaDinMax = 177,
		forzaStatMed = 178,
		forzaFinale = 179,
		tempoDin = 180,
		media = 187
	}
}

namespace Pinch_1_windows
{
	/// <summary>
	/// The members frmGrafico uses and does not declare. frmStampa computes with hidden
	/// instances that are never shown, so everything they read gets its value here or in the
	/// constructor, not in Load.
	/// </summary>
	public partial class frmGrafico : Form
	{
		// Page and print margin, in pixels.
		const int MXY = 100;
		// Tolerance added to Td, in seconds.
		const double CINQUE_MILLESIMI = 0.005;
		// Columns of a printed curve: 400 pixels for 6 s.
		const int NUMERO_PUNTI_GRAFICO = 400;
		// Points of a type 1 file, 10 ms apart.
		readonly int NUMERO_PUNTI = 600;
		// Samples per screen column: 15 shows 6 s, 3 (Zoom t x 5) the first 1.5 s.
		int SCALE = 15;
		/// <summary>
		/// Set through IndividuaTipoFile by stampaGrafico and PDFstampaGrafico on each call: 1 for
		/// the 600-sample layout and 0 for the 6000-sample one.
		/// </summary>
		public int TipoFile;
		/// <summary>
		/// Calibration coefficients filled by LeggiCoefficenti during construction; they stay 0
		/// when the database cannot be opened.
		/// </summary>
		double a1, a2;
		// One pen per selected test, in the colours of lblRiga1..5.
		Pen[] colori = { Pens.Blue, Pens.Maroon, Pens.Green, Pens.Coral, Pens.Cyan };
		// Folder under percorsoProve: "Associate", "Pinch-1" or "Temp" (the pocket test).
		public string dove;
		/// <summary>
		/// Ends with a directory separator, so dove can be appended without adding another one.
		/// </summary>
		public string percorsoProve = Path.Combine(Application.StartupPath, "Prove") + Path.DirectorySeparatorChar;
		public frmPocket formPocket;
		/// <summary>
		/// graficoCorrente holds the index of the selected test with the earliest superoLim only
		/// while a limit method draws, and is reset to 0 afterwards; graficoRiferimento keeps that
		/// index.
		/// </summary>
		int graficoCorrente, graficoRiferimento;
		// First time, in seconds, each selected test reaches FsMax (at most five tests).
		internal double[] superoLim = new double[5];
		/// <summary>
		/// Both start false and nothing here sets them; when set, the two curve-drawing methods
		/// rewrite the first samples of a type 1 curve in memory before drawing, leaving the file
		/// untouched.
		/// </summary>
		bool AGGIUSTA_PICCO, ELIMINA_PICCO;
		/// <summary>
		/// Toggled by menuItem7 together with its check mark; starts off.
		/// </summary>
		bool GRIGLIA = false;
		// menuItem5 (Maschera) starts checked.
		bool MASCHERA = true;
		public bool VALUTA_GRAFICO;
		public bool CALCOLA_PARAMETRI;
		private int ID_TIPOCANCELLO;
		/// <summary>
		/// Designer container, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmGrafico()
		{
			// Each construction opens the database once; a failed open shows its message box here,
			// before the form is shown, and leaves a1 and a2 at 0.
			InitializeComponent();
			LeggiCoefficenti();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer components only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Captions from the phrase table, as frmGrafico3 sets them.
		/// </summary>
		private void frmGrafico_Load(object sender, EventArgs e)
		{
			// Every index used here, up to 259, must exist in frasi; menuItem2 and menuItem8 share
			// phrase 29, the PDF item adding a suffix, and both result labels get phrase 188.
			menuItem2.Text = frasi[29];
			menuItem3.Text = frasi[255] + " bitmap";
			menuItem5.Text = frasi[257];
			menuItem7.Text = frasi[256];
			menuItem8.Text = frasi[29] + " PDF";
			lblTitoloColonne.Text = frasi[181];
			lblMedia.Text = frasi[182];
			printGrafico.DocumentName = frasi[183];
			this.Text = frasi[183];
			lblColonnaFd.Text = frasi[177];
			lblColonnaFs.Text = frasi[178];
			lblColonnaFe.Text = frasi[179];
			lblColonnaTd.Text = frasi[180];
			lblEsitoM.Text = frasi[188];
			lblEsito.Text = frasi[188];
			// The message text is two phrases on separate lines.
			textMessaggio.Text = frasi[248] + "\n" + frasi[259];
		}

		// Zoom t x 5: the first 1.5 s over the whole width.
		private void menuItem4_Click(object sender, EventArgs e)
		{
			// Three samples per column instead of fifteen spreads the first fifth of the 6 s over
			// the same width; the two zoom items swap visibility so the menu offers only the other
			// scale.
			SCALE = 3;
			menuItem4.Visible = false;
			menuItem6.Enabled = true;
			menuItem6.Visible = true;
			// Refresh repaints the picture box at once, so the new SCALE shows immediately.
			pcbGrafico.Refresh();
		}

		// Zoom t x 1: back to 6 s.
		private void menuItem6_Click(object sender, EventArgs e)
		{
			// Restores the default of 15 samples per column and swaps the items back.
			SCALE = 15;
			menuItem6.Enabled = false;
			menuItem6.Visible = false;
			menuItem4.Visible = true;
			pcbGrafico.Refresh();
		}

		private void menuItem5_Click(object sender, EventArgs e)
		{
			// The flag and the item's check mark are flipped together, keeping the menu in step
			// with what is drawn.
			if (MASCHERA)
			{
				MASCHERA = false;
				menuItem5.Checked = false;
			}
			else
			{
				MASCHERA = true;
				menuItem5.Checked = true;
			}
			pcbGrafico.Refresh();
		}

		private void menuItem7_Click(object sender, EventArgs e)
		{
			// Same toggle pattern as the mask item, for the grid.
			if (GRIGLIA)
			{
				GRIGLIA = false;
				menuItem7.Checked = false;
			}
			else
			{
				GRIGLIA = true;
				menuItem7.Checked = true;
			}
			pcbGrafico.Refresh();
		}

		// Esporta bitmap (twin: frmGrafico2).
		private void menuItem3_Click(object sender, EventArgs e)
		{
			// Under Mono the context menu is still on screen here: let it close and the chart
			// repaint under it before the copy.
			Application.DoEvents();
			// This Graphics only supplies the screen resolution for the new bitmap; the pixels
			// come from CopyFromScreen below.
			Graphics mygraphics = pcbGrafico.CreateGraphics();

			Image memImage = new Bitmap(pcbGrafico.Width, pcbGrafico.Height, mygraphics);
			Graphics memGraphics = Graphics.FromImage(memImage);
			// Copies the picture box's current screen pixels, labels over it included, so the file
			// contains exactly what is displayed.
			memGraphics.CopyFromScreen(pcbGrafico.PointToScreen(Point.Empty), Point.Empty, pcbGrafico.ClientRectangle.Size);

			// Creates a file dialog.
			System.IO.Stream myStream;
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			// FilterIndex 1 preselects the BMP filter; RestoreDirectory puts the working directory
			// back after the dialog closes.
			saveFileDialog1.Filter = "BMP files (*.bmp)|*.bmp|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// OpenFile creates or overwrites the chosen file; the null test skips saving if no
				// stream comes back.
				if ((myStream = saveFileDialog1.OpenFile()) != null)
				{
					// The image is always written in BMP format, whatever extension was typed.
					memImage.Save(myStream, System.Drawing.Imaging.ImageFormat.Bmp);
					myStream.Close();

				}
			}
		}

		// Twin: frmGrafico3.
		/// <summary>
		/// Classifies by size alone: under 10000 bytes is 1, otherwise 0, and a missing
		/// file is also 0.
		/// </summary>
		public int IndividuaTipoFile(string nomefile)
		{
			if (System.IO.File.Exists(nomefile))
			{
				// The file is opened only to read its length.
				FileStream ff = System.IO.File.Open(nomefile, FileMode.Open);
				long lunghezza = ff.Length;
				ff.Close();
				// A type 1 read takes 1210 bytes and a type 0 read 12000, so the 10000-byte
				// threshold splits the two layouts; a 1210-byte file gives 1.
				if (lunghezza < 10000)
					return 1;
				else
					return 0;
			}
			else
				return 0;

		}

		// Twin: frmGrafico3; called by the constructor, so that hidden instances have a1/a2 too.
		/// <summary>
		/// Reads calibration row ID 1. The stored integers are scaled: a1 = value * 0.0001
		/// and a2 = value * 0.00001, so 250 gives a1 = 0.025 and a2 = 0.0025.
		/// </summary>
		private void LeggiCoefficenti()
		{
			OleDbConnection objConn = new OleDbConnection();
			OleDbCommand cmd;
			OleDbDataReader reader;
			string stmtSQL;


			// Jet OLE DB 4.0 provider on Database\db.mdb under the application folder.
			objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + "\\Database\\db.mdb";

			// Only the open is guarded; the query and reads below run outside any try.
			try
			{
				// A failed open shows a message, and the coefficients are left as they are.
				objConn.Open();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return;
			}


			// Column order matters: a1 and a2 are read by position as columns 2 and 3, and the
			// other four columns are not read here.
			stmtSQL = " SELECT NumeroDiSerie,         Data,         a1,         a2,         Modello,         Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
			cmd = new OleDbCommand(stmtSQL, objConn);
			reader = cmd.ExecuteReader();
			// Precondition: row ID 1 must exist, since the result of Read is not checked before
			// GetValue.
			reader.Read();


			// Each value goes through its string form into Convert.ToInt16, so only integers from
			// -32768 to 32767 are accepted; anything else throws from the constructor.
			a1 = 0.0001D * (System.Convert.ToInt16(reader.GetValue(2).ToString()));
			a2 = 0.00001D * (System.Convert.ToInt16(reader.GetValue(3).ToString()));





			// Reader first, then the connection, which is also disposed.
			reader.Close();
			objConn.Close();
			objConn.Dispose();

		}

		// Twin: frmGrafico3, reading percorsoProve + dove as the rest of this form does.
		/// <summary>
		/// Returns false when the curve breaks a rule and true when it passes. The file
		/// type comes from the TipoFile value left by the last call to IndividuaTipoFile,
		/// not from this file.
		/// </summary>
		public bool CercaPicchi(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			//controllo il più grande
			int i = 0;
			// 12000 bytes fits the larger layout, 6000 two-byte samples; a type 1 read fills only
			// the first 1210.
			byte[] buffer = new byte[12000];
			int prec = 0;
			int precU = 0;
			int ki;
			// Opened before the type test; each branch closes it right after its single read.
			FileStream ff = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open);

			// Type 1: bytes 0-9 are a header and sample k is buffer[10 + 2k] * 128 + buffer[11 +
			// 2k].
			if (TipoFile == 1)
			{
				ff.Seek(0, SeekOrigin.Begin);
				// 1210 bytes: the 10-byte header plus 600 two-byte samples.
				ff.Read(buffer, 0, 1210);
				ff.Close();

				bool trovatoCampana, superoFEnd, precMax;
				int memo, tutto = 0;
				i = 0;
				// The scan below stops at the first sample reaching FsMax; memo becomes the index
				// just before it, or stays 0 when the very first sample already does.
				memo = i;
				while (i < NUMERO_PUNTI && (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])) < FsMax) i++;
				if (i > 0)
					memo = i - 1;



				// From that first crossing to the last sample, any value above FdMax1 fails the
				// test at once.
				while (i < NUMERO_PUNTI)
				{
					if (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]) > FdMax1)
						return false;
					i++;
				}


				// The header value in bytes 2-3, in the same high * 128 + low form, is the
				// reference the first peak must not exceed.
				int finestrat = buffer[2] * 128 + buffer[3];

				prec = finestrat;
				// The peak search starts a header-given number of samples past memo: bytes 4-5
				// hold a value divided by 10, so 250 starts it 25 samples later.
				i = memo + (buffer[4] * 128 + buffer[5]) / 10;
				trovatoCampana = false;
 

				// tutto holds the running maximum of the current above-FsMax stretch, and ki the
				// sample at i after each step.
				ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));
				tutto = ki;
				superoFEnd = false;
				bool minPostMax = false;
				precMax = superoFEnd;
				// Each pass advances i by at least one: the skip loop moves on while under FsMax,
				// and the peak loop, with minPostMax cleared, moves on while at or above it.
				while (i < NUMERO_PUNTI)
				{

					while (i < NUMERO_PUNTI && (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]) < FsMax))
					{
						i++;
						ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));
					}

					// Walks the above-FsMax stretch until the first sample that fails to raise
					// tutto right after one that did, which marks a local peak; superoFEnd records
					// whether this step rose and precMax whether the previous one did.
					while ((i < NUMERO_PUNTI) && (convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])) >= FsMax) && (!minPostMax))
					{
						precMax = superoFEnd;

						if (tutto < convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])))
						{
							
							 
								tutto = ((int)(convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]))));
								superoFEnd = true;    
						}
						else
							superoFEnd = false;



						// Example: from tutto 50, samples 60 then 55 give a rise then a non-rise,
						// so minPostMax turns true at 55 with tutto 60.
						if (precMax && (!superoFEnd))
							   minPostMax = true;



						i++;
						ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));

					}


					 if (minPostMax)
					{
						// The peak fails the curve when it exceeds both the previous peak, or the
						// header reference for the first one, and FsMax.
						if((tutto>prec) && (tutto > FsMax))
						  trovatoCampana = true;


						  // Each found peak becomes the reference for the next.
						  prec = tutto;
					 }

					// The next stretch restarts its maximum from the sample where this pass
					// stopped.
					tutto = ki;
					minPostMax = false;

					if (trovatoCampana)          
						return false;


				


				}

				
				// Reaching the last of the 600 samples means no peak grew past its predecessor.
				return true;
			}
			else
			{



				// Type 0: 6000 samples from byte 0 with no header; sample k is buffer[2k] * 128 +
				// buffer[2k + 1].
				ff.Seek(0, SeekOrigin.Begin);
				ff.Read(buffer, 0, 12000);
				ff.Close();



				i = 0;

				// prec tracks the highest force up to and through the first bell, starting from
				// the first sample.
				prec = ((int)convertToNewton(buffer[i * 2] * 128 + buffer[i * 2 + 1]));
				while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
				{

				   
					if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
					{
						prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
					}


					i++;
				}

				// Skipping the crossing sample and scanning below FsMax again lands memo on the
				// next sample at or above FsMax, which is the one right after the first crossing
				// when the curve stays up.
				i++;


				while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
				{
					if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
					{
						prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
					}
					i++;
				}


				// memo marks where the force rose past FsMax; the Td window below is measured from
				// it.
				int memo = i;


				//lo spartiacque FSMax

				i++;

				// Same skip-one pattern for the fall: two scans at or above FsMax with one skipped
				// sample between them carry the stretch past a single-sample dip below FsMax.
				while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
				{
					if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
					{
						prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
					}
					i++;
				}
				i++;

				while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
				{
					if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
					{
						prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
					}
					i++;
				}
				i++;


				// The window is 1000 * Td samples past memo, e.g. Td 0.3 gives 300; prec keeps
				// rising over it, so the first bell's maximum covers at least that span.
				int ciclo = ((int)(1000 * Td));

				while (((i - memo) <= ciclo) && (i < 6000))
				{

					if (prec < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
					{
						prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
					}

					i++;
				}

				// Each pass measures one later bell: precU gathers the maximum of a below-FsMax
				// stretch and the above stretch after it, with the same one-sample skips.
				while (i < 6000)
				{
					while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
					{

				   
						if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
						{
							precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
						}
						i++;
					}

					i++;


					while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
					{
						if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
						{
							precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
						}
						i++;
					}

					i++;


					while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
					{
						if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
						{
							precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
						}
						i++;
					}

					i++;


					while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
					{
						if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
						{
							precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
						}
						i++;
					}

					i++;

					// A bell fails the curve when its maximum tops both the previous bell's and
					// FsMax; otherwise it becomes the new reference and precU restarts at 0.
					if ((precU > prec) && (precU > FsMax))
						return false;
					else
					{
						prec = precU;
						precU = 0;

					}
				}

			}


			// Only the type 0 branch gets here, meaning no later bell grew.
			return true;
		}

		// Twin: frmGrafico3; the print page of this form has no 350-pixel offset.
		/// <summary>
		/// Draws the limit zones behind the curve. The x axis maps a span of 6 onto 400
		/// pixels, and every zone starts at the superoLim time of the chosen curve.
		/// </summary>
		private void stampaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			//disegno le aree pericolo

			HatchBrush oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
			// Vertical offset added to every y; it is 0 here.
			int fest = 0;
			// Owner must be a frmPrincipale. With more than one selected test the zones start at
			// the earliest superoLim among them, and the strict comparison keeps the first index
			// on ties.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				graficoCorrente = 0;
				for (int h = 0; h < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; h++)
				{
					if (superoLim[graficoCorrente] > superoLim[h])
						graficoCorrente = h;
				}


			}
			else
				graficoCorrente = 0;

			graficoRiferimento = graficoCorrente;
			// A HatchBrush with equal fore and back colours fills solidly. First zone: from the
			// chosen superoLim for Td, between the FdMax1 and FdMax2 heights, filled and then
			// outlined in gray.
			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));

			// Gray guide from the zone's corner left to the x of -0.15, before time 0, at the
			// FdMax1 height.
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400),
							 fest + MXY + convertToPixelY(FdMax1, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400),
							 fest + MXY + convertToPixelY(FdMax1, max, pixMax));

			// Second zone, same time span, from FdMax2 down to force 0.
			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));

			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax));
			// Short tick from force 0 to -10 marking the zone's start time on the time axis.
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

			// Third zone from superoLim + Td up to Tt, from FsMax down to 0, with its guide line
			// and start tick.
			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20));
			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), (fest + MXY + convertToPixelY(FsMax, max, pixMax)));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(251, 232, 155), Color.FromArgb(251, 232, 155));
			// Last zone from Tt to the 6 s end, from FEnd down to 0.
			grap.FillRectangle(oBrush, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400) - 1, fest + MXY + convertToPixelY(FEnd, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax));

			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));
			graficoCorrente = 0;
		}

		// Twin: frmGrafico2; the print page of this form has no 350-pixel offset.
		private void stampaGrafico(string nomeFile, double max, int pixMax, System.Drawing.Pen colore, System.Drawing.Graphics grap)
		{

			int cont;
			int conta;
			int cont2;
			// Room for the larger layout; the type 1 read fills 1210 bytes.
			byte[] A = new byte[12000];
			double A1 = 0;
			double A2;
			double Val;
			int App = 0;

			// Sets the shared TipoFile as a side effect, which CercaPicchi later reads.
			TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

			FileStream fs = File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open);
			fs.Seek(0, SeekOrigin.Begin);
			if (TipoFile == 1)
			{
				int prima = 1;
				fs.Read(A, 0, 1210);
				// Only the in-memory copy changes. A first raw sample above 2100 is replaced by
				// the second with each byte halved, e.g. bytes 10 and 40 become 5 and 20, raw 1320
				// to 660.
				if (ELIMINA_PICCO && (128 * A[10] + A[11] > 2100))
				{
					A[10] = (byte)(A[12] / 2);
					A[11] = (byte)(A[13] / 2);
				}
				// When the header value in bytes 4-5 is under 200, the first three samples become
				// half, full and half of the header value in bytes 2-3; running after the step
				// above, it overrides it.
				if((AGGIUSTA_PICCO) && (128 * A[4] + A[5] < 200))
				{
					A[10] = (byte)(A[2] / 2);
					A[11] = (byte)(A[3] / 2);
					A[12] = A[2];
					A[13] = A[3];
					A[14] = (byte)(A[2] / 2);
					A[15] = (byte)(A[3] / 2);
				}
				fs.Close();
				// Owner must be a frmPrincipale; the single-selection branch below repeats the
				// same drawing steps.
				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					prima = 1;
					conta = 0;
					// Columns alternately take one and two samples: column 0 takes sample 0,
					// column 1 the larger of samples 1 and 2, column 2 sample 3, so 2 columns
					// cover 3 samples and 400 columns all 600.
					for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
					{
						A2 = 0;
						for (cont2 = 0; cont2 < prima; cont2++)
						{
							Val = (A[10 + conta * 2 + cont2 * 2] * 128) + (A[10 + conta * 2 + cont2 * 2 + 1]);
							if (Val > A2)
							{
								A2 = Val;
							}
						}
						if (prima == 1)
						{
							prima = 2;
						}
						else
						{
							prima = 1;
							conta = conta + 1;
						}
						conta = conta + 1;
						// A1 is the previous column's raw value, 0 before the first. Equal rows
						// give a one-pixel mark at x = 165 + cont; a previous row exactly one
						// greater gives segments between the two rows at x and x + 1; otherwise
						// those two segments are each extended one pixel.
						if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
						{
							if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
							}
							else
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
							}
						}
						else
						{
							grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
						}
						// The current maximum becomes the start of the next column's mark.
						A1 = A2;
					}
				}
				else
				{
					prima = 1;
					conta = 0;
					for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
					{
						A2 = 0;
						for (cont2 = 0; cont2 < prima; cont2++)
						{
							Val = (A[10 + conta * 2 + cont2 * 2] * 128) + (A[10 + conta * 2 + cont2 * 2 + 1]);
							if (Val > A2)
							{
								A2 = Val;
							}
						}
						if (prima == 1)
						{
							prima = 2;
						}
						else
						{
							prima = 1;
							conta = conta + 1;
						}
						conta = conta + 1;
						if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
						{
							if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
							}
							else
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
							}
						}
						else
						{
							grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
						}
						A1 = A2;
					}
				}
			}
			else
			{
				fs.Read(A, 0, 12000);
				fs.Close();
				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
					{
						A2 = 0;
						// Type 0: each column takes the largest of 15 consecutive samples, 30
						// bytes, so 400 columns cover all 6000.
						for (cont2 = 0; cont2 < 15; cont2++)
						{
							Val = (A[cont * 30 + cont2 * 2] * 128) + (A[cont * 30 + cont2 * 2 + 1]);
							if (Val > A2)
							{
								A2 = Val;
							}
						}
						if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
						{
							if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
							}
							else
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
							}
						}
						else
						{
							grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
						}
						A1 = A2;
					}
				}
				else
				{

					for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
					{
						A2 = 0;
						for (cont2 = 0; cont2 < 15; cont2++)
						{
							Val = (A[cont * 30 + cont2 * 2] * 128) + (A[cont * 30 + cont2 * 2 + 1]);
							if (Val > A2)
							{
								A2 = Val;
							}
						}
						if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
						{
							if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
							}
							else
							{
								grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
								grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
							}
						}
						else
						{
							grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
						}
						A1 = A2;
					}
				}
			}
		}

		// Twins: frmStampa (the same page geometry as this form's PDF).
		/// <summary>
		/// stampa il grafico dei limiti richiesti accanto alla curva delle prove
		/// </summary>
		/// <param name="max">valore di forza massimo di tutte le prove</param>
		/// <param name="pixMax">pixel massimo di dimensione del grafico</param>
		/// <param name="grap">grafico di stampa</param>
		/// <param name="FdMax1">valore forza dinamica massima reminima</param>
		/// <param name="FdMax2">valore della forza dinamica massima massima</param>
		/// <param name="FsMax">valore della forza statica</param>
		/// <param name="FEnd">valore di forza finale di stacco</param>
		/// <param name="Td">tempo di raggiungimento del valore di picco</param>
		/// <param name="Tt">tempo di interazione totale del processo di accensione</param>
		private void PDFstampaLimiti(double max, int pixMax, PDFGraphics grap,
			int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// Owner must be a frmPrincipale; the earliest superoLim among the selected tests is
			// chosen as on screen.
			if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
			{
				graficoCorrente = 0;
				for (int i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; ++i)
				{
					if (superoLim[graficoCorrente] > superoLim[i])
					{
						graficoCorrente = i;
					}
				}
			}
			else
			{
				graficoCorrente = 0;
			}

			graficoRiferimento = graficoCorrente;
			// Screen pixel geometry is scaled by 0.725 for the PDF page: the margin becomes
			// (int)72.5 = 72 and every pixel value from convertToPixelX/Y is multiplied by zoom.
			float zoom = 0.725f;
			int MARGINE = (int)(zoom * 100);

			 //rettangolo che descrive l'intervallo di ammissibilità della forza dinamica massima
			grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
				MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax), zoom *
				(convertToPixelX(Td, 6.0, 400) - 65),
				zoom * (convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)),
				0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.DarkRed, GraphicsMode.FillStroke);


			 //rettangolo che descrive l'intervallo di ammissibilità della forza dinamica massima
			grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
				MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax), zoom *
				(convertToPixelX(Td, 6.0, 400) - 65),
				zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)),
				0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.PeachPuff, GraphicsMode.FillStroke);

			// rettangolo che descrive l'intervallo di ammissibilità della forza statica
			grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
				MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), zoom *
				(convertToPixelX(Tt, 6.0, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, 400)),
				zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
				0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.Gold, GraphicsMode.FillStroke);

			 //rettangolo che descrive l'intervallo di ammissibilità della forza statica
			grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
				MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), zoom *
				(convertToPixelX(Tt, 6.0, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, 400)),
				zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
				0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.Gray, GraphicsMode.Stroke);

			// rettangolo che descrive l'intervallo di ammissibilità della forza finale
			grap.DrawRectangle(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400),
				MARGINE + zoom * convertToPixelY(FEnd, max, pixMax),zoom * (convertToPixelX(6.0 - Tt, 6.0, 400) - 65),
				zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax)),
				0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.LightYellow, GraphicsMode.FillStroke);

			// linea orizzontale colore nero alla altezza della forza dinamica massima mininima
			grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
				MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax),MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax),
				0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea orizzontale colore nero alla altezza della forza dinamica massima massima
			grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
				MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax),MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax),
				0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea verticale colore nero alla altezza della forza dinamica massima sopinte
			grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400), MARGINE + zoom * convertToPixelY(0, max, pixMax), 
				MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente],
				6.0, 400), MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea orizzontale colore nero alla altezza della forza statica mininima
			grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
				MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), MARGINE + zoom* convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FsMax, max, pixMax),
				0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea verticale colore nero alla altezza della durata del tempo di raggiungimento della forza massima sopinte
			grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400) ,
				MARGINE + zoom * convertToPixelY(0, max, pixMax), MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
				MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea orizzontale colore nero alla altezza della forza finale
			grap.DrawLine(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400) -1,
				MARGINE + zoom * convertToPixelY(FEnd, max, pixMax), MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FEnd, max, pixMax),
				0.5f, LineStyle.Solid, PDFColor.Gray);

			// linea verticale colore nero alla altezza della forza statica
			grap.DrawLine(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400), 
				MARGINE + zoom* convertToPixelY(0, max, pixMax), MARGINE + zoom * convertToPixelX(Tt, 6.0 , 400),
				MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

			graficoCorrente = 0;
		}


		/// <summary>
		/// stampa il grafico delle prove selezionate su un pdf aperto
		/// </summary>
		/// <param name="nomeFile">nome del file nella cartella PERIODO/ERROR COUNT assoluto</param>
		/// <param name="max">il valore massimo del grafico in modo che i grafici siano confrontabili</param>
		/// <param name="pixMax">il valore massimo in pixel a cui si arriva</param>
		/// <param name="colore">il colore in cui stampare il grafico (alcuni colori di default in PDF Color)</param>
		/// <param name="grap">grafico sulla quale si stampa (file pdf già aperto)</param>
		private void PDFstampaGrafico(string nomeFile, double max, int pixMax, PDFColor colore, PDFGraphics grap)
		{
			int i, j, g;

			// "buffer" di lettura dati dal file binario
			byte[] buf = new byte[12000];

			// punto is the previous column's raw value, 0 before the first column, so the first
			// mark starts from the row computed for raw 0.
			double punto = 0, puntoPrMax;

			// non mettere volutamente nessun valore perchè poi verranno calcolati di volta in volta
			
			double puntoPr;

			// Same scale and margin as PDFstampaLimiti, so curve and zones line up.
			float zoom = 0.725f;
			int MARGINE = (int)(zoom * 100);

			LineStyle st = LineStyle.Solid;
			float tick = 1.0f;

			// trova il tipo del file
			TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

			// apri il file di dati e ottieni il numero di punti da scrivere
			FileStream SourceStream =
				File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open);
			SourceStream.Seek(0, SeekOrigin.Begin);

			if (TipoFile == 1)
			{
				// Samples start after the 10-byte header.
				int myoffsetDati = 10;

				int numeroDati;
				numeroDati = 1;

				// Reads the header plus 600 two-byte samples.
				SourceStream.Read(buf, 0, 1210);

				// elimina il primo punto se supera il valore limite
				if (ELIMINA_PICCO && 128 * buf[10] + buf[11] > 2100)
				{
					buf[10] = (byte)(buf[12] / 2);
					buf[11] = (byte)(buf[13] / 2);
				}

				// alza gli scalini ridotti nel passaggio tra lo zero e il grafico dei dati ricevuti
				if (AGGIUSTA_PICCO && 128 * buf[4] + buf[5] < 200)
				{
					buf[10] = (byte)(buf[2] / 2);
					buf[11] = (byte)(buf[3] / 2);
					buf[12] = buf[2];
					buf[13] = buf[3];
					buf[14] = (byte)(buf[2] / 2);
					buf[15] = (byte)(buf[3] / 2);
				}

				SourceStream.Close();

				// The single-selection branch below repeats these steps.
				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					numeroDati = 1;
					j = 0;
					// Same column gathering as stampaGrafico: alternately one and two samples per
					// column, 400 columns for 600 samples.
					for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
					{
						puntoPrMax = 0;
						for (g = 0; g < numeroDati; ++g)
						{
							puntoPr = (buf[myoffsetDati + j * 2 + g * 2] * 128 + buf[myoffsetDati + j * 2 + g * 2 + 1]);
							if (puntoPr > puntoPrMax)
							{
								puntoPrMax = puntoPr;
							}

						}
						if (numeroDati == 1)
						{
							numeroDati = 2;
						}
						else
						{
							numeroDati = 1;
							j++;
						}
						j++;


						// for per ottenere una tacca alle due tintervalli

						if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
							convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
						{
							if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
								(convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
								
							{
								// Unlike the screen version, one segment per column: x = 72 +
								// 0.725 * (65 + i), from about 119.1 at i = 0 to 408.4 at i = 399;
								// the +1 in the other branches adds a whole PDF unit after
								// scaling.
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
							}
							else
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
							}
						}
						else
						{
							grap.DrawLine(MARGINE + zoom * (65 + i),
								MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
								MARGINE + zoom * (65 + i), MARGINE +
								zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
						}
						// The current maximum becomes the start of the next column's mark.
						punto = puntoPrMax;
					}
				}
				else
				{
					numeroDati = 1;
					j = 0;
					for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
					{
						puntoPrMax = 0;
						for (g = 0; g < numeroDati; ++g)
						{
							puntoPr = (buf[myoffsetDati + j * 2 + g * 2] * 128 + buf[myoffsetDati + j * 2 + g * 2 + 1]);
							if (puntoPr > puntoPrMax)
							{
								puntoPrMax = puntoPr;
							}
						}

						if (numeroDati == 1)
						{
							numeroDati = 2;
						}
						else
						{
							numeroDati = 1;
							j++;
						}
						j++;

						// for per ottenere una tacca alle due tintervalli
						if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
							convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
						{
							if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
								(convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
							}
							else
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
							}
						}
						else
						{
							grap.DrawLine(MARGINE + zoom * (65 + i),
								MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
								MARGINE + zoom * (65 + i), MARGINE +
								zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
						}
						punto = puntoPrMax;
					}
				}
			}
			else
			{
				// Type 0: 6000 samples with no header, 15 per column.
				SourceStream.Read(buf, 0, 12000);
				SourceStream.Close();

				if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
				{
					for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
					{
						puntoPrMax = 0;
						for (j = 0; j < 15; ++j)
						{
							// Samples i * 15 to i * 15 + 14 feed column i.
							puntoPr = (buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1]);
							if (puntoPr > puntoPrMax)
							{
								puntoPrMax = puntoPr;
							}
						}

						if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
							convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
						{
							if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
								(convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
							}
							else
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
							}
						}
						else
						{
							grap.DrawLine(MARGINE + zoom * (65 + i),
								MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
								MARGINE + zoom * (65 + i), MARGINE +
								zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
						}
						punto = puntoPrMax;
					}
				}
				else
				{
					for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
					{
						puntoPrMax = 0;
						for (j = 0; j < 15; ++j)
						{
							puntoPr = (buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1]);
							if (puntoPr > puntoPrMax)
							{
								puntoPrMax = puntoPr;
							}
						}
						if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
							convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
						{
							if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
								(convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
							}
							else
							{
								grap.DrawLine(MARGINE + zoom * (65 + i),
									MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
									MARGINE + zoom * (65 + i), MARGINE +
									zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
							}
						}
						else
						{
							grap.DrawLine(MARGINE + zoom * (65 + i),
								MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
								MARGINE + zoom * (65 + i), MARGINE +
								zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
						}
						punto = puntoPrMax;
					}
				}
			}
		}
	}
}
