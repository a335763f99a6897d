/*
 * Reads raw force recordings and draws them, with limit zones and value labels, onto a PDF page
 * through PDFGraphics. Every method rebuilds the same page mapping: scale 0.725, left shift 72 and
 * top shift 325 (253 plus the left shift), so a design point (x, y) lands at (72 + 0.725x, 325 +
 * 0.725y). PDFstampaGrafico decodes a binary file into 400 vertical strokes and sets the shared
 * TipoFile field. PDFstampaLimiti anchors the coloured zones to the recording with the smallest
 * superoLim value and stores that index in graficoRiferimento. The value printers each fill one
 * column under the graph with a caption from frasi, a unit label and a number, and print the
 * number in red when the matching esito flag is false.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using Microsoft.Win32;
using System.IO;
using System.Drawing.Printing;

namespace Pinch_1_windows
{
    public partial class frmGrafico3 : Form
    {
        /// <summary>
        /// Prints the Td column: a caption, a unit label and TempoDinamico's result formatted with
        /// two decimals, so 1.5 shows as 1.50 with the current culture's decimal separator.
        /// </summary>
        void PDFstampaTempoDinamico(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // 0.725 scales every design coordinate; the int casts truncate the shifts to (int)72.5
            // = 72 on the left and (int)253.75 = 253 at the top.
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            // Every y below adds both shifts, so design y 385 lands at 253 + 72 + 0.725 × 385 ≈
            // 604.1 page units.
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            // Black is used for a passing value and red when the matching esito flag is false; the
            // font is rebuilt on each call, and size 8 is passed to each DrawString.
            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;
            PDFFont font = new PDFFont(StandardFonts.TIMES_ROMAN, FontStyle.Regular);



            // Caption row at design y 385; at design x 250 the text starts at 72 + 181.25 = 253.25
            // page units.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 250, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 385, frasi[180], nero,
                                  font, 8);
            // Unit row at design y 400; the unit text is a fixed literal rather than an entry of
            // frasi.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 250, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 400, "Td [s]", nero,
                                  font, 8);
            // esitoTd only chooses the colour: both branches print the same value at the same
            // spot, and TempoDinamico is evaluated in whichever branch runs.
            if (esitoTd == true)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 250, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), nero, font, 8);
            }
            else
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 250, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), rosso, font, 8);
            }
        }
        //uno dei metodi più importanti, decifra il file binario rendendolo un grafico
        void PDFstampaGrafico(string nomeFile, double max, int pixMax, PDFColor colore, PDFGraphics grap)
        {
            // Same page mapping as the other PDF methods; the curve's x origin is design x 65, and
            // point i is drawn at 65 + i.
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            // 12000 bytes is exactly the largest read below (400 points × 15 samples × 2 bytes),
            // and the type 1 path fills only the first 1210. Bytes that Read leaves unfilled stay
            // zero and decode as raw 0.
            byte[] buf = new byte[12000];
            //il byte sarà frammentato in pezzi di interi, quindi
            // 0 1 2 3 4 5 6 7 | 8 9 10 11 12 13 14 15 | 16 17 18 19 20 21 22 23
            // => 0*128+1, 2*128+3, 4*128+5, 6*128+7 | 8*128+9 ... 

            double OldBufTemp = 0;
            // BufTemp holds one decoded sample. OldBufTemp keeps the previous point's peak, so
            // each stroke starts where the last one ended, and its starting value of 0 makes the
            // first stroke begin at the raw-0 level.
            double BufTemp;
            // Peak of the samples grouped into the current point. It is reset to 0 for each point,
            // which acts as a floor because decoded samples are built from unsigned bytes and are
            // never negative.
            double valoreNewtonDecifrato = 0;

            // A solid stroke 0.75 wide, shared by every segment of the curve.
            LineStyle tratteggio = LineStyle.None;
            float grossezzaLinea = 0.75f;

            // TipoFile is a class field, so the format detected here stays visible to other
            // members after this call. The path is StartupPath\Prove\<dove>\<nomeFile>, where dove
            // is also read from a field.
            TipoFile = IndividuaTipoFile(Application.StartupPath + "\\Prove\\" + dove + "\\" + nomeFile);
            // FileMode.Open throws if the file does not exist. Each path does one Read and closes
            // the stream before any drawing starts.
            FileStream file = File.Open(Application.StartupPath + "\\Prove\\" + dove + "\\" + nomeFile, FileMode.Open);
            // Both reads start at byte 0, and the offsets below (10 + … and i*30 + …) are measured
            // from there.
            file.Seek(0, SeekOrigin.Begin);
            // Type 1 layout: a 10-byte lead-in followed by 2-byte samples, 600 of which fill the
            // 400 plotted points. Every other type uses the 30-bytes-per-point layout that follows
            // the return.
            if (TipoFile == 1)
            {
                // Number of samples merged into the next point. It alternates 1, 2, 1, 2…, so each
                // pair of points consumes three samples.
                int quanteMisurazioniPerTic = 1;

                // 1210 = 10 lead-in bytes + 600 samples × 2 bytes, which is exactly what the
                // alternating loop reads (400 points × 1.5 samples).
                file.Read(buf, 0, 1210);
                file.Close();
                // Single and multiple selection run the same decoding and drawing steps; only
                // their inline notes differ.
                if (formP.lstPrincipale.SelectedItems.Count <= 1)
                {
                    //ci sono 400 punti da stampare, quindi 1 misurazione per tic => 2 tic       => 1 tic è di 0,08 s
                    quanteMisurazioniPerTic = 1;
                    int i; // i indica il punte che sto stampando
                    // Counts samples, not bytes: the byte offset of the sample is 10 + 2 × this
                    // index.
                    int indiceGlobaleDaDecifrare = 0;// visto che non è detto che ci sia un dato per ogni tic
                    //questo indice permette di tenere conto del valore d'indice dopo ogni stampa

                    for (i = 0; i < 400; i++)
                    {
                        valoreNewtonDecifrato = 0; //contiene il dato più alto tra i dati per ogni punto
                        int j;
                        //il ciclo for dura 2 cicli, uguali se quantemisurazioniperTic è due e ogni tot devo stampare rapportando ogni x
                        //in questo programma non è richiesto ma ci può stare almeno nel file
                        for (j = 0; j < quanteMisurazioniPerTic; j++)
                        {
                            // High byte × 128 + low byte: bytes 3 and 20 give 3*128+20 = 404.
                            // Worked trace: point 0 reads sample 0 (bytes 10–11), point 1 reads
                            // samples 1–2 (bytes 12–15), and point 2 reads sample 3 (bytes 16–17).
                            BufTemp = buf[10 + indiceGlobaleDaDecifrare * 2 + j * 2] * 128 + buf[10 + indiceGlobaleDaDecifrare * 2 + j * 2 + 1];
                            //10 è lo slittamento che si ha all'inizio del file, slittamento che fa appello al codice di prima
                            if (BufTemp > valoreNewtonDecifrato)
                            {
                                valoreNewtonDecifrato = BufTemp;
                            }
                        }
                        // A one-sample point is followed by a two-sample point. After a two-sample
                        // point the index takes one extra step here plus the common step below, so
                        // it advances by two.
                        if (quanteMisurazioniPerTic == 1)
                        {
                            quanteMisurazioniPerTic = 2;
                        }
                        else
                        {
                            quanteMisurazioniPerTic = 1;
                            indiceGlobaleDaDecifrare += 1;
                        }
                        // Common step: +1 after a one-sample point, bringing the total to +2 after
                        // a two-sample point.
                        indiceGlobaleDaDecifrare += 1;

                        // Compares the previous and current peaks after conversion to page rows.
                        // Each point i is one vertical stroke at design x 65 + i, so the curve is
                        // drawn as 400 adjacent vertical segments.
                        if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) != convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax))
                        {
                            // When the current row is exactly one less than the previous row, the
                            // stroke joins the two rows exactly. Any other change of row ends the
                            // stroke one unit past the current row.
                            if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) == convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1)
                            {
                                grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax),
                                    grossezzaLinea, tratteggio, colore);
                            }
                            else
                            {
                                // The +1 sits outside the 0.725 scaling, so it lengthens the
                                // stroke by a whole page unit rather than by 0.725.
                                grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                    grossezzaLinea, tratteggio, colore);
                            }
                        }
                        else
                        {
                            // Equal rows still get a stroke one page unit long, so flat stretches
                            // of the curve are drawn as short marks instead of zero-length lines.
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                grossezzaLinea, tratteggio, colore);
                        }
                        // Carries the peak forward so the next stroke starts at this point's row.
                        OldBufTemp = valoreNewtonDecifrato;
                    }

                }
                else
                {
                    //ci sono 400 punti da stampare, quindi 1 misurazione per tic => 2 tic  => 1 tic è di 0,08 * nChannels s
                    quanteMisurazioniPerTic = 1;
                    int i; // i indica il punte che sto stampando
                    // Same bookkeeping as the single-selection branch: 600 samples spread over 400
                    // points, starting 10 bytes into the file.
                    int indiceGlobaleDaDecifrare = 0;// visto che non è detto che ci sia un dato per ogni tic
                    //questo indice permette di tenere conto del valore d'indice dopo ogni stampa

                    for (i = 0; i < 400; i++)
                    {
                        valoreNewtonDecifrato = 0; //contiene il dato più alto tra i dati per ogni punto
                        int j;
                        //il ciclo for dura 2 cicli, uguali se quantemisurazioniperTic è due e ogni tot devo stampare rapportando ogni x
                        //in questo programma non è richiesto ma ci può stare almeno nel file
                        for (j = 0; j < quanteMisurazioniPerTic; j++)
                        {
                            // Same decode: high byte × 128 + low byte, read from byte 10 + 2 × the
                            // sample index.
                            BufTemp = buf[10 + indiceGlobaleDaDecifrare * 2 + j * 2] * 128 + buf[10 + indiceGlobaleDaDecifrare * 2 + j * 2 + 1];
                            //10 è lo slittamento che si ha all'inizio del file, slittamento che fa appello al codice di prima
                            if (BufTemp > valoreNewtonDecifrato)
                            {
                                valoreNewtonDecifrato = BufTemp;
                            }
                        }
                        // Same 1, 2, 1, 2 alternation, advancing the sample index by 1 and then by
                        // 2.
                        if (quanteMisurazioniPerTic == 1)
                        {
                            quanteMisurazioniPerTic = 2;
                        }
                        else
                        {
                            quanteMisurazioniPerTic = 1;
                            indiceGlobaleDaDecifrare += 1;
                        }
                        indiceGlobaleDaDecifrare += 1;

                        // Same stroke rules: an exact join for a one-row change, the current row +
                        // 1 for other changes, and a one-unit stroke when the rows match.
                        if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) != convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) == convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1)
                            {
                                grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp),  max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato),  max, pixMax), 
                                    grossezzaLinea, tratteggio, colore);
                            }
                            else
                            {
                                grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp),  max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato),  max, pixMax) + 1, 
                                    grossezzaLinea, tratteggio, colore);
                            }
                        }
                        else
                        {
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp),  max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                    grossezzaLinea, tratteggio, colore);
                        }
                        // Carries the peak forward so the next stroke starts here.
                        OldBufTemp = valoreNewtonDecifrato;
                    }
                }
                // Stops here so type 1 data never reaches the 30-bytes-per-point decoding below,
                // which would also Read from the stream already closed above.
                return;
            }

            // Non-type-1 files: 12000 bytes with no lead-in, 30 bytes per point for 400 points.
            file.Read(buf, 0, 12000);
            file.Close();
            // Both selection cases decode and draw identically.
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (int i = 0; i < 400; i++)
                {
                    valoreNewtonDecifrato = 0;
                    // Each point is the peak of 15 consecutive 2-byte samples. Point 2 covers
                    // bytes 60–89, and point 399 ends at 11970 + 28 + 1 = 11999, the last byte of
                    // the buffer.
                    for (int j = 0; j < 15; j++)
                    {
                        // Same 128-weighted decode; sample j of point i starts at byte i*30 + 2j.
                        BufTemp = buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1];
                        if (BufTemp > valoreNewtonDecifrato)
                        {
                            valoreNewtonDecifrato = BufTemp;
                        }
                    }
                    // Same stroke rules as the type 1 path: exact join for a one-row change,
                    // current row + 1 otherwise, and a one-unit stroke for equal rows.
                    if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) != convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax))
                    {
                        if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) == convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1)
                        {
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax),
                                    grossezzaLinea, tratteggio, colore);
                        }
                        else
                        {
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                    grossezzaLinea, tratteggio, colore);
                        }
                    }
                    else
                    {
                        grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                    traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                    traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                    grossezzaLinea, tratteggio, colore);
                    }
                    // Carries the peak forward for the next stroke.
                    OldBufTemp = valoreNewtonDecifrato;
                }
            }
            else
            {
                // Single selection repeats the 15-sample peak per point over 30-byte blocks.
                for (int i = 0; i < 400; i++)
                {
                    valoreNewtonDecifrato = 0;
                    for (int j = 0; j < 15; j++)
                    {
                        // Byte i*30 + 2j is the high byte and the following byte is the low byte.
                        BufTemp = buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1];
                        if (BufTemp > valoreNewtonDecifrato)
                        {
                            valoreNewtonDecifrato = BufTemp;
                        }
                    }
                    // Same three stroke cases as the multi-selection branch.
                    if (convertToPixelY(convertToNewton((int)OldBufTemp),  max, pixMax) != convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax))
                    {
                        if (convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax) == convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1)
                        {
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax),
                                       grossezzaLinea, tratteggio, colore);
                        }
                        else
                        {
                            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                       grossezzaLinea, tratteggio, colore);
                        }
                    }
                    else
                    {
                        grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)OldBufTemp), max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * (65 + i),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(convertToNewton((int)valoreNewtonDecifrato), max, pixMax) + 1,
                                       grossezzaLinea, tratteggio, colore);
                    }
                    // Carries the peak forward for the next stroke.
                    OldBufTemp = valoreNewtonDecifrato;
                }
            }
        }
        //traccia i limiti e le linee di aiuto sul grafico
        void PDFstampaLimiti(double max, int pixMax, PDFGraphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd,  double Td, double Tt)
        {
            #region scelgo il grafico da segnare con il limite
            // With several recordings, the zones are anchored to the one with the smallest
            // superoLim value. Strict > keeps the lowest index on ties, so superoLim {1.2, 0.9,
            // 0.9} picks index 1.
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                graficoCorrente = 0;
                // The loop bound is the selection count, so superoLim must hold at least that many
                // entries.
                for (int h = 0; h < formP.lstPrincipale.SelectedItems.Count; h++)
                {
                    if (superoLim[graficoCorrente] > superoLim[h])
                    {
                        graficoCorrente = h;
                    }
                }
            }
            else
            {
                // A single recording always uses index 0.
                graficoCorrente = 0;
            }
            #endregion
            // graficoRiferimento keeps this choice after graficoCorrente is reset to 0 at the end
            // of the method.
            graficoRiferimento = graficoCorrente;

            // Same page mapping as the other PDF methods. Time values are converted with 6 and 400
            // by convertToPixelX, and forces are converted with max and pixMax by convertToPixelY.
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            //disegno rettangolini di aiuto
            grap.DrawRectangle(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),
                                   traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax1, max, pixMax),
                                   proporzioni * (convertToPixelX(Td, 6, 400) - 65),
                                   proporzioni * (convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)),
                                   0.5f, LineStyle.None, PDFColor.Gray, PDFColor.DarkRed, GraphicsMode.FILL_STROKE);
            // The rectangle above fills DarkRed between FdMax1 and FdMax2, and this one fills
            // PeachPuff from FdMax2 down to force 0. Both start at the chosen crossing time, and
            // their width, convertToPixelX(Td) − 65, removes the 65 curve origin so only the span
            // of Td remains.
            grap.DrawRectangle(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),
                                   traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax2, max, pixMax),
                                   proporzioni * (convertToPixelX(Td, 6, 400) - 65),
                                   proporzioni * (convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)),
                                   0.5f, LineStyle.None, PDFColor.Gray, PDFColor.PeachPuff, GraphicsMode.FILL_STROKE);
            // Gold zone from time superoLim + Td to Tt and from force FsMax to 0. Its width
            // subtracts two converted x values directly, so no 65 correction is needed.
            grap.DrawRectangle(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400),
                                   traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FsMax, max, pixMax),
                                   proporzioni * (convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400)),
                                   proporzioni * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
                                   0.5f, LineStyle.None, PDFColor.Gray, PDFColor.Gold, GraphicsMode.FILL_STROKE);
            // The same rectangle drawn again in STROKE mode, which redraws its gray outline
            // without a fill.
            grap.DrawRectangle(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400),
                                   traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FsMax, max, pixMax),
                                   proporzioni * (convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400)),
                                   proporzioni * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
                                   0.5f, LineStyle.None, PDFColor.Gray, PDFColor.Gray, GraphicsMode.STROKE);
            // LightYellow zone from Tt to the end of the axis. convertToPixelX(6 − Tt) − 65 is the
            // width of the remaining 6 − Tt seconds, so Tt = 4.5 gives the width of 1.5 s; the
            // height runs from FEnd to 0.
            grap.DrawRectangle(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(Tt, 6, 400),
                                   traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FEnd, max, pixMax),
                                   proporzioni * (convertToPixelX(6 - Tt, 6, 400) - 65),
                                   proporzioni * (convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax)),
                                   0.5f, LineStyle.None, PDFColor.Gray, PDFColor.LightYellow, GraphicsMode.FILL_STROKE);

            //disegno linee limite per spiegare i limiti del grafico
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),  //orizzontale sx punto di superamento
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax1, max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(-0.15, 6, 400),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax1, max, pixMax),
                                       0.5f, LineStyle.None, PDFColor.Gray);
            // The lines come after the rectangles, so they are painted over the fills. Like the
            // FdMax1 line above, this one runs left from the crossing time to time −0.15, here at
            // the FdMax2 level.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),  //orizzontale sx punto di superamento sinistro
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax2, max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(-0.15, 6, 400),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FdMax2, max, pixMax),
                                       0.5f, LineStyle.None, PDFColor.Gray);
            // Vertical tick at the crossing time, from force 0 to force −10.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),  //verticale sx punto di superamento
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(0, max, pixMax),
                                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente], 6, 400),
                                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(-10, max, pixMax),
                                       0.5f, LineStyle.None, PDFColor.Gray);
            // FsMax level, drawn from superoLim + Td leftward to time −0.15.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400),  // oriz sx punto di picco
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FsMax, max, pixMax),
                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(-0.15, 6, 400),
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FsMax, max, pixMax),
                       0.5f, LineStyle.None, PDFColor.Gray);
            // Vertical tick at superoLim + Td from force 0 to −10, marking where the Gold zone
            // begins.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400),  //verticale linea distinguente la forza dinamica quella statica
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(0, max, pixMax),
                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400),
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(-10, max, pixMax),
                       0.5f, LineStyle.None, PDFColor.Gray);
            // The −1 is applied after scaling, so this FEnd line starts one page unit left of Tt.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(Tt, 6, 400) - 1, //orizzontale sinistra PUNTO FINE
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FEnd, max, pixMax),
                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(-0.15, 6, 400),
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(FEnd, max, pixMax),
                       0.5f, LineStyle.None, PDFColor.Gray);
            // Vertical tick at Tt from force 0 to −10, on the left edge of the LightYellow zone.
            grap.DrawLine(traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(Tt, 6, 400),  //verticale linea verticale limite uso
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(0, max, pixMax),
                       traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelX(Tt, 6, 400),
                       traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * convertToPixelY(-10, max, pixMax),
                       0.5f, LineStyle.None, PDFColor.Gray);

            // Resets graficoCorrente; graficoRiferimento still holds the index used for these
            // zones.
            graficoCorrente = 0;
        }

        // stampaggio parametri sotto i grafici
        void PDFstampaForzaStaticaMed(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Fs column at design x 350, with the same rows as the Td column: caption at 385, unit
            // at 400 and value at 425.
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;
            PDFFont font = new PDFFont(StandardFonts.TIMES_ROMAN, FontStyle.Regular);

            // frasi[178] is the caption. The value is printed with a plain ToString, without the
            // two-decimal format used for Td.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 385, frasi[178], nero,
                                  font, 8);
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 400, "Fs [N]", nero,
                                  font, 8);
            // esitoFs only chooses black or red; ForzaStaticaMed is evaluated in the branch that
            // runs.
            if (esitoFs == true)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), nero, font, 8);
            }
            else
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), rosso, font, 8);
            }
        }
        /// <summary>
        /// Prints the Fe column at design x 450: caption frasi[179], unit "Fe [N]" and
        /// ForzaFinale's value, shown in red when esitoFe is false.
        /// </summary>
        void PDFstampaForzaFinale(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;
            PDFFont font = new PDFFont(StandardFonts.TIMES_ROMAN, FontStyle.Regular);

            // At x 450 the text starts at 72 + 326.25 = 398.25 page units, the rightmost of the
            // four columns.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 450, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 385, frasi[179], nero,
                                  font, 8);
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 450, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 400, "Fe [N]", nero,
                                  font, 8);
            // esitoFe only changes the colour; the value and position are the same in both
            // branches.
            if (esitoFe == true)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 450, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), nero, font, 8);
            }
            else
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 450, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), rosso, font, 8);
            }
        }
        /// <summary>
        /// Prints the Fd column at design x 150, the leftmost of the columns at 150, 250, 350 and
        /// 450, which sit 72.5 page units apart. The caption is frasi[177], and the value is shown
        /// in red when esitoFd is false.
        /// </summary>
        void PDFstampaForzaDinamicaMax(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;
            PDFFont font = new PDFFont(StandardFonts.TIMES_ROMAN, FontStyle.Regular);

            // At x 150 the text starts at 72 + 108.75 = 180.75 page units.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 150, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 385, frasi[177], nero,
                                  font, 8);
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 150, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 400, "Fd [N]", nero,
                                  font, 8);
            // esitoFd only changes the colour; ForzaDinamicaMax is evaluated in the branch that
            // runs.
            if (esitoFd == true)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 150, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), nero, font, 8);
            }
            else
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 150, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), rosso, font, 8);
            }
        }
        
        //usato nello stampaggio delle forze medie
        void PDFstampaForzaStaticaMedMedia(PDFGraphics e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // somma collects the static force of every selected recording. forze keeps only the
            // first five, the most rows this method prints.
            ulong somma = 0;
            int[] forze = new int[5];

            // Same page mapping and Fs column (design x 350) as PDFstampaForzaStaticaMed.
            float proporzioni = 0.725f;
            int traslaRispettoBordoPaginaSinistro = (int)(100 * proporzioni);
            int traslaRispettoBordoPaginaAlto = (int)(350 * proporzioni);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;
            PDFFont font = new PDFFont(StandardFonts.TIMES_ROMAN, FontStyle.Regular);

            int i;
            // Runs over the whole selection, so nomeFile must hold at least SelectedItems.Count
            // names. Afterwards i equals that count and chooses the layout below.
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                // Recordings after the fifth still count in the sum but get no row of their own.
                if (i < forze.Length)
                {
                    forze[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                // ForzaStaticaMed is evaluated again here, so it runs twice for each of the first
                // five recordings.
                somma += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // With 0 or 1 selected recordings none of the branches below match, so only the
            // caption and the unit label are printed.
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 385, frasi[178], nero,
                                  font, 8);
            e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 400, "Fs [N]", nero,
                                  font, 8);
            // Two recordings: rows at 425 and 440, with the average 20 units below the last row at
            // 460. The average is integer division on (int)somma, so 120 and 131 give 251 / 2 =
            // 125.
            if (i == 2)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    forze[0].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 440,
                    forze[1].ToString(), nero, font, 8);

                // Only the average row takes the esitoFs colour; the individual rows are always
                // black.
                if (esitoFs == true)
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 460,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), nero, font, 8);
                }
                else
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 460,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), rosso, font, 8);
                }
            }
            // Three recordings: rows at 425, 440 and 455, with the average at 475.
            if (i == 3)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    forze[0].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 440,
                    forze[1].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 455,
                    forze[2].ToString(), nero, font, 8);

                if (esitoFs == true)
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 475,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), nero, font, 8);
                }
                else
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 475,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), rosso, font, 8);
                }
            }
            // Four recordings: rows down to 470, with the average at 490.
            if (i == 4)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    forze[0].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 440,
                    forze[1].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 455,
                    forze[2].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 470,
                    forze[3].ToString(), nero, font, 8);

                if (esitoFs == true)
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 490,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), nero, font, 8);
                }
                else
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 490,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), rosso, font, 8);
                }
            }
            // Five recordings: rows down to 485, with the average at 505.
            if (i == 5)
            {
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 425,
                    forze[0].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 440,
                    forze[1].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 455,
                    forze[2].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 470,
                    forze[3].ToString(), nero, font, 8);
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 485,
                    forze[4].ToString(), nero, font, 8);

                if (esitoFs == true)
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 505,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), nero, font, 8);
                }
                else
                {
                    e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 505,
                        ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), rosso, font, 8);
                }
            }
            // With more than 5 recordings, only the average is printed, always in black, and at a
            // different position (350, 424).
            if (i > 5)
            {
                // Uses the same truncating (int)somma / count average as the other branches.
                e.DrawString(traslaRispettoBordoPaginaSinistro + proporzioni * 350, traslaRispettoBordoPaginaAlto + traslaRispettoBordoPaginaSinistro + proporzioni * 424,
                    ((int)somma / formP.lstPrincipale.SelectedItems.Count).ToString(), nero, font, 8);
            }
        }
    }
}
