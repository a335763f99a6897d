/*
 * Draws test results onto a PDF page through a PDFGraphics surface: a force curve read from a
 * binary file, shaded limit bands, and force values as text. Every method uses the same mapping
 * from chart pixels to PDF units: x = 72 + 0.725 * px and y = 253 + 72 + 0.725 * py, where 72 and
 * 253 are 0.725 * 100 and 0.725 * 350 truncated to integers. PDFstampaGrafico reads raw two-byte
 * samples, reduces them to one peak per chart column and draws each column as a vertical stroke
 * starting from the previous column's level. PDFstampaLimiti picks the selected test with the
 * smallest superoLim entry, keeps its index in graficoRiferimento and draws bands from it. The
 * text methods print a caption, a unit and either one value or, for several selected tests, each
 * value and their integer average, in red when the matching esito flag is false. The number of
 * selected tests is read from formP.lstPrincipale each time a method runs.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using dbAutoTrack.PDFWriter.Graphics;
using dbAutoTrack.PDFWriter;
#endregion

namespace Pinch_1_windows
{
    /// <summary>
    /// Description of frmGrafico2.
    /// </summary>
    public partial class frmGrafico2 : System.Windows.Forms.Form
    {
        //PDF 3/07/2009
        private void PDFstampaGrafico(string nomeFile, double max, int pixMax, PDFColor colore, PDFGraphics grap)
        {
            // Reads the test file nomeFile under percorsoProve + dove and draws its curve in
            // colore as one vertical stroke per chart column i. Raw samples go through
            // convertToNewton and then convertToPixelY with max and pixMax. Each sample is two
            // bytes combined as high * 128 + low, so a pair spans 0 to 16383 while both bytes stay
            // under 128.
            int i, j, cont;
            byte vetSuper, vetInf;
            // The buffer is newly allocated, so any bytes a read does not fill stay zero and give
            // zero-valued points. 12000 bytes is the full read for the second file layout.
            byte[] ris = new byte[12000];
            double valorePrecedente = 0;
            double punto;
            // risVett holds the peak of the samples merged into the current column.
            double risVett = 0;
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            // 0.725 * 100 truncates to 72, the margin added to every x and every y in PDF units.
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            // Every stroke of the curve uses this solid style and the width pdfMaxLine.
            LineStyle pdfLineStyle = LineStyle.Solid;
            float pdfMaxLine = (float)0.75; // moltiplicatore delle linee per il PDF
            // 0.725 * 350 = 253.75 truncates to 253, so every y becomes 253 + 72 + 0.725 * pixel.
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            // TipoFile picks the layout: 1 means a 10-byte header of reference values followed by
            // samples; any other value means bare samples from byte 0. It is taken from the same
            // path before the stream is opened.
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);
            // FileMode.Open requires the file to exist, otherwise File.Open throws before anything
            // is drawn. Each branch closes the stream right after its single read.
            FileStream fs = File.Open(percorsoProve + dove + "\\" + nomeFile, System.IO.FileMode.Open);
            // Both layouts are read from offset 0 of the newly opened stream.
            fs.Seek(0, SeekOrigin.Begin);

            if (TipoFile == 1)
            {
                // num is how many samples the next column merges; it alternates between 1 and 2.
                int num = 1;			//contatore numero misure
                // 10 header bytes hold five reference values; the 1200 bytes after them hold 600
                // samples starting at byte 10.
                fs.Read(ris, 0, 1210); // 600 ms di dati + 5 dati di riferimento (2 vecchi + 1 di zero + 1 nuovo + zero nuovo)
                // Sample 0 sits in bytes 10-11. With ELIMINA_PICCO set and that sample above 2100,
                // it is replaced by bytes 12-13 each halved, roughly half of the next sample:
                // bytes 3 and 20 (value 404) become 1 and 10 (value 138).
                if (ELIMINA_PICCO && ((128 * ris[10]) + ris[11]) > 2100)
                {
                    //in questo controllo sostituisco il primo picco in modo da prendere il successivo
                    ris[10] = (byte)(ris[12] / 2);
                    ris[11] = (byte)(ris[13] / 2);
                }
                // With AGGIUSTA_PICCO set and the reference value in bytes 4-5 below 200, the
                // first three samples are rebuilt from the reference value in bytes 2-3 as half,
                // full copy, half.
                if (AGGIUSTA_PICCO && ((128 * ris[4]) + ris[5]) < 200)
                {
                    //Aggiustto l'origine
                    ris[10] = (byte)(ris[2] / 2);
                    ris[11] = (byte)(ris[3] / 2);

                    ris[12] = ris[2];
                    ris[13] = ris[3];

                    ris[14] = (byte)(ris[2] / 2);
                    ris[15] = (byte)(ris[3] / 2);
                }
                // Closed before any drawing; everything after this uses ris only.
                fs.Close();
                // More than one selected test takes the Confronto branch, otherwise Singolo. Both
                // branches run the same loop, so a change to one has to be copied to the other to
                // keep them alike.
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    #region Confronto
                    // cont counts samples consumed before the current column; sample cont + j sits
                    // at byte 10 + 2 * (cont + j).
                    num = 1;
                    cont = 0;
                    // Columns alternate between one sample and the larger of two, so every two
                    // columns use three samples. Trace: i = 0 reads sample 0, i = 1 reads samples
                    // 1 and 2, i = 2 reads sample 3, i = 3 reads samples 4 and 5. At this rate the
                    // 600 samples read cover 400 columns.
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; i++)
                    {
                        // Reset for each column; bytes are never negative, so any sample of 0 or
                        // more can become the peak.
                        risVett = 0;
                        for (j = 0; j < num; j++)
                        {
                            vetSuper = ris[10 + (cont * 2) + (j * 2)];	// 10 è il numero dei dati di riferimento letti
                            vetInf = ris[10 + (cont * 2) + (j * 2) + 1];	// 5 dati di riferimento * 2
                            // Bytes 5 and 40 give 5 * 128 + 40 = 680.
                            punto = (vetSuper * 128) + vetInf;
                            if (punto > risVett)
                            {
                                risVett = punto;
                            }
                        }
                        // After a one-sample column cont moves on by 1; after a two-sample column
                        // it moves on by 2 (once here and once below), and num flips each time.
                        if (num == 1)
                        {
                            num = 2;
                        }
                        else
                        {
                            num = 1;
                            cont++;
                        }
                        cont++;

                        // valorePrecedente holds the previous point, starting at 0, so the first
                        // segment rises from zero.
                        if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) != convertToPixelY(convertToNewton((int)risVett), max, pixMax))
                        {
                            // When the previous pixel level is exactly one more than the new one,
                            // the stroke ends on the new level. Any larger change ends one PDF
                            // unit past the new level, so neighbouring strokes overlap.
                            if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) == convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1)
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax), pdfMaxLine, pdfLineStyle, colore);
                            else
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        else
                        {
                            // With no change in pixel level the stroke runs from the level to
                            // level + 1, so a flat stretch still leaves a short mark in every
                            // column. Column x is 72 + 0.725 * (65 + i): 119.125 for i = 0, and
                            // columns sit 0.725 units apart.
                            grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        // The next column's stroke starts from this peak, which joins the strokes
                        // into one continuous trace.
                        valorePrecedente = risVett;
                    }
                    #endregion
                }
                else
                {
                    #region Singolo
                    // Same sample pairing, peak picking and stroke rules as the Confronto branch.
                    num = 1;
                    cont = 0;
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; i++)
                    {
                        risVett = 0;
                        for (j = 0; j < num; j++)
                        {
                            vetSuper = ris[10 + (cont * 2) + (j * 2)];	// 10 è il numero dei dati di riferimento letti
                            vetInf = ris[10 + (cont * 2) + (j * 2) + 1];	// 5 dati di riferimento * 2
                            punto = (vetSuper * 128) + vetInf;
                            if (punto > risVett)
                            {
                                risVett = punto;
                            }
                        }
                        if (num == 1)
                        {
                            num = 2;
                        }
                        else
                        {
                            num = 1;
                            cont++;
                        }
                        cont++;

                        // Same three cases: a one-pixel step, any other change, and no change.
                        if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) != convertToPixelY(convertToNewton((int)risVett), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) == convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1)
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax), pdfMaxLine, pdfLineStyle, colore);
                            else
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        else
                        {
                            grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        valorePrecedente = risVett;
                    }
                    #endregion
                }

            }
            else
            {
                // This layout has no header: up to 12000 bytes, 6000 samples, are read from byte
                // 0.
                fs.Read(ris, 0, 12000);
                fs.Close();

                // Here too both branches read and draw in the same way.
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    #region Confronto
                    // Each column takes the peak of 15 consecutive samples (30 bytes) starting at
                    // byte 30 * i; i = 2 reads bytes 60 to 89. 400 columns use exactly the 12000
                    // bytes read.
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; i++)         // misurazioni
                    {
                        risVett = 0;
                        for (j = 0; j < 15; j++)                // dati letti per ogni misurazione
                        {
                            vetSuper = ris[(i * 30) + (j * 2)];
                            vetInf = ris[(i * 30) + (j * 2) + 1];
                            punto = (vetSuper * 128) + vetInf;
                            if (punto > risVett)
                            {
                                risVett = punto;
                            }
                        }

                        // Same stroke rules as in the first layout.
                        if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) != convertToPixelY(convertToNewton((int)risVett), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) == convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1)
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax), pdfMaxLine, pdfLineStyle, colore);
                            else
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        else
                        {
                            grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        // The next stroke starts from this column's peak.
                        valorePrecedente = risVett;
                    }
                    #endregion
                }
                else
                {
                    #region Singolo
                    // The single-test path of this layout, identical in reading and drawing.
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; i++)
                    {
                        risVett = 0;
                        for (j = 0; j < 15; j++)
                        {
                            vetSuper = ris[(i * 30) + (j * 2)];
                            vetInf = ris[(i * 30) + (j * 2) + 1];
                            punto = (vetSuper * 128) + vetInf;
                            if (punto > risVett)
                            {
                                risVett = punto;
                            }
                        }
                        if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) != convertToPixelY(convertToNewton((int)risVett), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax) == convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1)
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax), pdfMaxLine, pdfLineStyle, colore);
                            else
                                grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        else
                        {
                            grap.DrawLine(pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)valorePrecedente), max, pixMax), pdfFattoreInt + pdfFattore * (65 + i), ordinataIntPDF + pdfFattoreInt + pdfFattore * convertToPixelY(convertToNewton((int)risVett), max, pixMax) + 1, pdfMaxLine, pdfLineStyle, colore);
                        }
                        valorePrecedente = risVett;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Shades the limit zones of one reference test behind the curves. Positions on the x axis
        /// go through convertToPixelX(value, 6, 400), forces through convertToPixelY(force, max,
        /// pixMax), and both then get the 0.725 scale and the 72 and 253 offsets used for the
        /// curve. Td is placed after the reference test's superoLim entry, while Tt is used as an
        /// absolute x position.
        /// </summary>
        private void PDFstampaLimiti(double max, int pixMax, PDFGraphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // With several tests selected, the reference is the one with the smallest superoLim
            // entry. Only a strictly smaller value replaces it, so ties keep the earliest index:
            // entries 1.2, 0.8, 0.8 choose index 1.
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                graficoCorrente = 0;
                for (int k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                {
                    if (superoLim[graficoCorrente] > superoLim[k]) graficoCorrente = k;
                }
            }
            else graficoCorrente = 0;
            // graficoRiferimento keeps the chosen index after graficoCorrente is set back to 0 at
            // the end of this method.
            graficoRiferimento = graficoCorrente;

            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            // First band: from the reference's superoLim, between heights FdMax1 and FdMax2, dark
            // red with a gray outline. Its width is convertToPixelX(Td) minus 65, the same 65 that
            // the curve columns add as 65 + i.
            grap.DrawRectangle(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax1, max, pixMax)), pdfFattore * (convertToPixelX(Td, 6, 400) - 65), pdfFattore * (convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)), (float)0.5, LineStyle.Solid, PDFColor.Gray, PDFColor.DarkRed, GraphicsMode.FillStroke);
            // Second band: same left edge and width, from FdMax2 down to force 0, filled peach.
            grap.DrawRectangle(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax2, max, pixMax)), pdfFattore * (convertToPixelX(Td, 6, 400) - 65), pdfFattore * (convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)), (float)0.5, LineStyle.Solid, PDFColor.Gray, PDFColor.PeachPuff, GraphicsMode.FillStroke);
            // Third band: starts at superoLim + Td and ends at the x of Tt, because its width is
            // the x of Tt minus the x of Td + superoLim. Its height runs from FsMax down to 0,
            // filled gold.
            grap.DrawRectangle(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FsMax, max, pixMax)), pdfFattore * (convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400)), pdfFattore * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)), (float)0.5, LineStyle.Solid, PDFColor.Gray, PDFColor.Gold, GraphicsMode.FillStroke);
            // The same rectangle again, stroke only in gray, which redraws the outline of the gold
            // band.
            grap.DrawRectangle(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FsMax, max, pixMax)), pdfFattore * (convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400)), pdfFattore * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)), (float)0.5, LineStyle.Solid, PDFColor.Gray, PDFColor.Gray, GraphicsMode.Stroke);
            // Last band: starts at Tt, from FEnd down to 0, convertToPixelX(6 - Tt) minus 65 wide,
            // filled light yellow.
            grap.DrawRectangle(pdfFattoreInt + (pdfFattore * convertToPixelX(Tt, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FEnd, max, pixMax)), pdfFattore * (convertToPixelX(6 - Tt, 6, 400) - 65), pdfFattore * (convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax)), (float)0.5, LineStyle.Solid, PDFColor.Gray, PDFColor.LightYellow, GraphicsMode.FillStroke);

            // Horizontal gray guides run from a band's left edge back to x -0.15, just left of
            // zero, at FdMax1 here and then at FdMax2, FsMax and FEnd. The vertical guides mark
            // superoLim, superoLim + Td and Tt, from force 0 to force -10.
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax1, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(-0.15, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax1, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax2, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(-0.15, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FdMax2, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(0, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente], 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(-10, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FsMax, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(-0.15, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FsMax, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(0, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(-10, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            // This guide starts one PDF unit left of Tt's x.
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(Tt, 6, 400)) - 1, ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FEnd, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(-0.15, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(FEnd, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);
            grap.DrawLine(pdfFattoreInt + (pdfFattore * convertToPixelX(Tt, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(0, max, pixMax)), pdfFattoreInt + (pdfFattore * convertToPixelX(Tt, 6, 400)), ordinataIntPDF + pdfFattoreInt + (pdfFattore * convertToPixelY(-10, max, pixMax)), ((float)0.5), LineStyle.Solid, PDFColor.Gray);

            // graficoCorrente is left at 0 for any code that reads it afterwards.
            graficoCorrente = 0;
        }

        /// <summary>
        /// Prints the static force of one test in the column at chart x 350, PDF x 72 + 253.75 =
        /// 325.75: caption frasi[178] at chart y 385, the unit at chart y 400 and the value from
        /// ForzaStaticaMed at chart y 425. Chart y 385 lands on PDF y 253 + 72 + 279.125 = 604.125.
        /// The value is black when esitoFs is true and red otherwise.
        /// </summary>
        private void PDFstampaForzaStaticaMed(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            PDFColor pdfColorBlack = PDFColor.Black;
            PDFColor pdfColorRosso = PDFColor.Red;
            // All text is drawn in Courier size 8.
            PDFFont pfonteNormale = new PDFFont(StandardFonts.Courier, System.Drawing.FontStyle.Regular);
            e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 385), frasi[178], pdfColorBlack, pfonteNormale, 8);	//fs
            e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 400), "Fs [N]", pdfColorBlack, pfonteNormale, 8);	//stringa
            if (esitoFs == true)
            {
                // The result is turned into text by appending it to an empty string.
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorBlack, pfonteNormale, 8);
            }
            else
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorRosso, pfonteNormale, 8);
            }

        }

        /// <summary>
        /// Same layout for the final force in the column at chart x 450 (PDF x 398.25): caption
        /// frasi[179], unit "Fe [N]", value from ForzaFinale, red when esitoFe is false.
        /// </summary>
        private void PDFstampaForzaFinale(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            PDFColor pdfColorBlack = PDFColor.Black;
            PDFColor pdfColorRosso = PDFColor.Red;
            PDFFont pfonteNormale = new PDFFont(StandardFonts.Courier, System.Drawing.FontStyle.Regular);
            e.DrawString(pdfFattoreInt + (pdfFattore * 450), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 385), frasi[179], pdfColorBlack, pfonteNormale, 8);	//fe
            e.DrawString(pdfFattoreInt + (pdfFattore * 450), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 400), "Fe [N]", pdfColorBlack, pfonteNormale, 8);	//stringa
            if (esitoFe == true)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 450), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorBlack, pfonteNormale, 8);
            }
            else
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 450), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorRosso, pfonteNormale, 8);
            }
        }

        /// <summary>
        /// Same layout for the dynamic force in the column at chart x 150 (PDF x 180.75): caption
        /// frasi[177], unit "Fd [N]", value from ForzaDinamicaMax, red when esitoFd is false.
        /// </summary>
        private void PDFstampaForzaDinamicaMax(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            PDFColor pdfColorBlack = PDFColor.Black;
            PDFColor pdfColorRosso = PDFColor.Red;
            PDFFont pfonteNormale = new PDFFont(StandardFonts.Courier, System.Drawing.FontStyle.Regular);
            e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 385), frasi[177], pdfColorBlack, pfonteNormale, 8);	//fd
            e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 400), "Fd [N]", pdfColorBlack, pfonteNormale, 8);	//stringa
            if (esitoFd == true)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorBlack, pfonteNormale, 8);
            }
            else
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt) + "", pdfColorRosso, pfonteNormale, 8);
            }
        }

        /// <summary>
        /// Prints the static force of every selected test; nomeFile must hold at least as many
        /// names as formP.lstPrincipale has selected items. The first five values go into itab and
        /// all of them are summed in Fsmedia. The average is the sum cast to int divided by the
        /// count with integer division: 1203 + 1198 + 1200 = 3601, and 3601 / 3 = 1200.
        /// </summary>
        private void PDFstampaForzaStaticaMedMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong Fsmedia = 0;
            int[] itab = new int[5];
            int i;
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            PDFColor pdfColorBlack = PDFColor.Black;
            PDFColor pdfColorRosso = PDFColor.Red;
            PDFFont pfonteNormale = new PDFFont(StandardFonts.Courier, System.Drawing.FontStyle.Regular);
            // For the first five tests ForzaStaticaMed runs twice on each file, once for itab and
            // once for the sum.
            for (i = 0; i < (int)(formP.lstPrincipale.SelectedItems.Count); i++)
            {
                if (i < itab.Length)
                    itab[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // Each value is added as ulong; the total is cast back to int only when the
                // average is printed.
                Fsmedia += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // After the loop i equals the selected count, and the blocks below choose a layout
            // from it. With zero or one test only the caption and unit are printed, and no
            // division takes place.
            e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 385), frasi[178], pdfColorBlack, pfonteNormale, 8);	//fs
            e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 400), "Fs [N]", pdfColorBlack, pfonteNormale, 8);	//stringa
            // Two tests: values at chart y 425 and 440, and the average 20 units below the last
            // value, at 460. Each extra test adds a value row 15 units lower and moves the average
            // down by 15.
            if (i == 2)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFs == true)
                {
                    // Integer division truncates: a sum of 2401 over two tests prints 1200.
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 460), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 460), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Three tests: values at 425, 440 and 455, average at 475.
            if (i == 3)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFs == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 475), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 475), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Four tests: values down to 470, average at 490.
            if (i == 4)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 470), itab[3].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFs == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 490), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 490), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Five tests fill every itab entry, with values down to 485 and the average at 505;
            // itab holds only five values, and larger counts print only the average below.
            if (i == 5)
            {
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 470), itab[3].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 485), itab[4].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFs == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 505), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 505), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // With more than five tests, the average is always black. It is placed at x 350, in
            // the static column.
            if (i > 5)
            {
                // Chart y 424 sits one unit above 425, where the smaller counts put their first
                // value.
                e.DrawString(pdfFattoreInt + (pdfFattore * 350), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 424), string.Format("{0}", ((int)Fsmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
            }
        }

        /// <summary>
        /// Dynamic counterpart of the static average block: column 150, values from
        /// ForzaDinamicaMax, colour from esitoFd. It also prints the caption frasi[187] at the left
        /// margin, on the same row as the average.
        /// </summary>
        private void PDFstampaForzaDinamicaMaxMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            ulong Fdmedia = 0;
            int[] itab = new int[5];
            int i;
            float pdfFattore = (float)0.725; // la losa di appoggio misura 483X483 rappresenta un fattore di rapporto tra il grafico PDF e il fileswap
            int pdfFattoreInt = ((int)((pdfFattore * 100)));
            int ordinataIntPDF = (int)((pdfFattore * 350)); // 350 coordinata di partenza del PDF 

            PDFColor pdfColorBlack = PDFColor.Black;
            PDFColor pdfColorRosso = PDFColor.Red;
            PDFFont pfonteNormale = new PDFFont(StandardFonts.Courier, System.Drawing.FontStyle.Regular);
            // The first five files are again read twice, once for itab and once for Fdmedia.
            for (i = 0; i < (int)(formP.lstPrincipale.SelectedItems.Count); i++)
            {
                if (i < itab.Length)
                    itab[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                Fdmedia += (ulong)(ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            }
            e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 385), frasi[177], pdfColorBlack, pfonteNormale, 8);	//fd
            e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 400), "Fd [N]", pdfColorBlack, pfonteNormale, 8);	//stringa
            if (i == 2)
            {
                // The caption's x is pdfFattoreInt alone, PDF x 72, not a scaled chart column, so
                // it sits at the margin left of all the value columns.
                e.DrawString(pdfFattoreInt, ordinataIntPDF + pdfFattoreInt + (pdfFattore * 460), frasi[187], pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFd == true)
                {
                    // Two tests: average at chart y 460, below values at 425 and 440, black only
                    // when esitoFd is true.
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 460), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 460), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Three tests: the caption and the average move down to 475.
            if (i == 3)
            {
                e.DrawString(pdfFattoreInt, ordinataIntPDF + pdfFattoreInt + (pdfFattore * 475), frasi[187], pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFd == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 475), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 475), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Four tests: values down to 470, caption and average at 490.
            if (i == 4)
            {
                e.DrawString(pdfFattoreInt, ordinataIntPDF + pdfFattoreInt + (pdfFattore * 490), frasi[187], pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 470), itab[3].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFd == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 490), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 490), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Five tests: values down to 485, caption and average at 505.
            if (i == 5)
            {
                e.DrawString(pdfFattoreInt, ordinataIntPDF + pdfFattoreInt + (pdfFattore * 505), frasi[187], pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 425), itab[0].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 440), itab[1].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 455), itab[2].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 470), itab[3].ToString(), pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 485), itab[4].ToString(), pdfColorBlack, pfonteNormale, 8);

                if (esitoFd == true)
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 505), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
                }
                else
                {
                    e.DrawString(pdfFattoreInt + (pdfFattore * 150), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 505), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorRosso, pfonteNormale, 8);
                }
            }
            // Beyond five tests no single values are printed. The caption goes to PDF x 72 and y
            // 72 + 0.725 * 600 = 507. The average, always black, goes to chart x 176 (PDF x 199.6)
            // at chart y 424.
            if (i > 5)
            {
                e.DrawString(pdfFattoreInt, pdfFattoreInt + (pdfFattore * 600), frasi[187], pdfColorBlack, pfonteNormale, 8);
                e.DrawString(pdfFattoreInt + (pdfFattore * 176), ordinataIntPDF + pdfFattoreInt + (pdfFattore * 424), string.Format("{0}", ((int)Fdmedia / (int)(formP.lstPrincipale.SelectedItems.Count))), pdfColorBlack, pfonteNormale, 8);
            }
        }
        //FINEPDF
    }
}
