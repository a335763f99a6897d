/*
 * Reads force-sample files from the folder built from percorsoProve and dove, computes measured
 * quantities from them and writes those quantities into the form's labels, either for one file or
 * as per-file columns plus a mean. Two layouts are handled, and the shared TipoFile field set by
 * IndividuaTipoFile chooses between them: when TipoFile is 1, the first 10 bytes hold ready-made
 * header values and the samples follow from byte 10; otherwise the file holds 6000 two-byte
 * samples from byte 0, which convertToNewton maps through a quadratic in a1 and a2. Every sample
 * value is the first byte times 128 plus the second. Most calculators walk the samples against the
 * threshold FsMax to find where the force rises above it and where it falls back, and they derive
 * times and averages from those indexes. Each calculator reopens the file and resets TipoFile, so
 * convertToNewton and caricaSuperoLimite depend on the latest call having been made for the same
 * file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : Form
    {
        /// <summary>
        /// Stores in superoLim[graficoCorrente] the time of the first sample whose force reaches
        /// FsMax. The time is the sample index divided by 100 for TipoFile 1 and by 1000 otherwise,
        /// so index 250 gives 2.5 or 0.25. This method does not call IndividuaTipoFile, so TipoFile
        /// must already describe nomeFile, as valMaxFile leaves it. If no sample reaches FsMax, the
        /// value stays 0.
        /// </summary>
        private void caricaSuperoLimite(string nomeFile, int FsMax) {

            if (TipoFile == 1)
            {
                byte[] byteLetti = new byte[12000];

                // File.Open with only a mode opens the file for reading and writing with no
                // sharing, so it has to be closed before any other method opens the same file.
                System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
                fsFile.Seek(0, System.IO.SeekOrigin.Begin);
                // 1210 bytes are the 10-byte header plus 600 two-byte samples. Buffer bytes that
                // the read does not fill stay zero and count as zero samples.
                fsFile.Read(byteLetti, 0, 1210);
                // When ELIMINA_PICCO is on and the first raw sample exceeds 2100, that sample is
                // replaced by the second sample with each of its bytes halved separately, e.g.
                // bytes 6 and 40 become 3 and 20.
                if ((ELIMINA_PICCO) && ((byteLetti[10] * 128 + byteLetti[11]) > 2100))
                {
                    byteLetti[10] = (byte)(((byteLetti[12]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[13]) / 2));
                }
                // When AGGIUSTA_PICCO is on and the header value in bytes 4-5 is below 200, the
                // first three samples are rebuilt from the header value in bytes 2-3 as half,
                // full, half. The curve then starts with a small peak of that height, and this
                // overrides any ELIMINA_PICCO change.
                if ((AGGIUSTA_PICCO) && ((byteLetti[4] * 128 + byteLetti[5]) < 200))
                {
                    byteLetti[10] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[3]) / 2));
                    byteLetti[12] = byteLetti[2];
                    byteLetti[13] = byteLetti[3];
                    byteLetti[14] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[15] = (byte)(((byteLetti[3]) / 2));
                }
                fsFile.Close();
                // Zero also means "not found yet", so a crossing at sample 0 leaves it 0, and the
                // next sample at or above FsMax is recorded instead.
                superoLim[graficoCorrente] = 0;
                for (int iByteLetti = 0; iByteLetti < NUMERO_PUNTI; iByteLetti++)
                {
                    // Sample i sits at bytes 10+2i and 11+2i, right after the header.
                    if ((superoLim[graficoCorrente] == 0) && (convertToNewton(byteLetti[10 + (iByteLetti * 2)] * 128 + byteLetti[11 + (iByteLetti * 2)]) >= FsMax)) superoLim[graficoCorrente] = iByteLetti / (double)100;
                }
            }
            else
            {
                byte[] byteLetti = new byte[12000];
                System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
                fsFile.Seek(0, System.IO.SeekOrigin.Begin);
                // The second layout has no header: its 6000 samples fill the 12000 bytes from
                // offset 0.
                fsFile.Read(byteLetti, 0, 12000);
                fsFile.Close();

                superoLim[graficoCorrente] = 0;
                for (int iByteLetti = 0; iByteLetti < 6000; iByteLetti++)
                {
                    if ((superoLim[graficoCorrente] == 0) && (convertToNewton(byteLetti[iByteLetti * 2] * 128 + byteLetti[iByteLetti * 2 + 1]) >= FsMax)) superoLim[graficoCorrente] = iByteLetti / (double)1000;
                }
            }
        }

        /// <summary>
        /// Sets TipoFile for nomeFile and records the FsMax crossing time in
        /// superoLim[graficoCorrente] just as caricaSuperoLimite does. It returns the largest raw
        /// sample value, not converted to newtons; raw bytes 7 and 100, for example, give 7*128+100
        /// = 996. The result is 0 when every sample is 0.
        /// </summary>
        private int valMaxFile(string nomeFile, int FsMax) {
            int i, max = 0;
            byte[] byteLetti = new byte[12000];

            // TipoFile is shared state: convertToNewton and a later caricaSuperoLimite read
            // whatever this call leaves in it.
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            if (TipoFile == 1)
            {
                System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
                fsFile.Seek(0, System.IO.SeekOrigin.Begin);
                fsFile.Read(byteLetti, 0, 1210);
                if ((ELIMINA_PICCO) && ((byteLetti[10] * 128 + byteLetti[11]) > 2100))
                {
                    byteLetti[10] = (byte)(((byteLetti[12]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[13]) / 2));
                }
                if ((AGGIUSTA_PICCO) && ((byteLetti[4] * 128 + byteLetti[5]) < 200))
                {
                    byteLetti[10] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[3]) / 2));
                    byteLetti[12] = byteLetti[2];
                    byteLetti[13] = byteLetti[3];
                    byteLetti[14] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[15] = (byte)(((byteLetti[3]) / 2));
                }
                fsFile.Close();

                superoLim[graficoCorrente] = 0;
                for (i = 0; i < NUMERO_PUNTI; i++)
                {
                    if ((superoLim[graficoCorrente] == 0) && (convertToNewton(byteLetti[i * 2 + 10] * 128 + byteLetti[i * 2 + 11]) >= FsMax)) superoLim[graficoCorrente] = i / (double)100;
                    // The maximum compares raw values, so for the second layout it is not on the
                    // newton scale that the FsMax test uses.
                    if (max < (byteLetti[i * 2 + 10] * 128 + byteLetti[i * 2 + 11])) max = byteLetti[i * 2 + 10] * 128 + byteLetti[i * 2 + 11];

                }
                return max;

            }
            else
            {

                System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
                fsFile.Seek(0, System.IO.SeekOrigin.Begin);
                fsFile.Read(byteLetti, 0, 12000);
                fsFile.Close();

                superoLim[graficoCorrente] = 0;
                for (i = 0; i < 6000; i++)
                {
                    if ((superoLim[graficoCorrente] == 0) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax)) superoLim[graficoCorrente] = i / (double)1000;
                    if (max < (byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) max = byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1];
                }

                return max;
            }

        }
        /// <summary>
        /// Depends on the shared TipoFile. TipoFile 1 values are returned as they are; otherwise
        /// val goes through a1*val - a2*val². With a1 = 2 and a2 = 0.001, for example, a raw 500
        /// gives 1000 - 250 = 750.
        /// </summary>
        private double convertToNewton(int val)
        {
            //converte dal valore letto a Newton
            if (TipoFile == 1)
                return val;
            else
                return a1 * val - a2 * (val * val);
        }

        /// <summary>
        /// Screen Y grows downwards, so the scaled value is subtracted from the bottom edge at
        /// pixMax+41. With pixMax 300 and max 1000, a value of 500 maps to 341-150 = 191, max maps
        /// to 41 and 0 maps to 341.
        /// </summary>
        private int convertToPixelY(double val, double max, int pixMax)
        {
            //converte da Newton a pixel in verticale
            return (int)pixMax + 41 - ((int)(pixMax / max * val));
        }

        /// <summary>
        /// Offsets the scaled value by 65 pixels from the left edge. With pixMax 400 and max 5, a
        /// value of 2.5 maps to 65+200 = 265.
        /// </summary>
        private int convertToPixelX(double val, double max, int pixMax)
        {
            //converte in pixel in orizzontale
            return 65 + ((int)(pixMax / max * val));
        }

        /// <summary>
        /// Returns the peak force of the dynamic phase. For TipoFile 1 this is the header value in
        /// bytes 2-3. Otherwise the samples are walked against FsMax, and the method returns the
        /// largest converted value seen from sample 0 through the end of the Td window, truncated
        /// to int. FdMax1, FdMax2, FEnd and Tt are not read.
        /// </summary>
        public int ForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2 , int FsMax, int FEnd, double Td, double Tt)
        {
            int i = 0, k;
            byte[] byteLetti = new byte[12000];
            int m=25;



            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);


            if (TipoFile == 1)
            {

                // Only the header is needed for this layout, because it already holds the peak.
                fsFile.Read(byteLetti, 0, 10);//prende i primi 10 bytes
                fsFile.Close();
                return 128 * byteLetti[2] + byteLetti[3];
            }
            else
            {

                fsFile.Read(byteLetti, 0, 12000); //prende i primi 12000 bytes
                fsFile.Close();
                i = 0;
                //trova il primo di quelli bsso
                m = (int) convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                // The loop stops at the first sample at or above FsMax, and m tracks the largest
                // value passed on the way.
                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax))
                {
                    if (m < convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) m = (int)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                }

                // This unchecked step skips the crossing sample, and the next loop then scans
                // again below the threshold. A one-sample spike above FsMax is therefore ignored.
                // For a lasting rise at sample 1200, the first loop stops at 1200 and the second
                // stops at once at 1201.
                i++;

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax))
                {
                    if (m < convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) m = (int)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                }
                // k marks the start of the high phase (1201 in that example) and anchors the Td
                // window. Samples passed over by the unchecked steps are never compared with m.
                k = i;
                i++;

                // The high phase uses the same pattern, so a one-sample dip below FsMax is stepped
                // over and the high run continues.
                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax))
                {
                    if (m < convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) m = (int)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                }
                i++;
                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax))
                {
                    if (m < convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) m = (int)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                }
                // If the high phase ended before k + 1000*Td, scanning goes on up to that sample;
                // with k = 1201 and Td = 0.5, that is sample 1701. If the high phase already ran
                // past that point, this loop does nothing.
                while (((i - k) <= (int)(1000 * Td)) && (i < 6000))
                {
                    if (m < convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1])) m = (int)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                }

                return m;
            }
        }

        /// <summary>
        /// Shows the peak force of one file, in black when esitoFd is set and in red otherwise.
        /// esitoFd is only read here, never computed.
        /// </summary>
        private void scriviForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFd)
                lblForzaDinamica.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaDinamica.ForeColor = System.Drawing.Color.Red;
            lblForzaDinamica.Text = ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString();

            lbl1.Text = "Fd [N]";
        }

        /// <summary>
        /// Computes the peak force for each selected file and shows up to five per-file values in
        /// columns, plus their mean. The count comes from formP.lstPrincipale.SelectedItems, so
        /// nomeFile must hold at least that many names. With one selection no column branch
        /// matches, and lblForzaDinamica keeps the mean text with its unit. With more than five
        /// selections only the mean is shown.
        /// </summary>
        private void scriviForzaDinamicaMaxMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // val holds only the first five files, one per column label.
            int[] val = new int[5];//per il momento
            ulong media = 0;
            int i;


            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                // ForzaDinamicaMax runs twice per file, once for the column and once for the sum,
                // so every file is read twice. Files past the fifth count only towards the mean.
                if (i < val.Length) val[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                media += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // The (int) cast applies to media before the division, so the mean is a truncating
            // integer division: 1000, 1001 and 1003 give 3004/3 = 1001. With nothing selected, the
            // division by zero throws.
            lblForzaDinamica.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count) + " N";




            lbl1.Text = "Fd [N]";

            if (esitoFd)
                lblForzaDinamicaM.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaDinamicaM.ForeColor = System.Drawing.Color.Red;



            //scrittura numeri a video
            //SCRIVE LE COLONNE E LE INTESTAZIONI
            if (i == 2)
            {
                // After the loop, i equals the selection count, and that count decides how many
                // column labels are filled. Two to four selections use heading frasi[184]; five
                // use frasi[187].
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaDinamica.Text = val[0].ToString();
                lblForzaDinamica2.Text = val[1].ToString();
                lblForzaDinamicaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);


            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaDinamica.Text = val[0].ToString();
                lblForzaDinamica2.Text = val[1].ToString();
                lblForzaDinamica3.Text = val[2].ToString();
                lblForzaDinamicaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaDinamica.Text = val[0].ToString();
                lblForzaDinamica2.Text = val[1].ToString();
                lblForzaDinamica3.Text = val[2].ToString();
                lblForzaDinamica4.Text = val[3].ToString();
                lblForzaDinamicaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187];
                lblMedia.Text = frasi[182];
                lblForzaDinamica.Text = val[0].ToString();
                lblForzaDinamica2.Text = val[1].ToString();
                lblForzaDinamica3.Text = val[2].ToString();
                lblForzaDinamica4.Text = val[3].ToString();
                lblForzaDinamica5.Text = val[4].ToString();
                lblForzaDinamicaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i > 5)
            {
                // Beyond five files there are no more column labels, so the first label shows the
                // mean and lblMedia is cleared.
                lblTitoloColonne.Text = " " + frasi[182];
                lblMedia.Text = "";
                lblForzaDinamica.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
        }
        /// <summary>
        /// Single-file counterpart for the static force, using ForzaStaticaMed and esitoFs.
        /// </summary>
        private void scriviForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFs)
                lblForzaStatica.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaStatica.ForeColor = System.Drawing.Color.Red;
            lblForzaStatica.Text = ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString();
            lbl3.Text = "Fs [N]";
        }

        /// <summary>
        /// Uses the same column layout as the dynamic-force view, but with ForzaStaticaMed values.
        /// No label text is set before the branches, so with a single selection this method changes
        /// only lbl3 and the colour of lblForzaStaticaM.
        /// </summary>
        private void scriviForzaStaticaMedMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int[] val = new int[5];
            ulong media = 0;
            int i;

            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                // Each file is processed twice, once per call. The mean uses the same truncating
                // integer division, which throws when nothing is selected.
                if (i < val.Length) val[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                media += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            lbl3.Text = "Fs [N]";

            if (esitoFs)
                lblForzaStaticaM.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaStaticaM.ForeColor = System.Drawing.Color.Red;



            //scrittura numeri a video
            //SCRIVE LE COLONNE E LE INTESTAZIONI
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaStatica.Text = val[0].ToString();
                lblForzaStatica2.Text = val[1].ToString();
                lblForzaStaticaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);


            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaStatica.Text = val[0].ToString();
                lblForzaStatica2.Text = val[1].ToString();
                lblForzaStatica3.Text = val[2].ToString();
                lblForzaStaticaM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaStatica.Text = val[0].ToString();
                lblForzaStatica2.Text = val[1].ToString();
                lblForzaStatica3.Text = val[2].ToString();
                lblForzaStatica4.Text = val[3].ToString();
                lblForzaStaticaM.Text = String.Format("{0}", (int) media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187];
                lblMedia.Text = frasi[182];
                lblForzaStatica.Text = val[0].ToString();
                lblForzaStatica2.Text = val[1].ToString();
                lblForzaStatica3.Text = val[2].ToString();
                lblForzaStatica4.Text = val[3].ToString();
                lblForzaStatica5.Text = val[4].ToString();
                lblForzaStaticaM.Text = String.Format("{0:0}", (int)media / formP.lstPrincipale.SelectedItems.Count) ;
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182];
                lblMedia.Text = "";
                lblForzaStatica.Text = String.Format("{0:0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
        }
        /// <summary>
        /// Shows the final force of one file, in black when esitoFe is set and in red otherwise.
        /// </summary>
        private void scriviForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoFe)
                lblForzaFinale.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaFinale.ForeColor = System.Drawing.Color.Red;
            lblForzaFinale.Text = ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString();
        
            lbl5.Text = "Fe [N]";
        }

        /// <summary>
        /// Column view for ForzaFinale. With one selection, lblForzaFinale keeps the "Fe = mean N"
        /// text written after the loop. Checking i == 3 before i == 2 changes nothing, because the
        /// cases exclude each other.
        /// </summary>
        private void scriviForzaFinaleMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int[] val = new int[5];
            ulong media = 0;
            int i;

            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < val.Length) val[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                media += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // The branches below overwrite this text when two or more files are selected.
            lblForzaFinale.Text = "Fe = " + String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count) + " N"; 




            lbl5.Text = "Fe[N]";
            if (esitoFe)
                lblForzaFinaleM.ForeColor = System.Drawing.Color.Black;
            else
                lblForzaFinaleM.ForeColor = System.Drawing.Color.Red;






            //scrittura numeri a video
            //SCRIVE LE COLONNE E LE INTESTAZIONI
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaFinale.Text = val[0].ToString();
                lblForzaFinale2.Text = val[1].ToString();
                lblForzaFinale3.Text = val[2].ToString();
                lblForzaFinaleM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }

            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaFinale.Text = val[0].ToString();
                lblForzaFinale2.Text = val[1].ToString();
                lblForzaFinaleM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 4)
            {       
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblForzaFinale.Text = val[0].ToString();
                lblForzaFinale2.Text = val[1].ToString();
                lblForzaFinale3.Text = val[2].ToString();
                lblForzaFinale4.Text = val[3].ToString();
                lblForzaFinaleM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187];
                lblMedia.Text = frasi[182];
                lblForzaFinale.Text = val[0].ToString();
                lblForzaFinale2.Text = val[1].ToString();
                lblForzaFinale3.Text = val[2].ToString();
                lblForzaFinale4.Text = val[3].ToString();
                lblForzaFinale5.Text = val[4].ToString();
                lblForzaFinaleM.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182];
                lblMedia.Text = "";
                lblForzaFinale.Text = String.Format("{0}", (int)media / formP.lstPrincipale.SelectedItems.Count);
            }



        }
        /// <summary>
        /// Shows one dynamic time in seconds with two decimals, resets the heading to frasi[184]
        /// and leaves the mean heading empty.
        /// </summary>
        private void scriviTempoDinamico(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (esitoTd)
                lblTempoDinamico.ForeColor = System.Drawing.Color.Black;
            else
                lblTempoDinamico.ForeColor = System.Drawing.Color.Red;

            lblTempoDinamico.Text = string.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            lbl6.Text = "Td [s]";
            lblTitoloColonne.Text = frasi[184];
            lblMedia.Text = "" ;



        }

        /// <summary>
        /// Column view for TempoDinamico. Here media is a double, so the mean keeps its fraction:
        /// 0.41, 0.43 and 0.45 average to 0.43. With nothing selected, 0.0 divided by 0 gives NaN
        /// instead of throwing.
        /// </summary>
        private void scriviTempoDinamicoMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            double[] val = new double[5];
            double media = 0;
            int i;

            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                // TempoDinamico runs twice per file, as in the other column views, and each call
                // reopens the file.
                if (i < val.Length) val[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                media += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }



            lbl6.Text = "Td [s]";
            if (esitoTd)
                lblTempoDinamicoM.ForeColor = System.Drawing.Color.Black;
            else
                lblTempoDinamicoM.ForeColor = System.Drawing.Color.Red;



            //scrittura numeri a video
            //SCRIVE LE COLONNE E LE INTESTAZIONI
            if (i == 2)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblTempoDinamico.Text = String.Format("{0:0.00}", val[0]);
                lblTempoDinamico2.Text = String.Format("{0:0.00}", val[1]);
                lblTempoDinamicoM.Text = String.Format("{0:0.00}", media / (ulong)formP.lstPrincipale.SelectedItems.Count);


            }
            if (i == 3)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblTempoDinamico.Text = String.Format("{0:0.00}", val[0]);
                lblTempoDinamico2.Text = String.Format("{0:0.00}", val[1]);
                lblTempoDinamico3.Text = String.Format("{0:0.00}", val[2]); ;
                lblTempoDinamicoM.Text = String.Format("{0:0.00}", media / (ulong)formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 4)
            {
                lblTitoloColonne.Text = frasi[184];
                lblMedia.Text = frasi[182];
                lblTempoDinamico.Text = String.Format("{0:0.00}", val[0]);
                lblTempoDinamico2.Text = String.Format("{0:0.00}", val[1]);
                lblTempoDinamico3.Text = String.Format("{0:0.00}", val[2]); ;
                lblTempoDinamico4.Text = String.Format("{0:0.00}", val[3]); ;
                lblTempoDinamicoM.Text = String.Format("{0:0.00}", media / (ulong)formP.lstPrincipale.SelectedItems.Count);
            }
            if (i == 5)
            {
                lblTitoloColonne.Text = frasi[187];
                lblMedia.Text = frasi[182];
                lblTempoDinamico.Text = String.Format("{0:0.00}", val[0]);
                lblTempoDinamico2.Text = String.Format("{0:0.00}", val[1]);
                lblTempoDinamico3.Text = String.Format("{0:0.00}", val[2]); ;
                lblTempoDinamico4.Text = String.Format("{0:0.00}", val[3]); ;
                lblTempoDinamico5.Text = String.Format("{0:0.00}", val[4]); ;
                lblTempoDinamicoM.Text = String.Format("{0:0.00}", media / (ulong)formP.lstPrincipale.SelectedItems.Count);
            }
            if (i > 5)
            {
                lblTitoloColonne.Text = " " + frasi[182];
                lblMedia.Text = "";
                lblTempoDinamico.Text = String.Format("{0:0.00}", media / (ulong)formP.lstPrincipale.SelectedItems.Count);
  
            }
        }

        /// <summary>
        /// Returns, in seconds, how long the force stays at or above FsMax during the dynamic
        /// phase. For TipoFile 1 the value is stored in header bytes 4-5 in thousandths: bytes 3
        /// and 20 give 404, which becomes 0.404. For the second layout the start and end indexes
        /// are found by walking the samples, and their difference is divided by 1000.
        /// </summary>
        public double TempoDinamico(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //cerca tempo iniziale del dinamico
            int i = 0;

            int iTempoDinamicoIniziale, iTempoDinamicoFinale;
            byte[] byteLetti = new byte[12000];

            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 10);//prende i primi 10 bytes
                fsFile.Close();

                return 0.001 * (128 * byteLetti[4] + byteLetti[5]);
            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000); //prende i primi 12000 bytes
                fsFile.Close();

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax)) i++;

                // The unchecked steps skip single samples, so a one-sample spike is tolerated. For
                // a lasting rise at sample 1200, the start ends up at 1202.
                i++;

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax)) i++;

                i++;
                iTempoDinamicoIniziale = i;

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax)) i++;

                i++;
                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax)) i++;

                // Provisional end: the first sample below FsMax after the high phase, with a
                // one-sample dip stepped over.
                iTempoDinamicoFinale = i;

                bool pinchCorretto = false;
                // The loop checks samples up to 1000*Td after the start, and it keeps going past
                // that point for as long as samples stay high. Each high sample moves the end onto
                // itself. For example, with start 1202 and Td 0.5, samples up to 1702 are checked;
                // a high run from 1690 to 1720 pushes the end to 1720, giving (1720-1202)/1000 =
                // 0.518 s.
                while (((i - iTempoDinamicoIniziale) <= (int)(1000 * Td) || pinchCorretto) && (i < 6000))
                {
                    if ((convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax))
                    {
                        iTempoDinamicoFinale = i;
                        pinchCorretto = true;
                    }

                    else
                        pinchCorretto = false;

                    i++;
                }
                return (iTempoDinamicoFinale - iTempoDinamicoIniziale)/1000.0;
            }
        }

        /// <summary>
        /// Returns the mean converted force from a start index up to, but not including, sample 500
        /// for TipoFile 1 or sample 5000 otherwise. The start is the dynamic time scaled to samples
        /// (×100 for TipoFile 1, ×1000 otherwise) plus TempoDinamicoUP + 1. If the two values are
        /// equal, the dynamic time is dropped; a TempoDinamicoUP value past the range counts as 0;
        /// and if their sum passes the range, averaging starts at sample 0.
        /// </summary>
        public int ForzaStaticaMedNew(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int tinit=0, nByte=0, TDIni;
            byte[] byteLetti = new byte[12000];
            ulong sommaTmp = 0;


            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 1210);
                if ((ELIMINA_PICCO) && ((byteLetti[10] * 128 + byteLetti[11]) > 2100))
                {
                    byteLetti[10] = (byte)(((byteLetti[12]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[13]) / 2));
                }
                if ((AGGIUSTA_PICCO) && ((byteLetti[4] * 128 + byteLetti[5]) < 200))
                {
                    byteLetti[10] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[3]) / 2));
                    byteLetti[12] = byteLetti[2];
                    byteLetti[13] = byteLetti[3];
                    byteLetti[14] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[15] = (byte)(((byteLetti[3]) / 2));
                }
                // The file must be closed here, because File.Open without a share mode would stop
                // TempoDinamico and TempoDinamicoUP from opening it again. Both helpers also reset
                // TipoFile.
                fsFile.Close();

                //determina il tempo dinamico
                tinit=(int) (100 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
                // Example: a TempoDinamico of 0.404 gives 40 and a TempoDinamicoUP of 122 gives
                // TDIni 123, so samples 163 to 499 are averaged, 337 in all.
                TDIni = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;

                if(tinit==TDIni) tinit=0;
                if(TDIni>500) TDIni=0;

                if(tinit+TDIni>500) 
                    tinit=0;
                else
                    tinit=TDIni+tinit;
                sommaTmp=0;
                while ((tinit < 500))
                {
                    // Samples are read after the 10-byte header, including any peak adjustments
                    // made above.
                    sommaTmp += (ulong) convertToNewton(byteLetti[(tinit * 2) + 10] * 128 + byteLetti[(tinit * 2) + 11]);
                    tinit++;
                    nByte++;
                }

                // When the start is exactly at the end of the range, nothing is summed, and this
                // guard makes the result 0 instead of a division by zero.
                if (nByte == 0) nByte = 1;

                return (int)(sommaTmp / (ulong)nByte);

            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000);
                fsFile.Close();

                //determina il tempo dinamico
                tinit=(int) (1000 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
                // The same rules apply, scaled to 5000 samples, and samples 5000 to 5999 are never
                // averaged. For example, 0.35 s gives 350 and a TempoDinamicoUP of 1202 gives
                // 1203, so samples 1553 to 4999 are averaged.
                TDIni = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;

                if(tinit==TDIni) tinit=0;
                if(TDIni>5000) TDIni=0;

                if(tinit+TDIni>5000) 
                    tinit=0;
                else
                    tinit=TDIni+tinit;

                sommaTmp=0;
                while ((tinit < 5000))
                {
                    sommaTmp += (ulong) convertToNewton(byteLetti[(tinit * 2)] * 128 + byteLetti[(tinit * 2) + 1]);
                    tinit++;
                    nByte++;
                }

                if (nByte == 0) nByte = 1;

                return (int)(sommaTmp / (ulong)nByte);

            }
        }

        /// <summary>
        /// Returns the static force. When formP.CALCOLA_PARAMETRI is set, the work is delegated to
        /// ForzaStaticaMedNew. Otherwise TipoFile 1 files return header bytes 6-7 directly, and
        /// other files use the same averaging as ForzaStaticaMedNew's second layout.
        /// </summary>
        public int ForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (formP.CALCOLA_PARAMETRI) return ForzaStaticaMedNew(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);

            int tinit=0, nByte=0, TDIni;
            byte[] byteLetti = new byte[12000];
            ulong sommaTmp = 0;


            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 10);
                fsFile.Close();
                return 128 * byteLetti[6] + byteLetti[7];
            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000);
                // Closed before TempoDinamico and TempoDinamicoUP reopen the same file.
                fsFile.Close();

                //determina il tempo dinamico
                tinit=(int) (1000 * TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
                
                TDIni = TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
                
                

                // If the two values are equal, the dynamic time is dropped; a TDIni over 5000
                // becomes 0; and a sum over 5000 restarts the average at sample 0.
                if(tinit==TDIni) tinit=0;
                if(TDIni>5000) TDIni=0;

                if(tinit+TDIni>5000) 
                    tinit=0;
                else
                    tinit=TDIni+tinit;

                sommaTmp=0;
                while ((tinit < 5000))
                {
                    sommaTmp += (ulong) convertToNewton(byteLetti[(tinit * 2)] * 128 + byteLetti[(tinit * 2) + 1]);
                    tinit++;
                    nByte++;
                }

                // A start of exactly 5000 sums nothing, and this guard returns 0 in that case.
                if (nByte == 0) nByte = 1;

                return (int)(sommaTmp / (ulong)nByte);
            
                
               
            }
        }
        /// <summary>
        /// Returns the sample index where the dynamic phase starts: two below-threshold runs, each
        /// followed by one unchecked step, so a lasting rise at sample 120 returns 122. For
        /// TipoFile 1 the index counts samples after the header, which get the same peak
        /// adjustments as elsewhere. If FsMax is never reached, the result lies two past the last
        /// sample, e.g. 6002 for the second layout.
        /// </summary>
        public int TempoDinamicoUP(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //cerca tempo iniziale del dinamico
            int i = 0;
            byte[] byteLetti = new byte[12000];


            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 1210);
                if ((ELIMINA_PICCO) && ((byteLetti[10] * 128 + byteLetti[11]) > 2100))
                {
                    byteLetti[10] = (byte)(((byteLetti[12]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[13]) / 2));
                }
                if ((AGGIUSTA_PICCO) && ((byteLetti[4] * 128 + byteLetti[5]) < 200))
                {
                    byteLetti[10] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[11] = (byte)(((byteLetti[3]) / 2));
                    byteLetti[12] = byteLetti[2];
                    byteLetti[13] = byteLetti[3];
                    byteLetti[14] = (byte)(((byteLetti[2]) / 2));
                    byteLetti[15] = (byte)(((byteLetti[3]) / 2));
                }
                fsFile.Close();

                while ((i < NUMERO_PUNTI) && (convertToNewton(byteLetti[i * 2 + 10] * 128 + byteLetti[i * 2 + 11]) < FsMax)) i++;

                i++;

                while ((i < NUMERO_PUNTI) && (convertToNewton(byteLetti[i * 2 + 10] * 128 + byteLetti[i * 2 + 11]) < FsMax)) i++;

                i++;

                return i;
            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000);
                fsFile.Close();

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax)) i++;

                i++;

                while ((i < 6000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax)) i++;

                i++;

                return i;
            }
        }

        /// <summary>
        /// Averages converted force from the end of the first high phase to sample 4999, looking
        /// only at the first 5000 samples; TipoFile 1 files return header bytes 6-7 instead. For
        /// example, a crossing at 1200 that falls back at 1800 averages samples 1800 to 4999.
        /// </summary>
        public int ForzaStaticaMedOLD(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int i = 0, iTempo2 = 0, iTempo1 = 0;
            byte[] byteLetti = new byte[12000];
            ulong sommaTmp = 0;

            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 10);
                fsFile.Close();
                return 128 * byteLetti[6] + byteLetti[7];
            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000);
                fsFile.Close();

                // iTempo2 ends at the first sample at or above FsMax, or stays 0 if sample 0
                // already is. If no sample crosses, it reaches 5000 and is reset to 0.
                while ((i < 5000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) < FsMax))
                {
                    i++;
                    iTempo2 = i;
                }
                if (iTempo2 == 5000) iTempo2 = 0;

                while ((i < 5000) && (convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]) >= FsMax)) i++;

                // When the force never falls back below FsMax, averaging starts 750 samples after
                // the crossing, e.g. at 1950 for a crossing at 1200; with no crossing at all it
                // starts at 750. A start at or past 5000 sums nothing and returns 0 through the
                // guard below.
                if (i == 5000)
                    i = iTempo2 + 750;

                while ((i < 5000))
                {
                    sommaTmp += (ulong)convertToNewton(byteLetti[i * 2] * 128 + byteLetti[i * 2 + 1]);
                    i++;
                    iTempo1++;
                }

                if (iTempo1 == 0) iTempo1 = 1;

                return (int)(sommaTmp / (ulong)iTempo1);
            }
        }

        /// <summary>
        /// Returns the final force: header bytes 8-9 for TipoFile 1, otherwise sample 5000, stored
        /// at bytes 10000 and 10001 and converted to newtons.
        /// </summary>
        public int ForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            byte[] byteLetti = new byte[12000];
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            System.IO.FileStream fsFile = System.IO.File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            fsFile.Seek(0, System.IO.SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fsFile.Read(byteLetti, 0, 10);//prende i primi 10 bytes
                fsFile.Close();
                return 128 * byteLetti[8] + byteLetti[9];
            }
            else
            {
                fsFile.Read(byteLetti, 0, 12000);//prende i primi 12000 bytes
                fsFile.Close();

                return (int)convertToNewton(byteLetti[10000] * 128 + byteLetti[10001]);
            }
        }
    }
}
