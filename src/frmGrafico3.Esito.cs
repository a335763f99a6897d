/*
 * Reads test recordings stored under the application's Prove folder, in the subfolder held by
 * dove, and judges them against force and time limits: one test at a time, as a group by averaging
 * each test's measures, as a group by averaging the raw samples into media.tdm, or with one flag
 * per criterion for a report. It also draws a recording onto pcbGrafico. Recordings come in two
 * layouts, told apart by IndividuaTipoFile into the shared TipoFile field. Type 1 files start with
 * a 10-byte header whose bytes 6-7 and 8-9 are returned directly as static and final force,
 * followed by coarse points. Other files hold 6000 two-byte samples, each decoded as 128 * high +
 * low. The validators run the measurement methods in a fixed order: dynamic peak, dynamic time,
 * static mean, final force, then the peak search.
 */
namespace Pinch_1_windows {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmGrafico3 : Form {
        /// <summary>
        /// Returns the mean force from the point where the signal falls back below FsMax after
        /// first reaching it. Only FsMax is used among the limits. For type 1 files the header
        /// value is returned as stored, without convertToNewton.
        /// </summary>
        public int ForzaStaticaMedOLD(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            int i = 0, campioni = 0, inizio = 0;
            byte[] buffer = new byte[12000];
            ulong media = 0;
            // TipoFile is set from this file before the layout branch below, so the branch never
            // depends on a previously opened recording.
            this.TipoFile = this.IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile);
            var file = System.IO.File.Open(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile, System.IO.FileMode.Open);
            file.Seek(0, System.IO.SeekOrigin.Begin);
            if(this.TipoFile == 1) {
                file.Read(buffer, 0, 10);
                file.Close();
                return 128 * buffer[6] + buffer[7];
            }
            file.Read(buffer, 0, 12000);
            file.Close();
            // Only the first 5000 of the 6000 samples are scanned or averaged. On exit, inizio is
            // the index of the first sample at or above FsMax, or 5000 when no sample reaches it.
            while(i < 5000 && this.convertToNewton(buffer[i * 2] * 128 + buffer[i * 2 + 1]) < FsMax) {
                i++;
                inizio = i;
            }
            // When FsMax is never reached, inizio becomes 0. Because i is already 5000, the next
            // loop does nothing and averaging starts at sample 750.
            if(inizio == 5000)
                inizio = 0;
            // Skips the run of samples at or above FsMax, so averaging begins at the first sample
            // that drops back below it.
            while(i < 5000 && this.convertToNewton(buffer[i * 2] * 128 + buffer[i * 2 + 1]) >= FsMax)
                ++i;
            // If the run lasts to sample 4999, averaging starts 750 samples after the crossing.
            // When that index is 4250 or more, fewer than 750 samples, or none at all, are summed.
            if(i == 5000)
                i = inizio + 750;
            // Example: the signal reaches FsMax at sample 1000 and falls below at 1200. Samples
            // 1200 to 4999 are averaged, giving campioni = 3800.
            for(; i < 5000; i++) {
                media += (ulong)this.convertToNewton(buffer[i * 2] * 128 + buffer[i * 2 + 1]);
                campioni++;
            }
            // With nothing summed, media is 0 and the divisor is forced to 1, so the result is 0.
            if(campioni == 0)
                campioni = 1;
            return (int)(media / (ulong)campioni);
        }

        /// <summary>
        /// Final force. Type 1 files return header bytes 8-9 as stored. Other files return sample
        /// 5000, at bytes 10000-10001, converted with convertToNewton. Only nomeFile is used.
        /// </summary>
        public int ForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            byte[] buffer = new byte[12000];
            this.TipoFile = this.IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile);
            var file = System.IO.File.Open(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile, System.IO.FileMode.Open);
            file.Seek(0, System.IO.SeekOrigin.Begin);
            if(this.TipoFile == 1) {
                file.Read(buffer, 0, 10);
                file.Close();
                return 128 * buffer[8] + buffer[9];
            }
            file.Read(buffer, 0, 12000);
            file.Close();
            return (int)this.convertToNewton(buffer[10000] * 128 + buffer[10001]);
        }

        /// <summary>
        /// Judges one recording. It returns false when the file is missing or when any check breaks
        /// its limit, and true only if all five checks pass.
        /// </summary>
        public bool provaValida(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            if(!System.IO.File.Exists(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile))
                return false;
            this.TipoFile = this.IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile);
            // caricaSuperoLimite runs with FsMax before any measure is taken.
            this.caricaSuperoLimite(nomeFile, FsMax);
            // The checks short-circuit. Once one fails, the later measures are not computed for
            // this file.
            if(this.ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
                return false;
            // The time limit has a tolerance: the test fails only at Td + CINQUE_MILLESIMI or
            // above. proveValideReport uses the same test, while proveValideNEW and proveValide
            // compare with Td itself.
            if(this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) >= Td + CINQUE_MILLESIMI)
                return false;
            if(this.ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
                return false;
            if(this.ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
                return false;
            if(!this.CercaPicchi(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                return false;
            return true;
        }

        /// <summary>
        /// Builds one averaged recording from the selected tests, sample by sample, writes it to
        /// media.tdm, and judges that file with the single-test checks.
        /// </summary>
        public bool proveValideNEW(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            int i, c;
            ulong tmpFinale;
            ulong[] calcoli = new ulong[6000];
            byte[] lettura = new byte[12000];

            // The number of files comes from the list selection, not from nomeFile.Length.
            // nomeFile must therefore hold at least as many names as there are selected items.
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                if(!System.IO.File.Exists(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile[i]))
                    return false;
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++) {
                System.IO.FileStream f = System.IO.File.Open(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile[i], System.IO.FileMode.Open);
                f.Seek(0, System.IO.SeekOrigin.Begin);
                // lettura is reused for every file. calcoli sums the raw decoded values, not
                // newtons. One sample is at most 255 * 128 + 255 = 32895, so the ulong sums have
                // ample room.
                f.Read(lettura, 0, 12000);
                for(c = 0; c < 6000; c++) {
                    tmpFinale = (ulong)(128 * lettura[c * 2] + lettura[c * 2 + 1]);
                    calcoli[c] = calcoli[c] + tmpFinale;
                }
                f.Close();
            }
            for(c = 0; c < 6000; c++) {
                // Integer division truncates. Example: two files with 100 and 101 at one sample
                // give 201 / 2 = 100.
                tmpFinale = calcoli[c] / (ulong)this.formP.lstPrincipale.SelectedItems.Count;
                // The means are split into a high part and a 7-bit low part, matching the
                // readers' 128 * high + low decoding. A mean of 200, for example, is written as
                // bytes 1 and 72 and reads back as 200. A mean of 300 is written as 2 and 44,
                // which reads back as 300.
                lettura[c * 2] = (byte)(tmpFinale >> 7);
                lettura[c * 2 + 1] = (byte)(tmpFinale & 127);
            }
            // FileMode.Open requires media.tdm to already exist in the subfolder, otherwise Open
            // throws. Its first 12000 bytes are overwritten from the start.
            System.IO.FileStream file2 = System.IO.File.Open(Application.StartupPath + @"\Prove\" + this.dove + @"\media.tdm", System.IO.FileMode.Open);
            file2.Seek(0, System.IO.SeekOrigin.Begin);
            file2.Write(lettura, 0, 12000);
            file2.Close();

            // Same order of checks as provaValida. Here the time is compared with Td without
            // tolerance. Neither caricaSuperoLimite nor IndividuaTipoFile is called before these
            // checks.
            if(this.ForzaDinamicaMax("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
                return false;
            if(this.TempoDinamico("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > Td)
                return false;
            if(this.ForzaStaticaMed("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
                return false;
            if(this.ForzaFinale("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
                return false;
            if(!this.CercaPicchi("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                return false;
            return true;
        }

        /// <summary>
        /// Group verdict from averaged per-test measures. Every file must exist, and at least one
        /// test must pass provaValida on its own.
        /// </summary>
        public bool proveValide(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            int i = 0;
            ulong tmp;
            double tmpD;
            for(; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                if(!System.IO.File.Exists(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile[i]))
                    return false;
            tmp = 0;
            // A single valid test is enough here. The others may fail individually and the group
            // can still pass on its averages.
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                if(this.provaValida(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                    tmp++;
            if(tmp == 0)
                return false;
            tmp = 0;
            // Each measure is recomputed per file, summed, then divided by the selection count
            // with integer division. Example: peaks 101, 100 and 100 give 301 / 3 = 100, which
            // passes FdMax1 = 100.
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                tmp += (ulong)this.ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / this.formP.lstPrincipale.SelectedItems.Count > FdMax1)
                return false;
            tmpD = 0.0d;
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                tmpD += this.TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            // The mean time is compared with Td exactly, with no CINQUE_MILLESIMI tolerance.
            if(tmpD / this.formP.lstPrincipale.SelectedItems.Count > Td)
                return false;
            tmp = 0;
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                tmp += (ulong)this.ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / this.formP.lstPrincipale.SelectedItems.Count > FsMax)
                return false;
            tmp = 0;
            // Final force is the last averaged check. No peak search is run on the group.
            for(i = 0; i < this.formP.lstPrincipale.SelectedItems.Count; i++)
                tmp += (ulong)this.ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / this.formP.lstPrincipale.SelectedItems.Count > FEnd)
                return false;
            return true;
        }

        /// <summary>
        /// Like proveValide, but it uses nprove instead of the list selection. It records each
        /// failed criterion in esitoFd, esitoTd, esitoFs and esitoFe instead of stopping at the
        /// first one.
        /// </summary>
        public bool proveValideReport(string[] nomeFile, int nprove,int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt) {
            // The flags are reset so they reflect only this call.
            this.esitoFd = this.esitoFe = this.esitoTd = this.esitoFs = true;

            int i = 0;
            ulong tmp;
            double tmpD;
            // A missing file returns false while all four flags are still true.
            for(; i < nprove; i++)
                if(!System.IO.File.Exists(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile[i]))
                    return false;

            // Every criterion is evaluated whatever the previous ones gave, so a report can show
            // each limit that was broken. Divisions truncate, as in proveValide.
            tmp = 0;
            for(i = 0; i < nprove; i++)
                tmp += (ulong)this.ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / nprove > FdMax1)
                this.esitoFd = false;

            tmpD = 0.0d;
            for(i = 0; i < nprove; i++)
                tmpD += this.TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            // Uses the same Td + CINQUE_MILLESIMI tolerance as provaValida.
            if(tmpD / nprove >= Td + CINQUE_MILLESIMI)
                this.esitoTd = false;

            tmp = 0;
            for(i = 0; i < nprove; i++)
                tmp += (ulong)this.ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / nprove > FsMax)
                this.esitoFs = false;

            tmp = 0;
            for(i = 0; i < nprove; i++)
                tmp += (ulong)this.ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            if((int)tmp / nprove > FEnd)
                this.esitoFe = false;

            // The peak search runs only for a single test, after TipoFile is set from that file.
            // If it fails, the method returns false without clearing any flag, so all four flags
            // can be true while the result is false.
            if(nprove == 1) {
                this.TipoFile = this.IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile[0]);
                if(!this.CercaPicchi(nomeFile[0], FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                    return false;
            }
            return this.esitoFd && this.esitoTd && this.esitoFs && this.esitoFe;
        }

        /// <summary>
        /// Plots one recording as a peak-per-column trace in the colore pen, starting at x = 65. It
        /// sets the shared SCALE field to the number of samples folded into each pixel column.
        /// </summary>
        private void disegnaGrafico(string nomeFile, double max, int pixMax, Pen colore, Graphics grap) {
            int i, j;
            byte[] lettura = new byte[12000];
            double lastPix = 0;
            double massimo;
            double tmp = 0;
            string NOME;
            NOME = Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile;
            // The pixMax argument is overwritten: the drawable height always comes from the
            // positions of lblColonnaFd and pcbGrafico, minus MXY.
            pixMax = this.lblColonnaFd.Top - this.pcbGrafico.Top - MXY;
            this.TipoFile = this.IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile);
            var file = System.IO.File.Open(Application.StartupPath + "\\Prove\\" + this.dove + @"\" + nomeFile, System.IO.FileMode.Open);
            file.Seek(0, System.IO.SeekOrigin.Begin);
            if(this.TipoFile == 1) {
                // Reads 1210 bytes: the 10-byte header plus up to 600 two-byte points, which start
                // at byte 10.
                file.Read(lettura, 0, 1210);
                file.Close();
                int j2 = 0, puntoInterpolato = 0, campionePrecedente = 0, campioneSuccessivo = 128 * lettura[10] + lettura[11];
                // Type 1 files hold coarse points. Each gap is expanded into 10 linearly
                // interpolated samples and written to a .tmp file in the same two-byte, 7-bit-low
                // layout. For example, going from campionePrecedente = 0 to campioneSuccessivo =
                // 100 gives 0, 10, 20, and so on up to 90. The cached .tmp file is deleted after it is read, so it is rebuilt on
                // every draw.
                if(!System.IO.File.Exists(NOME + ".tmp")) {
                    var file2 = System.IO.File.Open(NOME + ".tmp", System.IO.FileMode.OpenOrCreate);

                    file2.Seek(0, System.IO.SeekOrigin.Begin);
                    // Writes NUMERO_PUNTI * 10 samples. Each segment j runs from point j-1 to
                    // point j. The first segment starts from 0, because campionePrecedente starts
                    // at 0 and campioneSuccessivo at the first point.
                    for(j = 0; j < this.NUMERO_PUNTI; j++) {
                        j2 = j * 10;
                        for(int k = 0; k < 10; k++) {
                            puntoInterpolato = campionePrecedente + k * (campioneSuccessivo - campionePrecedente) / 10;
                            j2++;
                            file2.WriteByte(Convert.ToByte((puntoInterpolato >> 7)));
                            file2.WriteByte(Convert.ToByte((puntoInterpolato & 127)));
                        }
                        campionePrecedente = 128 * lettura[2 * j + 10] + lettura[2 * j + 11];
                        campioneSuccessivo = 128 * lettura[2 * (j + 1) + 10] + lettura[2 * (j + 1) + 11];
                    }
                    file2.Close();
                }
                var file4 = System.IO.File.Open(NOME + ".tmp", System.IO.FileMode.Open);
                file4.Seek(0, System.IO.SeekOrigin.Begin);
                // Reads up to 6000 samples from the expanded file, in the same layout as type 2
                // recordings.
                file4.Read(lettura, 0, 12000);
                file4.Close();
                // Name stays readable after Close, so the temporary file can be deleted here.
                if(System.IO.File.Exists(file4.Name))
                    System.IO.File.Delete(file4.Name);

                int CAMPIONI = 400;
                // Samples per pixel over the width left after the 65-pixel margin. Zoom covers
                // only the first 2000 samples.
                double x_CAMPIONI = 6000.0 / (this.pcbGrafico.Width - 65);
                if(this.ZOOM)
                    x_CAMPIONI = 2000.0 / (this.pcbGrafico.Width - 65);
                // SCALE is the floored ratio plus one, so it is at least 1 and CAMPIONI stays
                // below the drawable width. Example: a width of 665 leaves 600 pixels. 6000 / 600
                // = 10.0, so SCALE is 11 and CAMPIONI is 545. With zoom, 2000 / 600 floors to 3,
                // so SCALE is 4 and CAMPIONI is 500.
                this.SCALE = (int)x_CAMPIONI + 1;
                CAMPIONI = 6000 / this.SCALE;
                if(this.ZOOM)
                    CAMPIONI = 2000 / this.SCALE;
                // The multi-selection and single-selection loops are identical, in both file-type
                // branches, so a change to the drawing must be repeated in all four copies.
                if(this.formP.lstPrincipale.SelectedItems.Count > 1) {
                    for(i = 0; i < CAMPIONI; i++) {
                        // Keeps the largest raw value in each group of SCALE samples, so short
                        // peaks survive the thinning. massimo starts at 0.
                        massimo = 0;
                        for(j = 0; j < this.SCALE; j++) {
                            tmp = lettura[(i * this.SCALE) * 2 + j * 2] * 128 + lettura[(i * this.SCALE) * 2 + j * 2 + 1];
                            if(tmp > massimo)
                                massimo = tmp;
                        }
                        // If the pixel row changes, a vertical segment joining the previous row to
                        // the new one is drawn in columns x and x + 1. It stops at the new row
                        // when the step is exactly one pixel, and extends one pixel past it
                        // otherwise. If the row is unchanged, a single one-pixel tick is drawn in
                        // column x.
                        if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) != this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax)) {
                            if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) == this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1) {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                            }
                            else {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                            }
                        }
                        else
                            grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                        // lastPix holds the raw value, not a pixel row, and is converted again on
                        // the next column. Because it starts at 0, the first column is joined from
                        // a raw value of 0.
                        lastPix = massimo;
                    }
                }
                else {
                    for(i = 0; i < CAMPIONI; i++) {
                        massimo = 0;
                        for(j = 0; j < this.SCALE; j++) {
                            tmp = lettura[(i * this.SCALE) * 2 + j * 2] * 128 + lettura[(i * this.SCALE) * 2 + j * 2 + 1];
                            if(tmp > massimo)
                                massimo = tmp;
                        }
                        if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) != this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax)) {
                            if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) == this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1) {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                            }
                            else {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                            }
                        }
                        else
                            grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                        lastPix = massimo;
                    }
                }
            }
            else {
                // Non-type-1 recordings already hold 6000 samples, so they are read directly from
                // the file opened above.
                file.Read(lettura, 0, 12000);
                file.Close();
                int CAMPIONI = 400;
                double x_CAMPIONI = 6000.0 / (this.pcbGrafico.Width - 65);
                if(this.ZOOM)
                    x_CAMPIONI = 2000.0 / (this.pcbGrafico.Width - 65);
                this.SCALE = (int)x_CAMPIONI + 1;
                // Same scaling as the type 1 branch. It gives the same SCALE and CAMPIONI for the
                // same width and zoom.
                CAMPIONI = 6000 / this.SCALE;
                if(this.ZOOM)
                    CAMPIONI = 2000 / this.SCALE;
                if(this.formP.lstPrincipale.SelectedItems.Count > 1) {
                    for(i = 0; i < CAMPIONI; i++) {
                        massimo = 0;
                        for(j = 0; j < this.SCALE; j++) {
                            tmp = lettura[(i * this.SCALE) * 2 + j * 2] * 128 + lettura[(i * this.SCALE) * 2 + j * 2 + 1];
                            if(tmp > massimo)
                                massimo = tmp;
                        }
                        if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) != this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax)) {
                            if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) == this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1) {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                            }
                            else {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                            }
                        }
                        else
                            grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                        lastPix = massimo;
                    }
                }
                else {
                    // Single-selection loop, identical to the one above.
                    for(i = 0; i < CAMPIONI; i++) {
                        massimo = 0;
                        for(j = 0; j < this.SCALE; j++) {
                            tmp = lettura[(i * this.SCALE) * 2 + j * 2] * 128 + lettura[(i * this.SCALE) * 2 + j * 2 + 1];
                            if(tmp > massimo)
                                massimo = tmp;
                        }
                        if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) != this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax)) {
                            if(this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax) == this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1) {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax));
                            }
                            else {
                                grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i + 1, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                            }
                        }
                        else
                            grap.DrawLine(colore, 65 + i, this.convertToPixelY(this.convertToNewton((int)lastPix), max, pixMax), 65 + i, this.convertToPixelY(this.convertToNewton((int)massimo), max, pixMax) + 1);
                        // The raw peak is carried to the next column, as in the type 1 loops.
                        lastPix = massimo;
                    }
                }
            }
        }
    }
}
