/*
 * Draws the per-test and averaged final-force and dynamic-time columns of a PDF report, toggles
 * the form between maximized and normal on double-click, and checks in an Access archive whether a
 * gate type's norm contains "1125". Both PDF methods take the number of tests from the selected
 * items of formP.lstPrincipale and evaluate one value per file. They print each value only when
 * two to five tests are selected, and otherwise only the mean. The mean is drawn black or red
 * according to esitoFe or esitoTd, whose values come from elsewhere in the form.
 */
#region using

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.IO.Ports;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.IO;
using dbAutoTrack.PDFWriter.Graphics;
using dbAutoTrack.PDFWriter.Text;

#endregion using

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : Form
    {
        // calcolo forza finale
#region ForzaFinale

        #region pdfStampaForzaFinaleMedia

        private void PDFstampaForzaFinaleMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax,
            int FEnd, double Td,
            double Tt)
        {
            // Forces are summed as unsigned; the mean is later formed by casting the total back to
            // int and using integer division.
            ulong Fetot = 0;
            // At least five slots, so the Fe[0]..Fe[4] reads in the branches below always exist;
            // more slots are added when more tests are selected, so the loop index stays in range.
            // nomeFile must hold at least as many entries as there are selected items.
            int[] Fe = new int[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            // ScaleF shrinks every layout coordinate. X_MEDIA = (int)72.5 = 72 and Y_MEDIA =
            // (int)253.75 = 253. Vertical positions add both, so the header row sits at 72 + 253 +
            // 0.725*385 ≈ 604.1.
            float ScaleF = 0.725f;

            int X_MEDIA = (int) (ScaleF*100);
            int Y_MEDIA = (int) (ScaleF*350);

            PDFColor black = PDFColor.Black;
            PDFColor red = PDFColor.Red;


            PDFFont pfont = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);

            // When the loop ends, i equals the selected count, and the branches below test i
            // rather than the list.
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                Fe[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // ForzaFinale is evaluated again here with the same arguments; Fe[i] and the total
                // agree as long as it returns the same result for the same input.
                Fetot = Fetot + (ulong) ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // Two-line column header: the label from frasi[179] and the unit, at scaled rows 385
            // and 400.
            e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*385, frasi[179], black, pfont, 8);
            e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*400, "Fe [N]", black, pfont,
                8);


            // Value rows start at 425 and are 15 scaled units apart, and the mean goes 20 below
            // the last row. Example with three tests of 100, 101 and 103: the total is 304, and
            // 304/3 truncates to 101, drawn at row 475.
            if (i == 3)
            {
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*425, Fe[0].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*440, Fe[1].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*455, Fe[2].ToString(), black,
                    pfont, 8);
                // Only the mean changes colour: black when esitoFe is true, red otherwise.
                if (esitoFe)
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*475,
                        string.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), black,
                        pfont, 8);
                else
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*475,
                        String.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), red,
                        pfont, 8);
            }


            // With two tests the rows are 425 and 440, and the mean is at 460.
            if (i == 2)
            {
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*425, Fe[0].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*440, Fe[1].ToString(), black,
                    pfont, 8);
                if (esitoFe)
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*460,
                        string.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), black,
                        pfont, 8);
                else
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*460,
                        String.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), red,
                        pfont, 8);
            }


            // With four tests the rows run 425 to 470, and the mean is at 490.
            if (i == 4)
            {
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*425, Fe[0].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*440, Fe[1].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*455, Fe[2].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*470, Fe[3].ToString(), black,
                    pfont, 8);
                if (esitoFe)
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*490,
                        string.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), black,
                        pfont, 8);
                else
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*490,
                        String.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), red,
                        pfont, 8);
            }


            // With five tests the rows run 425 to 485, and the mean is at 505. Five is the largest
            // count that lists individual values.
            if (i == 5)
            {
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*425, Fe[0].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*440, Fe[1].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*455, Fe[2].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*470, Fe[3].ToString(), black,
                    pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*485, Fe[4].ToString(), black,
                    pfont, 8);
                if (esitoFe)
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*505,
                        string.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), black,
                        pfont, 8);
                else
                    e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*505,
                        String.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), red,
                        pfont, 8);
            }
            // With more than five tests only the mean is drawn, always black, at row 600, and a
            // combined label goes far left at x offset 24. With zero or one test no branch runs
            // and only the header appears, so division by a zero count is never reached.
            if (i > 5)
            {
                e.DrawString(X_MEDIA + ScaleF*450, Y_MEDIA + X_MEDIA + ScaleF*600,
                    string.Format("{0}", (int)Fetot/formP.lstPrincipale.SelectedItems.Count), black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*24, Y_MEDIA + X_MEDIA + ScaleF*488, frasi[179] + " Fe [N]", black,
                    pfont, 8);
            }
        }

        #endregion pdfStampaForzaFinaleMedia

        #endregion ForzaFinale

#region Calcolo TempoDinamico

        #region PdfTD

        /// <summary>
        /// Mirrors the force method for TempoDinamico, with values kept as doubles and printed with
        /// two decimals. The column uses scaled x 250, about 253.25 absolute, so it sits left of
        /// the force column at about 398.25.
        /// </summary>
        private void PDFstampaTempoDinamicoMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2,
            int FsMax, int FEnd, double Td,
            double Tt)
        {
            double Tdtot = 0;
            // Same sizing as the force array: at least five slots, so dtd[0]..dtd[4] exist for the
            // branches below.
            double[] dtd = new double[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            float ScaleF = 0.725f;

            int X_MEDIA = (int) (ScaleF*100);
            int Y_MEDIA = (int) (ScaleF*350);

            PDFColor black = PDFColor.Black;
            PDFColor red = PDFColor.Red;


            PDFFont pfont = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);

            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                dtd[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // The total stays a double. The divisor cast to ulong is promoted to double, so
                // the mean keeps its decimals: 1.2 and 1.6 give 2.8/2 = 1.4, printed "1.40".
                Tdtot = Tdtot +
                        TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // Header is the label from frasi[180] and the unit, on the same rows as the force
            // header.
            e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*385, frasi[180], black, pfont, 8);
            e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*400, "Td [s]", black, pfont,
                8);


            // Two tests: rows 425 and 440, mean at 460.
            if (i == 2)
            {
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*425, dtd[0].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*440, dtd[1].ToString("0.00"),
                    black, pfont, 8);
                // The mean is black when esitoTd is true and red otherwise; individual values are
                // always black.
                if (esitoTd)
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*460,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), black, pfont, 8);
                else
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*460,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), red, pfont, 8);
            }

            // Three tests: rows 425 to 455, mean at 475.
            if (i == 3)
            {
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*425, dtd[0].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*440, dtd[1].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*455, dtd[2].ToString("0.00"),
                    black, pfont, 8);
                if (esitoTd)
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*475,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), black, pfont, 8);
                else
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*475,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), red, pfont, 8);
            }


            // Four tests: rows 425 to 470, mean at 490.
            if (i == 4)
            {
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*425, dtd[0].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*440, dtd[1].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*455, dtd[2].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*470, dtd[3].ToString("0.00"),
                    black, pfont, 8);
                if (esitoTd)
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*490,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), black, pfont, 8);
                else
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*490,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), red, pfont, 8);
            }


            // Five tests: rows 425 to 485, mean at 505.
            if (i == 5)
            {
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*425, dtd[0].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*440, dtd[1].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*455, dtd[2].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*470, dtd[3].ToString("0.00"),
                    black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*250, Y_MEDIA + X_MEDIA + ScaleF*485, dtd[4].ToString("0.00"),
                    black, pfont, 8);
                if (esitoTd)
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*505,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), black, pfont, 8);
                else
                    e.DrawString(
                        X_MEDIA + ScaleF*250,
                        Y_MEDIA + X_MEDIA + ScaleF*505,
                        (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), red, pfont, 8);
            }
            // More than five tests: only the black mean at x 176 and row 500, with the frasi[180]
            // label below it at row 520. Zero or one test draws just the header.
            if (i > 5)
            {
                e.DrawString(
                    X_MEDIA + ScaleF*176,
                    Y_MEDIA + X_MEDIA + ScaleF*500,
                    (Tdtot/(ulong) formP.lstPrincipale.SelectedItems.Count).ToString("0.00"), black, pfont, 8);
                e.DrawString(X_MEDIA + ScaleF*24, Y_MEDIA + X_MEDIA + ScaleF*520, frasi[180], black, pfont,
                    8);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Any state other than Maximized becomes Maximized, and Maximized goes back to Normal.
        /// </summary>
        private void frmGrafico2_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Same toggle for the chart picture box, so double-clicking the chart behaves like
        /// double-clicking the form.
        /// </summary>
        private void pcbGrafico_DoubleClick(object sender, EventArgs e)

        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Returns true only when the TBL_TipoCancello row with the given ID has a Norma text
        /// containing "1125". It returns false when no row matches, when the text lacks it, or when
        /// the connection cannot be opened.
        /// </summary>
        private bool tipoEN1125(int IDtipocancello)
        {
            var cnDati = new OleDbConnection();
            // The ID is an int concatenated into the query. Selecting ID first puts Norma at
            // column index 1, which is what GetValue(1) reads.
            string querySelect = " SELECT ID,         Norma    FROM TBL_TipoCancello  WHERE ID = " + IDtipocancello.ToString();
            OleDbDataReader drTipo;
            bool b = false;

            // The Jet 4.0 OLE DB provider opens the Access file whose path is held in
            // percorsoArchivio.
            cnDati.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
            try
            {
                cnDati.Open();
            }
            catch (Exception erroreconnessione)
            {
                // An open failure is reported to the user in a message box, and the method
                // returns false.
                MessageBox.Show(erroreconnessione.Message.ToString());
                return b;
            }

            var cmdT = new OleDbCommand(querySelect, cnDati);
            drTipo = cmdT.ExecuteReader();
        // Only the first returned row is checked. A null Norma becomes an empty string through
        // DBNull.ToString, so it yields false.
        if (drTipo.Read())
             if (drTipo.GetValue(1).ToString().Contains("1125"))
            {
                b = true;
            }
            // The reader is closed before the connection that it depends on.
            drTipo.Close();
            cnDati.Close();
            return b;
        }
    }
}
