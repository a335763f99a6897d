/*
 * Lays out and runs a chart window owned by the main form. Load and Resize size the picture box
 * from the stored dimensions, set the plot margins DXL, DXR, DYB and DYT, and place a grid of
 * result labels under the plot. A timer watches the owner's AGGIORNA flag; when it is set, the
 * timer shows a progress form, waits until that form reports it is done, then repaints the plot.
 * formP is taken from Owner in Load and is used by the timer and the menu handler, so Load must
 * run before either of them. The Closed handler stops the timer, and one menu item opens a modal
 * dialog whose result is copied back to the owner.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using dbAutoTrack.PDFWriter;

namespace Pinch_1_windows
{
	/// <summary>
	/// Descrizione di frmGrafico3.
	/// </summary>
	public partial class frmGrafico3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs once when the form first loads, before timer1_Tick or menuItem8_Click can use
		/// formP. The form itself is sized to the stored H_grafico3 and W_grafico3. The internal
		/// layout uses those values raised to at least 672 by 820, so a small stored size still
		/// gets a full-size plot area.
		/// </summary>
		private void frmGrafico3_Load(object sender, System.EventArgs e)
		{
            // The cast requires the form to be shown with a frmPrincipale as its Owner; any other
            // owner type throws here.
            formP = (frmPrincipale)Owner;
            // Clearing the flag on open means a refresh request raised before this form existed
            // does not start the progress window on the first timer tick.
            formP.AGGIORNA = false;
            // The menu checks, the MASCHERA and GRIGLIA fields and the two check boxes are set
            // together so that menu and boxes start in agreement: mask on, grid off.
            menuItem5.Checked = true;
            MASCHERA = true;
            menuItem7.Checked = false;
            GRIGLIA = false;
            boxGriglia.Checked = false;
            boxMaschera.Checked = true;
            LeggiCoefficenti();
             
            // Example: a stored size of 600 by 800 gives a form of 600 by 800, but h becomes 672
            // and w becomes 820. pcbGrafico is then 795 wide and 622 high, and button1 sits 547
            // from the top and 695 from the left.
            int h = this.H_grafico3;
            int w = this.W_grafico3;
            this.Height = h;
            this.Width = w;
            if (h < 672) h = 672;
            if (w < 820) w = 820;
            pcbGrafico.Width = w - 25;
            pcbGrafico.Height = h - 50;
            this.button1.Top = h - 125;
            this.button1.Left = w - 125;
            // These margins are used by the drawing code. With the 795 by 622 box above, DXL is
            // 20, DXR is 397, DYT is 20 and DYB is 597. DXR is the horizontal midpoint, so the
            // graph labels start at the centre of the plot.
            DXL = 20;
            DXR = pcbGrafico.Width / 2;
            DYB = pcbGrafico.Height - 25;
            DYT = 20;
            // The five graph labels are stacked 20 pixels apart in a column at DXR, starting at
            // DYT.
            lblGraf1.Left = DXR;
            lblGraf1.Top = DYT;
            lblGraf2.Left = DXR;
            lblGraf2.Top = DYT + 20;
            lblGraf3.Left = DXR;
            lblGraf3.Top = DYT + 40;
            lblGraf4.Left = DXR;
            lblGraf4.Top = DYT + 60;
            lblGraf5.Left = DXR;
            lblGraf5.Top = DYT + 80;

            // The message box spans the full plot width and covers its bottom 48 pixels.
            textMessaggio.Left = pcbGrafico.Left;
            textMessaggio.Top = pcbGrafico.Top + pcbGrafico.Height - 48;
            textMessaggio.Width = pcbGrafico.Width;
            textMessaggio.Height = 48;
            lblGraf1.Width = 150;
            lblGraf2.Width = 150;
            lblGraf3.Width = 150;
            lblGraf4.Width = 150;
            lblGraf5.Width = 150;

            // The row-title column is 200 wide and each of the four value columns is 150 wide. The
            // left positions further down are computed from these widths, so the widths must be
            // set first.
            lblTitoloColonne.Width = 200;
            lblRiga1.Width = 200;
            lblRiga2.Width = 200;
            lblRiga3.Width = 200;
            lblRiga4.Width = 200;
            lblRiga5.Width = 200;
            lblMedia.Width = 200;

            lblColonnaFd.Width = 150;
            lbl1.Width = 150;
            lblForzaDinamica.Width = 150;
            lblForzaDinamica2.Width = 150;
            lblForzaDinamica3.Width = 150;
            lblForzaDinamica4.Width = 150;
            lblForzaDinamica5.Width = 150;
            lblForzaDinamicaM.Width = 150;

            lblColonnaTd.Width = 150;
            lbl6.Width = 150;
            lblTempoDinamico.Width = 150;
            lblTempoDinamico2.Width = 150;
            lblTempoDinamico3.Width = 150;
            lblTempoDinamico4.Width = 150;
            lblTempoDinamico5.Width = 150;
            lblTempoDinamicoM.Width = 150;
            lblColonnaFs.Width = 150;
            lbl3.Width = 150;
            lblForzaStatica.Width = 150;
            lblForzaStatica2.Width = 150;
            lblForzaStatica3.Width = 150;
            lblForzaStatica4.Width = 150;
            lblForzaStatica5.Width = 150;
            lblForzaStaticaM.Width = 150;
            lblColonnaFe.Width = 150;
            lbl5.Width = 150;
            lblForzaFinale.Width = 150;
            lblForzaFinale2.Width = 150;
            lblForzaFinale3.Width = 150;
            lblForzaFinale4.Width = 150;
            lblForzaFinale5.Width = 150;
            lblForzaFinaleM.Width = 150;
            // lblEsito and lblEsitoM take their width from MXY rather than from a fixed value.
            lblEsito.Width = MXY;
            lblEsitoM.Width = MXY;
            lblMedia.Height = 24;

            // s is the row pitch, read from lblMedia after its height is fixed at 24. The grid
            // starts 10 rows above the bottom of the plot box; with the 622-high box, tt is
            // pcbGrafico.Top + 382. Headers go at tt, the lbl1/6/3/5 row and lblEsito at tt+s,
            // rows 1 to 5 from tt+2s to tt+6s, and the lblMedia row at tt+7s. The grid therefore
            // fills 8 of those 10 rows.
            int s = lblMedia.Height;
            int tt = pcbGrafico.Top + pcbGrafico.Height - 10 * s;
            lblColonnaFd.Top = tt;
            lblColonnaTd.Top = tt;
            lblColonnaFe.Top = tt;
            lblColonnaFs.Top = tt;
            lblTitoloColonne.Top = tt + s;
            lbl1.Top = tt + s;
            lbl6.Top = tt + s;
            lbl3.Top = tt + s;
            lbl5.Top = tt + s;
            lblEsito.Top = tt + s;
            lblRiga1.Top = tt + 2 * s;
            lblForzaDinamica.Top = tt + 2 * s;
            lblTempoDinamico.Top = tt + 2 * s;
            lblForzaStatica.Top = tt + 2 * s;
            lblForzaFinale.Top = tt + 2 * s;
            lblRiga2.Top = tt + 3 * s;
            lblForzaDinamica2.Top = tt + 3 * s;
            lblTempoDinamico2.Top = tt + 3 * s;
            lblForzaStatica2.Top = tt + 3 * s;
            lblForzaFinale2.Top = tt + 3 * s;
            lblRiga3.Top = tt + 4 * s;
            lblForzaDinamica3.Top = tt + 4 * s;
            lblTempoDinamico3.Top = tt + 4 * s;
            lblForzaStatica3.Top = tt + 4 * s;
            lblForzaFinale3.Top = tt + 4 * s;
            lblRiga4.Top = tt + 5 * s;
            lblForzaDinamica4.Top = tt + 5 * s;
            lblTempoDinamico4.Top = tt + 5 * s;
            lblForzaStatica4.Top = tt + 5 * s;
            lblForzaFinale4.Top = tt + 5 * s;
            lblRiga5.Top = tt + 6 * s;
            lblForzaDinamica5.Top = tt + 6 * s;
            lblTempoDinamico5.Top = tt + 6 * s;
            lblForzaStatica5.Top = tt + 6 * s;
            lblForzaFinale5.Top = tt + 6 * s;
            // lblEsitoM shares the row-5 line rather than the lblMedia line.
            lblEsitoM.Top = tt + 6 * s;
            lblMedia.Top = tt + 7 * s;
            lblForzaDinamicaM.Top = tt + 7 * s;
            lblTempoDinamicoM.Top = tt + 7 * s;
            lblForzaStaticaM.Top = tt + 7 * s;
            lblForzaFinaleM.Top = tt + 7 * s;

            // The three check boxes are stacked 30 pixels apart from DYT; their left edge is set
            // at the end of the method.
            boxGriglia.Top = DYT;
            boxZoom.Top = DYT + 30;
            boxMaschera.Top = DYT + 60;

            // Columns run left to right from g, 5 pixels inside the plot box. Row titles sit at g;
            // with xx = 200 and xfd = 150, the four value columns sit at g+200, g+350, g+500 and
            // g+650, and lblEsito sits 20 pixels past the last column at g+820.
            int g = pcbGrafico.Left + 5;
            lblTitoloColonne.Left = g;
            lblRiga1.Left = g;
            lblRiga2.Left = g;
            lblRiga3.Left = g;
            lblRiga4.Left = g;
            lblRiga5.Left = g;
            lblMedia.Left = g;
            int xx = lblTitoloColonne.Width;
            int xfd = lblColonnaFd.Width;
            lblColonnaFd.Left = g + xx;
            lbl1.Left = g + xx;
            lblForzaDinamica.Left = g + xx;
            lblForzaDinamica2.Left = g + xx;
            lblForzaDinamica3.Left = g + xx;
            lblForzaDinamica4.Left = g + xx;
            lblForzaDinamica5.Left = g + xx;
            lblForzaDinamicaM.Left = g + xx;
            lblColonnaTd.Left = g + xx + xfd;
            lbl6.Left = g + xx + xfd;
            lblTempoDinamico.Left = g + xx + xfd;
            lblTempoDinamico2.Left = g + xx + xfd;
            lblTempoDinamico3.Left = g + xx + xfd;
            lblTempoDinamico4.Left = g + xx + xfd;
            lblTempoDinamico5.Left = g + xx + xfd;
            lblTempoDinamicoM.Left = g + xx + xfd;
            lblColonnaFs.Left = g + xx + 2 * xfd;
            lbl3.Left = g + xx + 2 * xfd;
            lblForzaStatica.Left = g + xx + 2 * xfd;
            lblForzaStatica2.Left = g + xx + 2 * xfd;
            lblForzaStatica3.Left = g + xx + 2 * xfd;
            lblForzaStatica4.Left = g + xx + 2 * xfd;
            lblForzaStatica5.Left = g + xx + 2 * xfd;
            lblForzaStaticaM.Left = g + xx + 2 * xfd;
            lblColonnaFe.Left = g + xx + 3 * xfd;
            lbl5.Left = g + xx + 3 * xfd;
            lblForzaFinale.Left = g + xx + 3 * xfd;
            lblForzaFinale2.Left = g + xx + 3 * xfd;
            lblForzaFinale3.Left = g + xx + 3 * xfd;
            lblForzaFinale4.Left = g + xx + 3 * xfd;
            lblForzaFinale5.Left = g + xx + 3 * xfd;
            lblForzaFinaleM.Left = g + xx + 3 * xfd;
            lblEsito.Left = g + xx + 4 * xfd + 20;
            lblEsitoM.Left = g + xx + 4 * xfd + 20;
            // The check boxes sit 125 pixels in from the clamped width, offset by the current
            // horizontal scroll value.
            boxGriglia.Left = w - 125 + this.HorizontalScroll.Value;
            boxMaschera.Left = w - 125 + this.HorizontalScroll.Value;
            boxZoom.Left = w - 125 + this.HorizontalScroll.Value;
        }

        /// <summary>
        /// Checks the owner's AGGIORNA flag on each tick; when it is set, shows a frmformScarico
        /// window and waits for it before repainting the plot.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (formP.AGGIORNA == true)
            {
                // The flag is cleared before the wait loop, so ticks that arrive while DoEvents is
                // pumping messages find it false and do not open a second progress window.
                formP.AGGIORNA = false;
                frmformScarico formScarico = new frmformScarico();
                // The progress form's own timer restarts at a 20 ms interval with the bar at zero.
                // esci is reset to false because the loop below waits for it to become true.
                formScarico.timer1.Stop();
                formScarico.timer1.Interval = 20;
                formScarico.progressBar1.Value = 0;
                formScarico.timer1.Start();
                formScarico.esci = false;
                formScarico.StartPosition = FormStartPosition.CenterScreen;
                // The title and label text come from entries 269 and 270 of the frasi table.
                formScarico.Text = frasi[269];
                formScarico.label1.Text = frasi[270];
                formScarico.Show();
                // Show is modeless, so this loop keeps messages flowing with Application.DoEvents
                // until the progress form sets esci; nothing else in this method ends the loop.
                while (formScarico.esci == false)
                {
                    Application.DoEvents();
                }
                formScarico.Close();
                // Refresh repaints pcbGrafico immediately, so the plot is redrawn as soon as the
                // progress form has finished.
                pcbGrafico.Refresh();
            }
        }

        /// <summary>
        /// Stops and disposes timer1 once the form has closed, so no later tick reads formP or
        /// touches this form's controls.
        /// </summary>
        private void frmGrafico3_Closed(object sender, System.EventArgs e)
        {
            timer1.Stop();
            timer1.Dispose();
        }

        /// <summary>
        /// Repeats the Load layout with different limits. On every resize the form is set back to
        /// the stored H_grafico3 by W_grafico3, and the internal size is raised to at least 672 by
        /// 950. Here the plot box is w - 5 wide and h - 100 high, button1 is not moved, and the
        /// plot is repainted at the end.
        /// </summary>
        private void frmGrafico3_Resize(object sender, System.EventArgs e)
        {
            int h = this.H_grafico3;
            int w = this.W_grafico3;
            this.Height = h;
            this.Width = w;
            if (h < 672) h = 672;
            if (w < 950) w = 950;
            pcbGrafico.Width = w - 5;
            // Example: a stored size of 700 by 1000 makes pcbGrafico 995 by 600, DXR 497 and DYB
            // 575, and the label grid starts at pcbGrafico.Top + 360.
            pcbGrafico.Height = h - 100;
            DXL = 20;
            DXR = pcbGrafico.Width / 2;
            DYB = pcbGrafico.Height - 25;
            DYT = 20;
            lblGraf1.Left = DXR;
            lblGraf1.Top = DYT;
            lblGraf2.Left = DXR;
            lblGraf2.Top = DYT + 20;
            lblGraf3.Left = DXR;
            lblGraf3.Top = DYT + 40;
            lblGraf4.Left = DXR;
            lblGraf4.Top = DYT + 60;
            lblGraf5.Left = DXR;
            lblGraf5.Top = DYT + 80;

            textMessaggio.Left = pcbGrafico.Left;
            textMessaggio.Top = pcbGrafico.Top + pcbGrafico.Height - 48;
            textMessaggio.Width = pcbGrafico.Width;
            textMessaggio.Height = 48;
            lblGraf1.Width = 150;
            lblGraf2.Width = 150;
            lblGraf3.Width = 150;
            lblGraf4.Width = 150;
            lblGraf5.Width = 150;

            lblTitoloColonne.Width = 200;
            lblRiga1.Width = 200;
            lblRiga2.Width = 200;
            lblRiga3.Width = 200;
            lblRiga4.Width = 200;
            lblRiga5.Width = 200;
            lblMedia.Width = 200;

            lblColonnaFd.Width = 150;
            lbl1.Width = 150;
            lblForzaDinamica.Width = 150;
            lblForzaDinamica2.Width = 150;
            lblForzaDinamica3.Width = 150;
            lblForzaDinamica4.Width = 150;
            lblForzaDinamica5.Width = 150;
            lblForzaDinamicaM.Width = 150;

            lblColonnaTd.Width = 150;
            lbl6.Width = 150;
            lblTempoDinamico.Width = 150;
            lblTempoDinamico2.Width = 150;
            lblTempoDinamico3.Width = 150;
            lblTempoDinamico4.Width = 150;
            lblTempoDinamico5.Width = 150;
            lblTempoDinamicoM.Width = 150;
            lblColonnaFs.Width = 150;
            lbl3.Width = 150;
            lblForzaStatica.Width = 150;
            lblForzaStatica2.Width = 150;
            lblForzaStatica3.Width = 150;
            lblForzaStatica4.Width = 150;
            lblForzaStatica5.Width = 150;
            lblForzaStaticaM.Width = 150;
            lblColonnaFe.Width = 150;
            lbl5.Width = 150;
            lblForzaFinale.Width = 150;
            lblForzaFinale2.Width = 150;
            lblForzaFinale3.Width = 150;
            lblForzaFinale4.Width = 150;
            lblForzaFinale5.Width = 150;
            lblForzaFinaleM.Width = 150;
            lblEsito.Width = MXY;
            lblEsitoM.Width = MXY;
            lblMedia.Height = 24;

            int s = lblMedia.Height;
            // Same row scheme as in Load: eight rows of s pixels, starting ten rows above the
            // plot's bottom edge.
            int tt = pcbGrafico.Top + pcbGrafico.Height - 10 * s;
            lblColonnaFd.Top = tt;
            lblColonnaTd.Top = tt;
            lblColonnaFe.Top = tt;
            lblColonnaFs.Top = tt;
            lblTitoloColonne.Top = tt + s;
            lbl1.Top = tt + s;
            lbl6.Top = tt + s;
            lbl3.Top = tt + s;
            lbl5.Top = tt + s;
            lblEsito.Top = tt + s;
            lblRiga1.Top = tt + 2 * s;
            lblForzaDinamica.Top = tt + 2 * s;
            lblTempoDinamico.Top = tt + 2 * s;
            lblForzaStatica.Top = tt + 2 * s;
            lblForzaFinale.Top = tt + 2 * s;
            lblRiga2.Top = tt + 3 * s;
            lblForzaDinamica2.Top = tt + 3 * s;
            lblTempoDinamico2.Top = tt + 3 * s;
            lblForzaStatica2.Top = tt + 3 * s;
            lblForzaFinale2.Top = tt + 3 * s;
            lblRiga3.Top = tt + 4 * s;
            lblForzaDinamica3.Top = tt + 4 * s;
            lblTempoDinamico3.Top = tt + 4 * s;
            lblForzaStatica3.Top = tt + 4 * s;
            lblForzaFinale3.Top = tt + 4 * s;
            lblRiga4.Top = tt + 5 * s;
            lblForzaDinamica4.Top = tt + 5 * s;
            lblTempoDinamico4.Top = tt + 5 * s;
            lblForzaStatica4.Top = tt + 5 * s;
            lblForzaFinale4.Top = tt + 5 * s;
            lblRiga5.Top = tt + 6 * s;
            lblForzaDinamica5.Top = tt + 6 * s;
            lblTempoDinamico5.Top = tt + 6 * s;
            lblForzaStatica5.Top = tt + 6 * s;
            lblForzaFinale5.Top = tt + 6 * s;
            lblEsitoM.Top = tt + 6 * s;
            lblMedia.Top = tt + 7 * s;
            lblForzaDinamicaM.Top = tt + 7 * s;
            lblTempoDinamicoM.Top = tt + 7 * s;
            lblForzaStaticaM.Top = tt + 7 * s;
            lblForzaFinaleM.Top = tt + 7 * s;

            boxGriglia.Top = DYT;
            boxZoom.Top = DYT + 30;
            boxMaschera.Top = DYT + 60;
            // Same column offsets as in Load, starting 5 pixels inside the plot box.
            int g = pcbGrafico.Left + 5;
            lblTitoloColonne.Left = g;
            lblRiga1.Left = g;
            lblRiga2.Left = g;
            lblRiga3.Left = g;
            lblRiga4.Left = g;
            lblRiga5.Left = g;
            lblMedia.Left = g;
            int xx = lblTitoloColonne.Width;
            int xfd = lblColonnaFd.Width;
            lblColonnaFd.Left = g + xx;
            lbl1.Left = g + xx;
            lblForzaDinamica.Left = g + xx;
            lblForzaDinamica2.Left = g + xx;
            lblForzaDinamica3.Left = g + xx;
            lblForzaDinamica4.Left = g + xx;
            lblForzaDinamica5.Left = g + xx;
            lblForzaDinamicaM.Left = g + xx;
            lblColonnaTd.Left = g + xx + xfd;
            lbl6.Left = g + xx + xfd;
            lblTempoDinamico.Left = g + xx + xfd;
            lblTempoDinamico2.Left = g + xx + xfd;
            lblTempoDinamico3.Left = g + xx + xfd;
            lblTempoDinamico4.Left = g + xx + xfd;
            lblTempoDinamico5.Left = g + xx + xfd;
            lblTempoDinamicoM.Left = g + xx + xfd;
            lblColonnaFs.Left = g + xx + 2 * xfd;
            lbl3.Left = g + xx + 2 * xfd;
            lblForzaStatica.Left = g + xx + 2 * xfd;
            lblForzaStatica2.Left = g + xx + 2 * xfd;
            lblForzaStatica3.Left = g + xx + 2 * xfd;
            lblForzaStatica4.Left = g + xx + 2 * xfd;
            lblForzaStatica5.Left = g + xx + 2 * xfd;
            lblForzaStaticaM.Left = g + xx + 2 * xfd;
            lblColonnaFe.Left = g + xx + 3 * xfd;
            lbl5.Left = g + xx + 3 * xfd;
            lblForzaFinale.Left = g + xx + 3 * xfd;
            lblForzaFinale2.Left = g + xx + 3 * xfd;
            lblForzaFinale3.Left = g + xx + 3 * xfd;
            lblForzaFinale4.Left = g + xx + 3 * xfd;
            lblForzaFinale5.Left = g + xx + 3 * xfd;
            lblForzaFinaleM.Left = g + xx + 3 * xfd;
            lblEsito.Left = g + xx + 4 * xfd + 20;
            lblEsitoM.Left = g + xx + 4 * xfd + 20;
            // The check boxes are placed 125 pixels in from the clamped width, with no scroll
            // offset added here.
            boxGriglia.Left = w - 125;
            boxMaschera.Left = w - 125;
            boxZoom.Left = w - 125;
            // Repaints so the drawing code uses the new DXR, DYB and box size.
            pcbGrafico.Refresh();
        }

        /// <summary>
        /// Opens frmNuovoCancello as a modal dialog over this form with generico set, passing the
        /// selected value of the owner's cmbTipoChiusura.
        /// </summary>
        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            frmNuovoCancello frmcancello = new frmNuovoCancello();
            // formP.modifica is set before the dialog opens, so it is already true while the
            // dialog runs.
            formP.modifica = true;
            frmcancello.generico = true;
            // SelectedValue is converted through its string form. A value that is not an integer
            // string makes Convert.ToInt32 throw a FormatException, and a null selection throws
            // before the dialog opens.
            frmcancello.CancelloGenerico = Convert.ToInt32(formP.cmbTipoChiusura.SelectedValue.ToString());
            frmcancello.ShowDialog(this);
            // ShowDialog returns only when the dialog closes, so AGGIORNA_LISTA holds its final
            // value when it is copied back to formP.AGGIORNALISTA.
            formP.AGGIORNALISTA = frmcancello.AGGIORNA_LISTA;
        }

    }
}
