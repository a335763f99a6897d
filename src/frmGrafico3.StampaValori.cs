/*
 * Draws the measured force and time results onto a printed page, one column per quantity: Fd at x
 * 250, Td at 350, Fs at 450 and Fe at 550, all relative to the vertical offset MXY. The
 * single-test methods call the matching computation (ForzaDinamicaMax, ForzaStaticaMed,
 * ForzaFinale, TempoDinamico) for one file and print that value. The methods ending in Media do
 * the same for every item selected in formP.lstPrincipale, list up to five values and add their
 * average. The value or average is black when the matching esito flag (esitoFd, esitoFs, esitoFe,
 * esitoTd) is true and red otherwise, so those flags must be set before printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Pinch_1_windows
{
    //**************************************************************************
    //  Gestisce le curve della forza dinamica e della forza statica                  
    //**************************************************************************
    public partial class frmGrafico3 : Form
    {
        /// <summary>
        /// Prints the Fd column for several tests: a title and unit header, then one row per test
        /// for two to five tests, then the average row. It also prints the frasi[187] label at x
        /// 100 beside that average row. FdMax1, FdMax2, FsMax, FEnd, Td and Tt are only passed
        /// through unchanged to ForzaDinamicaMax for each file.
        /// </summary>
        private void stampaForzaDinamicaMaxMedia(PrintPageEventArgs e, String[] nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                                 Int32 FEnd, double Td, double Tt)
        {
            // x is declared outside the loop on purpose: after the loop it equals the number of
            // selected items, and the branches below use it to pick the layout.
            Int32 x;

            // The sum is kept as UInt64 so that adding many integer readings cannot overflow an
            // Int32 before the division.
            UInt64 media = 0;
            // Only the first five individual results are kept, because the layouts below list at
            // most five rows.
            int[] valore = new int[5];

            // Every row in this method is placed at yt + MXY plus a fixed offset. A base of 350
            // puts the header at 735 + MXY.
            int yt = 350;

            // The black brush is for labels and passing results; the red one marks the average
            // when esitoFd is false.
            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);
            
            // The printed text uses the family and size of formP's font, so the page follows that
            // form's font settings.
            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);

            // The loop indexes nomeFile by x, so nomeFile must hold at least as many names as
            // there are selected items. Otherwise indexing throws.
            for (x= 0; x<formP.lstPrincipale.SelectedItems.Count; x++)
            {
                // Tests past the fifth are not stored, but they still count toward the average
                // below.
                if (x < valore.Length)
                    valore[x] = this.ForzaDinamicaMax(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // The sum calls ForzaDinamicaMax a second time instead of reusing valore[x]. Each
                // file is therefore computed twice when it is among the first five, and once after
                // that.
                media = media + (UInt64)(this.ForzaDinamicaMax(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt));                
            }

            // Both header rows are drawn whatever the count. With zero or one selected item no
            // branch below matches, so only the headers appear and no division by the count
            // happens.
            e.Graphics.DrawString(frasi[177], font1, myBrush, 250, yt + MXY + 385);
            e.Graphics.DrawString("Fd [N]", font1, myBrush, 250, yt + MXY + 400);

            // Values go on rows 15 apart from offset 425. The average sits five units below the
            // next free row, at 425 + 15·n + 5. For n = 2 that is 460, for 3 it is 475, for 4 it
            // is 490 and for 5 it is 505.
            if (x == 2)
            {
                e.Graphics.DrawString(frasi[187], font1, myBrush, 100, yt + MXY + 460);
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 250, yt + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 250, yt + MXY + 440);
                // (Int32)media is cast before dividing, so this is integer division and truncates.
                // For example, 120 + 125 + 131 = 376, and 376 / 3 prints 125. Only the average
                // changes colour; the individual values stay black.
                if (esitoFd == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 250, yt + MXY + 460);
                else
                    e.Graphics.DrawString(string.Format("{0}", ((Int32)media / formP.lstPrincipale.SelectedItems.Count)), font1, myBrush1, 250, yt + MXY + 460);
            }
            // For three tests the third value is at 455 and the label and average move down to
            // 475.
            if (x == 3)
            {
                e.Graphics.DrawString(frasi[187], font1, myBrush, 100, yt + MXY + 475);
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 250, yt + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 250, yt + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 250, yt + MXY + 455);
                if (esitoFd == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 250, yt + MXY + 475);
                else
                    e.Graphics.DrawString(string.Format("{0}", ((Int32)media / formP.lstPrincipale.SelectedItems.Count)), font1, myBrush1, 250, yt + MXY + 475);
            }
            // For four tests the rows run 425 to 470, with the label and average at 490.
            if (x == 4)
            {
                e.Graphics.DrawString(frasi[187], font1, myBrush, 100, yt + MXY + 490);
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 250, yt + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 250, yt + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 250, yt + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 250, yt + MXY + 470);
                if (esitoFd == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 250, yt + MXY + 490);
                else
                    e.Graphics.DrawString(string.Format("{0}", ((Int32)media / formP.lstPrincipale.SelectedItems.Count)), font1, myBrush1, 250, yt + MXY + 490);
            }
            // For five tests all stored values are listed, from 425 to 485, with the label and
            // average at 505.
            if (x == 5)
            {
                e.Graphics.DrawString(frasi[187], font1, myBrush, 100, yt + MXY + 505);
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 250, yt + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 250, yt + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 250, yt + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 250, yt + MXY + 470);
                e.Graphics.DrawString(valore[4].ToString(), font1, myBrush, 250, yt + MXY + 485);
                if (esitoFd == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 250, yt + MXY + 505);
                else
                    e.Graphics.DrawString(string.Format("{0}", ((Int32)media / formP.lstPrincipale.SelectedItems.Count)), font1, myBrush1, 250, yt + MXY + 505);
            }
            // With more than five tests the individual values are left out. Only the label and the
            // average are printed, higher up on row 424 and shifted to x 276, always in black
            // regardless of esitoFd.
            if (x > 5)
            {
                e.Graphics.DrawString(frasi[187], font1, myBrush, 100, yt + MXY + 424);
                e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 276, yt + MXY + 424);                
            }
        }

        /// <summary>
        /// Prints the Fs column for a single file: the header and unit at x 450, then the
        /// ForzaStaticaMed result on row 425.
        /// </summary>
        private void stampaForzaStaticaMed(PrintPageEventArgs e, String nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                           Int32 FEnd, double Td, double Tt)
        {
            int y = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);

            e.Graphics.DrawString(frasi[178], font1, myBrush, 450, y + MXY + 385);
            e.Graphics.DrawString("Fs [N]", font1, myBrush, 450, y + MXY + 400);
            // The colour depends only on esitoFs; the printed number is recomputed here from the
            // same arguments.
            if (esitoFs == true)
                e.Graphics.DrawString(this.ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), font1, myBrush, 450, y + MXY + 425);
            else
                e.Graphics.DrawString(this.ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), font1, myBrush1, 450, y + MXY + 425);
        }

        /// <summary>
        /// Prints the Fs column for several tests, using the same row layout as the Fd version but
        /// at x 450 and without a label beside the average.
        /// </summary>
        private void stampaForzaStaticaMedMedia(PrintPageEventArgs e, String[] nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                           Int32 FEnd, double Td, double Tt)
        {
            Int32 x;
            // The UInt64 sum and the Int32 cast before the division give a truncated integer
            // average, as in the Fd column.
            UInt64 media = 0;

            int[] valore = new int[5];

            int y = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);
            // As in the other list methods, x ends equal to the selection count, and nomeFile must
            // have that many entries.
            for (x = 0; x < formP.lstPrincipale.SelectedItems.Count; x++)
            {
                if (x < valore.Length)
                    valore[x] = this.ForzaStaticaMed(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // Every selected file contributes to the sum, even those past the fifth, which are
                // not listed.
                media = media + (UInt64)(this.ForzaStaticaMed(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            }

            e.Graphics.DrawString(frasi[178], font1, myBrush, 450, y + MXY + 385);
            e.Graphics.DrawString("Fs [N]", font1, myBrush, 450, y + MXY + 400);

            // Two tests: values on 425 and 440, with the average on 460, coloured by esitoFs.
            if (x == 2)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 450, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 450, y + MXY + 440);
                if (esitoFs == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 450, y + MXY + 460);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 450, y + MXY + 460);
            }
            if (x == 3)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 450, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 450, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 450, y + MXY + 455);
                if (esitoFs == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 450, y + MXY + 475);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 450, y + MXY + 475);

            }
            if (x == 4)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 450, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 450, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 450, y + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 450, y + MXY + 470);
                if (esitoFs == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 450, y + MXY + 490);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 450, y + MXY + 490);
            }
            // Five tests fill all five stored slots, and the average lands on 505.
            if (x == 5)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 450, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 450, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 450, y + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 450, y + MXY + 470);
                e.Graphics.DrawString(valore[4].ToString(), font1, myBrush, 450, y + MXY + 485);
                if (esitoFs == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 450, y + MXY + 505);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 450, y + MXY + 505);
            }
            // Beyond five tests only the average is printed, at x 450 on row 424, in black
            // regardless of esitoFs.
            if (x > 5)
            {
                e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 450, y + MXY + 424);                
            }
        }
        
        /// <summary>
        /// Prints the Fe column for a single file at x 550, with the ForzaFinale result on row 425,
        /// red when esitoFe is false.
        /// </summary>
        private void stampaForzaFinale(PrintPageEventArgs e, String nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                       Int32 FEnd, double Td, double Tt)
        {
            int yt = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);

            e.Graphics.DrawString(frasi[179], font1, myBrush, 550, yt + MXY + 385);
            e.Graphics.DrawString("Fe [N]", font1, myBrush, 550, yt + MXY + 400);                            
            if (esitoFe == true)
                e.Graphics.DrawString(this.ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), font1, myBrush, 550, yt + MXY + 425);
            else
                e.Graphics.DrawString(this.ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), font1, myBrush1, 550, yt + MXY + 425);
        }

        /// <summary>
        /// Prints the Fe column for several tests at x 550. It follows the same count-driven layout
        /// and truncated integer average as the Fd and Fs list methods.
        /// </summary>
        private void stampaForzaFinaleMedia(PrintPageEventArgs e, String[] nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                       Int32 FEnd, double Td, double Tt)
        {
            Int32 x;
            UInt64 media = 0;

            int[] valore = new int[5];

            int y = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);

            for (x = 0; x < formP.lstPrincipale.SelectedItems.Count; x++)
            {
                if (x < valore.Length)
                    valore[x] = this.ForzaFinale(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // The average divides this running sum of ForzaFinale results by the selection
                // count. Files after the fifth are included in the sum but not shown.
                media = media + (UInt64)(this.ForzaFinale(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            }

            e.Graphics.DrawString(frasi[179], font1, myBrush, 550, y + MXY + 385);
            e.Graphics.DrawString("Fe [N]", font1, myBrush, 550, y + MXY + 400);
            // The three-test case is checked before the two-test case here. This has no effect,
            // because x matches at most one branch.
            if (x == 3)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 550, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 550, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 550, y + MXY + 455);
                if (esitoFe == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 550, y + MXY + 475);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 550, y + MXY + 475);
            }
            if (x == 2)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 550, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 550, y + MXY + 440);
                if (esitoFe == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 550, y + MXY + 460);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 550, y + MXY + 460);
            }
            if (x == 4)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 550, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 550, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 550, y + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 550, y + MXY + 470);                
                if (esitoFe == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 550, y + MXY + 490);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 550, y + MXY + 490);
            }
            if (x == 5)
            {
                e.Graphics.DrawString(valore[0].ToString(), font1, myBrush, 550, y + MXY + 425);
                e.Graphics.DrawString(valore[1].ToString(), font1, myBrush, 550, y + MXY + 440);
                e.Graphics.DrawString(valore[2].ToString(), font1, myBrush, 550, y + MXY + 455);
                e.Graphics.DrawString(valore[3].ToString(), font1, myBrush, 550, y + MXY + 470);
                e.Graphics.DrawString(valore[4].ToString(), font1, myBrush, 550, y + MXY + 485);
                if (esitoFe == true)
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 550, y + MXY + 505);
                else
                    e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 550, y + MXY + 505);
            }
            // Past five tests the average goes on row 424 in black. The title and unit are
            // repeated together at x 124 on row 488.
            if (x > 5)
            {
                e.Graphics.DrawString(string.Format("{0}", (Int32)media / formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 550, y + MXY + 424);
                e.Graphics.DrawString(frasi[179] + " Fe [N]", font1, myBrush, 124, y + MXY + 488);
            }    
        }

        /// <summary>
        /// Prints the Td column for a single file at x 350. TempoDinamico returns a fractional
        /// time, so it is formatted with two decimals.
        /// </summary>
        private void stampaTempoDinamico(PrintPageEventArgs e, String nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                       Int32 FEnd, double Td, double Tt)
        {
            int y = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);

            e.Graphics.DrawString(frasi[180], font1, myBrush, 350, y + MXY + 385);
            e.Graphics.DrawString("Td [s]", font1, myBrush, 350, y + MXY + 400);
            if (esitoTd == true)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), font1, myBrush, 350, y + MXY + 425);
            }
            else
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", this.TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), font1, myBrush1, 350, y + MXY + 425);
            }
        }

        /// <summary>
        /// The time version of the list method keeps double values, so the average is a real
        /// division rather than an integer one.
        /// </summary>
        private void stampaTempoDinamicoMedia(PrintPageEventArgs e, String[] nomeFile, Int32 FdMax1, Int32 FdMax2, Int32 FsMax,
                                       Int32 FEnd, double Td, double Tt)
        {
            Int32 x;            
            // The sum is a double, so no cast or truncation happens before dividing.
            double media = 0;
            double[] valore = new double[5];

            int y = 350;

            SolidBrush myBrush = new SolidBrush(Color.Black);
            SolidBrush myBrush1 = new SolidBrush(Color.Red);

            Font font1 = new Font(formP.Font.FontFamily, formP.Font.Size);
            for (x = 0; x < formP.lstPrincipale.SelectedItems.Count; x++)
            {
                if (x < valore.Length)
                    valore[x] = this.TempoDinamico(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                // As in the force columns, TempoDinamico is evaluated again for the sum for every
                // selected file.
                media = media + (this.TempoDinamico(nomeFile[x], FdMax1, FdMax2, FsMax, FEnd, Td, Tt));
            }

            e.Graphics.DrawString(frasi[180], font1, myBrush, 350, y + MXY + 385);
            e.Graphics.DrawString("Td [s]", font1, myBrush, 350, y + MXY + 400);

            if (x == 2)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[0]), font1, myBrush, 350, y + MXY + 425);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[1]), font1, myBrush, 350, y + MXY + 440);
                // Dividing the double by the UInt64 count gives a double result, formatted to two
                // decimals. For example, 1.20, 1.30 and 1.45 sum to 3.95, and 3.95 / 3 prints
                // 1.32.
                if (esitoTd == true)
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 350, y + MXY + 460);
                else
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 350, y + MXY + 460);
            }
            if (x == 3)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[0]), font1, myBrush, 350, y + MXY + 425);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[1]), font1, myBrush, 350, y + MXY + 440);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[2]), font1, myBrush, 350, y + MXY + 455);
                if (esitoTd == true)
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 350, y + MXY + 475);
                else
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 350, y + MXY + 475);

            }
            if (x == 4)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[0]), font1, myBrush, 350, y + MXY + 425);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[1]), font1, myBrush, 350, y + MXY + 440);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[2]), font1, myBrush, 350, y + MXY + 455);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[3]), font1, myBrush, 350, y + MXY + 470);
                if (esitoTd == true)
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 350, y + MXY + 490);
                else
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 350, y + MXY + 490);
            }
            // Five tests list the times from 425 to 485, with the average on 505.
            if (x == 5)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[0]), font1, myBrush, 350, y + MXY + 425);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[1]), font1, myBrush, 350, y + MXY + 440);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[2]), font1, myBrush, 350, y + MXY + 455);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[3]), font1, myBrush, 350, y + MXY + 470);
                e.Graphics.DrawString(string.Format("{0:0.00}", valore[4]), font1, myBrush, 350, y + MXY + 485);
                if (esitoTd == true)
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 350, y + MXY + 505);
                else
                    e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush1, 350, y + MXY + 505);
            }
            // Past five tests only the average is printed, at x 276 on row 500, in black. The
            // frasi[180] title is repeated at x 124 on row 520 beneath it.
            if (x > 5)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", media / (UInt64)formP.lstPrincipale.SelectedItems.Count), font1, myBrush, 276, y + MXY + 500);
                e.Graphics.DrawString(frasi[180], font1, myBrush, 124, y + MXY + 520);
            }  
        }
    }
}
