/*
 * Reads one recorded force test per call from the Prove folder under the current dove subfolder
 * and derives measures from its samples: dynamic peak force, dynamic time, average static force,
 * the first time the static threshold is crossed and the largest raw sample. Two file layouts are
 * handled through the shared TipoFile field: layout 1 has a header holding precomputed values
 * followed by samples from byte 10, while the other layout holds 6000 two-byte samples, one per
 * millisecond. Each sample is built as first byte × 128 + second byte, and convertToNewton reads
 * TipoFile, so a reader must set TipoFile for its file before converting. The scrivi methods call
 * these readers and write the results, with black or red text chosen by the esito flags, into
 * single-test labels or into one column per repetition plus an average.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;    //libreria per i thread
using System.Data;            //libreria per il database
using System.Data.OleDb;      //libreria per il database
using dbAutoTrack.PDFWriter;
using System.Linq;


namespace Pinch_1_windows
{
    public partial class frmGrafico3 : Form
    {
        #region "FUNZIONI_VARIE".
        /// <summary>
        /// Stores in superoLim[graficoCorrente] the time of the first sample whose force reaches
        /// FsMax. It never sets TipoFile itself, so it uses whatever value the last reader left,
        /// for example valMaxFile on the same file.
        /// </summary>
        private void caricaSuperoLimite(String nomeFile, int FsMax)
        {
            Byte[] buffer = new Byte[12000];
            FileStream fsIn = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

            fsIn.Seek(0, SeekOrigin.Begin);

            // Layout 1 is scanned at 100 samples per second from byte offset 10, the other layout
            // at 1000 samples per second from offset 0.
            if (TipoFile == 1)
            {
                fsIn.Read(buffer, 0, 1210);
                fsIn.Close();

                // Zero doubles as "not found yet". A crossing at sample 0 stores 0, so the search
                // goes on and a later crossing overwrites it.
                superoLim[graficoCorrente] = 0;

                for (int i = 0; i < NUMERO_PUNTI; i++)
                {
                    // Example: with bytes 3 and 20 the raw value is 3 × 128 + 20 = 404. A first
                    // crossing at i = 250 stores 2.5.
                    if (superoLim[graficoCorrente] == 0 && convertToNewton(buffer[10 + 2 * i] * 128 + buffer[11 + 2 * i]) >= FsMax)// superato il limite 
                        superoLim[graficoCorrente] = (double)i / 100.0;
                }
            }
            else
            {
                fsIn.Read(buffer, 0, 12000);
                fsIn.Close();

                superoLim[graficoCorrente] = 0;

                // All 12000 bytes give 6000 samples. A first crossing at i = 1234 stores 1.234.
                for (int i = 0; i < 6000; i++)
                {
                    if (superoLim[graficoCorrente] == 0 && convertToNewton(buffer[2 * i] * 128 + buffer[2 * i + 1]) >= FsMax)// superato il limite 
                        superoLim[graficoCorrente] = (double)i / 1000.0;
                }

            }
        }

        /// <summary>
        /// Sets TipoFile for this file, fills superoLim[graficoCorrente] as caricaSuperoLimite
        /// does, and returns the largest raw sample value. That value is not converted to newtons,
        /// so callers compare it in raw units.
        /// </summary>
        private int valMaxFile(String nomeFile, int FsMax)
        {
            Byte[] buffer = new Byte[12000];
            Int32 maxy = 0;

            // TipoFile must be set before the loop, because convertToNewton decides from it
            // whether to apply the calibration.
            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            if (TipoFile == 1)
            {

                FileStream fsIn = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

                fsIn.Seek(0, SeekOrigin.Begin);
                fsIn.Read(buffer, 0, 1210);
                fsIn.Close();

                superoLim[graficoCorrente] = 0;

                for (int i = 0; i < NUMERO_PUNTI; i++)
                {
                    if (superoLim[graficoCorrente] == 0 && convertToNewton(buffer[2 * i + 10] * 128 + buffer[2 * i + 11]) >= FsMax)// superato il limite 
                        superoLim[graficoCorrente] = (double)i / 100.0;

                    // The maximum is taken on the raw high × 128 + low value, while the threshold
                    // test above uses the converted force.
                    if (maxy < (buffer[2 * i + 10] * 128 + buffer[2 * i + 11]))
                    {
                        maxy = (buffer[2 * i + 10] * 128 + buffer[2 * i + 11]);
                    }
                }

                return maxy;
            }
            else
            {
                FileStream fsIn = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

                fsIn.Seek(0, SeekOrigin.Begin);
                fsIn.Read(buffer, 0, 12000);
                fsIn.Close();

                superoLim[graficoCorrente] = 0;

                for (int i = 0; i < 6000; i++)
                {
                    if (superoLim[graficoCorrente] == 0 && convertToNewton(buffer[2 * i] * 128 + buffer[2 * i + 1]) >= FsMax)// superato il limite 
                        superoLim[graficoCorrente] = (double)i / 1000.0;

                    if (maxy < (buffer[2 * i] * 128 + buffer[2 * i + 1]))
                    {
                        maxy = (buffer[2 * i] * 128 + buffer[2 * i + 1]);
                    }
                }

                return maxy;
            }
        }

        /// <summary>
        /// For layout 1 the raw value is returned unchanged. For the other layout it goes through a
        /// quadratic calibration with coefficients a1 and a2.
        /// </summary>
        private double convertToNewton(int val)
        {
            if (TipoFile == 1)
                return val;

            return (a1 * (double)val) -
                    (a2 * (double)val * (double)val);
        }
        /// <summary>
        /// Maps a value in 0..max to a screen row with the origin at the bottom. Because max is a
        /// double the scale is fractional. Example: pixMax 400, max 800, val 200 gives 441 − 100 =
        /// 341; val = max gives the top row 41.
        /// </summary>
        private int convertToPixelY(double val, double max, int pixMax)
        {
            return (41 + (pixMax)) - (int)((pixMax / max) * val);
        }
        /// <summary>
        /// Maps a value to a column with a fixed 65-pixel left margin. Example: pixMax 500, max
        /// 1000, val 250 gives 65 + 125 = 190.
        /// </summary>
        private int convertToPixelX(double val, double max, int pixMax)
        {
            return 25 + 40 + (int)((pixMax / max) * val);
        }


        /// <summary>
        /// Returns the dynamic peak force. For layout 1 it reads the value stored in the header.
        /// Otherwise it walks the samples through two rises to FsMax and two falls below it, then a
        /// window of Td seconds, and keeps the largest force seen along the way.
        /// </summary>
        public int ForzaDinamicaMax(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)//trovo il range in cui cercare la Fd
        {
            int start = 0;
            int end = 0;
            byte[] lettura = new byte[12000];
            // The starting value 25 is replaced by sample 0 in the sample branch and never read in
            // the header branch.
            int max = 25;


            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            FileStream leggipicco = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);


            leggipicco.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {
                leggipicco.Read(lettura, 0, 10);

                leggipicco.Close();

                // Layout 1 keeps this value precomputed in header bytes 2 and 3, so no samples are
                // read.
                return lettura[2] * 128 + lettura[3];
            }
            else
            {
                leggipicco.Read(lettura, 0, 12000);

                leggipicco.Close();

                start = 0;
                // The peak is seeded from sample 0 and held as an int, so each converted force is
                // truncated toward zero when stored.
                max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);

                // Every loop tests start < 6000 before reading, so a file that never reaches FsMax
                // ends the scans at 6000 and later increments cannot index past the buffer. The
                // samples where loops stop are not compared for the peak.
                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) < FsMax; start++)// primo superamento fs
                {
                    if (max < convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]))
                    {
                        max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    }
                }

                // Skips the sample that reached FsMax. If the next sample is still at or above
                // FsMax, the second loop stops at once. Example: samples 1000 and 1001 both above
                // give 1000 and then 1001.
                start++;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) < FsMax; start++) // secondo superamento
                {
                    if (max < convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]))
                    {
                        max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    }
                }

                // end marks the second crossing, and the dynamic window below is measured from
                // this index.
                end = start;

                start++;

                // The two fall loops move start to the first sample below FsMax, skip one sample,
                // and then go to the next sample below FsMax.
                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) >= FsMax; start++)// ricaduta
                {
                    if (max < convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]))
                    {
                        max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    }
                }

                start++;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) >= FsMax; start++)// seconda  ricaduta
                {
                    if (max < convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]))
                    {
                        max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    }
                }

                // Td is in seconds and samples are one millisecond apart. Example: Td 0.5 gives
                // 500 samples.
                int countNum = (int)(1000 * Td); // numero di campioni in Td

                // Scans up to index end + countNum. Example: end 1001 and countNum 500 stop after
                // sample 1501. If the falls already went past that index, this loop does not run.
                for (; start - end <= countNum
                    && start < 6000; start++)// finestra misura forza dinamica
                {
                    if (max < convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]))
                    {
                        max = (int)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    }
                }

                return max;// ritorno forza massima
            }
        }

        /// <summary>
        /// Shows a single test's dynamic peak. The colour comes from esitoFd, which is only read
        /// here.
        /// </summary>
        private void scriviForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFd == true)
                this.lblForzaDinamica.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaDinamica.ForeColor = System.Drawing.Color.Red;
            int forza = ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            this.lblForzaDinamica.Text = forza.ToString();

            this.lbl1.Text = "Fd [N]";
        }
        /// <summary>
        /// Shows each repetition's Fd in its own column and the integer average in the M column,
        /// choosing the layout by how many items are selected in the main list. nomeFile must have
        /// at least that many entries. forza holds one value per selection, and the columns are only filled for
        /// 2 to 5 selections.
        /// </summary>
        private void scriviForzaDinamicaMaxMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong sommaForza = 0;
            // The array has at least 5 slots, so the fixed forza[0]..forza[4] reads below stay in
            // range even with fewer selections.
            int[] forza = new int[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                forza[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // The result is computed a second time for the sum, so each file is opened and
                // read twice.
                sommaForza += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // At least one item must be selected, because the integer division by zero throws
            // otherwise. The ulong sum is truncated by the division, for example 1003 + 1000 over
            // 2 gives 1001.
            this.lblForzaDinamica.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count)) + " N";
            this.lbl1.Text = "Fd [N]";
            if (esitoFd == true)
                this.lblForzaDinamicaM.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaDinamicaM.ForeColor = System.Drawing.Color.Red;


            // After the loop i equals the number of selected items, so exactly one of these blocks
            // runs for 2 to 5 or more than 5. With one selection none runs and the text set above
            // stays.
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaDinamica.Text = forza[0].ToString();
                this.lblForzaDinamica2.Text = forza[1].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaDinamica.Text = forza[0].ToString();
                this.lblForzaDinamica2.Text = forza[1].ToString();
                this.lblForzaDinamica3.Text = forza[2].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaDinamica.Text = forza[0].ToString();
                this.lblForzaDinamica2.Text = forza[1].ToString();
                this.lblForzaDinamica3.Text = forza[2].ToString();
                this.lblForzaDinamica4.Text = forza[3].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 5)
            {
                // Five repetitions use a different column title, frasi[187], instead of
                // frasi[184].
                lblTitoloColonne.Text = frasi[187]; //campagna annuale " R. 1-2-3-4-5";
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaDinamica.Text = forza[0].ToString();
                this.lblForzaDinamica2.Text = forza[1].ToString();
                this.lblForzaDinamica3.Text = forza[2].ToString();
                this.lblForzaDinamica4.Text = forza[3].ToString();
                this.lblForzaDinamica5.Text = forza[4].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            // With more than five tests there are not enough columns. Only the average is shown,
            // in the first column, and the separate average header is cleared.
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182]; //Media
                lblMedia.Text = "";
                this.lblForzaDinamica.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
        }
        /// <summary>
        /// Shows a single test's average static force. The colour depends on esitoFs.
        /// </summary>
        private void scriviForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFs == true)
                this.lblForzaStatica.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaStatica.ForeColor = System.Drawing.Color.Red;
            int forza = ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            this.lblForzaStatica.Text = forza.ToString();

            this.lbl3.Text = "Fs [N]";
        }
        private void scriviForzaStaticaMedMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong sommaForza = 0;
            // As in the Fd version, the array has at least 5 slots, and each file is read twice
            // below, once for the value and once for the sum.
            int[] forza = new int[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                forza[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaForza += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            this.lbl3.Text = "Fs [N]";
            // Unlike the Fd version, no average text is written before the branches. With a single
            // selection the value labels are left as they were.
            if (esitoFs == true)
                this.lblForzaStaticaM.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaStaticaM.ForeColor = System.Drawing.Color.Red;

            // The average uses integer ulong division and needs at least one selected item, or it
            // throws.
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaStatica.Text = forza[0].ToString();
                this.lblForzaStatica2.Text = forza[1].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaStatica.Text = forza[0].ToString();
                this.lblForzaStatica2.Text = forza[1].ToString();
                this.lblForzaStatica3.Text = forza[2].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaStatica.Text = forza[0].ToString();
                this.lblForzaStatica2.Text = forza[1].ToString();
                this.lblForzaStatica3.Text = forza[2].ToString();
                this.lblForzaStatica4.Text = forza[3].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187]; //campagna annuale " R. 1-2-3-4-5";
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaStatica.Text = forza[0].ToString();
                this.lblForzaStatica2.Text = forza[1].ToString();
                this.lblForzaStatica3.Text = forza[2].ToString();
                this.lblForzaStatica4.Text = forza[3].ToString();
                this.lblForzaStatica5.Text = forza[4].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0:0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182]; //Media
                lblMedia.Text = "";
                this.lblForzaStatica.Text = string.Format("{0:0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
        }
        /// <summary>
        /// Shows the final force returned by ForzaFinale for one test, with the colour chosen by
        /// esitoFe.
        /// </summary>
        private void scriviForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFe == true)
                this.lblForzaFinale.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaFinale.ForeColor = System.Drawing.Color.Red;
            int forza = ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            this.lblForzaFinale.Text = forza.ToString();

            this.lbl5.Text = "Fe [N]";
        }
        private void scriviForzaFinaleMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong sommaForza = 0;
            // The array has at least 5 slots, so the fixed forza[0]..forza[4] reads stay in range.
            int[] forza = new int[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                forza[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaForza += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // This combined "Fe = … N" text is replaced by the branches below for 2 to 5 or more
            // than 5 selections.
            this.lblForzaFinale.Text = "Fe = " + string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count)) + " N";
            this.lbl5.Text = "Fe[N]";
            if (esitoFe == true)
                this.lblForzaFinaleM.ForeColor = System.Drawing.Color.Black;
            else
                this.lblForzaFinaleM.ForeColor = System.Drawing.Color.Red;


            // The branches test distinct counts, so checking 3 before 2 does not change which one
            // runs.
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaFinale.Text = forza[0].ToString();
                this.lblForzaFinale2.Text = forza[1].ToString();
                this.lblForzaFinale3.Text = forza[2].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaFinale.Text = forza[0].ToString();
                this.lblForzaFinale2.Text = forza[1].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaFinale.Text = forza[0].ToString();
                this.lblForzaFinale2.Text = forza[1].ToString();
                this.lblForzaFinale3.Text = forza[2].ToString();
                this.lblForzaFinale4.Text = forza[3].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187]; //campagna annuale " R. 1-2-3-4-5";
                lblMedia.Text = frasi[182]; //Media
                this.lblForzaFinale.Text = forza[0].ToString();
                this.lblForzaFinale2.Text = forza[1].ToString();
                this.lblForzaFinale3.Text = forza[2].ToString();
                this.lblForzaFinale4.Text = forza[3].ToString();
                this.lblForzaFinale5.Text = forza[4].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182]; //Media
                lblMedia.Text = "";
                this.lblForzaFinale.Text = string.Format("{0}", (int)(sommaForza / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
        }
        /// <summary>
        /// Shows one test's dynamic time in seconds with two decimals. The column headers are set
        /// for a single repetition.
        /// </summary>
        private void scriviTempoDinamico(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoTd == true)
                this.lblTempoDinamico.ForeColor = System.Drawing.Color.Black;
            else
                this.lblTempoDinamico.ForeColor = System.Drawing.Color.Red;
            double t = TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            this.lblTempoDinamico.Text = string.Format("{0:0.00}", t);
            this.lbl6.Text = "Td [s]";
            this.lblTitoloColonne.Text = frasi[184]; //Rip.
            this.lblMedia.Text = "";
        }
        private void scriviTempoDinamicoMedia(String[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            double sommaT = 0.0;
            // The array has at least 5 slots, so the tempo[0]..tempo[4] reads stay in range.
            double[] tempo = new double[Math.Max(5, formP.lstPrincipale.SelectedItems.Count)];
            int i;
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                tempo[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                sommaT += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            this.lbl6.Text = "Td [s]";
            if (esitoTd == true)
                this.lblTempoDinamicoM.ForeColor = System.Drawing.Color.Black;
            else
                this.lblTempoDinamicoM.ForeColor = System.Drawing.Color.Red;

            // The sum is a double, so the average is a floating-point division and keeps its
            // fractional part.
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", tempo[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", tempo[1]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", (sommaT / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", tempo[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", tempo[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", tempo[2]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", (sommaT / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184]; //Rip.
                lblMedia.Text = frasi[182]; //Media
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", tempo[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", tempo[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", tempo[2]);
                this.lblTempoDinamico4.Text = string.Format("{0:0.00}", tempo[3]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", (sommaT / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187]; //campagna annuale " R. 1-2-3-4-5";
                lblMedia.Text = frasi[182]; //Media
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", tempo[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", tempo[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", tempo[2]);
                this.lblTempoDinamico4.Text = string.Format("{0:0.00}", tempo[3]);
                this.lblTempoDinamico5.Text = string.Format("{0:0.00}", tempo[4]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", (sommaT / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182]; //Media
                lblMedia.Text = "";
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", (sommaT / (ulong)formP.lstPrincipale.SelectedItems.Count));
            }
        }

        /// <summary>
        /// Returns the dynamic time in seconds. Layout 1 reads it from the header. The other layout
        /// finds the second crossing of FsMax and the end of the falls, then keeps extending while
        /// the force is back at or above FsMax inside, or running past, a Td-long window.
        /// </summary>
        public double TempoDinamico(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)//ritorno il tempo dinamico
        {
            int start = 0;
            int end = 0;
            int obEnd = 0;
            byte[] lettura = new byte[12000];


            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            FileStream leggipicco = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

            leggipicco.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {
                // Only the 10 header bytes are needed for layout 1. Example: bytes 2 and 100 give
                // 356 ms and return 0.356.
                leggipicco.Read(lettura, 0, 10);
                leggipicco.Close();

                //5 e 6 elemento in millesimi di secondo
                return (0.001 * (128 * lettura[4] + lettura[5]));
            }
            else
            {
                leggipicco.Read(lettura, 0, 12000);
                leggipicco.Close();

                for (; start < 6000 && (convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1])) < FsMax; start++)
                {
                    ;
                }

                // The same two-rise walk as TempoDinamicoUP, so end below equals that method's
                // return value.
                start++;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) < FsMax; start++) // secondo superamento
                {
                    ;
                }

                // Here end is one past the second crossing, unlike ForzaDinamicaMax, where end is
                // the crossing itself.
                start++;
                end = start;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) >= FsMax; start++)// ricaduta 
                {
                    ;
                }

                start++;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) >= FsMax; start++)// seconda  ricaduta 
                {
                    ;
                }

                // If nothing in the window returns to FsMax, the result is the time from end to
                // the end of the falls.
                obEnd = start;
                int campioniTd = (int)(1000 * Td);
                bool trovatodipiu = false;
                // trovatodipiu keeps the loop running past end + campioniTd while samples remain
                // at or above FsMax, so a run that crosses the window edge is followed to its end.
                for (; (start - end <= campioniTd || trovatodipiu) && start < 6000; start++)// dal termine della forza statica si conta il tempo dinamico
                {

                    // obEnd keeps the last sample at or above FsMax seen so far. Example:
                    // crossings at 1000 and 1001 give end 1002; falls end at 1301; Td 0.5 and
                    // samples 1480–1510 above FsMax give obEnd 1510 and a result of 0.508 s.
                    if (convertToNewton((lettura[start * 2] * 128) +
                      lettura[start * 2 + 1]) >= FsMax)
                    {
                        obEnd = start;
                        trovatodipiu = true;
                    }
                    else
                        trovatodipiu = false;
                }

                return ((obEnd - end) / (double)1000);
            }
        }


        /// <summary>
        /// Averages the force from just after the dynamic phase to the end of a fixed window:
        /// sample 499 for layout 1 and sample 4999 otherwise. The start comes from TempoDinamico
        /// and TempoDinamicoUP, and each of them opens the file again and sets TipoFile again.
        /// </summary>
        public int ForzaStaticaMedNew(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)// ritorna la forza a regime
        {
            int start = 0;
            int count = 0;
            int end = 0;
            Byte[] lettura = new Byte[12000];
            ulong sumSMed = 0;


            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            FileStream leggipicco = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

            leggipicco.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {

                leggipicco.Read(lettura, 0, 1210);
                leggipicco.Close();


                // Layout 1 has 100 samples per second, so seconds × 100 gives a sample count.
                // Example: a stored 350 ms gives 35.
                start = (int)(100 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));// sample fine tempo dinamico
                // One past the index returned by TempoDinamicoUP. A file that never crosses FsMax
                // gives a large value, which the check below resets to 0.
                end = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
                // When the two values are equal, the dynamic offset is dropped and the window
                // starts at end.
                if (start == end)
                    start = 0;

                if (end > 500)
                    end = 0;

                // The start is end plus the dynamic sample count. If that sum runs past the
                // window, the whole range from sample 0 is averaged instead. Example: 35 + 21
                // gives an average over samples 56..499.
                if (start + end > 500)
                    start = 0;
                else
                    start = end + start;

                sumSMed = 0;

                while (start < 500)// finestra misura forza statica di circa 4,99 secondi
                {
                    sumSMed += (ulong)convertToNewton(lettura[start * 2 + 10] * 128 + lettura[start * 2 + 11]);
                    start++;
                    count++;
                }

                // Guards the division when start is already at the limit. A count of 1 with a zero
                // sum then returns 0.
                if (count == 0)
                    count = 1;
                return (int)(sumSMed / (ulong)count);
            }
            else
            {
                leggipicco.Read(lettura, 0, 12000);
                leggipicco.Close();


                // For the sample layout the dynamic time is in milliseconds of samples. For
                // example, 0.508 s gives 508. Truncation to int can lose one sample.
                start = (int)(1000 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));// sample fine tempo dinamico
                end = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
                if (start == end)
                    start = 0;

                if (end > 5000)
                    end = 0;

                // With the values from TempoDinamico, end + start comes to obEnd + 1. Example: 508
                // + 1003 = 1511, so samples 1511..4999 (3489 of them) are averaged.
                if (start + end > 5000)
                    start = 0;
                else
                    start = end + start;

                sumSMed = 0;

                while (start < 5000)// finestra misura forza statica di circa 4,99 secondi
                {
                    sumSMed += (ulong)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                    start++;
                    count++;
                }

                if (count == 0)
                    count = 1;

                return (int)(sumSMed / (ulong)count);
            }
        }

        /// <summary>
        /// When formP.CALCOLA_PARAMETRI is true, the work goes to ForzaStaticaMedNew. Otherwise
        /// layout 1 returns the stored header value and the sample layout is averaged exactly as in
        /// ForzaStaticaMedNew.
        /// </summary>
        public int ForzaStaticaMed(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)// ritorna la forza a regime
        {
            int start = 0;
            int count = 0;
            int end = 0;
            Byte[] lettura = new Byte[12000];
            ulong sumSMed = 0;


            // This check comes before any file access, so the delegated path opens the file on its
            // own.
            if (this.formP.CALCOLA_PARAMETRI)
                return ForzaStaticaMedNew(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);


            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            FileStream leggipicco = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

            leggipicco.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {
                leggipicco.Read(lettura, 0, 10);
                leggipicco.Close();

                // Layout 1 stores the static force in header bytes 6 and 7 as a raw value, with no
                // calibration.
                return (128 * lettura[6] + lettura[7]);
            }

            leggipicco.Read(lettura, 0, 12000);
            leggipicco.Close();


            start = (int)(1000 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));// sample fine tempo dinamico
            end = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
            if (start == end)
                start = 0;

            // A file that never crosses FsMax makes end exceed 5000. With end reset to 0 and start
            // reset below, the average covers samples 0..4999.
            if (end > 5000)
                end = 0;

            if (start + end > 5000)
                start = 0;
            else
                start = end + start;

            sumSMed = 0;

            // The window stops at sample 4999 no matter how long the static phase was.
            while (start < 5000)// finestra misura forza statica di circa 4,99 secondi
            {
                sumSMed += (ulong)convertToNewton(lettura[start * 2] * 128 + lettura[start * 2 + 1]);
                start++;
                count++;
            }

            if (count == 0)
                count = 1;

            return (int)(sumSMed / (ulong)count);
        }


        /// <summary>
        /// Returns the index one past the second crossing of FsMax, where the dynamic phase starts.
        /// If FsMax is never reached it returns the loop limit plus 2: NUMERO_PUNTI + 2 or 6002.
        /// </summary>
        public int TempoDinamicoUP(String nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)//termine tempo inizio dinamico
        {
            int start = 0;
            byte[] lettura = new byte[12000];


            TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile);

            FileStream leggipicco = File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\" + nomeFile, FileMode.Open);

            leggipicco.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {
                leggipicco.Read(lettura, 0, 1210);
                leggipicco.Close();

                // Layout 1 samples start after the 10-byte header, so sample i sits at byte
                // offsets 10 + 2i and 11 + 2i.
                for (; start < NUMERO_PUNTI && convertToNewton((lettura[2 * start + 10] * 128) +
                    lettura[2 * start + 11]) < FsMax; start++)
                {
                    ;
                }

                // Skips the first crossing. The second loop stops at the next sample at or above
                // FsMax, which is the very next one if the force stays high.
                start++;

                for (; start < NUMERO_PUNTI && convertToNewton((lettura[start * 2 + 10] * 128) +
                    lettura[start * 2 + 11]) < FsMax; start++) // secondo superamento
                {
                    ;
                }

                // The returned index is one past the second crossing. Example: crossings at 40 and
                // 41 return 42.
                start++;

                return start;
            }
            else
            {
                leggipicco.Read(lettura, 0, 12000);
                leggipicco.Close();

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) < FsMax; start++)
                {
                    ;
                }

                start++;

                for (; start < 6000 && convertToNewton((lettura[start * 2] * 128) +
                    lettura[start * 2 + 1]) < FsMax; start++) // secondo superamento
                {
                    ;
                }

                // Example: crossings at 1000 and 1001 return 1002, the same value TempoDinamico
                // uses as end.
                start++;
                return start;
            }
        }
        #endregion
    }
}
