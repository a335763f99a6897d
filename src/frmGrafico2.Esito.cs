/*
 * Decides whether one or more sample files under percorsoProve + dove pass a set of limits, and
 * draws one file's curve onto the graph. Samples are two bytes each, high*128 + low, so each byte
 * carries 7 bits. The checks get four values per file from ForzaDinamicaMax, TempoDinamico,
 * ForzaStaticaMed and ForzaFinale, compare them with FdMax1, Td, FsMax and FEnd, and optionally
 * run CercaPicchi when formP.VALUTA_GRAFICO is set. Results are built in four ways: per file,
 * per-metric averages over several files, an averaged waveform written to media.tdm, and a report
 * that keeps each outcome in the esito fields. The shared TipoFile field is set through
 * IndividuaTipoFile before per-file work, and drawing stores its decimation step in SCALE.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : Form
    {
        /*** CONTROLLI SULLE PROVE ***/

        public bool provaValida(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // A missing file gives false without an exception. Checks run in a fixed order and the
            // first failing one returns false, so later values are not computed. FdMax2 and Tt are
            // only passed on to the called methods and are never compared here.
            if (!File.Exists(percorsoProve + dove + "\\" + nomeFile))
            {
                return false;
            }

            // The shared TipoFile field and caricaSuperoLimite are set up for this file before any
            // metric call reads it.
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);
            caricaSuperoLimite(nomeFile, FsMax);

            if (ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
            {
                return false;
            }

            // The time check has a margin: it fails only at Td + CINQUE_MILLESIMI or more.
            // proveValideNEW and proveValide instead compare strictly against Td with no margin.
            if (TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) >= (Td + CINQUE_MILLESIMI))
            {
                return false;
            }

            if (ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
            {
                return false;
            }

            if (ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
            {
                return false;
            }

            // The peak search is optional. With VALUTA_GRAFICO off, a file that passes the four
            // value checks is valid.
            if (formP.VALUTA_GRAFICO)
            {
                if (!CercaPicchi(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Averages the selected files sample by sample into one waveform, then checks that
        /// waveform once. The file count comes from formP.lstPrincipale.SelectedItems.Count, not
        /// nomeFile.Length, so nomeFile must hold at least that many names.
        /// </summary>
        public bool proveValideNEW(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int i;
            int j;
            int temp;
            ulong media;
            // One ulong running sum per sample index, 6000 in all, matching the 12000 bytes read
            // from each file.
            ulong[] somme = new ulong[6000];

            byte[] content = new byte[12000];

            // Every file is checked for existence before any is read, so a missing file returns
            // false before media.tdm is written.
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {

                if (!File.Exists(percorsoProve + dove + "\\" + nomeFile[i]))
                {
                    return false;
                }
            }

            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                using (FileStream fs = File.Open(percorsoProve + dove + "\\" + nomeFile[i], FileMode.Open))
                {
                    fs.Seek(0, SeekOrigin.Begin);
                    // Only the first 12000 bytes of each file are used, with no header skipped.
                    // The buffer is reused from file to file.
                    fs.Read(content, 0, 12000);
                    for (j = 0; j < 6000; j++)
                    {
                        // Decodes a sample from two 7-bit bytes. For example, bytes 7 and 105 give
                        // 7*128 + 105 = 1001.
                        temp = (int)((content[j * 2] * ((ulong)128)) + content[j * 2 + 1]);
                        somme[j] = somme[j] + (ulong)temp;
                    }
                }

            }
            for (j = 0; j < 6000; j++)
            {
                // Integer mean per sample, with the remainder dropped. Two files with 1000 and
                // 1003 give 2003 / 2 = 1001, which is stored back as bytes 7 (1001 >> 7) and 105
                // (1001 & 0x7F). The masks keep 14 bits, so only values up to 16383 survive
                // intact.
                media = somme[j] / (ulong)formP.lstPrincipale.SelectedItems.Count;
                content[j * 2] = (byte)((media & 0x3F80) >> 7);
                content[j * 2 + 1] = (byte)(media & 0x007F);
            }
            // FileMode.Open requires media.tdm to exist already and throws FileNotFoundException
            // otherwise. Its first 12000 bytes are overwritten in place.
            using (FileStream fs = File.Open(percorsoProve + dove + "\\" + "media.tdm", FileMode.Open))
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.Write(content, 0, 12000);
            }
            // Same checks as provaValida, now applied to the averaged file. Here the time limit is
            // a strict > Td with no CINQUE_MILLESIMI margin.
            if (ForzaDinamicaMax("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FdMax1)
            {
                return false;
            }

            if (TempoDinamico("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > Td)
            {
                return false;
            }

            if (ForzaStaticaMed("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FsMax)
            {
                return false;
            }

            if (ForzaFinale("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt) > FEnd)
            {
                return false;
            }

            if (formP.VALUTA_GRAFICO)
            {

                if (!CercaPicchi("media.tdm", FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                {
                    return false;
                }
            }
            return true;


        }

        /// <summary>
        /// Needs at least one selected file to pass provaValida on its own. It then averages each
        /// metric over all selected files, including those that failed, and compares each average
        /// with its limit. No peak search is done here.
        /// </summary>
        public bool proveValide(string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                if (!File.Exists(percorsoProve + dove + "\\" + nomeFile[i]))
                {
                    return false;
                }
            }
            // Counts how many files pass on their own. Only zero matters: it returns false.
            ulong valore = 0;
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                if (provaValida(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt) == true)
                {
                    valore++;
                }
            }
            if (valore == 0)
            {
                return false;
            }
            valore = 0;
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                valore += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // The sum is cast to int and divided as an integer, which truncates. For example, 101
            // and 100 sum to 201, and 201 / 2 = 100 is not > 100, so the check passes.
            if ((int)valore / formP.lstPrincipale.SelectedItems.Count > FdMax1)
            {
                return false;
            }

            double valore2 = 0;
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                valore2 += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // Times are averaged as doubles, and the comparison is a strict > Td with no margin.
            if (valore2 / (ulong)formP.lstPrincipale.SelectedItems.Count > Td)
            {
                return false;
            }
            valore = 0;
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                valore += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            if ((int)valore / formP.lstPrincipale.SelectedItems.Count > FsMax)
            {
                return false;
            }
            valore = 0;
            for (int i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                valore += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            if ((int)valore / formP.lstPrincipale.SelectedItems.Count > FEnd)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The file count comes from nprove rather than the list selection. The four esito flags
        /// are reset first, then each is decided on its own with no early return, so a caller can
        /// read every outcome. A missing file returns false before any check, leaving all flags
        /// true. nprove must be positive, since zero throws DivideByZeroException at the first
        /// integer average.
        /// </summary>
        public bool proveValideReport(string[] nomeFile, int nprove, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            esitoFd = true;
            esitoTd = true;
            esitoFs = true;
            esitoFe = true;
            for (int i = 0; i < nprove; i++)
            {
                if (!File.Exists(percorsoProve + dove + "\\" + nomeFile[i]))
                {
                    return false;
                }

            }
            ulong valore = 0;
            for (int i = 0; i < nprove; i++)
            {
                valore += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Truncating integer mean of the sums, the same as in proveValide, with esitoFd
            // recording the outcome.
            if ((int)valore / nprove > FdMax1)
            {
                esitoFd = false;
            }
            double valore2 = 0;
            for (int i = 0; i < nprove; i++)
            {
                valore2 += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Uses the same CINQUE_MILLESIMI margin as provaValida, unlike proveValide.
            if (valore2 / nprove >= (Td + CINQUE_MILLESIMI))
            {
                esitoTd = false;
            }
            valore = 0;
            for (int i = 0; i < nprove; i++)
            {
                valore += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            if ((int)valore / nprove > FsMax)
            {
                esitoFs = false;
            }
            valore = 0;
            for (int i = 0; i < nprove; i++)
            {
                valore += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            if ((int)valore / nprove > FEnd)
            {
                esitoFe = false;
            }

            bool answer = true;
            // answer stays true when VALUTA_GRAFICO is off, so the result then depends only on the
            // four esito flags.
            if (formP.VALUTA_GRAFICO)
            {
                for (int i = 0; i < nprove; i++)
                {
                    // The metric loops above never set TipoFile, so it is refreshed for each file
                    // before its peak search. The loop stops at the first file whose peaks fail.
                    TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile[i]);
                    if (!CercaPicchi(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                    {
                        answer = false;
                        break;
                    }
                }
            }

            return (esitoFd && esitoTd && esitoFs && esitoFe && answer);
        }

        /*** MOSTRA GRAFICO ***/

        private void disegnaGrafico(string nomeFile, double max, int pixMax, Pen colore, Graphics grap)
        {
            // Draws one file's curve into grap with pen colore, one vertical segment per pixel
            // column starting at x = 65. max and pixMax feed convertToPixelY. valore1 holds the
            // previous column's value and valore2 the current one.
            int i;
            int j;
            double valore1 = 0;
            double valore2;
            var percorso = percorsoProve + dove + "\\" + nomeFile;

            // The pixMax argument is ignored and recomputed from the label and picture box
            // positions, less MXY, so it tracks the current layout.
            pixMax = lblColonnaFd.Top - pcbGrafico.Top - MXY;

            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            using (FileStream fs = File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open))
            {
                int rsl = 0;
                int puntoInterpolato = 0;
                int campionePrecedente = 0;
                int campioneSuccessivo = 0;
                FileStream tempFile;
                int valoreLunghezza;
                double valore;
                int t;
                byte[] contenuto = new byte[12000];
                fs.Seek(0, SeekOrigin.Begin);
                // For type 1 the samples start at byte 10. The read takes 1210 bytes, a 10-byte
                // header plus (1210 - 10) / 2 = 600 samples.
                if (TipoFile == 1)
                {

                    fs.Read(contenuto, 0, 1210);

                    // With ELIMINA_PICCO on, a first sample above 2100 is replaced by roughly half
                    // the second one. Each byte is halved separately, so bytes 10 and 50 (1330)
                    // become 5 and 25 (665).
                    if ((ELIMINA_PICCO) && ((contenuto[10] * 128) + contenuto[11]) > 2100)
                    {
                        contenuto[10] = (byte)(contenuto[12] / 2);
                        contenuto[11] = (byte)(contenuto[13] / 2);
                    }
                    // With AGGIUSTA_PICCO on, and when the value at bytes 4–5 is below 200, the
                    // first three samples are rebuilt from the value at bytes 2–3 as half, full,
                    // half. Halving byte by byte works as above.
                    if ((AGGIUSTA_PICCO == true) && (contenuto[4] * 128 + contenuto[5]) < 200)
                    {
                        contenuto[10] = (byte) (contenuto[2] / 2);
                        contenuto[11] = (byte) (contenuto[3] / 2);
                        contenuto[12] = (byte) contenuto[2];
                        contenuto[13] = (byte) contenuto[3];
                        contenuto[14] = (byte) (contenuto[2] / 2);
                        contenuto[15] = (byte) (contenuto[3] / 2);
                    }
                    // The file is closed early because everything needed is now in the buffer. The
                    // later Dispose from the using block does nothing more.
                    fs.Close();

                    rsl = 0;
                    puntoInterpolato = 0;
                    campionePrecedente = 0;
                    // Interpolation starts from 0 toward the first sample, so the upsampled trace
                    // begins with a ramp from zero.
                    campioneSuccessivo = contenuto[10] * 128 + contenuto[11];
                    // FileMode.Append allows no seek before the end of the file, so this Seek(0)
                    // only succeeds when the _tmp file is new or empty. The Delete below removes
                    // it after each draw.
                    tempFile = File.Open(percorso + "_tmp", FileMode.Append);
                    tempFile.Seek(0, SeekOrigin.Begin);
                    for (t = 0; t < NUMERO_PUNTI; t++)
                    {
                        rsl = t * 10;
                        for (int tr = 0; tr < 10; tr++)
                        {
                            // Writes 10 linear steps from the previous sample to the next, with
                            // the last step one tenth short of the next. For example, 100 to 200
                            // gives 100, 110, …, 190. The integer division truncates toward zero.
                            puntoInterpolato = campionePrecedente + (tr * (campioneSuccessivo - campionePrecedente)) / 10;
                            rsl = rsl + 1;
                            tempFile.WriteByte(Convert.ToByte(puntoInterpolato >> 7));
                            tempFile.WriteByte(Convert.ToByte(puntoInterpolato & 0x7f));

                        }
                        // Moves to the next pair of stored samples, so each group of ten points
                        // bridges sample t-1 to sample t.
                        campionePrecedente = contenuto[2 * t + 10] * 128 + contenuto[2 * t + 11];
                        campioneSuccessivo = contenuto[2 * (t + 1) + 10] * 128 + contenuto[2 * (t + 1) + 11];
                    }
                    tempFile.Close();
                    tempFile = File.Open(percorso + "_tmp", FileMode.Open);
                    tempFile.Seek(0, SeekOrigin.Begin);
                    // Only the first 6000 interpolated points (12000 bytes) are read back,
                    // overwriting the raw buffer. The temporary file is then deleted.
                    tempFile.Read(contenuto, 0, 6000 * 2);
                    tempFile.Close();
                    File.Delete(percorso + "_tmp");
                    valoreLunghezza = 400;
                    // Samples per pixel column: 6000 for the full trace, or the first 2000 when
                    // ZOOM is set, spread over the width after the 65-pixel margin. SCALE adds 1
                    // to the truncated ratio, so the columns always fit. For example, a width of
                    // 665 gives 6000 / 600 = 10, so SCALE is 11 and 6000 / 11 = 545 columns. With
                    // ZOOM, it gives SCALE 4 and 500 columns.
                    valore = 6000.0 / (pcbGrafico.Width - 65);
                    if (ZOOM)
                    {
                        valore = 2000.0 / (pcbGrafico.Width - 65);
                    }
                    SCALE = (int)valore + 1;
                    valoreLunghezza = 6000 / SCALE;
                    if (ZOOM)
                    {
                        valoreLunghezza = 2000 / SCALE;
                    }
                    if (formP.lstPrincipale.SelectedItems.Count > 1)
                    {
                        for (i = 0; i < valoreLunghezza; i++)
                        {
                            valore2 = 0;
                            for (j = 0; j < SCALE; j++)
                            {
                                // Each column takes the largest of its SCALE samples, so short
                                // peaks survive the decimation instead of being averaged away.
                                valore = (contenuto[(i * SCALE * 2) + (j * 2)] * 128 + contenuto[(i * SCALE * 2) + (j * 2) + 1]);

                                if (valore > valore2)
                                {
                                    valore2 = valore;
                                }
                            }
                            // When the pixel rows differ, a vertical segment joins the previous
                            // and current rows at x and at x+1, making the trace two pixels wide.
                            // A one-row rise ends exactly at the new row, and any other change
                            // extends one pixel past it.
                            if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) != convertToPixelY(convertToNewton((int)valore2), max, pixMax))
                            {
                                if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) == convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1)
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                    grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                }
                                else
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                    grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                }
                            }
                            else
                            {
                                // When the rows are equal, a one-pixel segment from y to y+1 keeps
                                // the flat stretch visible in a single column.
                                grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                            }
                            // The current maximum becomes the start of the next column's segment.
                            // The first column starts from value 0.
                            valore1 = valore2;
                        }
                    }
                    else
                    {
                        // Single selection uses the same per-column maximum and segment drawing as
                        // the multi-selection loop.
                        for (i = 0; i < valoreLunghezza; i++)
                        {
                            valore2 = 0;
                            for (j = 0; j < SCALE; j++)
                            {
                                valore = (contenuto[(i * SCALE * 2) + (j * 2)] * 128 + contenuto[(i * SCALE * 2) + (j * 2) + 1]);

                                if (valore > valore2)
                                {
                                    valore2 = valore;
                                }
                            }
                            if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) != convertToPixelY(convertToNewton((int)valore2), max, pixMax))
                            {
                                if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) == convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1)
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                    grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                }
                                else
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                    grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                }
                            }
                            else
                            {
                                grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                            }
                            valore1 = valore2;
                        }
                    }


                }
                else
                {

                        // Other file types are read as 6000 samples from byte 0, with no header,
                        // no peak adjustment and no interpolation.
                        fs.Read(contenuto, 0, 6000 * 2);
                        fs.Close();
                        valoreLunghezza = 400;
                        valore = 6000.0 / (pcbGrafico.Width - 65);
                        if (ZOOM)
                        {
                            valore = 2000.0 / (pcbGrafico.Width - 65);
                        }
                        // Same column scaling as for type 1, with the same ZOOM limit to the first
                        // 2000 samples and SCALE stored for shared use.
                        SCALE = (int)valore + 1;
                        valoreLunghezza = 6000 / SCALE;
                        if (ZOOM)
                        {
                            valoreLunghezza = 2000 / SCALE;
                        }
                        // Both selection cases draw with the same per-column maximum and segment
                        // rules as the type 1 branch.
                        if (formP.lstPrincipale.SelectedItems.Count > 1)
                        {
                            for (i = 0; i < valoreLunghezza; i++)
                            {
                                valore2 = 0;
                                for (j = 0; j < SCALE; j++)
                                {
                                    valore = (contenuto[(i * SCALE * 2) + (j * 2)] * 128 + contenuto[(i * SCALE * 2) + (j * 2) + 1]);

                                    if (valore > valore2)
                                    {
                                        valore2 = valore;
                                    }
                                }
                                if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) != convertToPixelY(convertToNewton((int)valore2), max, pixMax))
                                {
                                    if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) == convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1)
                                    {
                                        grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                        grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                    }
                                    else
                                    {
                                        grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                        grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                    }
                                }
                                else
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                }
                                valore1 = valore2;
                            }
                        }
                        else
                        {
                            for (i = 0; i < valoreLunghezza; i++)
                            {
                                valore2 = 0;
                                for (j = 0; j < SCALE; j++)
                                {
                                    valore = (contenuto[(i * SCALE * 2) + (j * 2)] * 128 + contenuto[(i * SCALE * 2) + (j * 2) + 1]);

                                    if (valore > valore2)
                                    {
                                        valore2 = valore;
                                    }
                                }
                                if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) != convertToPixelY(convertToNewton((int)valore2), max, pixMax))
                                {
                                    if (convertToPixelY(convertToNewton((int)valore1), max, pixMax) == convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1)
                                    {
                                        grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                        grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax));
                                    }
                                    else
                                    {
                                        grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                        grap.DrawLine(colore, (i + 65 + 1), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65 + 1), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                    }
                                }
                                else
                                {
                                    grap.DrawLine(colore, (i + 65), convertToPixelY(convertToNewton((int)valore1), max, pixMax), (i + 65), convertToPixelY(convertToNewton((int)valore2), max, pixMax) + 1);
                                }
                                valore1 = valore2;
                            }
                        }


                }
            }
        }
    }
}
