/*
 * Computes force and time figures for recorded test files and writes them, one file at a time or
 * averaged over the files selected in the owner form, into the form's labels. Each file holds
 * 7-bit byte pairs, where a sample is high*128 + low. Files whose TipoFile is 1 carry a 10-byte
 * header of precomputed results followed by points at 100 per second. Other files are 6000 raw
 * samples at 1000 per second, which convertToNewton turns into newtons through a quadratic. Most
 * entry points re-detect TipoFile from the file and store it on the form, and convertToNewton
 * reads that shared value, so any conversion applies to the file most recently opened. The
 * time-based statistics find the first rise above FsMax, the span spent above it, and the steady
 * level after the dynamic phase.
 */
namespace Pinch_1_windows
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmGrafico : Form
    {
        /// <summary>
        /// Stores in superoLim[graficoCorrente] the time in seconds of the first sample whose force
        /// is at least FsMax, or 0.0 if none reaches it. It does not detect the format itself: it
        /// reads this.TipoFile as left by an earlier call such as valMaxFile, so it must run after
        /// the format has been set for the same file.
        /// </summary>
        private void caricaSuperoLimite(string nomeFile, int FsMax)
        {
            // 0x2ee0 is 12000 bytes, enough for 6000 two-byte samples, the largest layout read
            // here.
            byte[] buffer = new byte[0x2ee0];
            System.IO.FileStream fileStream = null;
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            // FileMode.Open throws if the file does not exist, so a missing test file ends the
            // method before superoLim is touched.
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                // 0x4ba is 1210 bytes: the 10 header bytes plus room for 600 two-byte points
                // starting at offset 10.
                fileStream.Read(buffer, 0, 0x4ba);
                // If the first point (bytes 10-11) exceeds 0x834 = 2100, it is replaced by the
                // second point with each byte halved on its own and truncated. For bytes 9 and 50
                // (value 1202) the first point becomes bytes 4 and 25, value 4*128+25 = 537.
                if (this.ELIMINA_PICCO && (((ushort) 0x80) * buffer[10]) + buffer[11] > 0x834)
                {
                    buffer[10] = (byte) (((double) buffer[12]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[13]) / 2.0);
                }
                // When the header value in bytes 4-5 is under 200, the first three points are
                // rebuilt from header bytes 2-3 as half, full, half. The halving is per byte, as
                // above. This runs after the previous fix, so it overrides points 0 and 1 when
                // both apply.
                if (this.AGGIUSTA_PICCO && (((ushort) 0x80) * buffer[4]) + buffer[5] < 200)
                {
                    buffer[10] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[3]) / 2.0);
                    buffer[12] = buffer[2];
                    buffer[13] = buffer[3];
                    buffer[14] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[15] = (byte) (((double) buffer[3]) / 2.0);
                }
                fileStream.Close();
                // 0.0 means both "not yet found" and "never reached", because the loop below tests
                // for 0.0 to decide whether it still has to look.
                this.superoLim[this.graficoCorrente] = 0.0;
                int punto = 0;
                while (punto < this.NUMERO_PUNTI)
                {
                    // A crossing at point 0 stores 0/100 = 0.0, which still reads as unset, so the
                    // next point at or above FsMax overwrites it.
                    if ((this.superoLim[this.graficoCorrente] == 0.0) && (this.convertToNewton((ushort) ((ushort) ((buffer[10 + (punto * 2)] * 0x80) + buffer[11 + (punto * 2)]))) >= FsMax))
                    {
                        // Type 1 points are 1/100 s apart, so point 37 gives 0.37 s.
                        this.superoLim[this.graficoCorrente] = ((double) punto) / 100.0;
                    }
                    punto++;
                }
            }
            else
            {
                // Non-type-1 files are read in full: 6000 samples (0x1770), taken as 1/1000 s
                // apart.
                fileStream.Read(buffer, 0, 0x2ee0);
                fileStream.Close();
                this.superoLim[this.graficoCorrente] = 0.0;
                int campione = 0;
                while (campione < 0x1770)
                {
                    if ((this.superoLim[this.graficoCorrente] == 0.0) && (this.convertToNewton((ushort) ((ushort) ((buffer[campione * 2] * 0x80) + buffer[(campione * 2) + 1]))) >= FsMax))
                    {
                        // Sample 1234 gives 1.234 s. The same 0.0 ambiguity at sample 0 applies
                        // here.
                        this.superoLim[this.graficoCorrente] = ((double) campione) / 1000.0;
                    }
                    campione++;
                }
            }
        }

        /// <summary>
        /// Sets TipoFile for the file, fills superoLim[graficoCorrente] exactly as
        /// caricaSuperoLimite does, and returns the largest raw sample value. The comparison uses
        /// the undecoded high*128+low number, not newtons, so non-type-1 results are in raw units.
        /// </summary>
        internal int valMaxFile(string nomeFile, int FsMax)
        {
            byte[] buffer = new byte[0x2ee0];
            System.IO.FileStream fileStream = null;
            int valoreMax = 0;
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            // This assignment is the shared state that convertToNewton and caricaSuperoLimite
            // later depend on.
            this.TipoFile = this.IndividuaTipoFile(path);
            if (this.TipoFile == 1)
            {
                path = this.percorsoProve + this.dove + @"\" + nomeFile;
                fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
                fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
                fileStream.Read(buffer, 0, 0x4ba);
                if (this.ELIMINA_PICCO && (((ushort) 0x80) * buffer[10]) + buffer[11] > 0x834)
                {
                    buffer[10] = (byte) (((double) buffer[12]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[13]) / 2.0);
                }
                if (this.AGGIUSTA_PICCO && (((ushort) 0x80) * buffer[4]) + buffer[5] < 200)
                {
                    buffer[10] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[3]) / 2.0);
                    buffer[12] = buffer[2];
                    buffer[13] = buffer[3];
                    buffer[14] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[15] = (byte) (((double) buffer[3]) / 2.0);
                }
                fileStream.Close();
                this.superoLim[this.graficoCorrente] = 0.0;
                int punto = 0;
                while (punto < this.NUMERO_PUNTI)
                {
                    if ((this.superoLim[this.graficoCorrente] == 0.0) && (this.convertToNewton((ushort) ((ushort) ((buffer[(punto * 2) + 10] * 0x80) + buffer[(punto * 2) + 11]))) >= FsMax))
                    {
                        this.superoLim[this.graficoCorrente] = ((double) punto) / 100.0;
                    }
                    // The maximum starts at 0 and uses raw values. For a type-1 file this equals
                    // newtons, because convertToNewton is the identity there.
                    if (valoreMax < ((ushort) ((ushort) ((buffer[(punto * 2) + 10] * 0x80) + buffer[(punto * 2) + 11]))))
                    {
                        valoreMax = (ushort) ((ushort) ((buffer[(punto * 2) + 10] * 0x80) + buffer[(punto * 2) + 11]));
                    }
                    punto++;
                }
                return valoreMax;
            }
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            this.superoLim[this.graficoCorrente] = 0.0;
            int campione = 0;
            // The crossing time and the maximum are found in the same pass over all 6000 samples,
            // so the maximum is not limited to the part before the crossing.
            while (campione < 0x1770)
            {
                if ((this.superoLim[this.graficoCorrente] == 0.0) && (this.convertToNewton((ushort) ((ushort) ((buffer[campione * 2] * 0x80) + buffer[(campione * 2) + 1]))) >= FsMax))
                {
                    this.superoLim[this.graficoCorrente] = ((double) campione) / 1000.0;
                }
                if (valoreMax < ((ushort) ((ushort) ((buffer[campione * 2] * 0x80) + buffer[(campione * 2) + 1]))))
                {
                    valoreMax = (ushort) ((ushort) ((buffer[campione * 2] * 0x80) + buffer[(campione * 2) + 1]));
                }
                campione++;
            }
            return valoreMax;
        }

        /// <summary>
        /// Maps a raw sample to newtons according to the current TipoFile. Type 1 values pass
        /// through unchanged. Other types use a1*val - a2*val², so val = 1000 gives 1000*a1 -
        /// 1,000,000*a2.
        /// </summary>
        internal double convertToNewton(int val)
        {
            if (this.TipoFile == 1)
            {
                return (double) val;
            }
            return ((this.a1 * val) - (this.a2 * (val * val)));
        }

        /// <summary>
        /// Screen Y grows downward, so the scaled value is subtracted from a baseline at pixMax +
        /// 41. With pixMax 200, max 100 and val 50 this gives 241 - 100 = 141.
        /// </summary>
        private int convertToPixelY(double val, double max, int pixMax)
        {
            return ((pixMax + 41) - ((int) ((((double) pixMax) / max) * val)));
        }

        /// <summary>
        /// Scales val into pixMax pixels and shifts it right by a 0x41 = 65 pixel margin. With
        /// pixMax 400, max 6 and val 3 this gives 65 + 200 = 265.
        /// </summary>
        private int convertToPixelX(double val, double max, int pixMax)
        {
            return (0x41 + ((int) ((((double) pixMax) / max) * val)));
        }

        /// <summary>
        /// Returns the peak force in newtons, truncated to int. For type 1 it is read from header
        /// bytes 2-3. For other files it is the largest converted sample from the start of the
        /// recording through the crossing of FsMax, the stretch above it, and a window of Td
        /// seconds measured from the crossing. Only nomeFile, FsMax and Td affect the result.
        /// </summary>
        public int ForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            System.IO.FileStream fileStream = null;
            int indice = 0;
            byte[] buffer = new byte[0x2ee0];
            int forzaMax = 0x19;
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            this.TipoFile = this.IndividuaTipoFile(path);
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                // Only the 10-byte header is needed, because type 1 files store this result
                // ready-made.
                fileStream.Read(buffer, 0, 10);
                fileStream.Close();
                // High*128 + low of bytes 2-3, with no conversion, since type 1 values are already
                // newtons.
                return (ushort) ((ushort) ((0x80 * buffer[2]) + buffer[3]));
            }
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            indice = 0;
            // The running maximum is seeded with sample 0, so every later sample only has to beat
            // a real reading.
            forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
            // Phase 1 scans samples below FsMax and stops at the first one at or above it. Each
            // loop tests indice < 0x1770 first, so the && short-circuit keeps buffer indexes
            // inside the 12000 bytes even after the extra increments.
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                if (forzaMax < this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))))
                {
                    forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
                }
                indice++;
            }
            // Steps over one sample without checking it against the maximum, then scans below
            // FsMax again. A single sample at or above the threshold therefore does not end the
            // rising phase.
            indice++;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                if (forzaMax < this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))))
                {
                    forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
                }
                indice++;
            }
            // inizio marks where the second below-threshold scan stopped. For a clean rise at
            // sample k with k+1 also above, inizio = k+1. The Td window below is counted from
            // here.
            int inizio = indice;
            indice++;
            // Same pattern above the threshold: scan, skip one sample unchecked, scan again. A
            // one-sample dip does not end the above-threshold phase.
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) >= FsMax))
            {
                if (forzaMax < this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))))
                {
                    forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
                }
                indice++;
            }
            indice++;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) >= FsMax))
            {
                if (forzaMax < this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))))
                {
                    forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
                }
                indice++;
            }
            // Td is in seconds and samples are 1 ms apart, so Td = 0.5 gives limite 500. The loop
            // keeps going until indice is more than 500 samples past inizio, or the data ends.
            int limite = (int)(1000.0 * Td);
            // When the above-threshold phase already ran past inizio + limite, this loop does not
            // run and the maximum stays as it was.
            while (((indice - inizio) <= limite) && (indice < 0x1770))
            {
                if (forzaMax < this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))))
                {
                    forzaMax = (int) this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1])));
                }
                indice++;
            }
            return forzaMax;
        }

        /// <summary>
        /// Shows the single-file peak force, colored black or red from esitoFd, which is read here
        /// and not computed. The file is read again through ForzaDinamicaMax, which also resets
        /// TipoFile.
        /// </summary>
        private void scriviForzaDinamicaMax(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (this.esitoFd)
            {
                this.lblForzaDinamica.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaDinamica.ForeColor = Color.Red;
            }
            this.lblForzaDinamica.Text = this.ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString() ?? "";
            this.lbl1.Text = "Fd [N]";
        }

        /// <summary>
        /// Averages ForzaDinamicaMax over the files selected in the owner form, and shows the
        /// per-file values for up to five files next to the mean. nomeFile must hold at least as
        /// many names as there are selected items, in the same order.
        /// </summary>
        private void scriviForzaDinamicaMaxMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // The direct cast throws if the owner form is not a frmPrincipale. A null owner fails
            // at the first access to lstPrincipale.
            frmPrincipale owner = (frmPrincipale) base.Owner;
            ulong somma = 0L;
            int[] valori = new int[5];
            for (int i = 0; i < owner.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < valori.Length)
                {
                    // Only the first five files get their own column. Each of these is then read
                    // again for the sum on the next line, so it goes through ForzaDinamicaMax
                    // twice.
                    valori[i] = this.ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += (ulong) this.ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Integer division truncates: 301 and 302 sum to 603, and 603 / 2 shows 301. With no
            // selection the division by zero throws. With one file this "N"-suffixed text is the
            // only value shown, because no branch below runs.
            this.lblForzaDinamica.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count) + " N";
            this.lbl1.Text = "Fd [N]";
            if (this.esitoFd)
            {
                this.lblForzaDinamicaM.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaDinamicaM.ForeColor = Color.Red;
            }
            // For 2 to 5 files, the first label is overwritten with file 1's value, and the mean
            // moves to lblForzaDinamicaM without the unit suffix.
            if (owner.lstPrincipale.SelectedItems.Count == 2)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaDinamica.Text = valori[0].ToString();
                this.lblForzaDinamica2.Text = valori[1].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 3)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaDinamica.Text = valori[0].ToString();
                this.lblForzaDinamica2.Text = valori[1].ToString();
                this.lblForzaDinamica3.Text = valori[2].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 4)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaDinamica.Text = valori[0].ToString();
                this.lblForzaDinamica2.Text = valori[1].ToString();
                this.lblForzaDinamica3.Text = valori[2].ToString();
                this.lblForzaDinamica4.Text = valori[3].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 5)
            {
                // With exactly five columns a different phrase-table entry is used for the column
                // title than for two to four.
                this.lblTitoloColonne.Text = this.frasi[0xbb];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaDinamica.Text = valori[0].ToString();
                this.lblForzaDinamica2.Text = valori[1].ToString();
                this.lblForzaDinamica3.Text = valori[2].ToString();
                this.lblForzaDinamica4.Text = valori[3].ToString();
                this.lblForzaDinamica5.Text = valori[4].ToString();
                this.lblForzaDinamicaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            // Past five files only the mean is shown, in the first label, and the per-file columns
            // are left as they were.
            if (owner.lstPrincipale.SelectedItems.Count > 5)
            {
                this.lblTitoloColonne.Text = " " + this.frasi[0xb6];
                this.lblMedia.Text = "";
                this.lblForzaDinamica.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
        }

        /// <summary>
        /// Shows the single-file static force, colored from esitoFs. Which calculation runs depends
        /// on CALCOLA_PARAMETRI inside ForzaStaticaMed.
        /// </summary>
        private void scriviForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (this.esitoFs)
            {
                this.lblForzaStatica.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaStatica.ForeColor = Color.Red;
            }
            this.lblForzaStatica.Text = this.ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString() ?? "";
            this.lbl3.Text = "Fs [N]";
        }

        /// <summary>
        /// Same layout rules as the dynamic-force average, applied to ForzaStaticaMed. The first
        /// five files are each read twice, and the mean uses truncating integer division.
        /// </summary>
        private void scriviForzaStaticaMedMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            frmPrincipale owner = (frmPrincipale) base.Owner;
            ulong somma = 0L;
            int[] valori = new int[5];
            for (int i = 0; i < owner.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < valori.Length)
                {
                    valori[i] = this.ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += (ulong) this.ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Unlike the dynamic version there is no initial mean text, so with a single selected
            // file only the unit label and color change.
            this.lbl3.Text = "Fs [N]";
            if (this.esitoFs)
            {
                this.lblForzaStaticaM.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaStaticaM.ForeColor = Color.Red;
            }
            if (owner.lstPrincipale.SelectedItems.Count == 2)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaStatica.Text = valori[0].ToString();
                this.lblForzaStatica2.Text = valori[1].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 3)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaStatica.Text = valori[0].ToString();
                this.lblForzaStatica2.Text = valori[1].ToString();
                this.lblForzaStatica3.Text = valori[2].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 4)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaStatica.Text = valori[0].ToString();
                this.lblForzaStatica2.Text = valori[1].ToString();
                this.lblForzaStatica3.Text = valori[2].ToString();
                this.lblForzaStatica4.Text = valori[3].ToString();
                this.lblForzaStaticaM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 5)
            {
                this.lblTitoloColonne.Text = this.frasi[0xbb];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaStatica.Text = valori[0].ToString();
                this.lblForzaStatica2.Text = valori[1].ToString();
                this.lblForzaStatica3.Text = valori[2].ToString();
                this.lblForzaStatica4.Text = valori[3].ToString();
                this.lblForzaStatica5.Text = valori[4].ToString();
                // "{0:0}" prints an int the same way as "{0}", so the five-file and over-five
                // cases look like the others.
                this.lblForzaStaticaM.Text = string.Format("{0:0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count > 5)
            {
                this.lblTitoloColonne.Text = " " + this.frasi[0xb6];
                this.lblMedia.Text = "";
                this.lblForzaStatica.Text = string.Format("{0:0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
        }

        /// <summary>
        /// Shows the single-file final force returned by ForzaFinale, colored from esitoFe.
        /// </summary>
        private void scriviForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (this.esitoFe)
            {
                this.lblForzaFinale.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaFinale.ForeColor = Color.Red;
            }
            this.lblForzaFinale.Text = this.ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString() ?? "";
            this.lbl5.Text = "Fe [N]";
        }

        /// <summary>
        /// Averages ForzaFinale over the selected files with the same column layout as the other
        /// averages. The first five files are each read twice, and the mean is an integer division.
        /// </summary>
        private void scriviForzaFinaleMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            frmPrincipale owner = (frmPrincipale) base.Owner;
            ulong somma = 0L;
            int[] valori = new int[5];
            for (int i = 0; i < owner.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < valori.Length)
                {
                    valori[i] = this.ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += (ulong) this.ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // This "Fe = ... N" text remains only when one file is selected. For two to five it is
            // overwritten with file 1's bare value, and beyond five with the bare mean.
            this.lblForzaFinale.Text = "Fe = " + string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count) + " N";
            this.lbl5.Text = "Fe[N]";
            if (this.esitoFe)
            {
                this.lblForzaFinaleM.ForeColor = Color.Black;
            }
            else
            {
                this.lblForzaFinaleM.ForeColor = Color.Red;
            }
            // The count branches are mutually exclusive, so testing 3 before 2 changes nothing.
            if (owner.lstPrincipale.SelectedItems.Count == 3)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaFinale.Text = valori[0].ToString();
                this.lblForzaFinale2.Text = valori[1].ToString();
                this.lblForzaFinale3.Text = valori[2].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 2)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaFinale.Text = valori[0].ToString();
                this.lblForzaFinale2.Text = valori[1].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 4)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaFinale.Text = valori[0].ToString();
                this.lblForzaFinale2.Text = valori[1].ToString();
                this.lblForzaFinale3.Text = valori[2].ToString();
                this.lblForzaFinale4.Text = valori[3].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count == 5)
            {
                this.lblTitoloColonne.Text = this.frasi[0xbb];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblForzaFinale.Text = valori[0].ToString();
                this.lblForzaFinale2.Text = valori[1].ToString();
                this.lblForzaFinale3.Text = valori[2].ToString();
                this.lblForzaFinale4.Text = valori[3].ToString();
                this.lblForzaFinale5.Text = valori[4].ToString();
                this.lblForzaFinaleM.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
            if (owner.lstPrincipale.SelectedItems.Count > 5)
            {
                this.lblTitoloColonne.Text = " " + this.frasi[0xb6];
                this.lblMedia.Text = "";
                this.lblForzaFinale.Text = string.Format("{0}", ((int) somma) / owner.lstPrincipale.SelectedItems.Count);
            }
        }

        /// <summary>
        /// Shows the single-file dynamic time in seconds with two decimals. It also sets the column
        /// title and clears the mean caption, which the force writers do not do.
        /// </summary>
        private void scriviTempoDinamico(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (this.esitoTd)
            {
                this.lblTempoDinamico.ForeColor = Color.Black;
            }
            else
            {
                this.lblTempoDinamico.ForeColor = Color.Red;
            }
            this.lblTempoDinamico.Text = string.Format("{0:0.00}", this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            this.lbl6.Text = "Td [s]";
            this.lblTitoloColonne.Text = this.frasi[0xb8];
            this.lblMedia.Text = "";
        }

        /// <summary>
        /// Averages TempoDinamico over the selected files. The sum is kept as a double, so the mean
        /// is not truncated like the force means.
        /// </summary>
        private void scriviTempoDinamicoMedia(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            frmPrincipale owner = (frmPrincipale) base.Owner;
            double somma = 0.0;
            // Holds the first five per-file times for the columns. Each of these files is read
            // twice, once here and once for the sum.
            double[] valori = new double[5];
            for (int i = 0; i < owner.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < valori.Length)
                {
                    valori[i] = this.TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += this.TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            this.lbl6.Text = "Td [s]";
            if (this.esitoTd)
            {
                this.lblTempoDinamicoM.ForeColor = Color.Black;
            }
            else
            {
                this.lblTempoDinamicoM.ForeColor = Color.Red;
            }
            if (owner.lstPrincipale.SelectedItems.Count == 2)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", valori[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", valori[1]);
                // The count is cast to an integer type, but dividing a double by it still gives a
                // double: 0.31 + 0.28 over 2 shows 0.30 with two decimals. No division happens for
                // zero or one file, so those labels stay untouched.
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", somma / ((ulong)((long) owner.lstPrincipale.SelectedItems.Count)));
            }
            if (owner.lstPrincipale.SelectedItems.Count == 3)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", valori[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", valori[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", valori[2]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", somma / ((ulong)((long) owner.lstPrincipale.SelectedItems.Count)));
            }
            if (owner.lstPrincipale.SelectedItems.Count == 4)
            {
                this.lblTitoloColonne.Text = this.frasi[0xb8];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", valori[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", valori[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", valori[2]);
                this.lblTempoDinamico4.Text = string.Format("{0:0.00}", valori[3]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", somma / ((ulong)((long) owner.lstPrincipale.SelectedItems.Count)));
            }
            if (owner.lstPrincipale.SelectedItems.Count == 5)
            {
                this.lblTitoloColonne.Text = this.frasi[0xbb];
                this.lblMedia.Text = this.frasi[0xb6];
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", valori[0]);
                this.lblTempoDinamico2.Text = string.Format("{0:0.00}", valori[1]);
                this.lblTempoDinamico3.Text = string.Format("{0:0.00}", valori[2]);
                this.lblTempoDinamico4.Text = string.Format("{0:0.00}", valori[3]);
                this.lblTempoDinamico5.Text = string.Format("{0:0.00}", valori[4]);
                this.lblTempoDinamicoM.Text = string.Format("{0:0.00}", somma / ((ulong)((long) owner.lstPrincipale.SelectedItems.Count)));
            }
            if (owner.lstPrincipale.SelectedItems.Count > 5)
            {
                this.lblTitoloColonne.Text = " " + this.frasi[0xb6];
                this.lblMedia.Text = "";
                this.lblTempoDinamico.Text = string.Format("{0:0.00}", somma / ((ulong)((long) owner.lstPrincipale.SelectedItems.Count)));
            }
        }

        /// <summary>
        /// Returns, in seconds, how long the signal stays at or above FsMax after the rise. For
        /// type 1 it is the header value in bytes 4-5 times 0.001. For other files it is measured
        /// on the samples, ending at the last above-threshold sample found while still inside the
        /// Td window or while the signal stays above it.
        /// </summary>
        public double TempoDinamico(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            System.IO.FileStream fileStream = null;
            int indice = 0;
            byte[] buffer = new byte[0x2ee0];
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            this.TipoFile = this.IndividuaTipoFile(path);
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                fileStream.Read(buffer, 0, 10);
                fileStream.Close();
                return (0.001 * ((0x80 * buffer[4]) + buffer[5]));
            }
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            // Trace with samples below FsMax up to 99, above from 100 to 399, then below again.
            // This loop stops at 100, the increment moves to 101, the next loop stops at once, and
            // the increment after it gives inizio = 102.
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                indice++;
            }
            indice++;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                indice++;
            }
            indice++;
            // inizio lands two samples after a clean crossing, one further than in
            // ForzaDinamicaMax, because of the extra increment before it.
            int inizio = indice;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) >= FsMax))
            {
                indice++;
            }
            indice++;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) >= FsMax))
            {
                indice++;
            }
            // In the trace, the first above-scan stops at 400, the skip moves to 401, and the
            // second scan stops at once, so fine = 401.
            int fine = indice;
            // Td = 0.5 makes limite 500, so the tail scan covers samples up to inizio + 500 = 602
            // in the trace.
            int limite = (int)(1000.0 * Td);
            bool sopraSoglia = false;
            // The scan continues past the window for as long as the previous sample was above
            // FsMax. Each such sample moves fine forward, so a plateau that crosses the window
            // edge is followed to its end.
            while ((((indice - inizio) <= limite) || sopraSoglia) && (indice < 0x1770))
            {
                if (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) >= FsMax)
                {
                    fine = indice;
                    sopraSoglia = true;
                }
                else
                {
                    sopraSoglia = false;
                }
                indice++;
            }
            // In the trace, with no further samples above FsMax, the result is (401 - 102) / 1000
            // = 0.299 s.
            return (((double) (fine - inizio)) / 1000.0);
        }

        /// <summary>
        /// Average force over the part of the recording after the rise and the dynamic phase,
        /// truncated to int. The start is TempoDinamico (in samples) plus TempoDinamicoUP + 1, and
        /// the end is point 500 for type 1 or sample 5000 for other files. Both helpers reopen the
        /// file and reset TipoFile, which keeps the same value because it is the same file.
        /// </summary>
        public int ForzaStaticaMedNew(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int inizio = 0;
            int tempoSalita = 0;
            int conteggio = 0;
            System.IO.FileStream fileStream = null;
            byte[] buffer = new byte[0x2ee0];
            ulong somma = 0L;
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            this.TipoFile = this.IndividuaTipoFile(path);
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                fileStream.Read(buffer, 0, 0x4ba);
                if (this.ELIMINA_PICCO && (((ushort) 0x80) * buffer[10]) + buffer[11] > 0x834)
                {
                    buffer[10] = (byte) (((double) buffer[12]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[13]) / 2.0);
                }
                if (this.AGGIUSTA_PICCO && (((ushort) 0x80) * buffer[4]) + buffer[5] < 200)
                {
                    buffer[10] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[3]) / 2.0);
                    buffer[12] = buffer[2];
                    buffer[13] = buffer[3];
                    buffer[14] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[15] = (byte) (((double) buffer[3]) / 2.0);
                }
                fileStream.Close();
                // For type 1, TempoDinamico returns the header value * 0.001 and the factor 100
                // turns it into points: a header of 1500 gives 1.5 s, or 150 points.
                inizio = (int)(100.0 * this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
                // The rise index is returned as a point count. The +1 moves one more point past
                // it.
                tempoSalita = this.TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
                // If the two offsets happen to be equal, the dynamic part is dropped and only the
                // rise offset is used.
                if (inizio == tempoSalita)
                {
                    inizio = 0;
                }
                // Offsets that would start at or past point 500 are discarded, so the average
                // falls back to starting at 0. Header 1500 with rise 20 gives 150 + 21 = 171 and
                // averages points 171 to 499, that is 329 points.
                if (tempoSalita > 500)
                {
                    tempoSalita = 0;
                }
                if ((inizio + tempoSalita) > 500)
                {
                    inizio = 0;
                }
                else
                {
                    inizio = tempoSalita + inizio;
                }
                somma = 0L;
                // Only points up to index 499 are averaged, which ends at byte 1009, inside the
                // 1210 bytes read. Each converted value is truncated to a whole number when cast
                // to ulong before summing.
                while (inizio < 500)
                {
                    somma += (ulong) this.convertToNewton((ushort) ((ushort) ((buffer[(inizio * 2) + 10] * 0x80) + buffer[(inizio * 2) + 11])));
                    inizio++;
                    conteggio++;
                }
                // If there are no points to average the sum is 0 and the divisor is forced to 1,
                // so the result is 0 and no exception is thrown.
                if (conteggio == 0)
                {
                    conteggio = 1;
                }
                return (int) (somma / ((ulong) conteggio));
            }
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            // Non-type-1 times are converted at 1000 samples per second, and the same offset rules
            // apply with the limit 0x1388 = 5000.
            inizio = (int)(1000.0 * this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            tempoSalita = this.TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
            if (inizio == tempoSalita)
            {
                inizio = 0;
            }
            if (tempoSalita > 0x1388)
            {
                tempoSalita = 0;
            }
            if ((inizio + tempoSalita) > 0x1388)
            {
                inizio = 0;
            }
            else
            {
                inizio = tempoSalita + inizio;
            }
            somma = 0L;
            // The average stops at sample 4999, so the last 1000 of the 6000 samples never count.
            while (inizio < 0x1388)
            {
                somma += (ulong) this.convertToNewton((ushort) ((ushort) ((buffer[inizio * 2] * 0x80) + buffer[(inizio * 2) + 1])));
                inizio++;
                conteggio++;
            }
            if (conteggio == 0)
            {
                conteggio = 1;
            }
            return (int) (somma / ((ulong) conteggio));
        }

        /// <summary>
        /// Static force for one file. When CALCOLA_PARAMETRI is set, every format goes to
        /// ForzaStaticaMedNew. Otherwise type 1 files return their stored header value, and other
        /// files use the same sample average as ForzaStaticaMedNew.
        /// </summary>
        public int ForzaStaticaMed(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int inizio = 0;
            int tempoSalita = 0;
            int conteggio = 0;
            System.IO.FileStream fileStream = null;
            byte[] buffer = new byte[0x2ee0];
            ulong somma = 0L;
            if (this.CALCOLA_PARAMETRI)
            {
                return this.ForzaStaticaMedNew(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            this.TipoFile = this.IndividuaTipoFile(path);
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                fileStream.Read(buffer, 0, 10);
                fileStream.Close();
                // High*128 + low of header bytes 6-7, used as newtons without conversion.
                return (ushort) ((ushort) ((0x80 * buffer[6]) + buffer[7]));
            }
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            // From here on the steps match the non-type-1 branch of ForzaStaticaMedNew exactly. A
            // change to one has to be made in the other as well, or the two settings will
            // disagree.
            inizio = (int)(1000.0 * this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            tempoSalita = this.TempoDinamicoUP(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + 1;
            if (inizio == tempoSalita)
            {
                inizio = 0;
            }
            if (tempoSalita > 0x1388)
            {
                tempoSalita = 0;
            }
            if ((inizio + tempoSalita) > 0x1388)
            {
                inizio = 0;
            }
            else
            {
                inizio = tempoSalita + inizio;
            }
            somma = 0L;
            while (inizio < 0x1388)
            {
                somma += (ulong) this.convertToNewton((ushort) ((ushort) ((buffer[inizio * 2] * 0x80) + buffer[(inizio * 2) + 1])));
                inizio++;
                conteggio++;
            }
            if (conteggio == 0)
            {
                conteggio = 1;
            }
            return (int) (somma / ((ulong) conteggio));
        }

        /// <summary>
        /// Returns the index just past the first rise to FsMax: points for type 1, milliseconds
        /// otherwise. For a clean crossing at index k, with k+1 also above, the first scan stops at
        /// k and the second at k+1, and after both increments the method returns k+2.
        /// </summary>
        public int TempoDinamicoUP(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            System.IO.FileStream fileStream = null;
            int indice = 0;
            byte[] buffer = new byte[0x2ee0];
            string path = this.percorsoProve + this.dove + @"\" + nomeFile;
            this.TipoFile = this.IndividuaTipoFile(path);
            path = this.percorsoProve + this.dove + @"\" + nomeFile;
            fileStream = System.IO.File.Open(path, System.IO.FileMode.Open);
            fileStream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (this.TipoFile == 1)
            {
                // Applies the same first-point fixes as the other type 1 readers, so the rise is
                // found on the same adjusted data that ForzaStaticaMedNew later averages.
                fileStream.Read(buffer, 0, 0x4ba);
                if (this.ELIMINA_PICCO && (((ushort) 0x80) * buffer[10]) + buffer[11] > 0x834)
                {
                    buffer[10] = (byte) (((double) buffer[12]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[13]) / 2.0);
                }
                if (this.AGGIUSTA_PICCO && (((ushort) 0x80) * buffer[4]) + buffer[5] < 200)
                {
                    buffer[10] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[11] = (byte) (((double) buffer[3]) / 2.0);
                    buffer[12] = buffer[2];
                    buffer[13] = buffer[3];
                    buffer[14] = (byte) (((double) buffer[2]) / 2.0);
                    buffer[15] = (byte) (((double) buffer[3]) / 2.0);
                }
                fileStream.Close();
                // Type 1 points begin after the 10-byte header, hence the +10 and +11 offsets, and
                // the scan is bounded by NUMERO_PUNTI.
                while ((indice < this.NUMERO_PUNTI) && (this.convertToNewton((ushort) ((ushort) ((buffer[(indice * 2) + 10] * 0x80) + buffer[(indice * 2) + 11]))) < FsMax))
                {
                    indice++;
                }
                indice++;
                while ((indice < this.NUMERO_PUNTI) && (this.convertToNewton((ushort) ((ushort) ((buffer[(indice * 2) + 10] * 0x80) + buffer[(indice * 2) + 11]))) < FsMax))
                {
                    indice++;
                }
                indice++;
                return indice;
            }
            fileStream.Read(buffer, 0, 0x2ee0);
            fileStream.Close();
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                indice++;
            }
            // The single-sample skip lets one isolated reading at or above FsMax pass without
            // being taken as the rise.
            indice++;
            while ((indice < 0x1770) && (this.convertToNewton((ushort) ((ushort) ((buffer[indice * 2] * 0x80) + buffer[(indice * 2) + 1]))) < FsMax))
            {
                indice++;
            }
            indice++;
            // If FsMax is never reached, the first scan ends at 6000 and the two increments return
            // 6002. ForzaStaticaMed and ForzaStaticaMedNew then see a rise offset above 5000,
            // reset it to 0, and average from their dynamic-time offset instead.
            return indice;
        }
    }
}
