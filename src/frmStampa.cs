/*
 * Draws a two-page gate test report for a PrintDocument, one page for each PrintPage call. The
 * field fine picks the page. While it is false, the first page is drawn from the instrument
 * configuration in a Jet database, the form's text boxes and the gate details, then fine is set
 * and another page is requested. Once fine is true, the second page draws a results grid and ends
 * the job. Gate and test data come either from the test list (lista equal to 1) or from the
 * installer, client and gate selected in the owner frmPrincipale's tree and list. Per-file force
 * and time values come from frmGrafico instances, and on the associated path they are averaged
 * over up to five tests per position.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using dbAutoTrack.PDFWriter;
using System.Data.OleDb;

namespace Pinch_1_windows
{
    public partial class frmStampa : Form
    {



        /// <summary>
        /// The PrintDocument calls this once per page. HasMorePages, set true at the end of the
        /// first branch, is what brings the second call.
        /// </summary>
        private void printDocument1_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // One connection serves the page and is closed at the end of each branch. Rd is reused
            // for every query. A connection allows only one open data reader at a time, so each
            // reader is closed before the next ExecuteReader.
            OleDbConnection Con = new OleDbConnection();
            OleDbDataReader Rd;
            string Q;
            System.Drawing.Graphics g = e.Graphics;

            // PrintFont is bold for the page title, PrintFont1 is for data values, PrintFont2 is
            // italic for field labels, and PrintFont3 is small for footers, descriptions and
            // notes. The gray brush is for headers and footers, and the red brush marks averages
            // whose check flag is false.
            Font PrintFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
            Font PrintFont1 = new Font("Arial", 10);
            Font PrintFont3 = new Font("Arial", 8);
            Font PrintFont2 = new Font("Arial", 10, System.Drawing.FontStyle.Italic);
            SolidBrush MyBrush = new SolidBrush(Color.Black);
            SolidBrush MyBrushG = new SolidBrush(Color.Gray);
            SolidBrush MyBrushR = new SolidBrush(Color.Red);
            System.Drawing.StringFormat formatter = new StringFormat();
            // Far alignment makes text drawn at a point end at that point. Labels drawn with this
            // formatter at x 225 or 195 therefore finish just left of the value columns that start
            // at 235 or 197.
            formatter.Alignment = System.Drawing.StringAlignment.Far;
            // Box for the notes on the second page, 250 wide and 84 high, so DrawString wraps long
            // notes inside it.
            RectangleF my_area = new RectangleF(195, 160, 250, 84);
            // One rectangle per grid row of the second page, filled in before the grid is drawn.
            // The description of each position is wrapped inside the rectangle of its row.
            RectangleF[] rects = new RectangleF[MAX_RIGHE];
            // These 500-wide boxes from x 235 let the multi-line fields of the first page wrap.
            // Their tops follow the 25-point label rows at 115 + 25 × riga: 140 is riga 1, 315
            // riga 8, 390 riga 11, 465 riga 14, 765 riga 26 and 865 riga 30.
            RectangleF my_areaint = new RectangleF(235, 140, 500, 50);
            RectangleF my_areaed = new RectangleF(235, 315, 500, 50);
            RectangleF my_areains = new RectangleF(235, 390, 500, 50);
            RectangleF my_areapoc = new RectangleF(235, 465, 500, 50);
            RectangleF my_areapin = new RectangleF(235, 765, 500, 50);
            RectangleF my_areafil = new RectangleF(235, 865, 500, 62);
            // Holds test file names. The list path uses only slot 0; the associated path holds up
            // to five names of the current position, which are passed together to
            // proveValideReport.
            string[] ValoriMedi = new string[MXY];
            Image img;
            int riga = 0;

            // timer1 is restarted with a one-second interval at the start of every page,
            // immediately before attendi is raised.
            timer1.Interval = 1000;
            timer1.Start();
            attendi = true;

            // The page stalls here, pumping window messages with DoEvents, until attendi turns
            // false. This method never clears it, so drawing resumes only when other code of the
            // form does.
            while (attendi)
            { Application.DoEvents(); }


            int larghezza;
            // Width of the header label in PrintFont1. Drawn right-aligned at 75 + larghezza, its
            // left edge lands at x 75, and the lab name starts 2 points past its right end.
            SizeF Misura = e.Graphics.MeasureString(frasi[193], PrintFont1);
            larghezza = (int)Misura.Width;

            // fine is set true at the end of this branch, and the second page does not reset it.
            // It must be false again before another print job, or that job prints only the second
            // page.
            if (!fine)
            {
                // Header repeated on both pages: the label and lab name on the left, then the
                // label and txtRapporto around x 535. A right-aligned marker at 785 differs per
                // page: frasi[237] here, frasi[238] on the second page.
                e.Graphics.DrawString(frasi[193], PrintFont1, MyBrushG, 75 + larghezza, 55, formatter);
                e.Graphics.DrawString(txtLaboratorio.Text, PrintFont1, MyBrushG, 77 + larghezza, 55);
                e.Graphics.DrawString(frasi[195], PrintFont1, MyBrushG, 535, 55, formatter);
                e.Graphics.DrawString(txtRapporto.Text, PrintFont1, MyBrushG, 537, 55);
                e.Graphics.DrawString(frasi[237], PrintFont1, MyBrushG, 785, 55, formatter);
                // Title, then two gray footer lines in small print at y 1075 and 1090. A third
                // footer line at 1105 is added only when the standard contains 1125.
                e.Graphics.DrawString(frasi[199], PrintFont, MyBrush, 75, 80);
                e.Graphics.DrawString(frasi[239], PrintFont3, MyBrushG, 55, 1075);
                e.Graphics.DrawString(frasi[240], PrintFont3, MyBrushG, 55, 1090);

                //************************* dati prova *****************************
                g.DrawLine(System.Drawing.Pens.LightGray, 55, 75, 775, 75);

                // Label column of the first page. frasi[193] heads it at y 115, and the loop adds
                // frasi[201] to frasi[236] right-aligned at x 225.
                e.Graphics.DrawString(frasi[193], PrintFont2, MyBrush, 225, 115, formatter);
                g.DrawLine(System.Drawing.Pens.LightGray, 235, 130, 725, 130);
                // riga runs from 1 to 36. Label riga sits at y 115 + 25 × riga and its rule 15
                // points lower at 130 + 25 × riga, so for riga 36 the label is at 1015 and the
                // rule at 1030.
                for (riga = 1; riga < 37; riga++)
                {
                    e.Graphics.DrawString(frasi[200 + riga], PrintFont2, MyBrush, 225, 115 + (riga * 25), formatter);
                    // The rules under rows 2, 9, 12, 15, 27 and 31 move up 8 points, and the rule
                    // under row 32 moves up 16. For riga 2 the line is at 172 instead of 180;
                    // every other row keeps the plain spacing.
                    switch (riga)
                    {
                        case 2:
                        case 9:
                        case 12:
                        case 15:
                        case 27:
                        case 31:
                            g.DrawLine(System.Drawing.Pens.LightGray, 235, 130 + (riga * 25 - 8), 725, 130 + (riga * 25) - 8);
                            break;
                        case 32:
                            g.DrawLine(System.Drawing.Pens.LightGray, 235, 130 + (riga * 25 - 16), 725, 130 + (riga * 25) - 16);
                            break;
                        default:
                            g.DrawLine(System.Drawing.Pens.LightGray, 235, 130 + (riga * 25), 725, 130 + (riga * 25));
                            break;
                    }
                }
                // percorsoArchivio is the database file path handed to the Jet 4.0 OLE DB
                // provider. The same string is built again for the second page.
                Con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;

                // A failed Open shows a message, and the page ends there.
                try
                {
                    Con.Open();
                }
                catch (Exception eccezione)
                {
                    System.Windows.Forms.MessageBox.Show(eccezione.Message.ToString());
                    return;
                }
                // Columns are read by position, so the order NumeroDiSerie, Data, Modello,
                // Costruttore must match the indices 0, 1, 2 and 3 used below.
                Q = " SELECT NumeroDiSerie," +
                    "        Data," +
                    "        Modello," +
                    "        Costruttore" +
                    "   FROM TBL_Configurazione" +
                    "  WHERE ID = 1";
                OleDbCommand Invio4 = new OleDbCommand(Q, Con);
                Rd = Invio4.ExecuteReader();
                    string Seriale;
                    string DataUltimaCalibrazione;
                    int giorni;
                    int mese;
                    int anno;
                    int annoraffronto;
                    int giorniraffronto;

                    // The result of Read is not checked, so the configuration row with ID 1 is
                    // expected to exist. A DBNull value becomes an empty string through ToString
                    // and is printed blank.
                    Rd.Read();
                    Seriale = Rd.GetValue(0).ToString();
                    DataUltimaCalibrazione = Rd.GetValue(1).ToString();
                    
                    // A date text longer than 10 characters, such as one with a time part, is
                    // replaced by a warning that is printed in its place. The warning is not 10
                    // characters long, so the parse below is skipped.
                    if (DataUltimaCalibrazione.Length > 10)
                    {
                        DataUltimaCalibrazione = " *** Data ultima calibrazione non valida! ***";
                    }

                    // Only a 10-character text is parsed: a two-digit day at 0, a two-digit month
                    // at 3 and a four-digit year at 6, as in 15/03/2022. Shorter texts, empty
                    // included, are printed unchanged.
                    if (DataUltimaCalibrazione.Length == 10)
                    {
                        giorni = Convert.ToInt16(DataUltimaCalibrazione.Substring(0, 2));
                        // mese becomes the zero-based month, so March gives 2.
                        mese = Convert.ToInt16(DataUltimaCalibrazione.Substring(3, 2)) - 1;
                        // Clamping to 11 keeps the loop below within the twelve month entries even
                        // for a month text above 12.
                        if (mese > 11) mese = 11;
                        // Adds the lengths of all earlier months to the day, turning day and month
                        // into a day of year. For 15/03 giorni is 15 plus GiorniMese[0] plus
                        // GiorniMese[1].
                        for (int i = 0; i < mese; i++) giorni += GiorniMese[i];
                        anno = Convert.ToInt16(DataUltimaCalibrazione.Substring(6, 4));
                        annoraffronto = DateTime.Today.Year;
                        giorniraffronto = DateTime.Today.DayOfYear;
                        // The test is 365 × (1 − year difference) + giorni − today's day of year <
                        // 0, which holds once today is more than 365 days past the stored day. It
                        // fires only when AVVISO_DUC is set. For 2022 with giorni 74 and today day
                        // 100 of 2023 it gives 0 + 74 − 100 = −26, so the expiry warning replaces
                        // the date.
                        if ((365 - (365 * (annoraffronto - anno)) + (giorni - giorniraffronto) < 0) && AVVISO_DUC)
                        {
                            DataUltimaCalibrazione = "  *** Scaduto periodo di validità ultima calibrazione ***";
                        }

                    }

                    // Model, maker, serial and the date or its warning fill the value column in
                    // 25-point steps from y 190, which are label rows riga 3 to 6.
                    e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, 235, 190);
                    e.Graphics.DrawString(Rd.GetValue(3).ToString(), PrintFont1, MyBrush, 235, 215);
                    e.Graphics.DrawString(Seriale, PrintFont1, MyBrush, 235, 240);
                    e.Graphics.DrawString(DataUltimaCalibrazione, PrintFont1, MyBrush, 235, 265);


                    // The reader is closed before any other command runs on the same connection.
                    Rd.Close();

                    // Values typed on this form: the lab at the top row, txtPorta at y 440 (riga
                    // 13), and txtRapporto, txtData, txtEseguito and txtApprovato at 940 to 1015
                    // (riga 33 to 36).
                    e.Graphics.DrawString(txtLaboratorio.Text, PrintFont1, MyBrush, 235, 115);
                    e.Graphics.DrawString(txtPorta.Text, PrintFont1, MyBrush, 235, 440);
                    e.Graphics.DrawString(txtRapporto.Text, PrintFont1, MyBrush, 235, 940);
                    e.Graphics.DrawString(txtData.Text, PrintFont1, MyBrush, 235, 965);
                    e.Graphics.DrawString(txtEseguito.Text, PrintFont1, MyBrush, 235, 990);
                    e.Graphics.DrawString(txtApprovato.Text, PrintFont1, MyBrush, 235, 1015);

                    //***************** tipo di cancello *********************** 
                    if (lista == 1)
                    {
                        // List path: only the gate type is known, so just its type name and
                        // standard are printed, at y 540 and 565. The ? is positional; OLE DB
                        // binds parameters by order, not by the name given to AddWithValue.
                        Q = " SELECT Immagine," +
                            "    TipoCancello," +
                            "    Norma" +
                            "    FROM TBL_TipoCancello" +
                            "   WHERE ID = ?";


                        OleDbCommand Invio1 = new OleDbCommand(Q, Con);
                        // Owner must be the frmPrincipale that opened this form. The combo's
                        // SelectedValue is converted to Int32 for the ID parameter.
                        Invio1.Parameters.AddWithValue("?", Convert.ToInt32(((frmPrincipale)Owner).cmbTipoChiusura.SelectedValue));
                        Rd = Invio1.ExecuteReader();
                        if (Rd.Read())
                        {
                            e.Graphics.DrawString(Rd.GetValue(1).ToString(), PrintFont1, MyBrush, 235, 540);
                            e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, 235, 565);
                            // A standard containing 1125 sets EN1125 and adds the footnote
                            // frasi[282] at y 1105. Any other standard clears the flag.
                            if (Rd.GetValue(2).ToString().Contains("1125"))
                            {
                                EN1125 = true;
                                e.Graphics.DrawString(frasi[282], PrintFont3, MyBrushG, 55, 1105);
                            }
                            else
                            {
                                EN1125 = false;
                            }
                        }

                        // Closing here frees the connection for the queries of the second page.
                        Rd.Close();
                    }
                    else
                    {
                        //**************** dati cancello  da associate ***************
                        if (((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                        {
                            // A selected node without a grandparent is taken as a client under an
                            // installer, so the gate reference comes from the item selected in
                            // lstPrincipale, which must have a selection. Otherwise the node is
                            // the gate, its parent the client and its grandparent the installer.
                            // Doubling single quotes keeps names with apostrophes inside the SQL
                            // string literals.
                            Q = " SELECT TBL_TipoCancello.Report," +
                                "         TBL_Installatore.RagioneSociale," +
                                "         TBL_Installatore.Indirizzo," +
                                "         TBL_Cliente.RagioneSociale," +
                                "         TBL_Cliente.Indirizzo," +
                                "         TBL_Cancello.Fabbricante," +
                                "         TBL_Cancello.Indirizzo," +
                                "         TBL_Cancello.Riferimento," +
                                "         TBL_Cancello.Ubicazione," +
                                "         TBL_Cancello.DataInstallazione," +
                                "         TBL_TipoCancello.TipoCancello," +
                                "         TBL_TipoCancello.Norma," +
                                "         TBL_Cancello.MarcaModello," +
                                "         TBL_Cancello.Dimensioni," +
                                "         TBL_Cancello.Peso," +
                                "         TBL_Cancello.Bordo," +
                                "         TBL_Cancello.Sicurezza," +
                                "         TBL_Cancello.Motore," +
                                "         TBL_Cancello.Quadro," +
                                "         TBL_Cancello.Nota," +
                                "         TBL_Cancello.Power," +
                                "         TBL_Cancello.Temp," +
                                "         TBL_Cancello.NoteTester," +
                                "         TBL_Cancello.Rapporto," +
                                "         TBL_Cancello.DataRapporto," +
                                "         TBL_Cancello.Eseguito," +
                                "         TBL_Cancello.Approvato " +
                                "    FROM TBL_Posizioni," +
                                "         TBL_TipoCancello," +
                                "         TBL_Cancello," +
                                "         TBL_Cliente," +
                                "         TBL_Installatore" +
                                "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "' " +
                                "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                                "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                                "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                                "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                                "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                                "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                        }
                        else
                        {
                            // Same columns and joins as the other query; only the three names are
                            // read one level higher in the tree.
                            Q = " SELECT TBL_TipoCancello.Report," +
                                "         TBL_Installatore.RagioneSociale," +
                                "         TBL_Installatore.Indirizzo," +
                                "         TBL_Cliente.RagioneSociale," +
                                "         TBL_Cliente.Indirizzo," +
                                "         TBL_Cancello.Fabbricante," +
                                "         TBL_Cancello.Indirizzo," +
                                "         TBL_Cancello.Riferimento," +
                                "         TBL_Cancello.Ubicazione," +
                                "         TBL_Cancello.DataInstallazione," +
                                "         TBL_TipoCancello.TipoCancello," +
                                "         TBL_TipoCancello.Norma," +
                                "         TBL_Cancello.MarcaModello," +
                                "         TBL_Cancello.Dimensioni," +
                                "         TBL_Cancello.Peso," +
                                "         TBL_Cancello.Bordo," +
                                "         TBL_Cancello.Sicurezza," +
                                "         TBL_Cancello.Motore," +
                                "         TBL_Cancello.Quadro," +
                                "         TBL_Cancello.Nota," +
                                "         TBL_Cancello.Power," +
                                "         TBL_Cancello.Temp," +
                                "         TBL_Cancello.NoteTester," +
                                "         TBL_Cancello.Rapporto," +
                                "         TBL_Cancello.DataRapporto," +
                                "         TBL_Cancello.Eseguito," +
                                "         TBL_Cancello.Approvato " +
                                "    FROM TBL_Posizioni," +
                                "         TBL_TipoCancello," +
                                "         TBL_Cancello," +
                                "         TBL_Cliente," +
                                "         TBL_Installatore " +
                                "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                                "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                                "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "' " +
                                "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                                "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                                "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                                "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                        }

                        // Joining TBL_Posizioni on the type ID yields one row per position of the
                        // gate type, all carrying the same gate columns. Only the first row is
                        // read. A type with no positions returns no row, and the gate fields stay
                        // blank.
                        OleDbCommand Invio3 = new OleDbCommand(Q, Con);
                        Rd = Invio3.ExecuteReader();
                        if (Rd.Read())
                        {
                            // Columns are placed by index. The multi-line fields (columns 2, 4, 6,
                            // 8, 19 and 22) go into the wrap boxes; the others go at fixed points
                            // on the 25-point label rows, for example column 3 at y 290, which is
                            // riga 7.
                            e.Graphics.DrawString(Rd.GetValue(1).ToString(), PrintFont1, MyBrush, 235, 115);
                            e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, my_areaint);
                            e.Graphics.DrawString(Rd.GetValue(3).ToString(), PrintFont1, MyBrush, 235, 290);
                            e.Graphics.DrawString(Rd.GetValue(4).ToString(), PrintFont1, MyBrush, my_areaed);
                            e.Graphics.DrawString(Rd.GetValue(5).ToString(), PrintFont1, MyBrush, 235, 365);
                            e.Graphics.DrawString(Rd.GetValue(6).ToString(), PrintFont1, MyBrush, my_areains);
                            e.Graphics.DrawString(Rd.GetValue(8).ToString(), PrintFont1, MyBrush, my_areapoc);
                            e.Graphics.DrawString(Rd.GetValue(9).ToString(), PrintFont1, MyBrush, 235, 515);

                            e.Graphics.DrawString(Rd.GetValue(10).ToString(), PrintFont1, MyBrush, 235, 540);
                            e.Graphics.DrawString(Rd.GetValue(11).ToString(), PrintFont1, MyBrush, 235, 565);
                            e.Graphics.DrawString(Rd.GetValue(12).ToString(), PrintFont1, MyBrush, 235, 590);
                            e.Graphics.DrawString(Rd.GetValue(13).ToString(), PrintFont1, MyBrush, 235, 615);
                            e.Graphics.DrawString(Rd.GetValue(14).ToString(), PrintFont1, MyBrush, 235, 640);
                            e.Graphics.DrawString(Rd.GetValue(15).ToString(), PrintFont1, MyBrush, 235, 665);
                            e.Graphics.DrawString(Rd.GetValue(16).ToString(), PrintFont1, MyBrush, 235, 690);
                            e.Graphics.DrawString(Rd.GetValue(17).ToString(), PrintFont1, MyBrush, 235, 715);
                            e.Graphics.DrawString(Rd.GetValue(18).ToString(), PrintFont1, MyBrush, 235, 740);
                            e.Graphics.DrawString(Rd.GetValue(19).ToString(), PrintFont1, MyBrush, my_areapin);

                            e.Graphics.DrawString(Rd.GetValue(20).ToString(), PrintFont1, MyBrush, 235, 815);
                            e.Graphics.DrawString(Rd.GetValue(21).ToString(), PrintFont1, MyBrush, 235, 840);
                            e.Graphics.DrawString(Rd.GetValue(22).ToString(), PrintFont1, MyBrush, my_areafil);

                            // Same EN1125 rule as the list path, applied to the Norma column at
                            // index 11.
                            if (Rd.GetValue(11).ToString().Contains("1125"))
                            {
                                EN1125 = true;
                                e.Graphics.DrawString(frasi[282], PrintFont3, MyBrushG, 55, 1105);
                            }
                            else { EN1125 = false; }

                        }

                        Rd.Close();
                    }

                // This ends the database work of the first page; the second call reopens the
                // connection.
                Con.Close();

                // Setting fine and requesting another page makes the PrintDocument raise PrintPage
                // again, and that call takes the else branch.
                fine = true;
                e.HasMorePages = true;
            }
            else
            {
                // Same header as the first page; only the right-hand marker changes.
                e.Graphics.DrawString(frasi[193], PrintFont1, MyBrushG, 75 + larghezza, 55, formatter);
                e.Graphics.DrawString(txtLaboratorio.Text, PrintFont1, MyBrushG, 77 + larghezza, 55);
                e.Graphics.DrawString(frasi[195], PrintFont1, MyBrushG, 535, 55, formatter);
                e.Graphics.DrawString(txtRapporto.Text, PrintFont1, MyBrushG, 537, 55);
                e.Graphics.DrawString(frasi[238], PrintFont1, MyBrushG, 785, 55, formatter);

                //************************* Singolo cancello *****************************
                g.DrawLine(System.Drawing.Pens.LightGray, 55, 75, 775, 75);
                // Summary block: four italic labels right-aligned at x 195 on rows 85 to 160, with
                // rules from x 197 to 447 between them. The gate type and standard are drawn later
                // at x 197 on the first two rows.
                e.Graphics.DrawString(frasi[217], PrintFont2, MyBrush, 195, 85, formatter);
                g.DrawLine(System.Drawing.Pens.LightGray, 197, MXY, 447, MXY);
                e.Graphics.DrawString(frasi[218], PrintFont2, MyBrush, 195, 110, formatter);
                g.DrawLine(System.Drawing.Pens.LightGray, 197, 125, 447, 125);
                e.Graphics.DrawString(frasi[194], PrintFont2, MyBrush, 195, 135, formatter);
                g.DrawLine(System.Drawing.Pens.LightGray, 197, 150, 447, 150);
                e.Graphics.DrawString(frasi[241], PrintFont2, MyBrush, 195, 160, formatter);
                g.DrawLine(System.Drawing.Pens.LightGray, 197, 175, 447, 175);
                // frasi[242] fills the value cell of the third row. The txtAnnotazioni notes wrap
                // inside my_area, which starts at y 160, the fourth row.
                e.Graphics.DrawString(frasi[242], PrintFont1, MyBrush, 197, 135);
                e.Graphics.DrawString(txtAnnotazioni.Text, PrintFont3, MyBrush, my_area);

                //************************* Singola prova *****************************
                int ofset = 40;
                // posy, 35 here, is the base of the results grid. Every grid coordinate is an
                // offset from it, so changing ofset moves the whole grid, section title included,
                // up or down.
                int posy = 75 - ofset;
                e.Graphics.DrawString(frasi[243], PrintFont2, MyBrush, 75, posy + 190);
                //************************* griglia ***********************************

                for (int i = 0; i < MAX_RIGHE; i++)
                {
                    // Row i's description box spans the column between the vertical rules at x 135
                    // and 495 and is 38 high, starting at posy + 260 + 38 × i; row 0 starts at y
                    // 295.
                    rects[i].X = 135;
                    rects[i].Y = posy + 260 + (38 * i);
                    rects[i].Width = 360;
                    rects[i].Height = 38;
                }
                // Top rule of the header band at posy + 210 = 245. The band is 50 points high,
                // down to the first row rule at 295.
                g.DrawLine(System.Drawing.Pens.LightGray, 65, posy + 210, 765, posy + 210);

                // 23 rules in 38-point steps from y 295 bound 22 data rows. The last rule is at
                // 295 + 22 × 38 = 1131, which equals posy + 1096, where the vertical lines end.
                for (riga = 0; riga < 23; riga++)
                {
                    g.DrawLine(System.Drawing.Pens.LightGray, 65, posy + 260 + (riga * 38), 765, posy + 260 + (riga * 38));
                }


                // Left border of the grid, from the top of the header band to the last row rule.
                g.DrawLine(System.Drawing.Pens.LightGray, 65, posy + 210, 65, posy + 1096);

                // Column boundaries: position from 65 to 135 and description from 135 to 495. Fd,
                // Td, Fs and Fe are each 50 wide from 495, 545, 595 and 645, and the verdict runs
                // from 695 to the right border at 765.
                g.DrawLine(System.Drawing.Pens.LightGray, 135, posy + 210, 135, posy + 1096);
                g.DrawLine(System.Drawing.Pens.LightGray, 495, posy + 210, 495, posy + 1096);
                g.DrawLine(System.Drawing.Pens.LightGray, 545, posy + 210, 545, posy + 1096);
                g.DrawLine(System.Drawing.Pens.LightGray, 595, posy + 210, 595, posy + 1096);
                g.DrawLine(System.Drawing.Pens.LightGray, 645, posy + 210, 645, posy + 1096);
                g.DrawLine(System.Drawing.Pens.LightGray, 695, posy + 210, 695, posy + 1096);

                g.DrawLine(System.Drawing.Pens.LightGray, 765, posy + 210, 765, posy + 1096);

                //testa griglia
                e.Graphics.DrawString(frasi[245], PrintFont2, MyBrush, 73, posy + 222);
                e.Graphics.DrawString(frasi[181], PrintFont2, MyBrush, 75, posy + 234);
                e.Graphics.DrawString(frasi[244], PrintFont2, MyBrush, 155, posy + 225);
                // Each measured column gets its unit title at the top of the band and two small
                // lines at +230 and +240 beneath it.
                e.Graphics.DrawString("Fd [N]", PrintFont2, MyBrush, 495, posy + 210);
                e.Graphics.DrawString(frasi[247], PrintFont3, MyBrush, 495, posy + 230);
                e.Graphics.DrawString(frasi[246], PrintFont3, MyBrush, 495, posy + 240);
                e.Graphics.DrawString("Td [s]", PrintFont2, MyBrush, 545, posy + 210);
                e.Graphics.DrawString(frasi[247], PrintFont3, MyBrush, 545, posy + 230);
                e.Graphics.DrawString(frasi[246], PrintFont3, MyBrush, 545, posy + 240);
                e.Graphics.DrawString("Fs [N]", PrintFont2, MyBrush, 595, posy + 210);
                e.Graphics.DrawString(frasi[247], PrintFont3, MyBrush, 595, posy + 230);
                e.Graphics.DrawString(frasi[246], PrintFont3, MyBrush, 595, posy + 240);
                e.Graphics.DrawString("Fe [N]", PrintFont2, MyBrush, 645, posy + 210);
                e.Graphics.DrawString(frasi[247], PrintFont3, MyBrush, 645, posy + 230);
                e.Graphics.DrawString(frasi[246], PrintFont3, MyBrush, 645, posy + 240);
                // The verdict column heading sits lower, at +225, alongside the position and
                // description headings.
                e.Graphics.DrawString(frasi[188], PrintFont2, MyBrush, 695, posy + 225);
                //**********************************************************************
                Con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;

                // If the second page's connection fails, the message is shown and the method
                // returns. HasMorePages keeps its default of false, so the job stops after this
                // page.
                try
                {
                    Con.Open();
                }
                catch (Exception eccezione)
                {
                    System.Windows.Forms.MessageBox.Show(eccezione.Message.ToString());
                    return;
                }
                // List path: one gate type and one position come from the owner's combos, and each
                // file in the owner's lstFile becomes a grid row.
                if (lista == 1)
                {
                    //******************** caricamento cancello da lista di prova *********************
                    Q = " SELECT Immagine," +
                        "    TipoCancello," +
                        "    Norma" +
                        "    FROM TBL_TipoCancello" +
                        "   WHERE ID = ?";

                    OleDbCommand Invio1 = new OleDbCommand(Q, Con);
                    Invio1.Parameters.AddWithValue("?", Convert.ToInt32(((frmPrincipale)Owner).cmbTipoChiusura.SelectedValue));
                    Rd = Invio1.ExecuteReader();
                    if (Rd.Read())
                    {
                        e.Graphics.DrawString(Rd.GetValue(1).ToString(), PrintFont1, MyBrush, 197, 85);
                        e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, 197, 110);
                        // The picture file named in column 0 is loaded from the Img folder under
                        // the startup path and scaled into 280 × 160 at (435, 80).
                        img = new Bitmap(Path.Combine(Application.StartupPath, "Img", Rd.GetValue(0).ToString()));
                        e.Graphics.DrawImage(img, 435, 80, 280, 160);
                        // EN1125 is recomputed on this page from the standard just read.
                        if (Rd.GetValue(2).ToString().Contains("1125"))
                        { EN1125 = true; }
                        else { EN1125 = false; }
                    }

                    // Closed so the position query can run on the same connection.
                    Rd.Close();

                    //******************** caricamento dati dalla lista di prova *********************
                    Q = " SELECT TBL_Posizioni.ID," +
                        "         TBL_Posizioni.Posizione," +
                        "         TBL_Posizioni.FdMax1," +
                        "         TBL_Posizioni.FdMax2," +
                        "         TBL_Posizioni.FsMax," +
                        "         TBL_Posizioni.FEnd," +
                        "         TBL_Posizioni.Td," +
                        "         TBL_Posizioni.Tt," +
                        "         TBL_TipoCancello.TipoCancello as a1," +
                        "         TBL_TipoCancello.TipoCancello as a2," +
                        "         TBL_TipoCancello.TipoCancello as a3," +
                        "         TBL_TipoCancello.TipoCancello as a4," +
                        "         TBL_TipoCancello.TipoCancello as a5," +
                        "         TBL_TipoCancello.TipoCancello as a6," +
                        "         TBL_TipoCancello.TipoCancello as a7," +
                        "         TBL_TipoCancello.TipoCancello as a8," +
                        "         TBL_TipoCancello.TipoCancello as a9," +
                        "         TBL_TipoCancello.TipoCancello as a10," +
                        "         TBL_TipoCancello.TipoCancello as a11," +
                        "         TBL_TipoCancello.TipoCancello as a12," +
                        "         TBL_TipoCancello.TipoCancello as a13," +
                        "         TBL_TipoCancello.TipoCancello as a14," +
                        "         TBL_TipoCancello.TipoCancello as a15," +
                        "         TBL_TipoCancello.TipoCancello as a16," +
                        "         TBL_TipoCancello.TipoCancello " +
                        "    FROM TBL_Posizioni," +
                        "         TBL_TipoCancello" +
                        "   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID" +
                        "     AND TBL_TipoCancello.ID = ?" +
                        "    AND TBL_Posizioni.ID = ?";



                    // Parameters are bound in order: the type ID for TBL_TipoCancello.ID, then the
                    // position ID from cmbPosizione for TBL_Posizioni.ID.
                    OleDbCommand Invio2 = new OleDbCommand(Q, Con);
                    Invio2.Parameters.AddWithValue("?", Convert.ToInt32(((frmPrincipale)Owner).cmbTipoChiusura.SelectedValue));
                    Invio2.Parameters.AddWithValue("?", Convert.ToInt32(((frmPrincipale)Owner).cmbPosizione.SelectedValue));
                    // Columns 2 to 7 carry FdMax1, FdMax2, FsMax, FEnd, Td and Tt for the chosen
                    // position. GetInt32 and GetFloat below need those columns to hold exactly
                    // those types.
                    Rd = Invio2.ExecuteReader();

                    // A new frmGrafico is made for its calculations only; no Show call is made on
                    // it. dove is the subfolder name used to build the path given to
                    // IndividuaTipoFile.
                    frmGrafico Grafico = new frmGrafico();
                    Grafico.CALCOLA_PARAMETRI = ((frmPrincipale)Owner).CALCOLA_PARAMETRI;
                    Grafico.dove = "Pinch-1";
                    // The row count is the number of files in lstFile, capped at MAX_RIGHE. With
                    // 30 files and a cap of 22, only the first 22 are printed.
                    int lunghezza = ((frmPrincipale)Owner).lstFile.Items.Count;

                    if (lunghezza > MAX_RIGHE)
                    {
                        lunghezza = MAX_RIGHE;
                    }
                    riga = 0;

                    // Rows are drawn only if the position query returned a row, and that single
                    // reader row supplies the parameters for every file.
                    if (Rd.Read())
                    {
                        for (riga = 0; riga < lunghezza; riga++)
                        {
                            //************* LOAD VALORI ****************

                            string s4 = ((frmPrincipale)Owner).lstFile.Items[riga].Text;
                            // Builds the .dat name from fixed character positions of the list
                            // text. Format specifiers have no effect on string arguments, so each
                            // substring is copied as is. For "0001 25/12/23 10:30" the pieces are
                            // 0001, 23, 12, 25, 10 and 30, giving 0001_20231225_1030.dat. The text
                            // must be at least 19 characters long, or Substring throws.
                            ValoriMedi[0] = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", s4.Substring(0, 4), s4.Substring(11, 2), s4.Substring(8, 2), s4.Substring(5, 2), s4.Substring(14, 2), s4.Substring(17, 2));



                            // The list text goes in the description column, 10 points below the
                            // row top; the results are drawn at the row top.
                            e.Graphics.DrawString(s4, PrintFont1, MyBrush, 140, posy + 270 + (riga * 38));
                            // IndividuaTipoFile receives the full path built from percorsoProve,
                            // dove and the name, and its result is stored in TipoFile before the
                            // four calls. Those calls receive only the bare file name.
                            Grafico.TipoFile = Grafico.IndividuaTipoFile(percorsoProve + Grafico.dove + @"\" + ValoriMedi[0]);


                            // Fd, Fs and Fe are printed rounded to whole numbers and Td with two
                            // decimals, each under its column heading. All four calls get the same
                            // name and the same six position values.
                            e.Graphics.DrawString(string.Format("{0:0}", Grafico.ForzaDinamicaMax(ValoriMedi[0].ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7)))
            , PrintFont1, MyBrush, 495, posy + 260 + (riga * 38));
                            e.Graphics.DrawString(string.Format("{0:0}", Grafico.ForzaStaticaMed(ValoriMedi[0].ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7))), PrintFont1, MyBrush, 595, posy + 260 + (riga * 38));
                            e.Graphics.DrawString(string.Format("{0:0}", Grafico.ForzaFinale(ValoriMedi[0].ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7))), PrintFont1, MyBrush, 645, posy + 260 + (riga * 38));
                            e.Graphics.DrawString(string.Format("{0:0.00}", Grafico.TempoDinamico(ValoriMedi[0].ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7))), PrintFont1, MyBrush, 545, posy + 260 + (riga * 38));
                        }
                    }
                    // The helper form is closed and disposed once every row is printed; each print
                    // of this page creates a new one.
                    Grafico.Close();
                    Grafico.Dispose();

                    // Closed before the connection itself is closed below.
                    Rd.Close();
                }
                else
                {
                    //******************** caricamento cancello da associate *********************
                    //******************** vengono effettuate 5 prove per posizione *********************
                    //******************** selezione tipo cancello *********************
                    if (((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                    {
                        // Associated path: this query fetches the type picture (column 0), type
                        // name (10) and standard (11) for the gate selected in the tree. It
                        // follows the same tree rules as the first page.
                        Q = " SELECT TBL_TipoCancello.Immagine," +
                            "         TBL_Installatore.RagioneSociale," +
                            "         TBL_Installatore.Indirizzo," +
                            "         TBL_Cliente.RagioneSociale," +
                            "         TBL_Cliente.Indirizzo," +
                            "         TBL_Cancello.Fabbricante," +
                            "         TBL_Cancello.Indirizzo," +
                            "         TBL_Cancello.Riferimento," +
                            "         TBL_Cancello.Ubicazione," +
                            "         TBL_Cancello.DataInstallazione," +
                            "         TBL_TipoCancello.TipoCancello," +
                            "         TBL_TipoCancello.Norma " +
                            "    FROM TBL_Posizioni," +
                            "         TBL_TipoCancello," +
                            "         TBL_Cancello," +
                            "         TBL_Cliente," +
                            "         TBL_Installatore " +
                            "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "' " +
                            "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                            "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                            "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                    }
                    else
                    {
                        // Same query with the gate, client and installer names taken one level
                        // higher in the tree.
                        Q = " SELECT TBL_TipoCancello.Immagine," +
                            "         TBL_Installatore.RagioneSociale," +
                            "         TBL_Installatore.Indirizzo," +
                            "         TBL_Cliente.RagioneSociale," +
                            "         TBL_Cliente.Indirizzo," +
                            "         TBL_Cancello.Fabbricante," +
                            "         TBL_Cancello.Indirizzo," +
                            "         TBL_Cancello.Riferimento," +
                            "         TBL_Cancello.Ubicazione," +
                            "         TBL_Cancello.DataInstallazione," +
                            "         TBL_TipoCancello.TipoCancello," +
                            "         TBL_TipoCancello.Norma " +
                            "    FROM TBL_Posizioni," +
                            "         TBL_TipoCancello," +
                            "         TBL_Cancello," +
                            "         TBL_Cliente," +
                            "         TBL_Installatore " +
                            "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                            "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                            "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                    }




                    OleDbCommand Invio5 = new OleDbCommand(Q, Con);
                    Rd = Invio5.ExecuteReader();


                    // As on the first page, the join gives one row per position; only the first
                    // row is used for the picture, type name and standard.
                    if (Rd.Read())
                    {
                        // Same picture folder as the list path, but scaled into 260 × 160 at (455,
                        // 80).
                        img = new Bitmap(Path.Combine(Application.StartupPath, "Img", Rd.GetValue(0).ToString()));
                        e.Graphics.DrawImage(img, 455, 80, 260, 160);

                        e.Graphics.DrawString(Rd.GetValue(10).ToString(), PrintFont1, MyBrush, 197, 85);
                        e.Graphics.DrawString(Rd.GetValue(11).ToString(), PrintFont1, MyBrush, 197, 110);
                        // EN1125 is set from the standard here and later decides whether PASS or
                        // FAIL is printed.
                        if (Rd.GetValue(11).ToString().Contains("1125"))
                        {
                            EN1125 = true;
                        }
                        else { EN1125 = false; }
                    }

                    // Closed before the per-test query runs.
                    Rd.Close();

                    //******************** caricamento dati dal progetto: prove delle posizioni del cancello *********************
                    if (((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                    {
                        // Joins TBL_Prove by gate and position, so each row is one test: its file
                        // name is in column 8, and its position's stored values and description
                        // are in columns 2 to 7 and 25. ORDER BY Posizione, then Riferimento,
                        // keeps each position's tests together, which the grouping loop relies on.
                        Q = " SELECT TBL_Posizioni.ID," +
                            "         TBL_Posizioni.Posizione," +
                            "         TBL_Posizioni.FdMax1," +
                            "         TBL_Posizioni.FdMax2," +
                            "         TBL_Posizioni.FsMax," +
                            "         TBL_Posizioni.FEnd," +
                            "         TBL_Posizioni.Td," +
                            "         TBL_Posizioni.Tt," +
                            "         TBL_Prove.NomeFile," +
                            "         TBL_Installatore.RagioneSociale," +
                            "         TBL_Installatore.PI," +
                            "         TBL_Installatore.Indirizzo," +
                            "         TBL_Installatore.TelFax," +
                            "         TBL_Cliente.RagioneSociale," +
                            "         TBL_Cliente.PI," +
                            "         TBL_Cliente.Indirizzo," +
                            "         TBL_Cliente.TelFax," +
                            "         TBL_Cancello.Riferimento," +
                            "         TBL_Cancello.Indirizzo," +
                            "         TBL_Cancello.Ubicazione," +
                            "         TBL_Cancello.DataInstallazione," +
                            "         TBL_Cancello.MarcaModello," +
                            "         TBL_Cancello.Nota," +
                            "         TBL_Cancello.NoteTester," +
                            "         TBL_TipoCancello.TipoCancello," +
                            "         TBL_Posizioni.Descrizione," +
                            "         TBL_TipoCancello.Immagine " +
                            "    FROM TBL_Posizioni," +
                            "         TBL_TipoCancello," +
                            "         TBL_Cancello," +
                            "         TBL_Cliente," +
                            "         TBL_Installatore," +
                            "         TBL_Prove " +
                            "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "' " +
                            "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                            "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                            "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                            "     AND TBL_Prove.IDPosizione = TBL_Posizioni.ID  " +
                            "ORDER BY TBL_Posizioni.Posizione, TBL_Prove.Riferimento ";
                    }
                    else
                    {
                        // Same per-test query, with the three names taken one level higher in the
                        // tree.
                        Q = " SELECT TBL_Posizioni.ID," +
                            "         TBL_Posizioni.Posizione," +
                            "         TBL_Posizioni.FdMax1," +
                            "         TBL_Posizioni.FdMax2," +
                            "         TBL_Posizioni.FsMax," +
                            "         TBL_Posizioni.FEnd," +
                            "         TBL_Posizioni.Td," +
                            "         TBL_Posizioni.Tt," +
                            "         TBL_Prove.NomeFile," +
                            "         TBL_Installatore.RagioneSociale," +
                            "         TBL_Installatore.PI," +
                            "         TBL_Installatore.Indirizzo," +
                            "         TBL_Installatore.TelFax," +
                            "         TBL_Cliente.RagioneSociale," +
                            "         TBL_Cliente.PI," +
                            "         TBL_Cliente.Indirizzo," +
                            "         TBL_Cliente.TelFax," +
                            "         TBL_Cancello.Riferimento," +
                            "         TBL_Cancello.Indirizzo," +
                            "         TBL_Cancello.Ubicazione," +
                            "         TBL_Cancello.DataInstallazione," +
                            "         TBL_Cancello.MarcaModello," +
                            "         TBL_Cancello.Nota," +
                            "         TBL_Cancello.NoteTester," +
                            "         TBL_TipoCancello.TipoCancello," +
                            "         TBL_Posizioni.Descrizione," +
                            "         TBL_TipoCancello.Immagine " +
                            "    FROM TBL_Posizioni," +
                            "         TBL_TipoCancello," +
                            "         TBL_Cancello," +
                            "         TBL_Cliente," +
                            "         TBL_Installatore," +
                            "         TBL_Prove " +
                            "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "' " +
                            "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
                            "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
                            "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID " +
                            "     AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                            "     AND TBL_Prove.IDPosizione = TBL_Posizioni.ID  " +
                            "ORDER BY TBL_Posizioni.Posizione, TBL_Prove.Riferimento ";

                    }



                    OleDbCommand Invio6 = new OleDbCommand(Q, Con);
                    Rd = Invio6.ExecuteReader();
                    // Grafico0 works on files in the Associate subfolder of percorsoProve. Its
                    // esito flags, read when a position's averages are printed, choose between
                    // black and red.
                    frmGrafico Grafico0 = new frmGrafico();
                    Grafico0.CALCOLA_PARAMETRI = ((frmPrincipale)Owner).CALCOLA_PARAMETRI;

                    Grafico0.dove = "Associate";

                    // Running state of the current position group: integer sums for Fd, Fs and Fe,
                    // a double sum for Td, the number of tests counted, the last result of
                    // proveValideReport, and the group's position value.
                    bool esitofinale = false;
                    int tfdmax = 0;
                    int tfemax = 0;
                    int tfsmax = 0;
                    double ttt = 0.0;
                    int procx = 0;
                    // PrecedenteID is empty only before the first row; that is what tells the loop
                    // to open the first group.
                    string PrecedenteID = "";

                    // riga is one-based here: group riga uses grid row riga − 1, so its
                    // description box is rects[riga − 1] and its top is posy + 260 + 38 × (riga −
                    // 1).
                    riga = 1;
                    while (Rd.Read())
                    {
                        // The first row opens the first group. It prints the position label, the
                        // description from column 25, and the stored values (Fd from column 2, Td
                        // 6, Fs 4, Fe 5) at posy + 275, the lower half of the row. The upper half
                        // is left for the averages.
                        if (PrecedenteID == "")
                        {
                            PrecedenteID = Rd.GetValue(1).ToString();
                            string postosp = PrecedenteID;
                            // With RINOMINA_POSIZIONI the label keeps only the part before the
                            // first '-', so 3-B prints as 3. PrecedenteID keeps the full value for
                            // the grouping test.
                            if (RINOMINA_POSIZIONI)  { postosp = PrecedenteID.Split(new char[] { '-' })[0];  }
                            //************************POSIZIONE *************************
                            e.Graphics.DrawString(postosp, PrintFont1, MyBrush, 90, posy + 270 + ((riga-1)* 38));
                            //************************Descrizione *************************
                            e.Graphics.DrawString(Rd.GetValue(25).ToString(), PrintFont3, MyBrush, rects[riga-1]);
                            //************************Forze e Tempi *************************
                            e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, 495, posy + 275 + ((riga - 1) * 38));
                            // Each stored value sits under its column heading: Td at 545, Fs at
                            // 595 and Fe at 645.
                            e.Graphics.DrawString(Rd.GetValue(6).ToString(), PrintFont1, MyBrush, 545, posy + 275 + ((riga - 1) * 38));
                            e.Graphics.DrawString(Rd.GetValue(4).ToString(), PrintFont1, MyBrush, 595, posy + 275 + ((riga - 1) * 38));
                            e.Graphics.DrawString(Rd.GetValue(5).ToString(), PrintFont1, MyBrush, 645, posy + 275 + ((riga - 1) * 38));
                        }

                        // A change of position value closes the previous group: its averages and
                        // verdict are printed on its row, the sums are reset, and the new group's
                        // header goes on the next row. Tests of one position that were not
                        // adjacent would form two groups, hence the ORDER BY.
                        if (PrecedenteID != Rd.GetValue(1).ToString() && (PrecedenteID != ""))
                        {
                            // Averages divide each sum by procx. The force sums are ints, so
                            // division truncates: 1234 / 5 gives 246, not 246.8. Td uses double
                            // division and two decimals. A false esito flag prints the value in
                            // red.
                            if (Grafico0.esitoFd)
                            { e.Graphics.DrawString(string.Format("{0:0}", tfdmax / procx), PrintFont1, MyBrush, 495, posy + 260 + ((riga-1) * 38)); }
                            else { e.Graphics.DrawString(string.Format("{0:0}", tfdmax / procx), PrintFont1, MyBrushR, 495, posy + 260 + ((riga - 1) * 38)); }
                            if (Grafico0.esitoTd) { e.Graphics.DrawString(string.Format("{0:0.00}", ttt / procx), PrintFont1, MyBrush, 545, posy + 260 + ((riga-1) * 38)); }
                            else { e.Graphics.DrawString(string.Format("{0:0.00}", ttt / procx), PrintFont1, MyBrushR, 545, posy + 260 + ((riga -1) * 38)); }
                            if (Grafico0.esitoFs) { e.Graphics.DrawString(string.Format("{0:0}", tfsmax / procx), PrintFont1, MyBrush, 595, posy + 260 + ((riga-1) * 38)); }
                            else { e.Graphics.DrawString(string.Format("{0:0}", tfsmax / procx), PrintFont1, MyBrushR, 595, posy + 260 + ((riga - 1) * 38)); }
                            if (Grafico0.esitoFe) { e.Graphics.DrawString(string.Format("{0:0}", tfemax / procx), PrintFont1, MyBrush, 645, posy + 260 + ((riga - 1) * 38)); }
                            else { e.Graphics.DrawString(string.Format("{0:0}", tfemax / procx), PrintFont1, MyBrushR, 645, posy + 260 + ((riga - 1) * 38)); }
                            // The PASS or FAIL verdict follows esitofinale as last set and is
                            // printed only when the standard does not contain 1125.
                            if (!EN1125)
                            {
                                if (esitofinale) { e.Graphics.DrawString("PASS", PrintFont1, MyBrush, 695, posy + 270 + ((riga - 1) * 38)); }
                                else { e.Graphics.DrawString("FAIL", PrintFont1, MyBrushR, 695, posy + 270 + ((riga - 1) * 38)); }
                            }
                            // The sums and count restart at zero for the new position.
                            tfdmax = 0;
                            tfsmax = 0;
                            tfemax = 0;
                            ttt = 0;
                            procx = 0;
                            // The new position value becomes the group key before its header is
                            // drawn.
                            PrecedenteID = Rd.GetValue(1).ToString();
                            string postosp = PrecedenteID;
                            if (RINOMINA_POSIZIONI) { postosp = PrecedenteID.Split(new char[] { '-' })[0]; }

                            // riga advances only when the position changes, so the grid row equals
                            // the count of distinct positions so far. rects has MAX_RIGHE entries,
                            // so there must be no more positions than that.
                            riga++;
                            //************************POSIZIONE *************************
                            e.Graphics.DrawString(postosp, PrintFont1, MyBrush, 90, posy + 270 + ((riga - 1) * 38));
                            //************************Descrizione *************************
                            e.Graphics.DrawString(Rd.GetValue(25).ToString(), PrintFont3, MyBrush, rects[riga-1]);
                            //************************Forze e Tempi *************************
                            e.Graphics.DrawString(Rd.GetValue(2).ToString(), PrintFont1, MyBrush, 495, posy + 275 + ((riga - 1) * 38));
                            e.Graphics.DrawString(Rd.GetValue(6).ToString(), PrintFont1, MyBrush, 545, posy + 275 + ((riga - 1) * 38));
                            e.Graphics.DrawString(Rd.GetValue(4).ToString(), PrintFont1, MyBrush, 595, posy + 275 + ((riga - 1) * 38));
                            e.Graphics.DrawString(Rd.GetValue(5).ToString(), PrintFont1, MyBrush, 645, posy + 275 + ((riga - 1) * 38));
                        }
                        // Only the first five tests of each position count, and later rows of the
                        // same position are skipped. procx counts a test even when its file is
                        // absent; in that case nothing is added to the sums.
                        if (procx < 5)
                        {
                            procx++;
                            // The name goes into slot procx − 1, so ValoriMedi holds the group's
                            // names in order up to procx.
                            ValoriMedi[procx - 1] = Rd.GetValue(8).ToString();
                            // IndividuaTipoFile runs on the full path before the existence check.
                            Grafico0.TipoFile = Grafico0.IndividuaTipoFile(percorsoProve + Grafico0.dove + @"\" + ValoriMedi[procx - 1]);
                            if (File.Exists(percorsoProve + Grafico0.dove + @"\" + ValoriMedi[procx - 1]))
                            {
                                // Each existing file adds its Fd, Fs, Fe and Td to the group sums,
                                // using that row's position values.
                                tfdmax = tfdmax + Grafico0.ForzaDinamicaMax(Rd.GetValue(8).ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7));
                                tfsmax = tfsmax + Grafico0.ForzaStaticaMed(Rd.GetValue(8).ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7));
                                tfemax = tfemax + Grafico0.ForzaFinale(Rd.GetValue(8).ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7));
                                ttt = ttt + Grafico0.TempoDinamico(Rd.GetValue(8).ToString(), Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7));




                                // esitofinale is recomputed after every file that exists, from all
                                // names gathered so far. The printed verdict therefore reflects
                                // the group's last existing file.
                                esitofinale = Grafico0.proveValideReport(ValoriMedi, procx, Rd.GetInt32(2), Rd.GetInt32(3), Rd.GetInt32(4), Rd.GetInt32(5), Rd.GetFloat(6), Rd.GetFloat(7));
                            }

                        }


                        
                    }
                    
                    // After the loop the last group is still open, so its averages and verdict are
                    // printed here. procx is 0 only when the query returned no rows; the check
                    // keeps the divisions from running with a zero count.
                    if (procx != 0)
                    {
                        
                        // Same colouring and truncating averages as for the groups closed inside
                        // the loop.
                        if (Grafico0.esitoFd)
                        { e.Graphics.DrawString(string.Format("{0:0}", tfdmax / procx), PrintFont1, MyBrush, 495, posy + 260 + ((riga - 1) * 38)); }
                        else { e.Graphics.DrawString(string.Format("{0:0}", tfdmax / procx), PrintFont1, MyBrushR, 495, posy + 260 + ((riga - 1) * 38)); }
                        if (Grafico0.esitoTd) { e.Graphics.DrawString(string.Format("{0:0.00}", ttt / procx), PrintFont1, MyBrush, 545, posy + 260 + ((riga - 1) * 38)); }
                        else { e.Graphics.DrawString(string.Format("{0:0.00}", ttt / procx), PrintFont1, MyBrushR, 545, posy + 260 + ((riga - 1) * 38)); }
                        if (Grafico0.esitoFs) { e.Graphics.DrawString(string.Format("{0:0}", tfsmax / procx), PrintFont1, MyBrush, 595, posy + 260 + ((riga - 1) * 38)); }
                        else { e.Graphics.DrawString(string.Format("{0:0}", tfsmax / procx), PrintFont1, MyBrushR, 595, posy + 260 + ((riga - 1) * 38)); }
                        if (Grafico0.esitoFe) { e.Graphics.DrawString(string.Format("{0:0}", tfemax / procx), PrintFont1, MyBrush, 645, posy + 260 + ((riga - 1) * 38)); }
                        else { e.Graphics.DrawString(string.Format("{0:0}", tfemax / procx), PrintFont1, MyBrushR, 645, posy + 260 + ((riga - 1) * 38)); }
                        
                        // The verdict rule is the same as inside the loop.
                        if (!EN1125)
                        {
                            if (esitofinale) { e.Graphics.DrawString("PASS", PrintFont1, MyBrush, 695, posy + 270 + ((riga - 1) * 38)); }
                            else { e.Graphics.DrawString("FAIL", PrintFont1, MyBrushR, 695, posy + 270 + ((riga - 1) * 38)); }

                        }

                    }
                    // Releases the helper form after the last group.
                    Grafico0.Close();
                    Grafico0.Dispose();
                }
                // Clearing HasMorePages ends the print job after this page.
                e.HasMorePages = false;
                // Closes the connection opened for this page; the open reader was closed just
                // before.
                Con.Close();
            }
        }
    }


    
}
