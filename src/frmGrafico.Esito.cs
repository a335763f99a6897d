/*
 * Reads test recordings stored as pairs of 7-bit bytes, where each sample is the high byte times
 * 128 plus the low byte. It pulls force values out of them, judges single tests and groups of
 * tests against limits, and draws one recording as a curve. Files are found by joining
 * percorsoProve and dove as one string, then combining that with the file name. Readers set the
 * shared TipoFile field through IndividuaTipoFile before reading. Type 1 files carry header values
 * in bytes 2 to 9 and coarse samples from byte 10; other files are read as 6000 samples in 12000
 * bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;

namespace Pinch_1_windows
{
    public partial class frmGrafico : System.Windows.Forms.Form
    {
        /// <summary>
        /// Computes a mean static force from the first 5000 samples. It skips the leading samples
        /// below FsMax, then skips the run at or above FsMax, and averages the converted samples
        /// from there up to sample 4999. For example, samples below FsMax up to index 99 and at or
        /// above it up to index 299 give the mean of samples 300 to 4999. For type 1 files the
        /// header value in bytes 6 and 7 is returned as it is, without convertToNewton.
        /// </summary>
        public int ForzaStaticaMedOLD(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int j = 0;
            int contaMax = 0;
            byte[] b = new byte[12000];
            System.UInt64 FsMed = 0;

            TipoFile = IndividuaTipoFile(System.IO.Path.Combine(percorsoProve + dove, nomeFile));
            FileStream fs = File.Open(System.IO.Path.Combine(percorsoProve + dove, nomeFile), FileMode.Open);

            fs.Seek(0, SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fs.Read(b, 0, 10);
                fs.Close();
                return (int)((int)b[6] * 128 + (int)b[7]);
            }

            // Only the first 10000 of the 12000 bytes read are used below, since every scan stops
            // at sample 5000.
            fs.Read(b, 0, 12000);
            fs.Close();
            while ((j < 5000) &&
                    (convertToNewton((int)b[j * 2] * 128 + (int)b[j * 2 + 1]) < FsMax))
            {
                // contaMax follows j, so it ends as the index of the first sample at or above
                // FsMax, or 0 when the very first sample already reaches it.
                j++; contaMax = j;
            }
            // If no sample reached FsMax, the fallback start below is counted from sample 0 rather
            // than from 5000, giving samples 750 to 4999.
            if (contaMax == 5000) contaMax = 0;

            while ((j < 5000) && (convertToNewton((int)b[j * 2] * 128 + (int)b[j * 2 + 1]) >= FsMax))
            { j++; }
            // If the signal never falls back below FsMax, averaging starts 750 samples after the
            // first sample at or above it; when that start is 5000 or later, nothing is summed.
            if (j == 5000) j = contaMax + 750;

            int conto = 0;
            while (j < 5000)
            {
                FsMed += (System.UInt64)convertToNewton((int)b[j * 2] * 128 + (int)b[j * 2 + 1]);
                j++; conto++;
            }
            // An empty range divides a zero sum by 1, so the result is 0 instead of a division by
            // zero.
            if (conto == 0) conto = 1;

            return (int)(FsMed / (System.UInt64)conto);
        }

        /// <summary>
        /// Returns the final force. For type 1 files this is the raw header value in bytes 8 and 9;
        /// otherwise it is sample 5000 (bytes 10000 and 10001) converted with convertToNewton. The
        /// limit parameters are not read.
        /// </summary>
        public int ForzaFinale(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {

            byte[] b = new byte[12000];
            TipoFile = IndividuaTipoFile(System.IO.Path.Combine(percorsoProve + dove, nomeFile));
            FileStream fs = File.Open(System.IO.Path.Combine(percorsoProve + dove, nomeFile), FileMode.Open);
            fs.Seek(0, SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                fs.Read(b, 0, 10);
                fs.Close();
                return (int)((int)b[8] * 128 + (int)b[9]);
            }
            fs.Read(b, 0, 12000);
            fs.Close();
            return (int)(convertToNewton((int)b[10000] * 128 + (int)b[10001]));


        }

        /// <summary>
        /// Judges one test file and returns false at the first failed check, so later checks such
        /// as CercaPicchi run only when the earlier ones pass. A missing file fails before anything
        /// is read.
        /// </summary>
        public bool provaValida(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            if (!File.Exists(System.IO.Path.Combine(percorsoProve + dove, nomeFile)))
            {
                return false;
            }
            // TipoFile is set here, before caricaSuperoLimite and the measures run for this file.
            TipoFile = IndividuaTipoFile(System.IO.Path.Combine(percorsoProve + dove, nomeFile));

            caricaSuperoLimite(nomeFile, FsMax);

            if (ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
                return false;

            // The dynamic time may exceed Td by less than CINQUE_MILLESIMI; a time equal to Td
            // plus that margin already fails.
            if (TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) >= (double)Td + CINQUE_MILLESIMI)
                return false;
            if (ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
                return false;
            if (ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
                return false;
            // The peak search runs only when VALUTA_GRAFICO is set; otherwise the shape of the
            // graph never fails a test.
            if (VALUTA_GRAFICO && !(CercaPicchi(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)))
                return false;

            return true;

        }

        /// <summary>
        /// Builds a sample-by-sample mean of the selected recordings and judges that single curve.
        /// Each file's first 6000 samples are summed as raw values, with no convertToNewton and no
        /// type 1 handling. The sums are averaged and written into media.tdm, which then goes
        /// through the checks of provaValida. Here the dynamic time is compared with Td without the
        /// CINQUE_MILLESIMI margin, and caricaSuperoLimite is not called.
        /// </summary>
        public bool proveValideNEW(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int i, j, x; UInt64 media;
            UInt64[] somme = new ulong[6000];
            byte[] b = new byte[12000];



            // The count comes from the owner form's selected items, not from nomeFile.Length, so
            // nomeFile must hold at least that many names. Every file is checked before any is
            // read, so a missing one returns false without touching media.tdm.
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (!File.Exists(System.IO.Path.Combine(percorsoProve + dove, nomeFile[i])))
                {
                    return false;
                }
            }
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                FileStream fs = File.Open(System.IO.Path.Combine(percorsoProve + dove, nomeFile[i]), FileMode.Open);

                fs.Seek(0, SeekOrigin.Begin);
                // Read fills only as many bytes as the file holds; any bytes past that keep their
                // earlier contents in b and are summed too.
                fs.Read(b, 0, 12000);
                for (j = 0; j < 6000; j++)
                {
                    x = (int)(b[j * 2] * 128 + b[j * 2 + 1]);
                    somme[j] = somme[j] + (UInt64)x;
                }

                fs.Close();

            }

            for (j = 0; j < 6000; j++)
            {
                // Integer division truncates the mean; for example, sums of 300 and 301 over two
                // files give 300.
                media = somme[j] / (UInt64)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;
                // The mean is split back into the 7-bit pair that the readers expect: 300 becomes
                // 2 (300 >> 7) and 44 (300 & 127), and 2 * 128 + 44 gives 300 again.
                b[j * 2] = (byte)(media >> 7);
                b[j * 2 + 1] = (byte)(media & 127);
            }
            // FileMode.Open requires media.tdm to exist already; its first 12000 bytes are
            // overwritten in place.
            FileStream fs5 = File.Open(System.IO.Path.Combine(percorsoProve + dove, "media.tdm"), FileMode.Open);
            fs5.Seek(0, SeekOrigin.Begin);
            fs5.Write(b, 0, 12000);
            fs5.Close();
            if (ForzaDinamicaMax("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
                return false;

            if (TempoDinamico("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > (double)Td)
                return false;

            if (ForzaStaticaMed("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
                return false;

            if (ForzaFinale("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
                return false;
            if (VALUTA_GRAFICO && !(CercaPicchi("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt)))
                return false;
            return true;

        }

        /// <summary>
        /// Judges a group in two stages. First each selected file goes through provaValida, and the
        /// group fails if none passes. Then the averages over all selected files, including those
        /// that failed on their own, are checked: dynamic force, dynamic time, static force and
        /// final force. Each average takes its own pass, so every measure is read from disk again.
        /// </summary>
        public bool proveValide(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int i;
            for (i = 0; i < ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (!File.Exists(System.IO.Path.Combine(percorsoProve + dove, nomeFile[i])))
                {
                    return false;
                }
            }

            // contaOK only gates the result: one passing file is enough to go on to the averages.
            UInt64 contaOK = 0;
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (provaValida(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                    contaOK++;
            }
            if (contaOK == 0) return false;

            UInt64 som; int num;

            som = 0; num = 0;
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                som += (UInt64)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            // som is cast to int before the integer division, so the mean is truncated: 1200, 1300
            // and 1401 sum to 3901 and give 1300.
            if ((int)som / num > FdMax1)
                return false;

            double ssom; int num1;

            ssom = 0; num1 = 0;
            for (i = 0; i < ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                ssom += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num1++;
            }
            // The mean dynamic time is compared with Td here without the CINQUE_MILLESIMI margin
            // used in provaValida.
            if (ssom / num1 > (double)Td)
                return false;

            som = 0; num = 0;
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                som += (UInt64)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            if ((int)som / num > FsMax)
                return false;

            som = 0; num = 0;
            for (i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                som += (UInt64)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            if ((int)som / num > FEnd)
                return false;

            return true;
        }


        /// <summary>
        /// Evaluates nprove files for a report and sets esitoFd, esitoTd, esitoFs and esitoFe from
        /// the averages of the four measures. A failed average does not stop the others, so every
        /// flag is filled in before the combined result is returned. nprove must be at least 1,
        /// since each force average divides by num.
        /// </summary>
        public bool proveValideReport(string[] nomeFile, int nprove, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // The flags start true, so a missing file returns false with all four flags still
            // true.
            esitoFd = esitoFe = esitoTd = esitoFs = true;

            int i;
            for (i = 0; i < nprove; i++)
            {
                if (!File.Exists(System.IO.Path.Combine(percorsoProve + dove, nomeFile[i])))
                {
                    return false;
                }
            }


            UInt64 som; int num;

            som = 0; num = 0;
            for (i = 0; i < nprove; i++)
            {
                som += (UInt64)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            if ((int)som / num > FdMax1)
            { esitoFd = false; }


            double ssom; int num1;

            ssom = 0; num1 = 0;
            for (i = 0; i < nprove; i++)
            {
                ssom += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num1++;
            }
            // This uses the same margin rule as provaValida: a mean equal to Td plus
            // CINQUE_MILLESIMI fails.
            if ((ssom / num1) >= (double)Td + CINQUE_MILLESIMI)
            { esitoTd = false; }

            som = 0; num = 0;
            for (i = 0; i < nprove; i++)
            {
                som += (UInt64)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            if ((int)som / num > FsMax)
            { esitoFs = false; }


            som = 0; num = 0;
            for (i = 0; i < nprove; i++)
            {
                som += (UInt64)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                num++;
            }
            if ((int)som / num > FEnd)
            { esitoFe = false; }

            // grafok has no field of its own, so a graph failure shows only in the returned value.
            bool grafok = true;

            if (VALUTA_GRAFICO)
            {
                for (i = 0; i < nprove; i++)
                {
                    // TipoFile is set right before CercaPicchi so that it matches the file being
                    // examined. The first file whose peak search fails ends the loop.
                    TipoFile = IndividuaTipoFile(System.IO.Path.Combine(percorsoProve + dove, nomeFile[i]));
                    if (!(CercaPicchi(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt)))
                    { grafok = false; break; }
                }
            }
            return (esitoFd && esitoTd && esitoFs && esitoFe && grafok);
        }



        /// <summary>
        /// Draws one recording on grap as a curve of vertical strips, starting at x = 65. Each
        /// column stands for one group of SCALE samples, and its height comes from convertToPixelY.
        /// The pixMax argument is ignored and replaced by 300. Type 1 files are first expanded
        /// tenfold by linear interpolation through a temporary file, so their samples end up in the
        /// same flat 2-byte layout as other files.
        /// </summary>
        private void disegnaGrafico(string nomeFile, double max, int pixMax, System.Drawing.Pen colore, System.Drawing.Graphics grap)
        {
            int i, j;
            byte[] b = new byte[12000];
            double d = 0;
            double valoreMax;
            double valoreTemporaneo = 0;
            string nomeFileCompleto = System.IO.Path.Combine(percorsoProve + dove, nomeFile);
            pixMax = 300;
            TipoFile = IndividuaTipoFile(System.IO.Path.Combine(percorsoProve + dove, nomeFile));
            FileStream fs = File.Open(System.IO.Path.Combine(percorsoProve + dove, nomeFile), FileMode.Open);
            fs.Seek(0, SeekOrigin.Begin);
            if (TipoFile == 1)
            {
                // These 1210 bytes cover the 10-byte header and 600 coarse samples.
                fs.Read(b, 0, 1210);

                // A first sample above 2100 is replaced by the second sample with its high and low
                // bytes each halved; for example, 20 and 50 become 10 and 25.
                if ((ELIMINA_PICCO) && ((int)b[10] * 128 + (int)b[11] > 2100))
                {
                    b[10] = (byte)(b[12] / 2);
                    b[11] = (byte)(b[13] / 2);
                }
                // This runs after the step above and overrides its change to bytes 10 and 11. The
                // first three samples are rebuilt as half, full and half of the pair in bytes 2
                // and 3.
                if ((AGGIUSTA_PICCO) && (((int)b[4] * 128 + (int)b[5]) < 200))
                {
                    //se la forza media nel tubo liberatorio è minore di 20 N 
                    b[10] = (byte)(b[2] / 2);
                    b[11] = (byte)(b[3] / 2);
                    b[12] = b[2];
                    b[13] = b[3];
                    b[14] = (byte)(b[2] / 2);
                    b[15] = (byte)(b[3] / 2);
                }
                fs.Close();
                int a, puntoInterpolato, campionePrecedente, campioneSuccessivo; int k;

                a = 0; puntoInterpolato = 0; campionePrecedente = 0;
                // Interpolation starts from 0 toward the first sample, so the expanded curve opens
                // with a ten-point ramp from zero, and every later sample appears ten points
                // later.
                campioneSuccessivo = (int)b[10] * 128 + (int)b[11];
                // Each input gap gives 10 points of 2 bytes each, so the temporary file holds 20
                // times NUMERO_PUNTI bytes.
                FileStream fsTemp = File.Open(nomeFileCompleto + "_tmp", FileMode.Append);
                fsTemp.Seek(0, SeekOrigin.Begin);
                for (j = 0; j < NUMERO_PUNTI; j++)
                {
                    a = j * 10;
                    for (k = 0; k < 10; k++)
                    {
                        // Each gap holds 10 values from campionePrecedente toward
                        // campioneSuccessivo, excluding campioneSuccessivo itself. For example, 0
                        // and 100 give 0, 10, 20, ..., 90.
                        puntoInterpolato = campionePrecedente + k * (campioneSuccessivo - campionePrecedente) / 10;
                        a++;
                        fsTemp.WriteByte(Convert.ToByte(puntoInterpolato >> 7));
                        fsTemp.WriteByte(Convert.ToByte(puntoInterpolato & 127));
                    }
                    // The pair moves on only after its 10 points are written, so after gap j the
                    // next gap runs from sample j to sample j + 1.
                    campionePrecedente = (int)b[j * 2 + 10] * 128 + (int)b[j * 2 + 11];
                    campioneSuccessivo = (int)b[(j + 1) * 2 + 10] * 128 + (int)b[(j + 1) * 2 + 11];
                }
                fsTemp.Close();
                // The expanded samples are read back over b, up to 12000 bytes, and the temporary
                // file is deleted. The drawing below then reads b the same way as for other file
                // types.
                fsTemp = File.Open(nomeFileCompleto + "_tmp", FileMode.Open);
                fsTemp.Seek(0, SeekOrigin.Begin);
                fsTemp.Read(b, 0, 12000);
                fsTemp.Close();
                File.Delete(nomeFileCompleto + "_tmp");
                // 400 columns are drawn, or 500 when SCALE is 3. Column j covers samples j*SCALE
                // to j*SCALE + SCALE - 1; with SCALE 3, column 10 takes samples 30 to 32.
                int incr; incr = 400;
                if (SCALE == 3) incr = 500;
                // Both branches of this test run the same drawing loop, so a change to the drawing
                // has to be made in each.
                if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
                {
                    for (j = 0; j < incr; j++)
                    {
                        // Only the largest raw sample in the column is drawn, so short peaks
                        // inside a group survive the reduction.
                        valoreMax = 0;
                        for (i = 0; i < SCALE; i++)
                        {
                            valoreTemporaneo = (int)b[j * SCALE * 2 + i * 2] * 128 + (int)b[j * SCALE * 2 + i * 2 + 1];
                            if (valoreTemporaneo > valoreMax) valoreMax = valoreTemporaneo;
                        }

                        // d holds the previous column's maximum and starts at 0, so each column is
                        // a vertical line from the previous level to the current one.
                        if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) !=
                             convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax))
                        {

                            // When the previous pixel row is exactly one more than the current
                            // row, the line ends on the current row; otherwise it runs one row
                            // past it. Both cases also draw at x + 1, making steps two pixels
                            // wide.
                            if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) ==
                                convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                            }

                        }
                        else
                        {
                            // With no change in pixel row, a line from the level to the row below
                            // is drawn, so a flat stretch still shows instead of a line with equal
                            // endpoints.
                            grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                        }
                        // The raw maximum, not its pixel row, is carried on to the next column.
                        d = valoreMax;
                    }
                }
                else
                {
                    for (j = 0; j < incr; j++)
                    {
                        valoreMax = 0;
                        for (i = 0; i < SCALE; i++)
                        {
                            valoreTemporaneo = (int)b[j * SCALE * 2 + i * 2] * 128 + (int)b[j * SCALE * 2 + i * 2 + 1];
                            if (valoreTemporaneo > valoreMax) valoreMax = valoreTemporaneo;
                        }

                        if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) !=
                             convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax))
                        {

                            if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) ==
                                convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                            }

                        }
                        else
                        {
                            grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                        }
                        d = valoreMax;
                    }
                }
            }
            else
            {
                // Other file types are drawn directly from their first 12000 bytes, with no header
                // and no interpolation.
                fs.Read(b, 0, 12000);
                fs.Close();
                int incr; incr = 400;

                if (SCALE == 3) incr = 500;
                // These branches follow the same rules as the type 1 path: identical loops, with
                // columns of SCALE samples drawn from x = 65.
                if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
                {
                    for (j = 0; j < incr; j++)
                    {
                        valoreMax = 0;
                        for (i = 0; i < SCALE; i++)
                        {
                            valoreTemporaneo = (int)b[j * SCALE * 2 + i * 2] * 128 + (int)b[j * SCALE * 2 + i * 2 + 1];
                            if (valoreTemporaneo > valoreMax) valoreMax = valoreTemporaneo;
                        }

                        if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) !=
                             convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax))
                        {

                            if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) ==
                                convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                            }

                        }
                        else
                        {
                            grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                        }
                        d = valoreMax;
                    }
                }
                else
                {
                    for (j = 0; j < incr; j++)
                    {
                        valoreMax = 0;
                        for (i = 0; i < SCALE; i++)
                        {
                            valoreTemporaneo = (int)b[j * SCALE * 2 + i * 2] * 128 + (int)b[j * SCALE * 2 + i * 2 + 1];
                            if (valoreTemporaneo > valoreMax) valoreMax = valoreTemporaneo;
                        }

                        if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) !=
                             convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax))
                        {

                            if (convertToPixelY(convertToNewton((Int32)d), max, pixMax) ==
                                convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                                grap.DrawLine(colore, 65 + j + 1,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j + 1, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                            }

                        }
                        else
                        {
                            grap.DrawLine(colore, 65 + j,
                                      convertToPixelY(convertToNewton((Int32)d), max, pixMax),
                                      65 + j, convertToPixelY(convertToNewton((Int32)valoreMax), max, pixMax) + 1);
                        }
                        // d carries this column's raw maximum into the next column, just as in the
                        // other loops.
                        d = valoreMax;
                    }
                }
            }
        }
    }
}
