using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Pinch_1_windows
{
	/// <summary>
	/// The members of the chart panel that its other files use but do not declare.
	/// </summary>
	public partial class frmGrafico3 : System.Windows.Forms.Form
	{
		// Margin of the chart and width of the outcome column, in pixels.
		const int MXY = 100;
		// A type-1 file holds a 10-byte header and then 600 points, 10 ms apart.
		readonly int NUMERO_PUNTI = 600;
		// Tolerance added to the Td limit, in seconds.
		const double CINQUE_MILLESIMI = 0.005;
		// Samples per pixel on the time axis; recomputed by every paint.
		int SCALE = 15;
		// 1 = compact instrument file (under 10000 bytes), 0 = raw file (IndividuaTipoFile).
		public int TipoFile;
		// Chart margins: left, right, bottom, top.
		int DXL, DXR, DYB, DYT;
		// Position and size of the panel, set by the main window that shows it.
		public int X_grafico3, Y_grafico3, W_grafico3, H_grafico3;
		private int ID_TIPOCANCELLO;
		bool PRIMA_VOLTA = true;
		// Conversion of raw counts to newtons, read by LeggiCoefficenti.
		double a1, a2;
		// One pen per selected test, in the order of the row captions.
		Pen[] colori = { Pens.Blue, Pens.Maroon, Pens.Green, Pens.Coral, Pens.Cyan };
		public string dove;
		public bool esitoFd, esitoTd, esitoFs, esitoFe;
		public frmPocket formPocket;
		int graficoCorrente;
		int graficoRiferimento;
		// Time, in seconds, at which each selected test first exceeds FsMax (at most five tests).
		double[] superoLim = new double[5];

		// Indices into frasi of the captions of the PDF tables.
		enum parolaID
		{
			Forzadinamica = 177,
			F_finale = 179,
			Tempodinamico = 180,
			fd1_fd2_mean = 187
		}

		[DllImport("gdi32.dll")]
		static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		public frmGrafico3()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
