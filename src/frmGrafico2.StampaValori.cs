/*
 * Draws the numeric results and force curves of one or more test files onto a printed page. It
 * reuses the form's fields (selection list, phrase table, pass flags, vertical offset MXY), so
 * these methods live in the form. The three value printers share one layout: dynamic time in the
 * column at x=350, static force at x=450 and final force at x=550, all measured down from App +
 * MXY with App = 350. Each takes the row count from how many entries are selected in
 * formP.lstPrincipale. The nomeFile array passed in must hold at least that many names.
 * stampaGrafico instead reads a raw sample file and plots its curve with a given pen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using System.Drawing.Printing;
using System.IO;
using System.Xml.XPath;
using Pinch_1_windows.Properties;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : Form
    {
        //Disegna le scritte dei tempi dinamici e forze di spremitura
        //è nel form perchè utilizza numerosi oggetti interni al form 
        private void stampaForzaStaticaMedMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Running total of the static force of every selected file, not only the first five;
            // the average printed under the list is taken from it.
            ulong media = 0;
            // Holds the individual values for at most five files, because the layout below has
            // rows for at most five entries.
            int[] ValoreFs = new int[5];
            int i;
            // Vertical base shared by all print methods in this file; every y coordinate is App +
            // MXY + an offset, so changing it moves the whole block.
            int App = 350;
            System.Drawing.SolidBrush brush2 = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush brush3 = new SolidBrush(Color.Red);
            // Built from the main form's font so the printed numbers match the screen text.
            System.Drawing.Font drawFont = new Font(formP.Font.FontFamily, formP.Font.Size);

            // After the loop i equals the number of selected items, and the switch below relies on
            // that. ForzaStaticaMed is called twice per file, once to store the value and once to
            // add it to the total.
            for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
            {
                // Files beyond the fifth are still added to the total, but their single values are
                // not kept.
                if (i < ValoreFs.Length)
                    ValoreFs[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // Aggiuntato il 08/01/2016
                media += (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            e.Graphics.DrawString(frasi[178], drawFont, brush2, 450, App + MXY + 385);
            e.Graphics.DrawString("Fs [N]", drawFont, brush2, 450, App + MXY + 400);
            // i is the selection count here. Cases 2 to 5 print one row per file starting at y
            // offset 425, 15 apart, and put the average 20 below the last row (460, 475, 490,
            // 505).
            switch (i)
            {
                // Example: forces 100 and 105 give media 205. The average printed is 205 / 2 =
                // 102, because the division is between integers and drops the fraction.
                case 2:
                    e.Graphics.DrawString(ValoreFs[0].ToString(), drawFont, brush2, 450, App + MXY + 425);
                    e.Graphics.DrawString(ValoreFs[1].ToString(), drawFont, brush2, 450, App + MXY + 440);

                    // The average is black when esitoFs is true and red when it is false; the
                    // single values are always black.
                    if (esitoFs == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 450, App + MXY + 460);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 450, App + MXY + 460);
                    }

                    break;
                // Three files: for example 100, 105 and 111 sum to 316, and 316 / 3 prints as 105.
                case 3:
                    e.Graphics.DrawString(ValoreFs[0].ToString(), drawFont, brush2, 450, App + MXY + 425);
                    e.Graphics.DrawString(ValoreFs[1].ToString(), drawFont, brush2, 450, App + MXY + 440);
                    e.Graphics.DrawString(ValoreFs[2].ToString(), drawFont, brush2, 450, App + MXY + 455);
                    if (esitoFs == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 450, App + MXY + 475);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 450, App + MXY + 475);
                    }

                    break;
                case 4:
                    e.Graphics.DrawString(ValoreFs[0].ToString(), drawFont, brush2, 450, App + MXY + 425);
                    e.Graphics.DrawString(ValoreFs[1].ToString(), drawFont, brush2, 450, App + MXY + 440);
                    e.Graphics.DrawString(ValoreFs[2].ToString(), drawFont, brush2, 450, App + MXY + 455);
                    e.Graphics.DrawString(ValoreFs[3].ToString(), drawFont, brush2, 450, App + MXY + 470);
                    if (esitoFs == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 450, App + MXY + 490);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 450, App + MXY + 490);
                    }

                    break;
                case 5:
                    e.Graphics.DrawString(ValoreFs[0].ToString(), drawFont, brush2, 450, App + MXY + 425);
                    e.Graphics.DrawString(ValoreFs[1].ToString(), drawFont, brush2, 450, App + MXY + 440);
                    e.Graphics.DrawString(ValoreFs[2].ToString(), drawFont, brush2, 450, App + MXY + 455);
                    e.Graphics.DrawString(ValoreFs[3].ToString(), drawFont, brush2, 450, App + MXY + 470);
                    e.Graphics.DrawString(ValoreFs[4].ToString(), drawFont, brush2, 450, App + MXY + 485);
                    if (esitoFs == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 450, App + MXY + 505);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 450, App + MXY + 505);
                    }
                    break;
                // With one or no item selected, only the two header lines are drawn. The average
                // is never computed, so a count of zero never reaches the division.
                case 1:
                default:
                    break;
            }
            // Above five files no individual values are printed. Only the average is drawn, in the
            // same column and near the top of the block.
            if (i > 5)
            {
                // Nuova forza media - Aggiuntato il 08/01/2016
                e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 450, App + MXY + 424);
            }
        }

        //Disegna le scritte dei tempi dinamici e forze di spremitura
        //è nel form perchè utilizza numerosi oggetti interni al form 
        private void stampaForzaFinale(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Prints the final force of a single file under the column header at x=550, in the
            // same row (offset 425) where the first value of the multi-file version goes.
            int App = 350;
            System.Drawing.SolidBrush brush2 = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush brush3 = new SolidBrush(Color.Red);
            System.Drawing.Font drawFont = new Font(formP.Font.FontFamily, formP.Font.Size);
            e.Graphics.DrawString(frasi[179], drawFont, brush2, 550, App + MXY + 385);
            e.Graphics.DrawString("Fe [N]", drawFont, brush2, 550, App + MXY + 400);
            // Colour follows esitoFe: black when true, red when false. ForzaFinale is evaluated
            // inside the draw call, so it runs once per print.
            if (esitoFe == true)
            {
                e.Graphics.DrawString(ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), drawFont, brush2, 550, App + MXY + 425);
            }
            else
            {
                e.Graphics.DrawString(ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), drawFont, brush3, 550, App + MXY + 425);
            }
        }


        /// <summary>
        /// Multi-file version of the final-force column: it keeps the first five values, sums all
        /// of them and prints the rows plus the average at x=550.
        /// </summary>
        private void stampaForzaFinaleMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Sum over every selected file, used only for the integer average printed after the
            // rows.
            ulong media = 0;

            int[] ValoreFe = new int[5];
            int i;
            int App = 350;
            System.Drawing.SolidBrush brush2 = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush brush3 = new SolidBrush(Color.Red);
            System.Drawing.Font drawFont = new Font(formP.Font.FontFamily, formP.Font.Size);

            // As in the static version, i ends equal to the selection count, and ForzaFinale is
            // called twice for each file.
            for (i = 0;i <  formP.lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < ValoreFe.Length)
                    ValoreFe[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);

                //Aggiuntato il 08/01/2016
                media += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
            // Header and unit are drawn before the switch, so they appear whatever the number of
            // files.
            e.Graphics.DrawString(frasi[179], drawFont, brush2, 550, App + MXY + 385);
            e.Graphics.DrawString("Fe [N]", drawFont, brush2, 550, App + MXY + 400);

            // Same row layout as the static-force column: rows from 425, 15 apart, with the
            // average 20 below the last row. The order of the case labels has no effect.
            switch (i)
            {
                // Example: final forces 90, 95 and 100 give 285 / 3 = 95 at offset 475, in red if
                // esitoFe is false.
                case 3:
                        e.Graphics.DrawString(ValoreFe[0].ToString(), drawFont, brush2, 550, App + MXY + 425);
                        e.Graphics.DrawString(ValoreFe[1].ToString(), drawFont, brush2, 550, App + MXY + 440);
                        e.Graphics.DrawString(ValoreFe[2].ToString(), drawFont, brush2, 550, App + MXY + 455);

                        if (esitoFe == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 550, App + MXY + 475);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 550, App + MXY + 475);
                    }
                    break;
                // Two files: rows at 425 and 440, average at 460.
                case 2:
                        e.Graphics.DrawString(ValoreFe[0].ToString(), drawFont, brush2, 550, App + MXY + 425);
                        e.Graphics.DrawString(ValoreFe[1].ToString(), drawFont, brush2, 550, App + MXY + 440);
                        
                    if (esitoFe == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 550, App + MXY + 460);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 550, App + MXY + 460);
                    }

                    break;
                // Four files: rows from 425 to 470, average at 490.
                case 4:
                        e.Graphics.DrawString(ValoreFe[0].ToString(), drawFont, brush2, 550, App + MXY + 425);
                        e.Graphics.DrawString(ValoreFe[1].ToString(), drawFont, brush2, 550, App + MXY + 440);
                        e.Graphics.DrawString(ValoreFe[2].ToString(), drawFont, brush2, 550, App + MXY + 455);
                        e.Graphics.DrawString(ValoreFe[3].ToString(), drawFont, brush2, 550, App + MXY + 470);

                        if (esitoFe == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 550, App + MXY + 490);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 550, App + MXY + 490);
                    }
                    break;
                // Five files, the largest count with per-file rows: rows from 425 to 485, average
                // at 505.
                case 5:
                        e.Graphics.DrawString(ValoreFe[0].ToString(), drawFont, brush2, 550, App + MXY + 425);
                        e.Graphics.DrawString(ValoreFe[1].ToString(), drawFont, brush2, 550, App + MXY + 440);
                        e.Graphics.DrawString(ValoreFe[2].ToString(), drawFont, brush2, 550, App + MXY + 455);
                        e.Graphics.DrawString(ValoreFe[3].ToString(), drawFont, brush2, 550, App + MXY + 470);
                        e.Graphics.DrawString(ValoreFe[4].ToString(), drawFont, brush2, 550, App + MXY + 485);
                        
                    if (esitoFe == true)
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 550, App + MXY + 505);
                    }
                    else
                    {
                        //Aggiuntato il 08/01/2016
                        e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush3, 550, App + MXY + 505);
                    }

                    break;
                // A single selection or none prints only the header; for one file the single-value
                // method stampaForzaFinale fills this column.
                case 1:
                default:
                    break;
            }
            // With more than five files only the average is shown, always black, at offset 424,
            // next to where the first row would go.
            if (i > 5)
            {
                //Aggiunta Forza Media -- Aggiuntato il 08/01/2016
                e.Graphics.DrawString(((int)media / formP.lstPrincipale.SelectedItems.Count).ToString(), drawFont, brush2, 550, App + MXY + 424);
                // A label made of the phrase and the unit, placed at x=124 further down, so the
                // lone average keeps a caption on the left side of the page.
                e.Graphics.DrawString(frasi[179] + " Fe [N]", drawFont, brush2, 124, App + MXY + 488);
            }
        }


        /// <summary>
        /// Prints the dynamic time of one file in the column at x=350, formatted with two decimals.
        /// </summary>
        private void stampaTempoDinamico(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int App = 350;
            System.Drawing.SolidBrush brush2 = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush brush3 = new SolidBrush(Color.Red);
            System.Drawing.Font drawFont = new Font(formP.Font.FontFamily, formP.Font.Size);

            e.Graphics.DrawString(frasi[180], drawFont, brush2, 350, App + MXY + 385);
            e.Graphics.DrawString("Td [s]", drawFont, brush2, 350, App + MXY + 400);
            // Black when esitoTd is true, red otherwise. TempoDinamico is called inside the branch
            // that is taken, so only once.
            if (esitoTd == true)
            {
                // The "0.00" format rounds to two decimals, so 1.256 prints as 1.26.
                e.Graphics.DrawString(String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), drawFont, brush2, 350, App + MXY + 425);
            }
            else
            {
                e.Graphics.DrawString(String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), drawFont, brush3, 350, App + MXY + 425);
            }
        }

        /// <summary>
        /// Multi-file version of the dynamic-time column. It has the same row layout as the force
        /// columns, but the values are doubles, so the average keeps its fraction.
        /// </summary>
        private void stampaTempoDinamicoMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // Double sum, so dividing by the integer count is a floating division, unlike the
            // force averages.
            double media = 0;
            double[] ValoreTd = new double[5];
            int i;
            int App = 350;
            System.Drawing.SolidBrush brush2 = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush brush3 = new SolidBrush(Color.Red);
            System.Drawing.Font drawFont = new Font(formP.Font.FontFamily, formP.Font.Size);
            
            // i ends equal to the selection count. TempoDinamico is evaluated twice for each of
            // the first five files and once more to add each file to the sum.
            for(i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
                {
                if (i < ValoreTd.Length)
                    ValoreTd[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                media += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }
                e.Graphics.DrawString(frasi[180], drawFont, brush2, 350, App + MXY + 385);
                e.Graphics.DrawString("Td [s]", drawFont, brush2, 350, App + MXY + 400);
            // Rows from offset 425, 15 apart, with the average 20 below the last row, as in the
            // other two columns.
            switch (i)
            {
                case 2:
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[0]), drawFont, brush2, 350, App + MXY + 425);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[1]), drawFont, brush2, 350, App + MXY + 440);
                        if (esitoTd == true)
                    {
                        // Example: times 1.20 and 1.31 give 2.51 / 2 = 1.255, which "0.00" prints
                        // as a two-decimal value.
                        e.Graphics.DrawString(String.Format("{0:0.00}", media / (formP.lstPrincipale.SelectedItems.Count)), drawFont, brush2, 350, App + MXY + 460);
                    }
                    else
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush3, 350, App + MXY + 460);
                    }
                    break;
                // Three files: rows at 425, 440, 455 and average at 475.
                case 3:
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[0]), drawFont, brush2, 350, App + MXY + 425);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[1]), drawFont, brush2, 350, App + MXY + 440);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[2]), drawFont, brush2, 350, App + MXY + 455);
                        if (esitoTd == true)
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", media / (formP.lstPrincipale.SelectedItems.Count)), drawFont, brush2, 350, App + MXY + 475);
                    }
                    else
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", media / (formP.lstPrincipale.SelectedItems.Count)), drawFont, brush3, 350, App + MXY + 475);
                    }
                    break;
                // Four files: rows up to 470 and average at 490.
                case 4:
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[0]), drawFont, brush2, 350, App + MXY + 425);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[1]), drawFont, brush2, 350, App + MXY + 440);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[2]), drawFont, brush2, 350, App + MXY + 455);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[3]), drawFont, brush2, 350, App + MXY + 470);
                        if (esitoTd == true)
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush2, 350, App + MXY + 490);
                    }
                    else
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush3, 350, App + MXY + 490);
                    }
                    break;
                // Five files: rows up to 485 and average at 505.
                case 5:
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[0]), drawFont, brush2, 350, App + MXY + 425);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[1]), drawFont, brush2, 350, App + MXY + 440);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[2]), drawFont, brush2, 350, App + MXY + 455);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[3]), drawFont, brush2, 350, App + MXY + 470);
                        e.Graphics.DrawString(String.Format("{0:0.00}", ValoreTd[4]), drawFont, brush2, 350, App + MXY + 485);
                        if (esitoTd == true)
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush2, 350, App + MXY + 505);
                    }
                    else
                    {
                        e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush3, 350, App + MXY + 505);
                    }
                    break;
                // For zero or one item nothing is printed below the header, and the division by
                // the count is not reached.
                case 1:
                default:
                    break;
            }
            // More than five files: the average is drawn in black at x=276, offset 500, and its
            // phrase at x=124, offset 520. It is not placed in the x=350 column.
            if (i > 5)
            {
                //Aggiunto il 08/01/2016
                e.Graphics.DrawString(String.Format("{0:0.00}", (media / (formP.lstPrincipale.SelectedItems.Count))), drawFont, brush2, 276, App + MXY + 500);
                e.Graphics.DrawString(frasi[180], drawFont, brush2, 124, App + MXY + 520);
            }
        }

        /// <summary>
        /// Plots the force curve of one file with the given pen. Each pixel column from x=165 gets
        /// the peak of a group of raw samples, converted to newtons, then to a y pixel with max and
        /// pixMax, and drawn down from App + MXY. A1 holds the previous column's peak and A2 the
        /// current one.
        /// </summary>
        private void stampaGrafico(string nomeFile, double max, int pixMax, System.Drawing.Pen colore, System.Drawing.Graphics grap)
        {

            int cont;
            int conta;
            int cont2;
            // Fixed 12000-byte buffer. Every sample offset read below must stay under that size,
            // which limits how many columns NUMERO_PUNTI_GRAFICO can ask for.
            byte[] A = new byte[12000];
            // Previous column's peak. It starts at 0, so the first stroke goes from the pixel row
            // for a zero reading to the first peak.
            double A1 = 0;
            double A2;
            double Val;
            int App = 350;

            // The detected type is stored in the form field TipoFile rather than in a local, so it
            // stays set after this method returns.
            TipoFile = IndividuaTipoFile(percorsoProve + dove + "\\" + nomeFile);

            // Opens the file inside the test folder built from percorsoProve and dove. It throws
            // if the file does not exist.
            FileStream fs = File.Open(percorsoProve + dove + "\\" + nomeFile, FileMode.Open);
            fs.Seek(0, SeekOrigin.Begin);
            // Type 1 files hold the samples after a 10-byte lead-in; the other type is read as a
            // plain run of samples from offset 0.
            if (TipoFile == 1)
            {
                int prima = 1;
                // Only the first 1210 bytes are read for this type, which is 600 two-byte samples
                // after the 10-byte lead-in.
                fs.Read(A, 0, 1210);
                // A sample is two bytes combined as high * 128 + low; for example bytes 5 and 16
                // give 656. If ELIMINA_PICCO is on and the first sample is above 2100, each of its
                // bytes is set to half the matching byte of the next sample.
                if (ELIMINA_PICCO && (128 * A[10] + A[11] > 2100))
                {
                    A[10] = (byte)(A[12] / 2);
                    A[11] = (byte)(A[13] / 2);
                }
                // If AGGIUSTA_PICCO is on and the value at bytes 4-5 is below 200, the first three
                // samples are rebuilt from bytes 2-3: halved, full, halved (each byte halved
                // separately). This gives the curve a small rise and fall at its start.
                if((AGGIUSTA_PICCO) && (128 * A[4] + A[5] < 200))
                {
                    A[10] = (byte)(A[2] / 2);
                    A[11] = (byte)(A[3] / 2);
                    A[12] = A[2];
                    A[13] = A[3];
                    A[14] = (byte)(A[2] / 2);
                    A[15] = (byte)(A[3] / 2);
                }
                // The file is closed as soon as the buffer is filled; all drawing works from the
                // buffer.
                fs.Close();
                // Both sides of this test run the same stepping and drawing steps.
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    prima = 1;
                    conta = 0;
                    // Samples are consumed in a 1, 2, 1, 2 pattern: columns 0 to 3 use sample 0,
                    // the max of samples 1 and 2, sample 3, then the max of samples 4 and 5. So
                    // every two columns cover three samples.
                    for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
                    {
                        A2 = 0;
                        // prima is the number of samples merged into this column. A2 becomes their
                        // maximum, so short peaks are not lost when the data is compressed.
                        for (cont2 = 0; cont2 < prima; cont2++)
                        {
                            // Byte offset is 10 + 2 * sample index; conta is the index of the
                            // first sample of this group.
                            Val = (A[10 + conta * 2 + cont2 * 2] * 128) + (A[10 + conta * 2 + cont2 * 2 + 1]);
                            if (Val > A2)
                            {
                                A2 = Val;
                            }
                        }
                        // Switches the group size for the next column. After a pair, conta gets an
                        // extra step so that, with the shared increment below, it moves past both
                        // samples.
                        if (prima == 1)
                        {
                            prima = 2;
                        }
                        else
                        {
                            prima = 1;
                            conta = conta + 1;
                        }
                        // Advances past the sample just used (one step after a single sample, two
                        // in total after a pair).
                        conta = conta + 1;
                        // Consecutive columns are joined with vertical strokes, not diagonal
                        // lines. When the pixel row changes, the stroke spans from the old row to
                        // the new one.
                        if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
                        {
                            // Case where the new value sits exactly one pixel above the old one
                            // (screen y decreases): the two-pixel stroke from y1 to y2 is drawn in
                            // columns cont and cont+1.
                            if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
                            {
                                // Drawing in both columns cont and cont+1 thickens the step, so a
                                // one-pixel jump stays visible in print.
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                            }
                            else
                            {
                                // Larger jumps, or drops, run from the old row to the new row plus
                                // one pixel, again in two adjacent columns.
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                            }
                        }
                        else
                        {
                            // No change in pixel row: a one-pixel-long stroke keeps the curve
                            // continuous in this column only.
                            grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                        }
                        // The current peak becomes the starting point of the next column's stroke.
                        A1 = A2;
                    }
                }
                else
                {
                    prima = 1;
                    conta = 0;
                    // Same 1-then-2 sample stepping as above, starting again from sample 0 at byte
                    // 10.
                    for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
                    {
                        A2 = 0;
                        for (cont2 = 0; cont2 < prima; cont2++)
                        {
                            Val = (A[10 + conta * 2 + cont2 * 2] * 128) + (A[10 + conta * 2 + cont2 * 2 + 1]);
                            if (Val > A2)
                            {
                                A2 = Val;
                            }
                        }
                        if (prima == 1)
                        {
                            prima = 2;
                        }
                        else
                        {
                            prima = 1;
                            conta = conta + 1;
                        }
                        conta = conta + 1;
                        // Same stroke rules as above: two columns for a change of row, one column
                        // when the row stays the same.
                        if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                            }
                        }
                        else
                        {
                            grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                        }
                        A1 = A2;
                    }
                }
            }
            else
            {
                // Other file types are read up to the full 12000-byte buffer. Samples start at
                // byte 0, with no lead-in and no peak adjustments.
                fs.Read(A, 0, 12000);
                fs.Close();
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    // Each column takes the peak of 15 consecutive samples (30 bytes). Column cont
                    // covers bytes cont * 30 to cont * 30 + 29, so column 399 ends exactly at byte
                    // 11999.
                    for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
                    {
                        A2 = 0;
                        for (cont2 = 0; cont2 < 15; cont2++)
                        {
                            // Same two-byte decoding as in type 1 files: high * 128 + low.
                            Val = (A[cont * 30 + cont2 * 2] * 128) + (A[cont * 30 + cont2 * 2 + 1]);
                            if (Val > A2)
                            {
                                A2 = Val;
                            }
                        }
                        // Stroke rules match the type 1 branch: vertical joins, doubled in the
                        // next column when the row changes.
                        if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                            }
                        }
                        else
                        {
                            // Flat stretch: a single one-pixel stroke at column cont.
                            grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                        }
                        // Carries the peak forward as the start of the next stroke.
                        A1 = A2;
                    }
                }
                else
                {

                    // Same 15-sample grouping and stroke logic as the branch above.
                    for (cont = 0; cont < NUMERO_PUNTI_GRAFICO; cont++)
                    {
                        A2 = 0;
                        for (cont2 = 0; cont2 < 15; cont2++)
                        {
                            // Reads sample cont2 of group cont from the buffer filled before the
                            // file was closed.
                            Val = (A[cont * 30 + cont2 * 2] * 128) + (A[cont * 30 + cont2 * 2 + 1]);
                            if (Val > A2)
                            {
                                A2 = Val;
                            }
                        }
                        // A change of pixel row is drawn as a step in two columns; no change gives
                        // a one-pixel stroke.
                        if (convertToPixelY(convertToNewton((int)A1), max, pixMax) != convertToPixelY(convertToNewton((int)A2), max, pixMax))
                        {
                            if (convertToPixelY(convertToNewton((int)A1), max, pixMax) == convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1)
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax));
                            }
                            else
                            {
                                grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                                grap.DrawLine(colore, 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont + 1, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                            }
                        }
                        else
                        {
                            grap.DrawLine(colore, 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A1), max, pixMax), 165 + cont, App + MXY + convertToPixelY(convertToNewton((int)A2), max, pixMax) + 1);
                        }
                        // Last step of the column: the next column draws from this peak.
                        A1 = A2;
                    }
                }
            }
        }
    }
}
