/*
 * Paint handler for a chart form. It takes the selected tests from formP (main list, file list or
 * tree), fills the legend and looks up the position's limit values and data file names in an
 * Access database through OleDb. It then draws the axes, limit labels and limit lines, one curve
 * per test, and a PASS/FAIL verdict with an image. The shared field graficoCorrente is set to the
 * current curve index before each valMaxFile and disegnaGrafico call and reset to 0 afterwards.
 * ID_TIPOCANCELLO, filled while reading rows, chooses the closing message. The same file also
 * holds a Deactivate handler that closes the form and a print command named after the window
 * title.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;

#endregion

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Steps run in a fixed order: legend, connection, query choice, a first pass that fills
        /// nomeFile and ID_TIPOCANCELLO, then a second run of the same command whose first row
        /// supplies every limit value used for labels, limit lines, the verdict and the summary
        /// writers.
        /// </summary>
        private void pcbGrafico_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {


            Font fontCoordinate = new Font("Arial", 10, FontStyle.Bold);
            Font fontAssi = new Font("Arial", 10);
            OleDbConnection thisConnection = new OleDbConnection();
            OleDbCommand thisCommand;
            OleDbDataReader thisReader;

            string query;
            ArrayList parametri = new ArrayList();
            double h;
            int max;
            int s;
            string[] nomeFile;

            int Ys, Ysn;
            int Xs = 400;


            // The horizontal scale leaves 65 px for the Y axis, which is drawn at x = 65. Example:
            // a width of 665 gives 6000/600 = 10, so SCALE = 11 and Xs = 6000/11 = 545. With ZOOM,
            // 2000/600 = 3.33, so SCALE = 4 and Xs = 500.
            double scale = (6000.0 / (pcbGrafico.Width - 65));

            // Ys is the X axis baseline, taken from lblColonnaFd's position relative to the
            // picture box and shifted by MXY. Ysn, 41 px higher, is the reference passed to
            // convertToPixelY for the force labels.
            Ys = lblColonnaFd.Top - pcbGrafico.Top - MXY + 41;
            Ysn = lblColonnaFd.Top - pcbGrafico.Top - MXY;

            if (ZOOM)
            {
                scale = (2000.0 / (pcbGrafico.Width - 65));
            }

            // The integer truncation plus one rounds up even when scale is already whole, so 10.0
            // becomes 11.
            SCALE = 1 + (int)scale;
            // Xs is the pixel width of the full time span, 6 units normally or 2 when zoomed. It
            // matches the span argument given to convertToPixelX further down.
            Xs = (6000 / SCALE);


            if (ZOOM)
            {
                Xs = (2000 / SCALE);
            }


            Graphics g = e.Graphics;

            Font fontValoriLimite = new Font(formP.Font.FontFamily, formP.Font.Size);
            SolidBrush Brush_01 = new SolidBrush(Color.Black);

            SolidBrush Brush_02 = new SolidBrush(Color.Red);


            System.Drawing.Image immagineSemaforo;


            // The legend rows are cleared first so text from an earlier paint does not remain when
            // fewer tests are selected now.
            this.lblRiga1.Text = "";
            this.lblRiga2.Text = "";
            this.lblRiga3.Text = "";
            this.lblRiga4.Text = "";
            this.lblRiga5.Text = "";






            // Imposto le etichette dei grafici selezionati

            if (formP.lstPrincipale.SelectedItems.Count > 0)
            {
                // One slot per selected test. The read loop fills it later at the index of each
                // test's selection.
                nomeFile = new string[formP.lstPrincipale.SelectedItems.Count];

                if (formP.lstPrincipale.SelectedItems.Count > 0)
                {
                    for (s = 0; s < (formP.lstPrincipale.SelectedItems.Count); s++)
                    {
                     // Only the first five selections have legend labels. Each one copies the item
                     // text into a lblGraf label and into the matching lblRiga row.
                     switch (s)
                        {
                            case 0:
                                this.lblGraf1.Text = this.formP.lstPrincipale.SelectedItems[s].Text;
                                this.lblGraf1.BringToFront();
                                this.lblRiga1.Text = this.lblGraf1.Text;
                                break;
                            case 1:
                                this.lblGraf2.Text = this.formP.lstPrincipale.SelectedItems[s].Text;
                                this.lblGraf2.BringToFront();
                                this.lblRiga2.Text = this.lblGraf2.Text;
                                break;
                            case 2:
                                this.lblGraf3.Text = this.formP.lstPrincipale.SelectedItems[s].Text;
                                this.lblGraf3.BringToFront();
                                this.lblRiga3.Text = this.lblGraf3.Text;
                                break;
                            case 3:
                                this.lblGraf4.Text = this.formP.lstPrincipale.SelectedItems[s].Text;
                                this.lblGraf4.BringToFront();
                                this.lblRiga4.Text = this.lblGraf4.Text;
                                break;
                            case 4:
                                this.lblGraf5.Text = this.formP.lstPrincipale.SelectedItems[s].Text;
                                this.lblGraf5.BringToFront();
                                this.lblRiga5.Text = this.lblGraf5.Text;
                                break;
                        }

                        // A colour swatch 15 px long, 40 px left of lblGraf1, on rows 20 px apart,
                        // for example s = 2 gives lblGraf1.Top + 40. The second line one pixel
                        // lower makes it 2 px thick.
                        g.DrawLine(colori[s], lblGraf1.Left - 40, lblGraf1.Top + s * 20, lblGraf1.Left - 40 + 15, this.lblGraf1.Top + s * 20);
                        g.DrawLine(colori[s], lblGraf1.Left - 40, lblGraf1.Top + 1 + s * 20, lblGraf1.Left - 40 + 15, this.lblGraf1.Top + 1 + s * 20);
                    }
                }
            }
            else
            {
                // Without a main-list selection there is only one curve, so nomeFile holds a
                // single name.
                nomeFile = new string[1];


                // A selection in the file list takes precedence over the tree node as the source
                // of the single legend entry.
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    lblGraf1.Text = formP.lstFile.SelectedItems[0].Text;
                    lblGraf1.BringToFront();
                    lblRiga1.Text = lblGraf1.Text;
                    g.DrawLine(colori[0], this.lblGraf1.Left - 40, this.lblGraf1.Top, this.lblGraf1.Left - 40 + 15, this.lblGraf1.Top);
                    g.DrawLine(colori[0], this.lblGraf1.Left - 40, this.lblGraf1.Top + 1, this.lblGraf1.Left - 40 + 15, this.lblGraf1.Top + 1);
                }

                else
                {

                    // With nothing selected in either list, the legend shows the selected tree
                    // node's text.
                    this.lblGraf1.Text = this.formP.treePrincipale.SelectedNode.Text;
                    this.lblGraf1.BringToFront();

                    lblRiga1.Text = lblGraf1.Text;
                    g.DrawLine(colori[0], this.lblGraf1.Left - 40, this.lblGraf1.Top, this.lblGraf1.Left - 40 + 15, this.lblGraf1.Top);
                    g.DrawLine(colori[0], this.lblGraf1.Left - 40, this.lblGraf1.Top + 1, this.lblGraf1.Left - 40 + 15, this.lblGraf1.Top + 1);

                }

            }



            // Apro il DB e recupero i dati per il grafico


            thisConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data source= " + percorsoArchivio;

            // A failed open shows the error, disposes the connection and skips all drawing.
            try
            {
                // A failed open is reported and painting stops there.
                thisConnection.Open();
            }
            catch (Exception ErrDBOpen)
            {
                MessageBox.Show(ErrDBOpen.Message.ToString());
                thisConnection.Dispose();
                return;
            }



            // Recupero da archivio i dati di letture posizione e valori massimi

            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                // Several tests selected: installer, customer, gate and position come from fixed
                // parameters. The seed "0=1" lets each selected test add one "OR Riferimento = ?"
                // clause the same way. Riferimento is column 8, which RigaDellaProva is given
                // below.
                query = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Prove.NomeFile, " +
                        "        TBL_Posizioni.IDTipoCancello, " +
                        "        TBL_Prove.Riferimento " +
                        "   FROM TBL_Cliente, " +
                        "        TBL_Installatore, " +
                        "        TBL_Cancello, " +
                        "        TBL_Posizioni, " +
                        "        TBL_Prove " +
                        "  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione " +
                        "    AND ( 0=1 ";
                // The selected node's three ancestors and the node itself supply the four leading
                // parameters, in the same order as the first four placeholders.
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Text);

                // One extra parameter per selected test. With 3 tests, parametri holds 7 values
                // for 7 placeholders.
                for (s = 0; s < formP.lstPrincipale.SelectedItems.Count; s++)
                {
                    query = query + "    OR RTRIM(TBL_Prove.Riferimento) = ?";
                    parametri.Add(this.formP.lstPrincipale.SelectedItems[s].Text);
                }
                query = query + " ) ";

            }
            else if (formP.lstFile.SelectedItems.Count > 0)
            {
                // File-list case: only the Posizioni row is read, by ID. NomeFile is not selected
                // here, so IDTipoCancello is column 6, which the read loop uses for this case.
                query = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Posizioni.IDTipoCancello " +
                        "   FROM TBL_Posizioni " +
                        "  WHERE ID = ?";
                // The position ID is taken from formP.cmbPosizione, not from the tree.
                parametri.Add(formP.cmbPosizione.SelectedValue);


                // dove becomes the subfolder under percorsoProve that the File.Exists check below
                // searches. The other branches keep whatever dove already holds.
                dove = "Pinch-1";
                menuItem8.Enabled = true;
            }
            else if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
            {

                // The selected node has no fourth ancestor here, so it is the position and the
                // test reference is the first main-list item. This gives five parameters.
                query = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Prove.NomeFile, " +
                        "        TBL_Posizioni.IDTipoCancello " +
                        "   FROM TBL_Cliente, " +
                        "        TBL_Installatore, " +
                        "        TBL_Cancello, " +
                        "        TBL_Posizioni, " +
                        "        TBL_Prove " +
                        "  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ? " +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Text);
                parametri.Add(this.formP.lstPrincipale.SelectedItems[0].Text);
                // The window title becomes the test reference, and menuItem2_Click later builds
                // the print document name from it.
                this.Text = this.formP.lstPrincipale.SelectedItems[0].Text;

            }
            else
            {

                 // The selected node is one level deeper and is itself the test. Each parameter
                 // therefore comes from one ancestor higher than in the previous branch.
                 query = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Prove.NomeFile, " +
                        "        TBL_Posizioni.IDTipoCancello " +
                        "   FROM TBL_Cliente, " +
                        "        TBL_Installatore, " +
                        "        TBL_Cancello, " +
                        "        TBL_Posizioni, " +
                        "        TBL_Prove " +
                        "  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ? " +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Parent.Text);
                parametri.Add(this.formP.treePrincipale.SelectedNode.Text);
                // The node's text is used as the title, as in the other single-test cases.
                this.Text = this.formP.treePrincipale.SelectedNode.Text;
            }

            thisCommand = new OleDbCommand(query, thisConnection);
            // OleDb binds "?" placeholders by position, so the order of parametri must match the
            // order of "?" in the query. The name "?" passed here plays no part.
            foreach (object valore in parametri)
            {
                thisCommand.Parameters.AddWithValue("?", valore);
            }
            thisReader = thisCommand.ExecuteReader();

            // Nomi dei files dati per i grafici


            s = 0;
            // s counts the rows read. When several rows come back, ID_TIPOCANCELLO keeps the value
            // from the last one.
            while (thisReader.Read())
            {
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    string app1 = formP.lstFile.SelectedItems[0].Text;
                    this.Text = formP.lstFile.SelectedItems[0].Text;
                   
                    // Builds the .dat name from fixed character positions of the list text: chars
                    // 0–3, "_20", then chars 11–12, 8–9 and 5–6, "_", then chars 14–15 and 17–18.
                    // The numeric format specifiers have no effect on string arguments. Text
                    // shorter than 19 characters makes Substring throw.
                    nomeFile[s] = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", app1.Substring(0, 4), app1.Substring(11, 2), app1.Substring(8, 2), app1.Substring(5, 2), app1.Substring(14, 2), app1.Substring(17, 2));

                    ID_TIPOCANCELLO = thisReader.GetInt32(6);
                }

                else
                {
                    // With several tests, each row is stored at the index of its selection, so
                    // nomeFile, colori and the legend all follow selection order.
                    nomeFile[formP.RigaDellaProva(thisReader, 8, s)] = (thisReader.GetValue(6)).ToString();

                    // Column 7 holds IDTipoCancello in the tree-based queries, because NomeFile
                    // sits at 6.
                    ID_TIPOCANCELLO = thisReader.GetInt32(7);
                   

                }

                s++;

            }


            // The reader is closed and the same command is run again so that the first row, with
            // its limit columns 0–5, is current for all the drawing below.
            thisReader.Close();



            // disegno il grafico

            // Disegno gli assi


            thisReader = thisCommand.ExecuteReader();
            // Every GetInt32 and GetFloat call from here on reads this first row: FdMax1, FdMax2,
            // FsMax, FEnd, Td, Tt.
            thisReader.Read();


            // Asse delle ordinate
            g.DrawLine(Pens.Black, 65, 20, 65, Ys + 15);
            // Each axis is drawn twice, one pixel apart, to get a 2 px line. The Y axis runs from
            // y = 20 down to 15 px below the baseline.
            g.DrawLine(Pens.Black, 65 - 1, 20, 65 - 1, Ys + 15 + 1);

            // Asse delle ascisse
            g.DrawLine(Pens.Black, 50, Ys, pcbGrafico.Width - 20, Ys);
            g.DrawLine(Pens.Black, 50, Ys + 1, pcbGrafico.Width - 20, Ys + 1);

            // Freccia sull'asse X
            g.DrawLine(Pens.Black, pcbGrafico.Width - 20, Ys, pcbGrafico.Width - 25, Ys - 4);     // freccia superiore
            // The arrowhead strokes are also doubled one pixel apart to match the axis thickness.
            g.DrawLine(Pens.Black, pcbGrafico.Width - 21, Ys, pcbGrafico.Width - 26, Ys - 4);     // freccia superiore
            g.DrawLine(Pens.Black, pcbGrafico.Width - 20, Ys + 1, pcbGrafico.Width - 25, Ys + 5);     // freccia inferiore
            g.DrawLine(Pens.Black, pcbGrafico.Width - 21, Ys + 1, pcbGrafico.Width - 26, Ys + 5);     // freccia inferiore

            // Freccia sull'asse Y
            g.DrawLine(Pens.Black, 65, 20, 65 + 5, 25);        // freccia destra
            // The Y arrowhead is made of two 5 px diagonals on each side of the doubled axis.
            g.DrawLine(Pens.Black, 65, 21, 65 + 5, 26);        // freccia destra
            g.DrawLine(Pens.Black, 65 - 1, 20, 65 - 1 - 5, 25);    // freccia sinistra
            g.DrawLine(Pens.Black, 65 - 1, 21, 65 - 1 - 5, 26);    // freccia sinistra


            // Only the first data file is checked. If it is missing, a notice is drawn and the
            // reader and connection are released before returning, so no limits or curves are
            // drawn.
            if (!System.IO.File.Exists(percorsoProve + dove + "\\" + nomeFile[0]))
            {
                g.DrawString("Dati prova non presenti.",
                             formP.Font, Brushes.Red, new Point(200, 180));
                thisReader.Close();
                thisConnection.Close();
                thisConnection.Dispose();
                return;
            }

            // max holds the largest value that valMaxFile returns across the selected files. FsMax
            // is passed with each file.
            max = 0;

            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (s = 0; s < (formP.lstPrincipale.SelectedItems.Count); s++)
                {
                    this.graficoCorrente = s;
                    // graficoCorrente is set first so valMaxFile sees the index of the file being
                    // scanned. A larger result is fetched a second time to store it.
                    if (max < valMaxFile(nomeFile[s], thisReader.GetInt32(2)))
                        max = valMaxFile(nomeFile[s], thisReader.GetInt32(2));
                }
            }

            else
            {
                max = valMaxFile(nomeFile[0], thisReader.GetInt32(2));
            }


            // Reset so that the label and limit drawing below use index 0.
            this.graficoCorrente = 0;

            // h, the top of the force scale, is the larger of the converted data peak and FdMax1.
            // Example: a peak converting to 350 with FdMax1 = 400 gives h = 400, so the highest
            // limit reaches the top.
            if (convertToNewton(max) > thisReader.GetInt32(0))
            {
                h = convertToNewton(max);
            }
            else
            {
                h = thisReader.GetInt32(0);
            }


            // Scrivo "F" e "t"
            g.DrawString("F (N)", fontCoordinate, Brush_01, 20, 10);
            // The time caption is placed 30 px from the right edge, just below the axis arrow.
            g.DrawString("t (s)", fontCoordinate, Brush_01, pcbGrafico.Width - 30, Ys + 11);


            // Disegno i valori corrispondenti ai limiti
            g.DrawString(thisReader.GetInt32(0).ToString() + " N", fontValoriLimite, Brush_01, 15, (float)convertToPixelY(thisReader.GetInt32(0), (double)h, Ysn) - formP.Font.Size / 2 - 1);
            // Each limit value is drawn at its own height, with its caption 14 px above it. The
            // FEnd caption is the exception: it sits 10 px below its value and starts at x = 5.
            g.DrawString(" Fd max ", fontAssi, Brush_01, 10, (float)convertToPixelY(thisReader.GetInt32(0), (double)h, Ysn) - formP.Font.Size / 2 - 15);
            g.DrawString(thisReader.GetInt32(1).ToString() + " N", fontValoriLimite, Brush_01, 15, (float)convertToPixelY(thisReader.GetInt32(1), (double)h, Ysn) - formP.Font.Size / 2 - 1);
            g.DrawString(" Fd max ", fontAssi, Brush_01, 10, (float)convertToPixelY(thisReader.GetInt32(1), (double)h, Ysn) - formP.Font.Size / 2 - 15);
            g.DrawString(thisReader.GetInt32(2).ToString() + " N", fontValoriLimite, Brush_01, 15, (float)convertToPixelY(thisReader.GetInt32(2), (double)h, Ysn) - formP.Font.Size / 2 - 1);
            g.DrawString(" Fs max ", fontAssi, Brush_01, 10, (float)convertToPixelY(thisReader.GetInt32(2), (double)h, Ysn) - formP.Font.Size / 2 - 15);
            g.DrawString(thisReader.GetInt32(3).ToString() + " N", fontValoriLimite, Brush_01, 15, (float)convertToPixelY(thisReader.GetInt32(3), (double)h, Ysn) - formP.Font.Size / 2 - 1);
            g.DrawString(" Fe max ", fontAssi, Brush_01, 5, (float)convertToPixelY(thisReader.GetInt32(3), (double)h, Ysn) - formP.Font.Size / 2 + 10);



            // Disegno le coordinate dei limiti temporali sull'asse X, se il grafico non è in ZOOM
            if ((!GRIGLIA) && (!ZOOM))
            {
                // With neither grid nor zoom, the Td value is placed at superoLim of the current
                // curve plus Td/3, and the Tt value at its own time, both on a 6-unit span.
                g.DrawString(thisReader.GetFloat(4).ToString(), fontAssi, Brush_01, (float)convertToPixelX(superoLim[this.graficoCorrente] + thisReader.GetFloat(4) / 3, 6.0, Xs) - 4, Ys + 15);
                g.DrawString(" Td max ", fontAssi, Brush_01, (float)convertToPixelX(superoLim[this.graficoCorrente] + thisReader.GetFloat(4) / 3, 6.0, Xs) - 15, Ys + 15 + 14);
                g.DrawString(thisReader.GetFloat(5).ToString(), fontAssi, Brush_01, (float)convertToPixelX(thisReader.GetFloat(5), 6.0, Xs) - 4, Ys + 15);
            }
            else if(ZOOM)
            {
                // Zoomed ticks: i = 10, 20, 30 give labels 0.5, 1.0 and 1.5 on the 2-unit span,
                // each shifted 5 px left to centre it.
                for (int i = 0; i < 31; i++)
                    if ((i != 0) && (i % 10 == 0))
                        g.DrawString(Convert.ToString(i * 0.05), fontAssi, Brush_01, (float)convertToPixelX((0.05 * i), 2, Xs) - 5, Ys + 11);
            }
            else
            {
                // Normal ticks: i = 10 to 60 in steps of 10 give labels 1.0 to 6.0 on the 6-unit
                // span.
                for (int i = 0; i < 61; i++)
                    if ((i != 0) && (i % 10 == 0))
                        g.DrawString(Convert.ToString(i * 0.1), fontAssi, Brush_01, (float)convertToPixelX((0.1 * i), 6, Xs) - 5, Ys + 11);
            }

            // Disegno i limiti

            disegnaLimiti(h, 300, g, thisReader.GetInt32(0), thisReader.GetInt32(1),
                                                  thisReader.GetInt32(2), thisReader.GetInt32(3),
                                                  thisReader.GetFloat(4), thisReader.GetFloat(5));


            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                // With several tests the verdict goes under lblEsitoM and lblEsito is cleared. The
                // single-test branch does the reverse.
                this.lblEsitoM.Text = frasi[188];
                // Disegno i grafici in contemporanea
                this.lblEsito.Text = "";
                for (s = 0; s < (formP.lstPrincipale.SelectedItems.Count); s++)
                {
                    this.graficoCorrente = s;
                    // Curve s is drawn in colori[s], the same pen as legend swatch s, after
                    // graficoCorrente is set to s.
                    disegnaGrafico(nomeFile[s], h, 300, colori[s], g);
                }
                this.graficoCorrente = 0;

                // After the loop s equals the number of selected tests, so it tells
                // proveValideReport how many entries of nomeFile to check.
                if (proveValideReport(nomeFile, s, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2), thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5)))
                {
                    g.DrawString("PASS",
                     fontCoordinate, Brush_01, lblEsitoM.Left, (lblEsitoM.Top + lblEsitoM.Height));
                    // immagineSemaforo is assigned in every branch that reaches DrawImage. The image
                    // file name comes from formP.
                    immagineSemaforo = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Img", formP.semaforo_OK));
                }
                else
                {
                    g.DrawString("FAIL",
                     fontCoordinate, Brush_02, lblEsitoM.Left, (lblEsitoM.Top + lblEsitoM.Height));
                    immagineSemaforo = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Img", formP.semaforo_noOK));
                }

                // With several tests, the averaging writers are called. The single-test branch
                // calls the per-file writers instead.
                scriviForzaDinamicaMaxMedia(nomeFile, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviForzaStaticaMedMedia(nomeFile, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviForzaFinaleMedia(nomeFile, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviTempoDinamicoMedia(nomeFile, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));

            }
            else
            {
                // frasi is indexed by fixed positions. 188 labels the verdict here, and 248, 259,
                // 260 and 282 form the closing message.
                this.lblEsito.Text = frasi[188];
                this.lblEsitoM.Text = "";
                // The single curve is always blue, while its legend swatch used colori[0].
                disegnaGrafico(nomeFile[0], h, 300, Pens.Blue, g);

                // The count 1 limits the check to nomeFile[0].
                if (proveValideReport(nomeFile, 1, thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2), thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5)))
                {
                    g.DrawString("PASS",
                     fontCoordinate, Brush_01, lblEsito.Left, (lblEsito.Top + lblEsito.Height));
                    immagineSemaforo = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Img", formP.semaforo_OK));
                }
                else
                {
                    g.DrawString("FAIL",
                     fontCoordinate, Brush_02, lblEsito.Left, (lblEsito.Top + lblEsito.Height));
                  
                    immagineSemaforo = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Img", formP.semaforo_noOK));
                }

                scriviForzaStaticaMed(nomeFile[0], thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviForzaDinamicaMax(nomeFile[0], thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviForzaFinale(nomeFile[0], thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
                scriviTempoDinamico(nomeFile[0], thisReader.GetInt32(0), thisReader.GetInt32(1), thisReader.GetInt32(2),
                                            thisReader.GetInt32(3), thisReader.GetFloat(4), thisReader.GetFloat(5));
            }



            // The image is placed below lblEsito in both branches, even when the verdict text went
            // under lblEsitoM.
            g.DrawImage(immagineSemaforo, lblEsito.Left - 20, lblEsito.Top + 50);


            // Chiudo il DB

            thisReader.Close();
            // The connection is closed here, and also before the early return above.
            thisConnection.Close();
            // The connection is released here on the normal path, and also before each early
            // return above.
            thisConnection.Dispose();


            // The message depends on ID_TIPOCANCELLO as classified by tipoEN1125. With several
            // rows, that is the last row's gate type.
            if (tipoEN1125(ID_TIPOCANCELLO))
            {
                textMessaggio.Text = frasi[260] + "\n" + frasi[282];
            }
            else
            {
                textMessaggio.Text = frasi[248] + "\n" + frasi[259];
            }


        }
        /// <summary>
        /// Has an effect only when dove is "Temp". In that case the form closes and formPocket
        /// becomes its owner and receives focus and activation.
        /// </summary>
        private void frmGrafico_Deactivate(object sender, System.EventArgs e)
        {
            if (this.dove == "Temp")
            {
                // The statements after Close run once Close returns.
                this.Close();

                this.Owner = this.formPocket;
                this.formPocket.Focus();
                this.formPocket.Activate();
                // CHIUDO IL FORM
            }
        }

        /// <summary>
        /// Opens the print dialog and names the print document after the chart currently shown,
        /// taking the name from the window title set during painting.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            string app = this.Text;
            string appT = app;

            // More than 18 characters makes Substring(17, 2) valid. The title then gets the same
            // .dat conversion as in the paint handler.
            if (app.Length > 18)
            {
                appT = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", app.Substring(0, 4), app.Substring(11, 2), app.Substring(8, 2), app.Substring(5, 2), app.Substring(14, 2), app.Substring(17, 2));
            }
            else if (appT == "Grafico")
                appT = frasi[125] + this.formP.treePrincipale.SelectedNode.Text;


            printGrafico.DocumentName = appT;
            printDialog1.Document = printGrafico;
            // Printing starts only when the dialog is confirmed. The dialog works on printGrafico,
            // which was assigned just before.
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printGrafico.Print();
            }

        }



    }
}
