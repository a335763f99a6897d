using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;


namespace Pinch_1_windows
{
    /// <summary>
    /// Classe che gestisce la form di stampa dei risultati (report).
    /// </summary>
    public partial class frmStampa : Form
    {
        #region metodi da programma di analisi

        /// <summary>
        /// stampa il grafico dei limiti richiesti accanto alla curva delle prove
        /// </summary>
        /// <param name="max">valore di forza massimo di tutte le prove</param>
        /// <param name="pixMax">pixel massimo di dimensione del grafico</param>
        /// <param name="grap">grafico di stampa</param>
        /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
        private void PDFstampaLimiti(double max, int pixMax, PDFGraphics grap,
            int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // With more than one test selected, the limit boxes are anchored at the test whose
            // superoLim is smallest, so every box starts where the earliest test crosses its
            // threshold. With one test, index 0 is used.
            if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
            {
                graficoCorrente = 0;
                for (int i = 0; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; ++i)
                {
                    if (superoLim[graficoCorrente] > superoLim[i])
                    {
                        graficoCorrente = i;
                    }
                }
            }
            else
            {
                graficoCorrente = 0;
            }

            // graficoRiferimento keeps the chosen index, because graficoCorrente is reset to 0
            // when this method ends.
            graficoRiferimento = graficoCorrente;
            // All report drawing uses the same scale of 0.725. MARGINE is (int)72.5 = 72 points,
            // so the page offsets line up with those in the other print methods.
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

             //rettangolo che descrive l'intervallo di ammissibilità della forza dinamica massima
            grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
                MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax), zoom *
                (convertToPixelX(Td, 6.0, 400) - 65),
                zoom * (convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)),
                0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.DarkRed, GraphicsMode.FillStroke);


             //rettangolo che descrive l'intervallo di ammissibilità della forza dinamica massima
            grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
                MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax), zoom *
                (convertToPixelX(Td, 6.0, 400) - 65),
                zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)),
                0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.PeachPuff, GraphicsMode.FillStroke);

            // rettangolo che descrive l'intervallo di ammissibilità della forza statica
            grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
                MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), zoom *
                (convertToPixelX(Tt, 6.0, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, 400)),
                zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
                0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.Gold, GraphicsMode.FillStroke);

             //rettangolo che descrive l'intervallo di ammissibilità della forza statica
            grap.DrawRectangle(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
                MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), zoom *
                (convertToPixelX(Tt, 6.0, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, 400)),
                zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax)),
                0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.Gray, GraphicsMode.Stroke);

            // rettangolo che descrive l'intervallo di ammissibilità della forza finale
            grap.DrawRectangle(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400),
                MARGINE + zoom * convertToPixelY(FEnd, max, pixMax),zoom * (convertToPixelX(6.0 - Tt, 6.0, 400) - 65),
                zoom * (convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax)),
                0.5f, LineStyle.Solid, PDFColor.Gray, PDFColor.LightYellow, GraphicsMode.FillStroke);

            // linea orizzontale colore nero alla altezza della forza dinamica massima mininima
            grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
                MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax),MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FdMax1, max, pixMax),
                0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea orizzontale colore nero alla altezza della forza dinamica massima massima
            grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400),
                MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax),MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FdMax2, max, pixMax),
                0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea verticale colore nero alla altezza della forza dinamica massima sopinte
            grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente], 6.0, 400), MARGINE + zoom * convertToPixelY(0, max, pixMax), 
                MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente],
                6.0, 400), MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea orizzontale colore nero alla altezza della forza statica mininima
            grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
                MARGINE + zoom * convertToPixelY(FsMax, max, pixMax), MARGINE + zoom* convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FsMax, max, pixMax),
                0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea verticale colore nero alla altezza della durata del tempo di raggiungimento della forza massima sopinte
            grap.DrawLine(MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400) ,
                MARGINE + zoom * convertToPixelY(0, max, pixMax), MARGINE + zoom * convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, 400),
                MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea orizzontale colore nero alla altezza della forza finale
            grap.DrawLine(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400) -1,
                MARGINE + zoom * convertToPixelY(FEnd, max, pixMax), MARGINE + zoom * convertToPixelX(-0.15, 6.0, 400), MARGINE + zoom * convertToPixelY(FEnd, max, pixMax),
                0.5f, LineStyle.Solid, PDFColor.Gray);

            // linea verticale colore nero alla altezza della forza statica
            grap.DrawLine(MARGINE + zoom * convertToPixelX(Tt, 6.0, 400), 
                MARGINE + zoom* convertToPixelY(0, max, pixMax), MARGINE + zoom * convertToPixelX(Tt, 6.0 , 400),
                MARGINE + zoom * convertToPixelY(-10, max, pixMax), 0.5f, LineStyle.Solid, PDFColor.Gray);

            // This reset leaves graficoCorrente at 0 for the next caller. The chosen test is kept
            // only in graficoRiferimento.
            graficoCorrente = 0;
        }


        /// <summary>
        /// stampa il grafico delle prove selezionate su un pdf aperto
        /// </summary>
        /// <param name="nomeFile">nome del file nella cartella PERIODO/ERROR COUNT assoluto</param>
        /// <param name="max">il valore massimo del grafico in modo che i grafici siano confrontabili</param>
        /// <param name="pixMax">il valore massimo in pixel a cui si arriva</param>
        /// <param name="colore">il colore in cui stampare il grafico (alcuni colori di default in PDF Color)</param>
        /// <param name="grap">grafico sulla quale si stampa (file pdf già aperto)</param>
        private void PDFstampaGrafico(string nomeFile, double max, int pixMax, PDFColor colore, PDFGraphics grap)
        {
            // Draws one test's curve as one vertical segment per pixel column i, from the previous
            // column's value to this column's value. That way steep rises stay continuous.
            int i, j, g;

            // "buffer" di lettura dati dal file binario
            byte[] buf = new byte[12000];

            // punto starts at 0, so the first column is drawn up from zero force.
            double punto = 0, puntoPrMax;

            // non mettere volutamente nessun valore perchè poi verranno calcolati di volta in volta
            
            double puntoPr;

            // This scale and margin must match PDFstampaLimiti so the curve lands inside the limit
            // boxes.
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

            LineStyle st = LineStyle.Solid;
            float tick = 1.0f;

            // trova il tipo del file
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            // apri il file di dati e ottieni il numero di punti da scrivere
            FileStream SourceStream =
                File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open);
            // Samples are two bytes each, read as 128 * high + low, so each byte carries 7 bits.
            // For example, bytes 3 and 20 give 3 * 128 + 20 = 404.
            SourceStream.Seek(0, SeekOrigin.Begin);

            // In type-1 files the samples start at byte 10. Only the first 1210 bytes are read.
            if (TipoFile == 1)
            {
                int myoffsetDati = 10;

                int numeroDati;
                numeroDati = 1;

                // These 1210 bytes hold 600 samples after the 10-byte header.
                SourceStream.Read(buf, 0, 1210);

                // elimina il primo punto se supera il valore limite
                if (ELIMINA_PICCO && 128 * buf[10] + buf[11] > 2100)
                {
                    buf[10] = (byte)(buf[12] / 2);
                    buf[11] = (byte)(buf[13] / 2);
                }

                // alza gli scalini ridotti nel passaggio tra lo zero e il grafico dei dati ricevuti
                if (AGGIUSTA_PICCO && 128 * buf[4] + buf[5] < 200)
                {
                    buf[10] = (byte)(buf[2] / 2);
                    buf[11] = (byte)(buf[3] / 2);
                    buf[12] = buf[2];
                    buf[13] = buf[3];
                    buf[14] = (byte)(buf[2] / 2);
                    buf[15] = (byte)(buf[3] / 2);
                }

                // The stream is closed before drawing. Everything after this line works only on
                // buf.
                SourceStream.Close();

                // The two branches for one or several selected tests run the same steps.
                if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
                {
                    numeroDati = 1;
                    j = 0;
                    // Columns alternate between taking one sample and the highest of the next two.
                    // So 3 samples fill 2 columns: column 0 uses sample 0, column 1 uses samples
                    // 1–2, column 2 uses sample 3, and so on.
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
                    {
                        puntoPrMax = 0;
                        for (g = 0; g < numeroDati; ++g)
                        {
                            puntoPr = (buf[myoffsetDati + j * 2 + g * 2] * 128 + buf[myoffsetDati + j * 2 + g * 2 + 1]);
                            if (puntoPr > puntoPrMax)
                            {
                                puntoPrMax = puntoPr;
                            }

                        }
                        // After a single-sample column, j moves ahead by 1. After a two-sample
                        // column, it moves ahead by 2.
                        if (numeroDati == 1)
                        {
                            numeroDati = 2;
                        }
                        else
                        {
                            numeroDati = 1;
                            j++;
                        }
                        j++;


                        // for per ottenere una tacca alle due tintervalli

                        if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
                            convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
                        {
                            if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
                                (convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
                                
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
                            }
                            else
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                            }
                        }
                        else
                        {
                            grap.DrawLine(MARGINE + zoom * (65 + i),
                                MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                MARGINE + zoom * (65 + i), MARGINE +
                                zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                        }
                        // The value just drawn becomes the start of the next column's segment.
                        punto = puntoPrMax;
                    }
                }
                else
                {
                    numeroDati = 1;
                    j = 0;
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
                    {
                        puntoPrMax = 0;
                        for (g = 0; g < numeroDati; ++g)
                        {
                            puntoPr = (buf[myoffsetDati + j * 2 + g * 2] * 128 + buf[myoffsetDati + j * 2 + g * 2 + 1]);
                            if (puntoPr > puntoPrMax)
                            {
                                puntoPrMax = puntoPr;
                            }
                        }

                        if (numeroDati == 1)
                        {
                            numeroDati = 2;
                        }
                        else
                        {
                            numeroDati = 1;
                            j++;
                        }
                        j++;

                        // for per ottenere una tacca alle due tintervalli
                        if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
                            convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
                        {
                            if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
                                (convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
                            }
                            else
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                            }
                        }
                        else
                        {
                            grap.DrawLine(MARGINE + zoom * (65 + i),
                                MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                MARGINE + zoom * (65 + i), MARGINE +
                                zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                        }
                        punto = puntoPrMax;
                    }
                }
            }
            else
            {
                // In other file types the data starts at byte 0. Each column takes the highest of
                // 15 samples, which is 30 bytes, so column i reads bytes i * 30 to i * 30 + 29 of
                // the 12000 read.
                SourceStream.Read(buf, 0, 12000);
                SourceStream.Close();

                if (((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count > 1)
                {
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
                    {
                        puntoPrMax = 0;
                        // Only the peak of the 15 samples is drawn, so short spikes inside a
                        // column still show.
                        for (j = 0; j < 15; ++j)
                        {
                            puntoPr = (buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1]);
                            if (puntoPr > puntoPrMax)
                            {
                                puntoPrMax = puntoPr;
                            }
                        }

                        // Same one-pixel rule as for type-1 files: an exact one-pixel step is not
                        // stretched.
                        if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
                            convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
                        {
                            if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
                                (convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
                            }
                            else
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                            }
                        }
                        else
                        {
                            grap.DrawLine(MARGINE + zoom * (65 + i),
                                MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                MARGINE + zoom * (65 + i), MARGINE +
                                zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                        }
                        punto = puntoPrMax;
                    }
                }
                else
                {
                    for (i = 0; i < NUMERO_PUNTI_GRAFICO; ++i)
                    {
                        puntoPrMax = 0;
                        for (j = 0; j < 15; ++j)
                        {
                            puntoPr = (buf[i * 30 + j * 2] * 128 + buf[i * 30 + j * 2 + 1]);
                            if (puntoPr > puntoPrMax)
                            {
                                puntoPrMax = puntoPr;
                            }
                        }
                        if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) !=
                            convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax)))
                        {
                            if ((convertToPixelY(convertToNewton((int)punto), max, pixMax) ==
                                (convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1)))
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax), tick, st, colore);
                            }
                            else
                            {
                                grap.DrawLine(MARGINE + zoom * (65 + i),
                                    MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                    MARGINE + zoom * (65 + i), MARGINE +
                                    zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                            }
                        }
                        else
                        {
                            grap.DrawLine(MARGINE + zoom * (65 + i),
                                MARGINE + zoom * convertToPixelY(convertToNewton((int)punto), max, pixMax),
                                MARGINE + zoom * (65 + i), MARGINE +
                                zoom * convertToPixelY(convertToNewton((int)puntoPrMax), max, pixMax) + 1, tick, st, colore);
                        }
                        punto = puntoPrMax;
                    }
                }
            }
       }


        /// <summary>
        /// determina in modo creiterioso se tutte le prove sono valide o no e i
        /// rispettivi esiti sono in esitoFd, esitoTd, esitoFs e esitoFe
        /// </summary>
        /// <param name="nomeFile">elenco dei file da stampare su report</param>
	    /// <param name="nprove">il numero delle prove selezionate</param>
	    /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
	    /// <returns>true sia il file o le media dei file superano i criteri correttamente false altrimenti</returns>
        public bool proveValideReport(string[] nomeFile, int nprove, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // All four results start as passing. If a file is missing, the method returns false
            // early and leaves them all true.
            esitoFd = esitoFe = esitoTd = esitoFs = true;

            int i;
            // Every selected file must exist before any value is computed.
            for (i = 0; i < nprove; ++i) // controlla se sono stati selezionati i file
            {
                if (!File.Exists(percorsoProve + dove + "\\" +nomeFile[i]))
                {
                    return false;
                }
            }

            // The sum is unsigned and each value is cast to ulong, so values are expected to be
            // non-negative.
            ulong fd = 0;
            for (i = 0; i < nprove; ++i)
            {
                fd += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // The sum is cast to int before the division, so the average is truncated. For
            // example, 101 + 100 + 100 = 301, and 301 / 3 = 100. The peak-force average is
            // compared only with FdMax1.
            if ((int)fd / nprove > FdMax1)
            {
                esitoFd = false;
            }

            double td = 0;
            for (i = 0; i < nprove; ++i)
            {
                td += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // The average time may exceed Td by up to CINQUE_MILLESIMI before this result fails.
            if ((double)td / nprove > (double)Td + CINQUE_MILLESIMI)
            {
                esitoTd = false;
            }

            fd = 0;
            for (i = 0; i < nprove; ++i)
            {
                fd += (ulong)ForzaStaticaMed(nomeFile[i],FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            if ((int)fd / nprove > FsMax)
            {
                esitoFs = false;
            }

            fd = 0;
            for (i = 0; i < nprove; ++i)
            {
                fd += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            if ((int)fd / nprove > FEnd)
            {
                esitoFe = false;
            }

            // When VALUTA_GRAFICO is set, every curve must also pass CercaPicchi. The first one
            // that fails stops the check.
            bool esGrafico = true;
            if (VALUTA_GRAFICO)
            {
                for (i = 0; i < nprove; ++i)
                {
                    // TipoFile is set again for each file because CercaPicchi works on the current
                    // file type.
                    TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile[i]);
                    if (!CercaPicchi(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt))
                    {
                        esGrafico = false;
                        break;
                    }

                }
            }

            // The tests pass only if every average result and the curve check pass.
            return (esitoFd && esitoTd && esitoFs && esitoFe && esGrafico);
        }

        /// <summary>
        /// stampa il capo del resoconto dell'elenco dei file selezionati
        /// </summary>
        /// <param name="e">documento su cui stampare il capo</param>
        /// <param name="nomeFile">nome del file di cui fare il resoconto, nella cartella PERIODO/ERROR COUNT</param>
        /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
        private void PDFstampaForzaDinamicaMax(PDFGraphics e, string nomeFile,
            int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

            // rosso marks failing values throughout these methods.
            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;

            // setta con il tipo di font, disponibili: Courier, Helvetica, TimesRoman, Symbol, 
            // ZapfDingbats

            // The report uses the fixed-width Courier font at size 8, so the numbers line up in
            // columns.
            PDFFont fontValori = new PDFFont(StandardFonts.Courier, FontStyle.Regular);

            // disegna i nomi dei campi
            e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (340 + 45), frasi[177], nero,
                fontValori, 8);
            // The Fd column sits at x = 150. The header takes rows 340 and 355, and the value row
            // is 380 (all plus 45).
            e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (355 + 45), "Fd [N]", nero,
                fontValori, 8);

            // stampa la prima riga di dati
            if (esitoFd)
            {
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45), (ForzaDinamicaMax(nomeFile, FdMax1, FdMax2,
                    FsMax, FEnd, Td, Tt)).ToString(), nero, fontValori, 8);
            }
            else
            {
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45), (ForzaDinamicaMax(nomeFile, FdMax1, FdMax2,
                    FsMax, FEnd, Td, Tt)).ToString(), rosso, fontValori, 8);
            }
        }

        /// <summary>
        /// stampa il capo del resoconto della media dei file selezionati
        /// </summary>
        /// <param name="e">documento su cui stampare il capo</param>
        /// <param name="nomeFile">elenco dei nomi file di cui fare la media dei dati nella cartella PERIODO/ERROR COUNT</param>
        /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
        private void PDFstampaForzaDinamicaMaxMedia(PDFGraphics e, string[] nomeFile,
            int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Prints a column with each test's Fd value and the truncated average below it. The
            // row positions depend on how many tests are selected.
            ulong somma = 0;
            int[] measure = new int[5];
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;

            // setta con il tipo di font, disponibili: Courier, Helvetica, TimesRoman, Symbol, 
            // ZapfDingbats
            PDFFont fontValori = new PDFFont(StandardFonts.Courier, FontStyle.Regular);

            int i;
            // After the loop, i equals nomeFile.Length. Only the first 5 values are kept in
            // measure, while all files count towards the sum.
            for (i = 0; i < nomeFile.Length; ++i)
            {
                if (i < measure.Length)
                {
                    measure[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);

            }

            // disegna i nomi dei campi
            e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (340 + 45),
                frasi[177], nero,
                fontValori, 8);
            e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (355 + 45), "Fd [N]",
                nero, fontValori, 8);

            // disegnare i valori
            // stampa la prima riga di dati
            if (i == 2)
            {
                // frasi[187] labels the average row at the left margin, level with it.
                e.DrawString(MARGINE, MARGINE + zoom * (340 + 160),
                    frasi[187], nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45),
                    (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (405 + 45),
                   (measure[1]).ToString(), nero, fontValori, 8);
                if (esitoFd)
                {
                    // The average is the truncated sum divided by the count. For example, 10 + 11
                    // + 13 = 34, and 34 / 3 = 11.
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (455 + 45),
                        string.Format("{0}", (int)somma / i), nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (455 + 45),
                        string.Format("{0}", (int)somma / i), rosso, fontValori, 8);
                }
            }

            if (i == 3)
            {
                e.DrawString(MARGINE, MARGINE + zoom * (340 + 185),
                    frasi[187], nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45),
                   (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (405 + 45),
                   (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (430 + 45),
                    (measure[2]).ToString(), nero, fontValori, 8);
                if (esitoFd)
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (480 + 45),
                        string.Format("{0}", (int)somma / i), nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (480 + 45),
                        string.Format("{0}", (int)somma / i), rosso, fontValori, 8);

                }
            }

            if (i == 4)
            {
                e.DrawString(MARGINE, MARGINE + zoom * (340 + 210),
                    frasi[187], nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45),
                   (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (405 + 45),
                   (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (430 + 45),
                    (measure[2]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (455 + 45),
                    (measure[3]).ToString(), nero, fontValori, 8);

                if (esitoFd)
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (505 + 45),
                            string.Format("{0}", (int)somma / i), nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (505 + 45),
                        string.Format("{0}", (int)somma / i), rosso, fontValori, 8);
                }
            }
            if (i == 5)
            {
                e.DrawString(MARGINE, MARGINE + zoom * (340 + 235),
                    frasi[187], nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (380 + 45),
                   (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (405 + 45),
                   (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (430 + 45),
                    (measure[2]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (455 + 45),
                    (measure[3]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (480 + 45),
                    (measure[4]).ToString(), nero, fontValori, 8);
                if (esitoFd)
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (530 + 45),
                            string.Format("{0}", (int)somma / i), nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 150, MARGINE + zoom * (530 + 45),
                        string.Format("{0}", (int)somma / i), rosso, fontValori, 8);
                }
            }

            // With more than 5 tests, only the average is printed, at a different spot. It is
            // always black whatever esitoFd is.
            if (i > 5)
            {
                e.DrawString(MARGINE, MARGINE + zoom * (340 + 260),
                    frasi[187], nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 176, MARGINE + zoom * (380 + 44),
                    string.Format("{0}", (int)somma / i), nero, fontValori, 8);
            }
        }

        /// <summary>
        /// stampa il capo del resoconto dell'elenco dei file selezionati per
        /// </summary>
        /// <param name="e">documento su cui stampare il capo</param>
        /// <param name="nomeFile">nome del file di cui fare il resoconto, nella cartella PERIODO/ERROR COUNT</param>
        /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
        private void PDFstampaForzaStaticaMed(PDFGraphics e, string nomeFile, 
            int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;

            // setta con il tipo di font, disponibili: Courier, Helvetica, TimesRoman, Symbol, 
            // ZapfDingbats

            PDFFont fontValori = new PDFFont(StandardFonts.Courier, FontStyle.Regular);

            // disegna i nomi dei campi
            e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (340 + 45), frasi[178], nero,
                fontValori, 8);
            // The Fs column sits at x = 350, with the same row positions as the Fd column.
            e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (355 + 45), "Fs [N]", nero,
                fontValori, 8);

            // stampa la prima riga di dati
            if (esitoFs)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (ForzaStaticaMed(nomeFile, FdMax1, FdMax2,
                    FsMax, FEnd, Td, Tt)).ToString(), nero, fontValori, 8);
            }
            else
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (ForzaStaticaMed(nomeFile, FdMax1, FdMax2,
                    FsMax, FEnd, Td, Tt)).ToString(), rosso, fontValori, 8);
            }
        }

        /// <summary>
        /// stampa il capo del resoconto della media dei file selezionati
        /// </summary>
        /// <param name="e">documento su cui stampare il capo</param>
        /// <param name="nomeFile">elenco dei nomi file di cui fare la media dei dati, nella cartella PERIODO/ERROR COUNT</param>
        /// <param name="FdMax1">valore forza dinamica massima reminima</param>
        /// <param name="FdMax2">valore della forza dinamica massima massima</param>
        /// <param name="FsMax">valore della forza statica</param>
        /// <param name="FEnd">valore di forza finale di stacco</param>
        /// <param name="Td">tempo di raggiungimento del valore di picco</param>
        /// <param name="Tt">tempo di interazione totale del processo di accensione</param>
        private void PDFstampaForzaStaticaMedMedia(PDFGraphics e, string[] nomeFile,
            int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Same layout as the Fd average column, shifted to x = 350. This method prints no
            // frasi[187] label, because the Fd column already prints it.
            ulong somma = 0;
            int[] measure = new int[5];
            float zoom = 0.725f;
            int MARGINE = (int)(zoom * 100);

            PDFColor nero = PDFColor.Black;
            PDFColor rosso = PDFColor.Red;

            // setta con il tipo di font, disponibili: Courier, Helvetica, TimesRoman, Symbol, 
            // ZapfDingbats

            PDFFont fontValori = new PDFFont(StandardFonts.Courier, FontStyle.Regular);

            int i;
            // As with Fd, i ends at the file count and only the first 5 values are printed one by
            // one.
            for (i = 0; i < nomeFile.Length; ++i)
            {
                if (i < measure.Length)
                {
                    measure[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma += (ulong)ForzaStaticaMed(nomeFile[i],FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // disegna i nomi dei campi
            e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (340 + 45), frasi[178], nero,
                fontValori, 8);
            e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (355 + 45), "Fs [N]", nero,
                fontValori, 8);

            // disegnare i valori
            // stampa la prima riga di dati
            if (i == 2)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (405 + 45), (measure[1]).ToString(), nero, fontValori, 8);
                if (esitoFs)
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (455 + 45), string.Format("{0}", (int)somma / i),
                        nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (455 + 45), string.Format("{0}", (int)somma / i),
                        rosso, fontValori, 8);
                }
            }

            if (i == 3)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (405 + 45), (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (430 + 45), (measure[2]).ToString(), nero, fontValori, 8);
                if (esitoFs)
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (480 + 45), string.Format("{0}", (int)somma / i),
                        nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (480 + 45), string.Format("{0}", (int)somma / i),
                        rosso, fontValori, 8);
                }
            }

            if (i == 4)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (405 + 45), (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (430 + 45), (measure[2]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (455 + 45), (measure[3]).ToString(), nero, fontValori, 8);
                if (esitoFs)
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (505 + 45), string.Format("{0}", (int)somma / i),
                        nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (505 + 45), string.Format("{0}", (int)somma / i),
                        rosso, fontValori, 8);
                }
            }
            if (i == 5)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 45), (measure[0]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (405 + 45), (measure[1]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (430 + 45), (measure[2]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (455 + 45), (measure[3]).ToString(), nero, fontValori, 8);
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (480 + 45), (measure[4]).ToString(), nero, fontValori, 8);
                if (esitoFs)
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (530 + 45), string.Format("{0}", (int)somma / i),
                        nero, fontValori, 8);
                }
                else
                {
                    e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (530 + 45), string.Format("{0}", (int)somma / i),
                        rosso, fontValori, 8);
                }
            }

            // With more than 5 tests, the average is printed at x = 350, in the Fs column, apart
            // from the Fd average.
            if (i > 5)
            {
                e.DrawString(MARGINE + zoom * 350, MARGINE + zoom * (380 + 44), string.Format("{0}", (int)somma / i),
                    nero, fontValori, 8);

            }
        }

        #endregion

    }
}
