/*
 * Prints measured test results as text onto a PDF page through the dbAutoTrack PDFWriter, and
 * checks in an Access database whether a gate type follows the EN1125 standard. Each single-trace
 * print method computes one quantity from one file: maximum dynamic force, dynamic time, mean
 * static force or final force. It writes a header, a unit and the value into that quantity's own
 * column, in black when the matching esito flag is true and red when it is false. The "Media"
 * variants loop over the items selected in the owner frmPrincipale's list. They print up to five
 * individual values and, below them, the average of every selected trace. All layout uses the same
 * scale of 0.725 and margin of 72, and Owner must be set because every print method reads its
 * font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using Pinch_1_windows.Globali;
namespace Pinch_1_windows
{
    // <summary>
    // Form del grafico, permette di visualizzarlo e stamparlo
    // </summary>
    public partial class frmGrafico : Form
    {

        /// <summary>
        /// Controlla se si tratta di una EN1125 (se vero, trattasi di EN1125), torna un boolean
        /// </summary>
        /// <param name="IDtipocancello"></param>
        /// <returns></returns>
        private bool tipoEN1125(int IDtipocancello)
        {
            // The result comes from one lookup in TBL_TipoCancello by ID, and the database file is
            // the one named by percorsoArchivio, so that field must be set before this is called.
            System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbDataReader myReader;

            // esito starts false, so a failed open, a missing row or a different standard all
            // return false.
            bool esito = false;

            // The Jet 4.0 OLE DB provider opens an Access database file; the path is appended to
            // the connection string as it is.
            myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " +
                                             percorsoArchivio;


            // If opening the database file fails, the message is shown in a message box and the
            // method returns false without running the query.
            try
            {
                // Opening is the only step guarded here; the query and reader below run outside
                // any try block.
                myConnection.Open();
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user before returning, so the caller receives
                // false and cannot tell a lookup failure from a non-EN1125 type.
                MessageBox.Show(ex.Message.ToString());
                return esito;
            }

            // The int ID is written into the SQL as its decimal text; the select list puts ID
            // first and Norma second, which is why Norma is read at ordinal 1 below.
            System.Data.OleDb.OleDbCommand myA = new System.Data.OleDb.OleDbCommand(" SELECT ID, " +
                                                                      " Norma" +
                                                                      " FROM TBL_TipoCancello " +
                                                                      " WHERE ID = " + IDtipocancello, myConnection);
            // The reader stays tied to myConnection until it is closed further down.
            myReader = myA.ExecuteReader();

            // Only the first matching row is examined; when no row has this ID, Read returns false
            // and the result stays false.
            if (myReader.Read())
            {
                // String.Contains is an ordinal, case-sensitive substring test, so a Norma of "EN
                // 1125" or "EN1125" gives true, while a DBNull Norma becomes an empty string and
                // gives false.
                if (myReader.GetValue(1).ToString().Contains("1125")) 
                { 
                    esito = true;
                } // if la norma è di tipo EN1125
            } // if read myReader

            // The reader is closed before the connection, the order OLE DB needs to release the
            // command cleanly.
            myReader.Close();
            myConnection.Close();

            return esito;
        } // tipoEN1125

        /// <summary>
        /// Outcome flags for dynamic force, dynamic time, static force and final force; the print
        /// methods only read them, using true for black text and false for red text, with values
        /// that must be assigned before printing.
        /// </summary>
        public bool esitoFd, esitoTd, esitoFs, esitoFe;
        /// <summary>
        /// Labels indexed by frasiEnum members (forzaDinMax, forzaStatMed, forzaFinale, tempoDin,
        /// media); the array must hold an entry at each of those indices before any print method
        /// runs.
        /// </summary>
        public string[] frasi;
        /// <summary>
        /// Access database file path, concatenated into the OLE DB connection string by tipoEN1125.
        /// </summary>
        public string percorsoArchivio;
        #region Stampa PDF e campi
        /// <summary>
        /// Stampa PDF dell'esito di Forza dinamica massima
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaForzaDinamicaMax(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Every position on the page is a nominal coordinate multiplied by this ratio and then
            // shifted by pictureMargin.
            float ratio = 0.725f;
            // 0.725 × 100 = 72.5, truncated by the int cast to 72; for example, the header below
            // lands at x = 72 + 0.725 × 150 = 180.75 and y = 72 + 0.725 × 385 = 351.125.
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;

            // Owner.Font is read here, so calling this on a form with no Owner throws before
            // anything is drawn.
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            // Arial regular is the font for every string on the page, always drawn at size 8.
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);

            // The Fd column sits at nominal x 150, with the header at nominal row 385, the unit at
            // 400 and the value at 425, which is 25 units per row.
            e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 385f, frasi[(int)frasiEnum.forzaDinMax], blackColor, arialFont, 8f); // Campo Fd max
            e.DrawString(pictureMargin + ratio * 150f, pictureMargin + (ratio * 400), "Fd [N]", blackColor, arialFont, 8f);

            // Both branches print the same ForzaDinamicaMax result for nomeFile with the
            // thresholds passed through unchanged; the esitoFd flag only changes the color.
            if (esitoFd == true)
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), blackColor, arialFont, 8f);
            else
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), redColor, arialFont, 8f);
        }

        /// <summary>
        /// Stampa PDF dell'esito della Forza dinamica massima, quando si hanno più tracciati
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaForzaDinamicaMaxMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // sommaStampa totals every selected trace, while arrayStampa keeps only the first five
            // values for the individual rows.
            ulong sommaStampa = 0;
            int[] arrayStampa = new int[5];

            // Same scale and margin as the single-trace methods, so these rows line up under the
            // same column header.
            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            //REPORT
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);
            int i;

            // The loop bound is the owner list's selection count, not nomeFile.Length, so nomeFile
            // must hold at least that many names in selection order, and Owner must be a
            // frmPrincipale; after the loop, i equals the selection count and picks the layout
            // below.
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                // Indices 5 and above are kept out of the five-slot array but still added to the
                // sum; for the first five traces ForzaDinamicaMax is evaluated twice, once for the
                // array and once for the sum.
                if (i < arrayStampa.Length)
                    arrayStampa[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Header and unit are drawn for every selection count, including 0 and 1, which print
            // nothing else.
            e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 385f, frasi[(int)frasiEnum.forzaDinMax], blackColor, arialFont, 8f); // Campo Fd max
            e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 400, "Fd [N]", blackColor, arialFont, 8f);
            // With two traces the values sit at rows 425 and 450, and the average and the media
            // label at the left margin share row 500; for example, 120 and 135 sum to 255, and the
            // integer division 255 / 2 prints 127.
            if (i == 2)
            {
                // The media label sits at x = pictureMargin, left of all four columns, on the same
                // row as the average.
                e.DrawString(pictureMargin, pictureMargin + ratio * 500f, frasi[(int)frasiEnum.media], blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                // Only the average is colored by esitoFd; the individual values are always black.
                if (esitoFd == true)
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Three traces fill rows 425 to 475 and put the average at 525, one empty row below
            // the last value, the same gap used for 2, 4 and 5 traces.
            if (i == 3)
            {
                e.DrawString(pictureMargin, pictureMargin + ratio * 525f, frasi[(int)frasiEnum.media], blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                if (esitoFd == true)
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 525f, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 525f, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Four traces fill rows 425 to 500, with the average at 550.
            if (i == 4)
            {
                e.DrawString(pictureMargin, pictureMargin + ratio * 550f, frasi[(int)frasiEnum.media], blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                if (esitoFd == true)
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Five traces fill every array slot, rows 425 to 525, with the average at 575.
            if (i == 5)
            {
                e.DrawString(pictureMargin, pictureMargin + ratio * 575f, frasi[(int)frasiEnum.media], blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 525f, arrayStampa[4].ToString(), blackColor, arialFont, 8f);

                if (esitoFd == true)
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 150f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Above five traces no individual values are drawn: the media label goes to row 600
            // and the average to nominal x 176, row 424, always in black whatever esitoFd holds.
            if (i > 5)
            {
                e.DrawString(pictureMargin, pictureMargin + ratio * 600f, frasi[(int)frasiEnum.media], blackColor, arialFont, 8f);
                // The average is still divided by the full selection count, so traces beyond the
                // fifth are included.
                e.DrawString(pictureMargin + ratio * 176f, pictureMargin + ratio * 424, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
            }
        }

        /// <summary>
        /// Stampa PDF dell'esito della Forza statica media
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaForzaStaticaMed(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // The static force column is at nominal x 350; the rows match the Fd column, with the
            // header at 385, the unit at 400 and the value at 425.
            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;

            // As in the other print methods, Owner must be non-null because its font is read here.
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);

            e.DrawString(pictureMargin + ratio * 350f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.forzaStatMed], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 350f, pictureMargin + (ratio * 400), "Fs [N]", blackColor, arialFont, 8f);
            // ForzaStaticaMed gives the value, esitoFs chooses black or red, and the two branches
            // differ only in color.
            if (esitoFs == true)
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), blackColor, arialFont, 8f);
            else
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), redColor, arialFont, 8f);
        }

        /// <summary>
        /// Stampa PDF dell'esito della Forza statica media qnd si hanno più tracciati
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaForzaStaticaMedMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Same accumulation as the Fd average: an integer sum over every selected trace, plus
            // the first five values kept for display.
            ulong sommaStampa = 0;
            int[] arrayStampa = new int[5];

            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            //REPORT
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);
            int i;

            // The count comes from the owner's list selection, and nomeFile must be at least that
            // long.
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                // Values past the fifth are summed but not stored, and ForzaStaticaMed runs twice
                // for each stored trace.
                if (i < arrayStampa.Length)
                    arrayStampa[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // This method draws no media label; the label comes only from the Fd and Td average
            // methods, on their own rows.
            e.DrawString(pictureMargin + ratio * 350f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.forzaStatMed], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 350f, pictureMargin + (ratio * 400), "Fs [N]", blackColor, arialFont, 8f);
            // Two traces: values at rows 425 and 450, average at 500 computed by integer division,
            // so 301 + 298 = 599 prints as 299.
            if (i == 2)
            {
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                if (esitoFs == true)
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Three traces: rows 425 to 475, average at 525.
            if (i == 3)
            {
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                if (esitoFs == true)
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 525, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 525, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Four traces: rows 425 to 500, average at 550.
            if (i == 4)
            {
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                if (esitoFs == true)
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Five traces: rows 425 to 525, average at 575.
            if (i == 5)
            {
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 525f, arrayStampa[4].ToString(), blackColor, arialFont, 8f);
                if (esitoFs == true)
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Above five traces only the average is drawn, at nominal row 424 in this column, in
            // black regardless of esitoFs.
            if (i > 5)
            {
                e.DrawString(pictureMargin + ratio * 350f, pictureMargin + ratio * 424, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
            }
        }

        /// <summary>
        /// Stampa PDF esito Forza statica finale
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        internal void PDFstampaForzaFinale(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // The final force column is at nominal x 450, so the value lands at x = 72 + 0.725 ×
            // 450 = 398.25.
            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;

            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);

            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.forzaFinale], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 400), "Fe [N]", blackColor, arialFont, 8f);
            // ForzaFinale gives the value, and esitoFe decides between black and red.
            if (esitoFe == true)
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), blackColor, arialFont, 8f);
            else
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), redColor, arialFont, 8f);
        }

        /// <summary>
        /// Stampa PDF esito Forza finale, quando si hanno più tracciati
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaForzaFinaleMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Accumulates final forces over the selection in the same way as the other integer
            // averages.
            ulong sommaStampa = 0;
            int[] arrayStampa = new int[5];

            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            //REPORT
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);
            int i;
            // Owner must be a frmPrincipale, and nomeFile must cover every selected item in order.
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                // Only the first five values are stored for display, and all of them count toward
                // the sum.
                if (i < arrayStampa.Length)
                    arrayStampa[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Header and unit are drawn whatever the count; with 0 or 1 selected traces nothing
            // else follows.
            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.forzaFinale], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 450f, pictureMargin + (ratio * 400), "Fe [N]", blackColor, arialFont, 8f);
            // The count-three case is tested before count two; the tests exclude each other, so
            // the order does not change the output.
            if (i == 3)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                if (esitoFe == true)
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 525, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 525, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Two traces: rows 425 and 450, integer average at row 500.
            if (i == 2)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                if (esitoFe == true)
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 500, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Four traces: rows 425 to 500, average at 550.
            if (i == 4)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                if (esitoFe == true)
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 550, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Five traces: rows 425 to 525, average at 575.
            if (i == 5)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 425f, arrayStampa[0].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 450f, arrayStampa[1].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 475f, arrayStampa[2].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 500f, arrayStampa[3].ToString(), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 525f, arrayStampa[4].ToString(), blackColor, arialFont, 8f);
                if (esitoFe == true)
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 575, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Above five traces the average goes to row 600 in this column, always black, and the
            // label with its unit is written once more at nominal x 24, row 488.
            if (i > 5)
            {
                e.DrawString(pictureMargin + ratio * 450f, pictureMargin + ratio * 600, string.Format("{0}", (int)sommaStampa / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 24f, pictureMargin + ratio * 488, frasi[(int)frasiEnum.forzaFinale] + " Fe [N]", blackColor, arialFont, 8f);
            }
        }

        /// <summary>
        /// Stampa PDF esito Tempo dinamico
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        internal void PDFstampaTempoDinamico(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // The dynamic time column is at nominal x 250, between the Fd and Fs columns.
            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100f);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;

            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);

            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.tempoDin], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 400), "Td [s]", blackColor, arialFont, 8f);
            // The time is formatted with two decimals using the current culture, so the separator
            // may be a point or a comma; 1.236 prints as 1.24 or 1,24.
            if (esitoTd == true)
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), blackColor, arialFont, 8f);
            else
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), redColor, arialFont, 8f);
        }


        /// <summary>
        /// Stampa PDF esito Tempo dinamico quando si hanno più tracciati
        /// </summary>
        /// <param name="e"></param>
        /// <param name="nomeFile"></param>
        private void PDFstampaTempoDinamicoMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Times are summed as double, so the average keeps its fraction, unlike the integer
            // force averages.
            double sommaStampa = 0;
            double[] arrayStampa = new double[5];

            float ratio = 0.725f;
            int pictureMargin = (int)(ratio * 100F);

            PDFColor blackColor = PDFColor.Black;
            PDFColor redColor = PDFColor.Red;
            _ = new Font(Owner.Font.FontFamily, Owner.Font.Size);
            PDFFont arialFont = new(StandardFonts.Arial, FontStyle.Regular);
            int i;

            // The bound is the owner's selected item count; nomeFile must have at least that many
            // entries.
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                // Up to five times are stored for their own rows, and TempoDinamico is evaluated
                // again for the sum.
                if (i < arrayStampa.Length)
                    arrayStampa[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaStampa += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Header and unit are always drawn; a selection of 0 or 1 adds nothing below them.
            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 385), frasi[(int)frasiEnum.tempoDin], blackColor, arialFont, 8f);
            e.DrawString(pictureMargin + ratio * 250f, pictureMargin + (ratio * 400), "Td [s]", blackColor, arialFont, 8f);
            // Two traces: for example, 1.2 and 1.6 give a sum of 2.8, and dividing a double by the
            // ulong count is floating-point division, so row 500 shows 1.40.
            if (i == 2)
            {
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", arrayStampa[0]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 450f, string.Format("{0:0.00}", arrayStampa[1]), blackColor, arialFont, 8f);
                if (esitoTd == true)
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 500, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 500, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Three traces: rows 425 to 475, average at 525.
            if (i == 3)
            {
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", arrayStampa[0]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 450f, string.Format("{0:0.00}", arrayStampa[1]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 475f, string.Format("{0:0.00}", arrayStampa[2]), blackColor, arialFont, 8f);
                if (esitoTd == true)
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 525, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 525, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Four traces: rows 425 to 500, average at 550.
            if (i == 4)
            {
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", arrayStampa[0]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 450f, string.Format("{0:0.00}", arrayStampa[1]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 475f, string.Format("{0:0.00}", arrayStampa[2]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 500f, string.Format("{0:0.00}", arrayStampa[3]), blackColor, arialFont, 8f);
                if (esitoTd == true)
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 550, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 550, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Five traces: rows 425 to 525, average at 575.
            if (i == 5)
            {
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 425f, string.Format("{0:0.00}", arrayStampa[0]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 450f, string.Format("{0:0.00}", arrayStampa[1]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 475f, string.Format("{0:0.00}", arrayStampa[2]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 500f, string.Format("{0:0.00}", arrayStampa[3]), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 525f, string.Format("{0:0.00}", arrayStampa[4]), blackColor, arialFont, 8f);
                if (esitoTd == true)
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 575, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                else
                    e.DrawString(pictureMargin + ratio * 250f, pictureMargin + ratio * 575, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), redColor, arialFont, 8f);
            }
            // Above five traces the average is drawn at nominal x 176, row 500, always black, and
            // the tempoDin label is repeated at x 24, row 520.
            if (i > 5)
            {
                e.DrawString(pictureMargin + ratio * 176f, pictureMargin + ratio * 500, string.Format("{0:0.00}", sommaStampa / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), blackColor, arialFont, 8f);
                e.DrawString(pictureMargin + ratio * 24f, pictureMargin + ratio * 520, frasi[(int)frasiEnum.tempoDin], blackColor, arialFont, 8f);
            }
        }
        #endregion
    } // frmGrafico
} // namespace Pinch_1_windows
