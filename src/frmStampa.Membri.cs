using System;
using System.Drawing;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using Pinch_1_windows.Globali;

namespace Pinch_1_windows
{
    /// <summary>
    /// The members of the report dialog that its other files use but do not declare. Its
    /// calculations are those of the chart window, made by one hidden frmGrafico.
    /// </summary>
    public partial class frmStampa : System.Windows.Forms.Form
    {
        // y of a rule on paper page 2, and length of the file-name arrays.
        const int MXY = 100;
        // Left and top margins of the PDF pages, in points (NEW_STAMPA moves the top down by 20).
        const int MXp = 50;
        int MYp = 50;
        // Rows of the results grid.
        const int MAX_RIGHE = 22;
        // Columns of a PDF curve: 400 for 6 s.
        const int NUMERO_PUNTI_GRAFICO = 400;
        // Tolerance added to the Td limit, in seconds.
        const double CINQUE_MILLESIMI = 0.005;
        // Layout and curve switches that nothing sets.
        bool NEW_STAMPA, RINOMINA_POSIZIONI, AVVISO_DUC, ELIMINA_PICCO, AGGIUSTA_PICCO, VALUTA_GRAFICO;
        // Set from the gate type's Norma: an EN 1125 type gets no PASS/FAIL.
        bool EN1125;
        public int[] GiorniMese = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30 };
        // The charts chosen in frmStampaGrafici: ALLEGATI pairs of position and test reference.
        bool ALLEGA_GRAFICI;
        int ALLEGATI;
        string[] NomePosizione = new string[MXY];
        string[] NomeFileGrafici = new string[MXY];
        // Set before waiting on timer1; its tick clears it.
        bool attendi;
        // The paper page being printed: false = page 1.
        bool fine;
        // 1 = report on the instrument tests of lstFile, otherwise on the archived gate.
        public int lista;
        public string[] frasi;
        public string percorsoArchivio;
        public string percorsoProve;
        // Folder of the attached charts' tests under percorsoProve.
        public string dove;
        int TipoFile;
        // Time, in seconds, at which each attached test first reaches FsMax (at most five).
        double[] superoLim = new double[5];
        int graficoCorrente, graficoRiferimento;
        public bool esitoFd, esitoTd, esitoFs, esitoFe;

        // The hidden chart window that computes for this report.
        frmGrafico calcolo;

        public frmStampa()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (calcolo != null)
                    calcolo.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmStampa_Load(object sender, EventArgs e)
        {
            this.Text = frasi[199];
            lblLaboratorio.Text = frasi[193];
            lblPorta.Text = frasi[213];
            lblRapporto.Text = frasi[233];
            lblData.Text = frasi[234];
            lblEseguito.Text = frasi[235];
            lblApprovato.Text = frasi[236];
            lblAnnotazioni.Text = frasi[241];
            button1.Text = frasi[29] + " PDF";
            button2.Text = frasi[29];
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            attendi = false;
        }

        // The two report pages on paper (twin: menuItem2_Click of the chart windows).
        private void button2_Click(object sender, EventArgs e)
        {
            fine = false;
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() == DialogResult.OK)
                printDocument1.Print();
        }

        /// <summary>
        /// The hidden chart window, given this report's folder, file type and flags.
        /// </summary>
        frmGrafico Calcolo()
        {
            if (calcolo == null)
            {
                calcolo = new frmGrafico();
                calcolo.Owner = Owner;
            }
            calcolo.frasi = frasi;
            calcolo.percorsoProve = percorsoProve;
            calcolo.dove = dove;
            calcolo.TipoFile = TipoFile;
            calcolo.CALCOLA_PARAMETRI = ((frmPrincipale)Owner).CALCOLA_PARAMETRI;
            return calcolo;
        }

        int IndividuaTipoFile(string nomefile)
        {
            return Calcolo().IndividuaTipoFile(nomefile);
        }

        double convertToNewton(int val)
        {
            return Calcolo().convertToNewton(val);
        }

        // Sets TipoFile and the test's superoLim, as in the chart window.
        int valMaxFile(string nomeFile, int FsMax)
        {
            int valore = Calcolo().valMaxFile(nomeFile, FsMax);
            TipoFile = calcolo.TipoFile;
            superoLim[graficoCorrente] = calcolo.superoLim[0];
            return valore;
        }

        int ForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int valore = Calcolo().ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
            return valore;
        }

        int ForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int valore = Calcolo().ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
            return valore;
        }

        int ForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int valore = Calcolo().ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
            return valore;
        }

        double TempoDinamico(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            double valore = Calcolo().TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
            return valore;
        }

        bool CercaPicchi(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            return Calcolo().CercaPicchi(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
        }

        void PDFstampaForzaFinale(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            Calcolo().esitoFe = esitoFe;
            calcolo.PDFstampaForzaFinale(e, nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
        }

        void PDFstampaTempoDinamico(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            Calcolo().esitoTd = esitoTd;
            calcolo.PDFstampaTempoDinamico(e, nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            TipoFile = calcolo.TipoFile;
        }

        // Twin: frmGrafico.PdfValori.cs, over the files given (as this form's Fd and Fs averages do)
        // rather than over the main window's selected tests.
        /// <summary>
        /// The Fe column of an attached chart page: each test's value, then the mean, red when
        /// esitoFe is false.
        /// </summary>
        private void PDFstampaForzaFinaleMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong sommaStampa = 0;
            int[] arrayStampa = new int[5];

            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            PDFFont arialFont = new PDFFont(StandardFonts.Arial, FontStyle.Regular);
            int i;
            for (i = 0; i < nomeFile.Length; i++)
            {
                if (i < arrayStampa.Length)
                    arrayStampa[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.forzaFinale], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 400), "Fe [N]", blackColor, arialFont, 8f);
            // The values stand one under the other from design y 425; the mean leaves one row free.
            if (i >= 2 && i <= 5)
            {
                for (int k = 0; k < i; k++)
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * (425f + 25 * k), arrayStampa[k].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * (450f + 25 * i), string.Format("{0}", (int)sommaStampa / nomeFile.Length), esitoFe ? blackColor : redColor, arialFont, 8f);
            }
            if (i > 5)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 600, string.Format("{0}", (int)sommaStampa / nomeFile.Length), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 24f, pictureMargin + ratio * 488, frasi[(int)frasiEnum.forzaFinale] + " Fe [N]", blackColor, arialFont, 8f);
            }
        }

        // Twin: frmGrafico.PdfValori.cs, over the files given, as PDFstampaForzaFinaleMedia above.
        /// <summary>
        /// The Td column of an attached chart page: each test's value, then the mean, red when
        /// esitoTd is false.
        /// </summary>
        private void PDFstampaTempoDinamicoMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            double sommaStampa = 0;
            double[] arrayStampa = new double[5];

            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100F);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            PDFFont arialFont = new PDFFont(StandardFonts.Arial, FontStyle.Regular);
            int i;
            for (i = 0; i < nomeFile.Length; i++)
            {
                if (i < arrayStampa.Length)
                    arrayStampa[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.tempoDin], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 400), "Td [s]", blackColor, arialFont, 8f);
            if (i >= 2 && i <= 5)
            {
                for (int k = 0; k < i; k++)
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * (425f + 25 * k), string.Format("{0:0.00}", arrayStampa[k]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * (450f + 25 * i), string.Format("{0:0.00}", sommaStampa / nomeFile.Length), esitoTd ? blackColor : redColor, arialFont, 8f);
            }
            if (i > 5)
            {
                e.DrawString(pictureMargin + ratio * 176f, pictureMargin + ratio * 500, string.Format("{0:0.00}", sommaStampa / nomeFile.Length), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 24f, pictureMargin + ratio * 520, frasi[(int)frasiEnum.tempoDin], blackColor, arialFont, 8f);
            }
        }
    }
}
