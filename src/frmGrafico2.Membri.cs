using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// The members frmGrafico2 uses and the first sources do not declare: the designer's controls,
	/// the constants and state of the chart, the handlers the designer wires, and the twins of
	/// frmGrafico3's IndividuaTipoFile and stampaLimiti; CercaPicchi is frmGrafico's.
	/// </summary>
	public partial class frmGrafico2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pcbGrafico;
		private System.Windows.Forms.ContextMenu contextMenuGrf1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label lblForzaDinamica;
		private System.Windows.Forms.Label lblForzaDinamica2;
		private System.Windows.Forms.Label lblForzaDinamica3;
		private System.Windows.Forms.Label lblForzaDinamica4;
		private System.Windows.Forms.Label lblForzaDinamica5;
		private System.Windows.Forms.Label lblForzaDinamicaM;
		private System.Windows.Forms.Label lblTempoDinamico;
		private System.Windows.Forms.Label lblTempoDinamico2;
		private System.Windows.Forms.Label lblTempoDinamico3;
		private System.Windows.Forms.Label lblTempoDinamico4;
		private System.Windows.Forms.Label lblTempoDinamico5;
		private System.Windows.Forms.Label lblTempoDinamicoM;
		private System.Windows.Forms.Label lblForzaStatica;
		private System.Windows.Forms.Label lblForzaStatica2;
		private System.Windows.Forms.Label lblForzaStatica3;
		private System.Windows.Forms.Label lblForzaStatica4;
		private System.Windows.Forms.Label lblForzaStatica5;
		private System.Windows.Forms.Label lblForzaStaticaM;
		private System.Windows.Forms.Label lblForzaFinale;
		private System.Windows.Forms.Label lblForzaFinale2;
		private System.Windows.Forms.Label lblForzaFinale3;
		private System.Windows.Forms.Label lblForzaFinale4;
		private System.Windows.Forms.Label lblForzaFinale5;
		private System.Windows.Forms.Label lblForzaFinaleM;
		private System.Windows.Forms.Label lblTitoloColonne;
		private System.Windows.Forms.Label lblGraf1;
		private System.Windows.Forms.Label lblGraf2;
		private System.Windows.Forms.Label lblGraf3;
		private System.Windows.Forms.Label lblGraf4;
		private System.Windows.Forms.Label lblGraf5;
		private System.Windows.Forms.Label lblMedia;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument printGrafico;
		private System.Windows.Forms.Label lblRiga1;
		private System.Windows.Forms.Label lblRiga2;
		private System.Windows.Forms.Label lblRiga3;
		private System.Windows.Forms.Label lblRiga4;
		private System.Windows.Forms.Label lblRiga5;
		private System.Windows.Forms.Label lblColonnaFd;
		private System.Windows.Forms.Label lblColonnaTd;
		private System.Windows.Forms.Label lblColonnaFs;
		private System.Windows.Forms.Label lblColonnaFe;
		private System.Windows.Forms.Label lblEsito;
		private System.Windows.Forms.Label lblEsitoM;
		private System.Windows.Forms.Label textMessaggio;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox boxGriglia;
		private System.Windows.Forms.CheckBox boxMaschera;
		private System.Windows.Forms.CheckBox boxZoom;
		private System.ComponentModel.Container components;

		// Margin of the chart and of the printed page, in pixels.
		const int MXY = 100;
		// Points of a type 1 file: 600 samples 10 ms apart after its 10-byte header.
		const int NUMERO_PUNTI = 600;
		// Columns of the printed curve: 400 peaks of 15 samples each.
		const int NUMERO_PUNTI_GRAFICO = 400;
		// Tolerance added to Td, in seconds.
		const double CINQUE_MILLESIMI = 0.005;
		// Recomputed from the width on each paint.
		int SCALE = 15;
		int TipoFile;
		// Calibration of type 0 files, loaded from TBL_Configurazione in Load.
		double a1, a2;
		// One pen per selected test, in the order of the row captions.
		Pen[] colori = { Pens.Blue, Pens.Maroon, Pens.Green, Pens.Coral, Pens.Cyan };
		public frmPocket formPocket;
		int graficoRiferimento;
		bool AVVISO_DUC;
		public int[] GiorniMese = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30 }; // solo escluso l'ultimo di dicembre
		int DXL, DXR, DYB, DYT;
		public bool esitoFd, esitoFs, esitoFe;
		bool ZOOM = false;
		bool GRIGLIA = false;
		bool MASCHERA = false;
		bool AGGIUSTA_PICCO, ELIMINA_PICCO;

		public frmGrafico2()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Takes its owner as the main window, keeps the mask, grid and zoom flags in step with the
		/// menu and the boxes, lays the window out, and readies the crossing times and the
		/// calibration.
		/// </summary>
		private void frmGrafico2_Load(object sender, System.EventArgs e)
		{
			formP = (frmPrincipale)Owner;
			menuItem5.Checked = true;
			MASCHERA = true;
			menuItem7.Checked = false;
			GRIGLIA = false;
			boxGriglia.Checked = false;
			boxMaschera.Checked = true;
			ZOOM = false;
			boxZoom.Checked = false;
			frmGrafico2_Resize(this, EventArgs.Empty);
			// One crossing time per selected test; the main window allows at most five.
			superoLim = new double[5];
			LeggiCoefficenti();
		}

		/// <summary>
		/// Reads calibration row ID 1: a1 = value * 0.0001, a2 = value * 0.00001.
		/// </summary>
		private void LeggiCoefficenti()
		{
			OleDbConnection objConn = new OleDbConnection();
			OleDbCommand cmd;
			OleDbDataReader reader;
			string stmtSQL;

			objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;

			try
			{
				objConn.Open();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return;
			}

			stmtSQL = " SELECT NumeroDiSerie,         Data,         a1,         a2,         Modello,         Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
			cmd = new OleDbCommand(stmtSQL, objConn);
			reader = cmd.ExecuteReader();
			reader.Read();

			a1 = 0.0001D * (System.Convert.ToInt16(reader.GetValue(2).ToString()));
			a2 = 0.00001D * (System.Convert.ToInt16(reader.GetValue(3).ToString()));

			reader.Close();
			objConn.Close();
			objConn.Dispose();
		}

		/// <summary>
		/// Polls the refresh flag that the main window sets, so each request produces one refresh.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (formP.AGGIORNA == true)
			{
				formP.AGGIORNA = false;
				frmformScarico formScarico = new frmformScarico();
				formScarico.timer1.Stop();
				formScarico.timer1.Interval = 20;
				formScarico.progressBar1.Value = 0;
				formScarico.timer1.Start();
				formScarico.esci = false;
				formScarico.StartPosition = FormStartPosition.CenterScreen;
				formScarico.Text = frasi[269];
				formScarico.label1.Text = frasi[270];
				formScarico.Show();
				while (formScarico.esci == false)
				{
					Application.DoEvents();
				}
				formScarico.Close();
				pcbGrafico.Refresh();
			}
		}

		/// <summary>
		/// Stopping the timer before disposing it keeps a tick from reaching this closed form.
		/// </summary>
		private void frmGrafico2_Closed(object sender, System.EventArgs e)
		{
			timer1.Stop();
			timer1.Dispose();
		}

		/// <summary>
		/// Saves the chart as it is on screen to a BMP file the user chooses.
		/// </summary>
		private void menuItem3_Click(object sender, EventArgs e)
		{
			// Under Mono the context menu is still on screen here: let it close and the chart
			// repaint under it before the copy.
			Application.DoEvents();
			Graphics mygraphics = pcbGrafico.CreateGraphics();

			Image memImage = new Bitmap(pcbGrafico.Width, pcbGrafico.Height, mygraphics);
			Graphics memGraphics = Graphics.FromImage(memImage);
			// Copies the picture box's screen pixels, so the file holds exactly what is displayed
			// (frmGrafico3 copies them with gdi32's BitBlt, which under Mono leaves out the labels).
			memGraphics.CopyFromScreen(pcbGrafico.PointToScreen(Point.Empty), Point.Empty, pcbGrafico.ClientRectangle.Size);

			System.IO.Stream myStream;
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "BMP files (*.bmp)|*.bmp|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				if ((myStream = saveFileDialog1.OpenFile()) != null)
				{
					memImage.Save(myStream, System.Drawing.Imaging.ImageFormat.Bmp);
					myStream.Close();
				}
			}
		}

		private void menuItem4_Click(object sender, EventArgs e)
		{
			// Toggles zoom through the checkbox, which is set to the opposite of ZOOM.
			if (ZOOM == false)
				boxZoom.Checked = true;
			else
				boxZoom.Checked = false;
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			SCALE = 15;
			pcbGrafico.Refresh();
		}

		private void menuItem5_Click(object sender, EventArgs e)
		{
			// Toggles the mask through its checkbox, which is set to the opposite of MASCHERA.
			if (MASCHERA)
				boxMaschera.Checked = false;
			else
				boxMaschera.Checked = true;
		}

		private void menuItem7_Click(object sender, EventArgs e)
		{
			// Toggles the grid through its checkbox, which is set to the opposite of GRIGLIA.
			if (GRIGLIA)
				boxGriglia.Checked = false;
			else
				boxGriglia.Checked = true;
		}

		/// <summary>
		/// Classifies by size alone: under 10000 bytes is 1, otherwise 0, and a missing file is
		/// also 0.
		/// </summary>
		public int IndividuaTipoFile(string nomefile)
		{
			if (System.IO.File.Exists(nomefile))
			{
				FileStream ff = System.IO.File.Open(nomefile, FileMode.Open);
				long lunghezza = ff.Length;
				ff.Close();
				if (lunghezza < 10000)
					return 1;
				else
					return 0;
			}
			else
				return 0;
		}

		/// <summary>
		/// Draws the limit zones behind the curve. The x axis maps a span of 6 onto 400
		/// pixels, and every zone starts at the superoLim time of the chosen curve.
		/// </summary>
		private void stampaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			//disegno le aree pericolo

			HatchBrush oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
			int fest = 350;
			// When several tests are selected, the zones are placed at the earliest
			// superoLim among them, so they line up with the curve that rises first.
			if (formP.lstPrincipale.SelectedItems.Count > 1)
			{
				graficoCorrente = 0;
				for (int h = 0; h < formP.lstPrincipale.SelectedItems.Count; h++)
				{
					if (superoLim[graficoCorrente] > superoLim[h])
						graficoCorrente = h;
				}

			}
			else
				graficoCorrente = 0;

			// The chosen index is kept in graficoRiferimento, because graficoCorrente is
			// reset to 0 at the end of this method.
			graficoRiferimento = graficoCorrente;
			// First zone: between FdMax1 and FdMax2, from the start time and Td wide. The
			// constant 65 is taken off every zone width, so changing the plot origin means
			// changing it too.
			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));

			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400),
							 fest + MXY + convertToPixelY(FdMax1, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400),
							 fest + MXY + convertToPixelY(FdMax1, max, pixMax));

			// Second zone: from FdMax2 down to 0, over the same time span as the first.
			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));

			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax));
			// Short tick below the zero line marking the start time.
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

			// Static zone: up to FsMax, from start + Td to Tt.
			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20));
			grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), (fest + MXY + convertToPixelY(FsMax, max, pixMax)));
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

			// End zone: up to FEnd, from Tt to the right edge (6 - Tt wide).
			oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(251, 232, 155), Color.FromArgb(251, 232, 155));
			grap.FillRectangle(oBrush, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
			grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
			// The guide line starts one pixel to the left so that it meets the zone
			// border.
			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400) - 1, fest + MXY + convertToPixelY(FEnd, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax));

			grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));
			graficoCorrente = 0;
		}
		/// <summary>
		/// The curve-shape check of the chart window (false when the curve breaks a rule), made by a
		/// hidden frmGrafico on this window's folder and the TipoFile left by IndividuaTipoFile.
		/// </summary>
		public bool CercaPicchi(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			using (frmGrafico calcolo = new frmGrafico())
			{
				calcolo.percorsoProve = percorsoProve;
				calcolo.dove = dove;
				calcolo.TipoFile = TipoFile;
				return calcolo.CercaPicchi(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
			}
		}
	}
}

namespace Pinch_1_windows.Properties
{
	// frmGrafico2.StampaValori.cs names this namespace and uses nothing in it.
	internal class Settings
	{
	}
}
