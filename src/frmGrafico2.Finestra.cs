/*
 * Keeps the chart window usable at any size and opens a dialog from a menu item. On each resize
 * the handler enforces a minimum of 1000 by 600 pixels and stretches the picture box to fill the
 * form. It then derives the margins DXL, DXR, DYB and DYT, and lays out the side labels, the
 * message box and a results table of labels, all in fixed pixel steps from the picture box edges.
 * The menu handler shows frmNuovoCancello modally, using the closing type selected on formP, and
 * copies the dialog's refresh flag back to formP.
 */
using System;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : System.Windows.Forms.Form
    {
        private void frmGrafico2_Resize(object sender, System.EventArgs e)
        {
            // Work on copies so the minimum can be applied before anything is positioned; every
            // later coordinate is derived from these two values.
            int NewHeigh = this.Height;
            int NewWidth = this.Width;

            if (NewHeigh < 600) { NewHeigh = 600; }
            if(NewWidth<1000){NewWidth=1000;}

            // Assigning a changed size raises Resize again, but that second pass finds the values
            // already at or above the minimum, so it settles.
            this.Height = NewHeigh;
            this.Width = NewWidth;
            this.pcbGrafico.Width = NewWidth - 25;
            this.pcbGrafico.Height = NewHeigh - 50;
            // The button and the three boxes share one right offset and stack upward in 25-pixel
            // steps: button1 is lowest at height-125, then boxGriglia, boxMaschera and boxZoom at
            // height-200.
            this.button1.Top = NewHeigh - 125;
            this.button1.Left = NewWidth - 125;
            boxGriglia.Top = NewHeigh - 150;
            boxGriglia.Left = NewWidth - 125;
            boxMaschera.Top = NewHeigh - 175;
            boxMaschera.Left = NewWidth - 125;
            boxZoom.Top = NewHeigh - 200;
            boxZoom.Left = NewWidth - 125;

            DXL = 20;
            // DXR leaves a 150-pixel strip on the right of the picture box, which is exactly where
            // the five lblGraf labels below are placed, 20 pixels apart from DYT down.
            DXR = pcbGrafico.Width - 150;
            DYB = pcbGrafico.Height - 25;
            DYT = 20;

            lblGraf1.Left = DXR; lblGraf1.Top = DYT;
            lblGraf2.Left = DXR; lblGraf2.Top = DYT + 20;
            lblGraf3.Left = DXR; lblGraf3.Top = DYT + 40;
            lblGraf4.Left = DXR; lblGraf4.Top = DYT + 60;
            lblGraf5.Left = DXR; lblGraf5.Top = DYT + 80;
            textMessaggio.Left = this.pcbGrafico.Left;
            // The message box covers the bottom 48 pixels of the picture box, full width.
            textMessaggio.Top = this.pcbGrafico.Top + pcbGrafico.Height - 48;
            textMessaggio.Width = pcbGrafico.Width;
            textMessaggio.Height = 48;
            lblGraf1.Width = 150;
            lblGraf2.Width = 150;
            lblGraf3.Width = 150;
            lblGraf4.Width = 150;
            lblGraf5.Width = 150;

            //  larghezza colonna titoli righe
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
            // The outcome labels take their width from MXY rather than from a fixed value.
            lblEsito.Width = MXY;
            lblEsitoM.Width = MXY;

            //  altezza riga
            lblMedia.Height = 24;

            // The table is laid out in rows of w = 24 pixels.
            int w = lblMedia.Height;						// altezza di una linea
            // The table starts ten rows above the picture box bottom. With Top 0 and Height 550,
            // YVal is 310: column titles at 310, the second header row at 334, data rows 1 to 5
            // from 358 to 454, and the mean row at 478. The mean row ends at 502, exactly where
            // textMessaggio begins.
            int YVal = pcbGrafico.Top + pcbGrafico.Height - 10 * w;	// Top delle label
            lblColonnaFd.Top = YVal;
            lblColonnaTd.Top = YVal;
            lblColonnaFe.Top = YVal;
            lblColonnaFs.Top = YVal;
            lblTitoloColonne.Top = YVal + w;
            lbl1.Top = YVal + w;
            lbl6.Top = YVal + w;
            lbl3.Top = YVal + w;
            lbl5.Top = YVal + w;
            lblEsito.Top = YVal + w;

            lblRiga1.Top = YVal + 2 * w;
            lblForzaDinamica.Top = YVal + 2 * w;
            lblTempoDinamico.Top = YVal + 2 * w;
            lblForzaStatica.Top = YVal + 2 * w;
            lblForzaFinale.Top = YVal + 2 * w;
            lblRiga2.Top = YVal + 3 * w;
            lblForzaDinamica2.Top = YVal + 3 * w;
            lblTempoDinamico2.Top = YVal + 3 * w;
            lblForzaStatica2.Top = YVal + 3 * w;
            lblForzaFinale2.Top = YVal + 3 * w;
            lblRiga3.Top = YVal + 4 * w;
            lblForzaDinamica3.Top = YVal + 4 * w;
            lblTempoDinamico3.Top = YVal + 4 * w;
            lblForzaStatica3.Top = YVal + 4 * w;
            lblForzaFinale3.Top = YVal + 4 * w;
            lblRiga4.Top = YVal + 5 * w;
            lblForzaDinamica4.Top = YVal + 5 * w;
            lblTempoDinamico4.Top = YVal + 5 * w;
            lblForzaStatica4.Top = YVal + 5 * w;
            lblForzaFinale4.Top = YVal + 5 * w;
            lblRiga5.Top = YVal + 6 * w;
            lblForzaDinamica5.Top = YVal + 6 * w;
            lblTempoDinamico5.Top = YVal + 6 * w;
            lblForzaStatica5.Top = YVal + 6 * w;
            lblForzaFinale5.Top = YVal + 6 * w;
            // lblEsitoM shares the fifth data row rather than the mean row; lblEsito sits on the
            // second header row.
            lblEsitoM.Top = YVal + 6 * w;
            lblMedia.Top = YVal + 7 * w;
            lblForzaDinamicaM.Top = YVal + 7 * w;
            lblTempoDinamicoM.Top = YVal + 7 * w;
            lblForzaStaticaM.Top = YVal + 7 * w;
            lblForzaFinaleM.Top = YVal + 7 * w;

            // Row titles start 5 pixels inside the picture box's left edge.
            int v = pcbGrafico.Left + 5;
            lblTitoloColonne.Left = v;
            lblRiga1.Left = v;
            lblRiga2.Left = v;
            lblRiga3.Left = v;
            lblRiga4.Left = v;
            lblRiga5.Left = v;
            lblMedia.Left = v;

            // The offsets are read back from the widths set above, so changing those widths moves
            // the columns. Those assignments must therefore stay before this point.
            int tcol = lblTitoloColonne.Width;
            int colw = lblColonnaFd.Width;

            // Columns follow at fixed offsets from v: the Fd column at v+200, Td at v+350, Fs at
            // v+500 and Fe at v+650, with the outcome labels at v+820 after a 20-pixel gap.
            lblColonnaFd.Left = v + tcol;
            lbl1.Left = v + tcol;
            lblForzaDinamica.Left = v + tcol;
            lblForzaDinamica2.Left = v + tcol;
            lblForzaDinamica3.Left = v + tcol;
            lblForzaDinamica4.Left = v + tcol;
            lblForzaDinamica5.Left = v + tcol;
            lblForzaDinamicaM.Left = v + tcol;

            lblColonnaTd.Left = v + tcol + colw;
            lbl6.Left = v + tcol + colw;
            lblTempoDinamico.Left = v + tcol + colw;
            lblTempoDinamico2.Left = v + tcol + colw;
            lblTempoDinamico3.Left = v + tcol + colw;
            lblTempoDinamico4.Left = v + tcol + colw;
            lblTempoDinamico5.Left = v + tcol + colw;
            lblTempoDinamicoM.Left = v + tcol + colw;

            lblColonnaFs.Left = v + tcol + 2 * colw;
            lbl3.Left = v + tcol + 2 * colw;
            lblForzaStatica.Left = v + tcol + 2 * colw;
            lblForzaStatica2.Left = v + tcol + 2 * colw;
            lblForzaStatica3.Left = v + tcol + 2 * colw;
            lblForzaStatica4.Left = v + tcol + 2 * colw;
            lblForzaStatica5.Left = v + tcol + 2 * colw;
            lblForzaStaticaM.Left = v + tcol + 2 * colw;

            lblColonnaFe.Left = v + tcol + 3 * colw;
            lbl5.Left = v + tcol + 3 * colw;
            lblForzaFinale.Left = v + tcol + 3 * colw;
            lblForzaFinale2.Left = v + tcol + 3 * colw;
            lblForzaFinale3.Left = v + tcol + 3 * colw;
            lblForzaFinale4.Left = v + tcol + 3 * colw;
            lblForzaFinale5.Left = v + tcol + 3 * colw;
            lblForzaFinaleM.Left = v + tcol + 3 * colw;

            lblEsito.Left = v + tcol + 4 * colw + 20;
            lblEsitoM.Left = v + tcol + 4 * colw + 20;

            // Forces an immediate repaint so the picture box is redrawn at its new size.
            pcbGrafico.Refresh();
        }

        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            frmNuovoCancello frmcancello = new frmNuovoCancello();

            // formP is flagged as modifying before the dialog opens.
            formP.modifica = true;
            frmcancello.generico = true;
            // SelectedValue is turned into text and parsed. A null selection throws
            // NullReferenceException, and non-numeric text makes Convert.ToInt32 throw
            // FormatException, so the dialog never opens in either case.
            frmcancello.CancelloGenerico = Convert.ToInt32(formP.cmbTipoChiusura.SelectedValue.ToString());
            // ShowDialog blocks until the dialog closes, so AGGIORNA_LISTA is read only after the
            // user has finished with it.
            frmcancello.ShowDialog(this);
            formP.AGGIORNALISTA = frmcancello.AGGIORNA_LISTA;
        }
    }
}
