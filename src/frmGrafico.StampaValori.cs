/*
 * Draws the force and time results of one or more trials onto a printed page as four columns at
 * fixed coordinates: Fd at x 250, Td at 350, Fs at 450 and Fe at 550. Each column has a header at
 * y 485, a unit line at 500 and values from 525 downward in steps of 25. The single-trial methods
 * print one value computed from one file name. The ...Media methods walk as many entries of
 * nomeFile as the owner form's lstPrincipale has selected items, list up to five individual values
 * and then an average. Every value comes from ForzaDinamicaMax, ForzaStaticaMed, ForzaFinale or
 * TempoDinamico with the same threshold and time arguments passed through unchanged, and the
 * esitoFd, esitoTd, esitoFs and esitoFe fields decide whether a result is drawn in black or red.
 */
using System;
using System.Drawing;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace Pinch_1_windows
{
    public partial class frmGrafico : Form
    {
        /// <summary>
        /// Prints the Fd column for several trials. For each selected trial it computes
        /// ForzaDinamicaMax from nomeFile[i], keeps the first five results in Fd and adds every
        /// result to a running sum, then picks a layout from the trial count. nomeFile must hold at
        /// least as many names as lstPrincipale has selected items, or the indexing throws. With
        /// zero or one selected item only the header and unit line are drawn, since no branch below
        /// handles those counts.
        /// </summary>
        private void stampaForzaDinamicaMaxMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Red is used only for the average, and only when esitoFd is false. Individual values
            // are always black.
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            // The sum covers every selected trial, including those past the fifth that are not
            // listed individually, so the average always reflects all of them.
            ulong somma = 0;
            // Five slots match the five value rows the page layout provides (525 to 625). Later
            // trials only feed the sum.
            int[] Fd = new int[5];
            int i = 0;
            // i is declared outside the loop so that when the loop ends it equals the
            // selected-item count, which the branches below test to choose a layout.
            for (; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < Fd.Length)
                {
                    // The same value is computed again on the next line for the sum, so each of
                    // the first five files is evaluated twice.
                    Fd[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                somma = somma + (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            // The header from frasi[177] and the unit line sit above the value rows at y 485 and
            // 500, whatever the trial count.
            e.Graphics.DrawString(frasi[177], fontStampaF, nero, 250, 485);
            e.Graphics.DrawString("Fd [N]", fontStampaF, nero, 250, 500);
            // With two trials the values go on rows 525 and 550 and row 575 stays empty. The label
            // frasi[187] at x 100 and the average at x 250 share row 600. In general the average
            // row is 525 + 25 × (count + 1), leaving one blank row under the last value.
            if (i == 2)
            {
                e.Graphics.DrawString(frasi[187], fontStampaF, nero, 100, 600);
                e.Graphics.DrawString(Fd[0].ToString(), fontStampaF, nero, 250, 525);
                e.Graphics.DrawString(Fd[1].ToString(), fontStampaF, nero, 250, 550);
                if (esitoFd)
                {
                    // The cast applies to somma before the division, so this is integer division
                    // and truncates: values 101 and 104 give 205 / 2 = 102.
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 250, 600);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 250, 600);
                }
            }
            // Three trials: values on 525, 550 and 575, label and average on 625.
            if (i == 3)
            {
                e.Graphics.DrawString(frasi[187], fontStampaF, nero, 100, 625);
                e.Graphics.DrawString(Fd[0].ToString(), fontStampaF, nero, 250, 525);
                e.Graphics.DrawString(Fd[1].ToString(), fontStampaF, nero, 250, 550);
                e.Graphics.DrawString(Fd[2].ToString(), fontStampaF, nero, 250, 575);
                if (esitoFd)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 250, 625);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 250, 625);
                }
            }
            // Four trials: values on rows 525 to 600, label and average on 650.
            if (i == 4)
            {
                e.Graphics.DrawString(frasi[187], fontStampaF, nero, 100, 650);
                e.Graphics.DrawString(Fd[0].ToString(), fontStampaF, nero, 250, 525);
                e.Graphics.DrawString(Fd[1].ToString(), fontStampaF, nero, 250, 550);
                e.Graphics.DrawString(Fd[2].ToString(), fontStampaF, nero, 250, 575);
                e.Graphics.DrawString(Fd[3].ToString(), fontStampaF, nero, 250, 600);
                if (esitoFd)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 250, 650);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 250, 650);
                }
            }
            // Five trials fill all five stored slots, rows 525 to 625, and the label and average
            // go on 675.
            if (i == 5)
            {
                e.Graphics.DrawString(frasi[187], fontStampaF, nero, 100, 675);
                e.Graphics.DrawString(Fd[0].ToString(), fontStampaF, nero, 250, 525);
                e.Graphics.DrawString(Fd[1].ToString(), fontStampaF, nero, 250, 550);
                e.Graphics.DrawString(Fd[2].ToString(), fontStampaF, nero, 250, 575);
                e.Graphics.DrawString(Fd[3].ToString(), fontStampaF, nero, 250, 600);
                e.Graphics.DrawString(Fd[4].ToString(), fontStampaF, nero, 250, 625);
                if (esitoFd)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 250, 675);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 250, 675);
                }
            }
            // Six or more trials: no individual values are listed. The label moves to row 700, and
            // the average is drawn at x 276, y 524, always black whatever esitoFd holds.
            if (i > 5)
            {
                e.Graphics.DrawString(frasi[187], fontStampaF, nero, 100, 700);
                e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 276, 524);
            }
        }

        /// <summary>
        /// Single-trial static force: one ForzaStaticaMed value on row 525 of the x 450 column. It
        /// is black when esitoFs is true and red otherwise. The value is computed in whichever
        /// branch runs, so it is evaluated once.
        /// </summary>
        private void stampaForzaStaticaMed(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[178], fontStampaF, nero, 450, 485);
            e.Graphics.DrawString("Fs [N]", fontStampaF, nero, 450, 500);
            if (esitoFs)
            {
                e.Graphics.DrawString(ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontStampaF, nero, 450, 525);
            }
            else
            {
                e.Graphics.DrawString(ForzaStaticaMed(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontStampaF, rosso, 450, 525);
            }
        }

        /// <summary>
        /// Fs column for several trials. Counting, storage and row layout follow the Fd column,
        /// including the blank row before the average. It draws no frasi[187] label, because the Fd
        /// column already prints that label on the same row.
        /// </summary>
        private void stampaForzaStaticaMedMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            ulong somma = 0;
            // Holds the first five static values only. The sum below covers every selected trial.
            int[] Fs = new int[5];
            int i = 0;
            // As in the Fd column, i ends equal to the selected-item count, and nomeFile must be
            // at least that long.
            for (; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < Fs.Length)
                {
                    Fs[i] = ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                // The value is computed a second time here for the sum.
                somma = somma + (ulong)ForzaStaticaMed(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[178], fontStampaF, nero, 450, 485);
            e.Graphics.DrawString("Fs [N]", fontStampaF, nero, 450, 500);
            // Two trials: values on 525 and 550, average on 600, which lines up with the Fd
            // column's label row.
            if (i == 2)
            {
                e.Graphics.DrawString(Fs[0].ToString(), fontStampaF, nero, 450, 525);
                e.Graphics.DrawString(Fs[1].ToString(), fontStampaF, nero, 450, 550);
                if (esitoFs)
                {
                    // The average is truncating integer division, for example 300 + 305 = 605, and
                    // 605 / 2 = 302.
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 450, 600);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 450, 600);
                }
            }
            // Three trials: values down to 575, average on 625.
            if (i == 3)
            {
                e.Graphics.DrawString(Fs[0].ToString(), fontStampaF, nero, 450, 525);
                e.Graphics.DrawString(Fs[1].ToString(), fontStampaF, nero, 450, 550);
                e.Graphics.DrawString(Fs[2].ToString(), fontStampaF, nero, 450, 575);
                if (esitoFs)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 450, 625);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 450, 625);
                }
            }
            // Four trials: values down to 600, average on 650.
            if (i == 4)
            {
                e.Graphics.DrawString(Fs[0].ToString(), fontStampaF, nero, 450, 525);
                e.Graphics.DrawString(Fs[1].ToString(), fontStampaF, nero, 450, 550);
                e.Graphics.DrawString(Fs[2].ToString(), fontStampaF, nero, 450, 575);
                e.Graphics.DrawString(Fs[3].ToString(), fontStampaF, nero, 450, 600);
                if (esitoFs)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 450, 650);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 450, 650);
                }
            }
            // Five trials: values down to 625, average on 675.
            if (i == 5)
            {
                e.Graphics.DrawString(Fs[0].ToString(), fontStampaF, nero, 450, 525);
                e.Graphics.DrawString(Fs[1].ToString(), fontStampaF, nero, 450, 550);
                e.Graphics.DrawString(Fs[2].ToString(), fontStampaF, nero, 450, 575);
                e.Graphics.DrawString(Fs[3].ToString(), fontStampaF, nero, 450, 600);
                e.Graphics.DrawString(Fs[4].ToString(), fontStampaF, nero, 450, 625);
                if (esitoFs)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 450, 675);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 450, 675);
                }
            }
            // Past five trials only the black average is printed, in the static column on the row
            // of the dynamic column's overflow case.
            if (i > 5)
            {
                e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 450, 524);
            }
        }

        /// <summary>
        /// Single-trial final force: one ForzaFinale value on row 525 of the x 550 column. It is
        /// black when esitoFe is true and red otherwise.
        /// </summary>
        private void stampaForzaFinale(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[179], fontStampaF, nero, 550, 485);
            e.Graphics.DrawString("Fe [N]", fontStampaF, nero, 550, 500);
            if (esitoFe)
            {
                e.Graphics.DrawString(ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontStampaF, nero, 550, 525);
            }
            else
            {
                e.Graphics.DrawString(ForzaFinale(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontStampaF, rosso, 550, 525);
            }
        }

        /// <summary>
        /// Fe column for several trials. It uses the same loop and row layout as the Fd and Fs
        /// columns: the first five ForzaFinale results are stored, all of them are summed, and the
        /// average is printed one blank row below the last value.
        /// </summary>
        private void stampaForzaFinaleMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            ulong somma = 0;
            int[] Fe = new int[5];
            int i = 0;
            // i ends equal to the selected-item count. nomeFile must have at least that many
            // entries.
            for (; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < Fe.Length)
                {
                    Fe[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                // Each of the first five files is evaluated again here for the sum.
                somma = somma + (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[179], fontStampaF, nero, 550, 485);
            e.Graphics.DrawString("Fe [N]", fontStampaF, nero, 550, 500);
            // The three-trial case is tested before the two-trial case. Since i holds a single
            // value only one of these branches can run, so their order has no effect.
            if (i == 3)
            {
                e.Graphics.DrawString(Fe[0].ToString(), fontStampaF, nero, 550, 525);
                e.Graphics.DrawString(Fe[1].ToString(), fontStampaF, nero, 550, 550);
                e.Graphics.DrawString(Fe[2].ToString(), fontStampaF, nero, 550, 575);
                if (esitoFe)
                {
                    // Integer average printed on row 625, black or red depending on esitoFe.
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 550, 625);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 550, 625);
                }
            }
            // Two trials: values on 525 and 550, average on 600.
            if (i == 2)
            {
                e.Graphics.DrawString(Fe[0].ToString(), fontStampaF, nero, 550, 525);
                e.Graphics.DrawString(Fe[1].ToString(), fontStampaF, nero, 550, 550);
                if (esitoFe)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 550, 600);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 550, 600);
                }
            }
            // Four trials: values down to 600, average on 650.
            if (i == 4)
            {
                e.Graphics.DrawString(Fe[0].ToString(), fontStampaF, nero, 550, 525);
                e.Graphics.DrawString(Fe[1].ToString(), fontStampaF, nero, 550, 550);
                e.Graphics.DrawString(Fe[2].ToString(), fontStampaF, nero, 550, 575);
                e.Graphics.DrawString(Fe[3].ToString(), fontStampaF, nero, 550, 600);
                if (esitoFe)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 550, 650);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 550, 650);
                }
            }
            // Five trials: values down to 625, average on 675.
            if (i == 5)
            {
                e.Graphics.DrawString(Fe[0].ToString(), fontStampaF, nero, 550, 525);
                e.Graphics.DrawString(Fe[1].ToString(), fontStampaF, nero, 550, 550);
                e.Graphics.DrawString(Fe[2].ToString(), fontStampaF, nero, 550, 575);
                e.Graphics.DrawString(Fe[3].ToString(), fontStampaF, nero, 550, 600);
                e.Graphics.DrawString(Fe[4].ToString(), fontStampaF, nero, 550, 625);
                if (esitoFe)
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 550, 675);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 550, 675);
                }
            }
            // Six or more trials: the black average goes on row 700, and a combined label of
            // frasi[179] plus the unit is drawn separately at x 124, y 588.
            if (i > 5)
            {
                e.Graphics.DrawString(string.Format("{0}", (int)somma / ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 550, 700);
                e.Graphics.DrawString(frasi[179] + " Fe [N]", fontStampaF, nero, 124, 588);
            }
        }

        /// <summary>
        /// Single-trial dynamic time in the x 350 column. The "0.00" format rounds to two decimals,
        /// so 1.236 prints as "1.24". It is black when esitoTd is true and red otherwise.
        /// </summary>
        private void stampaTempoDinamico(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[180], fontStampaF, nero, 350, 485);
            e.Graphics.DrawString("Td [s]", fontStampaF, nero, 350, 500);
            if (esitoTd)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), fontStampaF, nero, 350, 525);
            }
            else
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), fontStampaF, rosso, 350, 525);
            }
        }

        /// <summary>
        /// Td column for several trials. The values are doubles, so both the stored values and the
        /// sum keep their fractions, and the layout otherwise matches the integer columns.
        /// </summary>
        private void stampaTempoDinamicoMedia(System.Drawing.Printing.PrintPageEventArgs e, string[] nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // A double sum, unlike the ulong sums of the force columns, so the average is not
            // truncated.
            double somma = 0;
            double[] Td1 = new double[5];
            int i = 0;
            // i ends equal to the selected-item count, which selects the layout below. nomeFile
            // must be at least that long.
            for (; i < ((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count; i++)
            {
                if (i < Td1.Length)
                {
                    Td1[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
                }
                // Each of the first five files runs TempoDinamico twice, once for the array and
                // once for the sum.
                somma = somma + TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
            }

            //per stampare le scritte a video con font il più possibile vicino a quello visualizzato a schermo
            System.Drawing.SolidBrush nero = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush rosso = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            System.Drawing.Font fontStampaF = new System.Drawing.Font(Owner.Font.FontFamily, Owner.Font.Size);

            e.Graphics.DrawString(frasi[180], fontStampaF, nero, 350, 485);
            e.Graphics.DrawString("Td [s]", fontStampaF, nero, 350, 500);
            // Two trials: values on 525 and 550, average on 600.
            if (i == 2)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[0]), fontStampaF, nero, 350, 525);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[1]), fontStampaF, nero, 350, 550);
                if (esitoTd)
                {
                    // A double divided by the ulong count gives a double, so the average keeps its
                    // fraction: 1.2 and 1.6 give 2.8 / 2 = 1.4, printed "1.40".
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 350, 600);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 350, 600);
                }
            }
            // Three trials: values down to 575, average on 625.
            if (i == 3)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[0]), fontStampaF, nero, 350, 525);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[1]), fontStampaF, nero, 350, 550);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[2]), fontStampaF, nero, 350, 575);
                if (esitoTd)
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 350, 625);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 350, 625);
                }
            }
            // Four trials: values down to 600, average on 650.
            if (i == 4)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[0]), fontStampaF, nero, 350, 525);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[1]), fontStampaF, nero, 350, 550);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[2]), fontStampaF, nero, 350, 575);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[3]), fontStampaF, nero, 350, 600);
                if (esitoTd)
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 350, 650);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 350, 650);
                }
            }
            // Five trials: values down to 625, average on 675.
            if (i == 5)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[0]), fontStampaF, nero, 350, 525);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[1]), fontStampaF, nero, 350, 550);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[2]), fontStampaF, nero, 350, 575);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[3]), fontStampaF, nero, 350, 600);
                e.Graphics.DrawString(string.Format("{0:0.00}", Td1[4]), fontStampaF, nero, 350, 625);
                if (esitoTd)
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 350, 675);
                }
                else
                {
                    e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, rosso, 350, 675);
                }
            }
            // Six or more trials: no individual times are listed. The black average is drawn at x
            // 276, y 600, and the header text frasi[180] is repeated at x 124, y 620.
            if (i > 5)
            {
                e.Graphics.DrawString(string.Format("{0:0.00}", somma / (ulong)((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count), fontStampaF, nero, 276, 600);
                e.Graphics.DrawString(frasi[180], fontStampaF, nero, 124, 620);
            }
        }
    }
}
