/*
 * Builds a multi-page A4 PDF test report when the button is clicked, writes it to a file the user
 * picks, opens it with the system's PDF handler and then closes the form. Page 1 holds instrument
 * configuration from TBL_Configurazione plus gate, client and installer details. Page 2 holds a
 * results grid of forces and times worked out from test data files by a frmGrafico instance.
 * Optional further pages carry charts, one per run of equal position names. The lista field picks
 * the data source: when it is 1, the type and position come from combo boxes on the owner form and
 * the test list from lstFile; otherwise they come from the selected tree node and list item. Both
 * pages open and close the same OleDbConnection in turn, and the EN1125 field set while page 1 is
 * drawn also steers the footer and the PASS/FAIL column.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing;

using System.IO;

using dbAutoTrack;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using Graphics = dbAutoTrack.PDFWriter.Graphics;

using Pinch_1_windows;

namespace Pinch_1_windows
{
    public partial class frmStampa : Form
    {
        // =============================================================
        private void button1_Click(object sender, EventArgs e)
        {
            // =========================================================

            if (lista == 1)
                ALLEGA_GRAFICI = false;
            else
                if (checkBox1.Checked) AllegaGrafici();

            // Default file name offered in the dialog is the txtPorta text plus ".pdf". It is
            // replaced by the dialog's chosen path only when the dialog returns OK.
            string NomeFile = txtPorta.Text + ".pdf";
            Stream saveFileStream;
            string Cliente = "";
            string Cancello = "";
            string Installatore = "";

            // ---------------------------------------
            // Messaggio di dialogo per crezione del file pdf
            // ---------------------------------------
            saveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 1 selects the PDF entry of the filter string above.
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = NomeFile;
            saveFileDialog1.AddExtension = true;

            // Cancelling returns here, before any database or PDF work. AllegaGrafici has already
            // run by this point if the checkbox was ticked.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // OpenFile creates or opens the chosen file. The stream is closed at once, so this
                // step only reserves the path and takes the final name. The real write happens at
                // the end through a new FileStream with FileMode.Create.
                if ((saveFileStream = saveFileDialog1.OpenFile()) != null)
                {
                    saveFileStream.Close();
                    NomeFile = saveFileDialog1.FileName;
                }
            }
            else
                return;

            // -------------------------------------------
            // OleDb
            // -------------------------------------------
            OleDbConnection conn = new OleDbConnection();

            // One reader variable is reused for every query. Each reader is closed before the next
            // ExecuteReader, since a Jet connection allows one open reader at a time.
            OleDbDataReader datareader;
            string sql;

            // NomeFileProva has MXY slots. The lista == 1 path uses only slot 0. The tree path
            // fills slots 0 to 4 with the files of one position, so MXY must be at least 5.
            string[] NomeFileProva = new string[MXY];
            Image immagine;

            // -------------------------------------------
            // Creo il documento
            // -------------------------------------------
            int i = 0;
            // Every layout number below is written in a design unit and multiplied by this factor
            // to get PDF points. For example, 50 + 700 * 0.725 = 557.5 is the right end of the
            // rules, inside the 595-point width of A4.
            float fattoreScala = 0.725f;
            // Line width and dash style shared by all thin grid and separator rules.
            float Spessore = 0.5f;
            LineStyle Stile = LineStyle.Solid;

            // -------------------------------------------
            timer1.Interval = 1000;
            // A pause before drawing starts. The loop below pumps window messages with
            // Application.DoEvents until attendi becomes false. Nothing in this method clears it,
            // so the wait lasts until some event handler that runs during the pumping sets it to
            // false.
            timer1.Start();
            attendi = true;
            while (attendi) Application.DoEvents();

            // -------------------------------------------
            // setta i dati delle proprietà del doc pdf
            // -------------------------------------------
            Document pdf = new Document();
            // The PDF title is the bare file name of the chosen path, without its folder.
            pdf.Title = Path.GetFileName(NomeFile);
            pdf.Author = "Sample Devices Ltd";
            pdf.Creator = "Blue Force software";
            // Compression is off, so page content streams are written uncompressed.
            pdf.Compress = false;

            // -------------------------------------------
            // = = = = 1a pagina = = = = 
            // CREO QUINDI LO SFONDO E L'HEADER
            // -------------------------------------------
            Page page = null;
            PDFGraphics canvas = null;

            // Each Page is built in full and only then appended with pdf.Pages.Add. page and
            // canvas are reassigned for every later page.
            page = new Page(PageSize.A4);
            canvas = page.Graphics;

            // Four Helvetica fonts: regular for values, a second regular one used at size 8 for
            // running headers and footers, bold for the title, and italic for row labels.
            PDFFont fontNormale = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
            PDFFont head = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
            PDFFont fontTitolo = new PDFFont(StandardFonts.Helvetica, FontStyle.Bold);
            PDFFont hita = new PDFFont(StandardFonts.Helvetica, FontStyle.Italic);

            // Text styles used by DrawTextBox: size 8 for the notes and description boxes, size 10
            // for address and note boxes.
            Graphics.TextStyle text0 = new Graphics.TextStyle(head, 8, Graphics.PDFColor.Black);
            Graphics.TextStyle text = new Graphics.TextStyle(fontNormale, 10, Graphics.PDFColor.Black);

            // Width is measured with the regular font at size 10 but the label is drawn at size 8,
            // so the value after it starts a little past the label's actual end. The cast
            // truncates the width to whole points.
            int width = (int)fontNormale.GetTextWidth(frasi[193], 10);  // INTESTAZIONE

            // This changes the MYp field itself, not a local copy. Every later y position on all
            // pages in this call is shifted down by 20 points when NEW_STAMPA is set.
            if (NEW_STAMPA)
                MYp += 20;

            // Running header row sits 20 * 0.725 = 14.5 points above MYp. The label is at the left
            // margin and the txtLaboratorio text follows 2 points after its measured width.
            canvas.DrawString(50, MYp - fattoreScala * 20, frasi[193], Graphics.PDFColor.Gray, head, 8);
            canvas.DrawString(50 + width + 2, MYp - fattoreScala * 20, txtLaboratorio.Text, Graphics.PDFColor.Gray, head, 8);

            width = (int)fontNormale.GetTextWidth(frasi[195], 10);
            // Right-hand header label is anchored on the MXp field rather than on the fixed
            // 50-point margin. The rapporto text after it starts at 50 + 462 * 0.725 = 384.95
            // points.
            canvas.DrawString(MXp - width + fattoreScala * 460, MYp - fattoreScala * 20, frasi[195], Graphics.PDFColor.Gray, head, 8);
            canvas.DrawString(50 + fattoreScala * 462, MYp - fattoreScala * 20, txtRapporto.Text, Graphics.PDFColor.Gray, head, 8);

            width = (int)fontNormale.GetTextWidth(frasi[237], 10);
            // In the NEW_STAMPA layout the page label moves into a footer below a rule at design y
            // 1015. Otherwise it stays in the header row. In both cases it is right-aligned to x =
            // 50 + 710 * 0.725 = 564.75.
            if (NEW_STAMPA)
            {
                canvas.DrawLine(50 - fattoreScala * 20, MYp + fattoreScala * 1015, 50 + fattoreScala * 700, MYp + fattoreScala * 1015, Graphics.PDFColor.LightGray);
                canvas.DrawString((50 + fattoreScala * 710 - width), MYp + fattoreScala * 1030, frasi[237], Graphics.PDFColor.Gray, head, 8);
            }
            else
                canvas.DrawString((50 + fattoreScala * 710 - width), MYp - fattoreScala * 20, frasi[237], Graphics.PDFColor.Gray, head, 8);

            // ---------- PAGINA 1 ---------------
            canvas.DrawString(50, MYp + fattoreScala * 5, frasi[199], Graphics.PDFColor.Black, fontTitolo, 12);

            // Two fixed footer lines at design y 985 and 1000, starting 14.5 points left of the
            // normal margin.
            canvas.DrawString(50 - fattoreScala * 20, MYp + fattoreScala * 985, frasi[239], Graphics.PDFColor.Gray, head, 8);
            canvas.DrawString(50 - fattoreScala * 20, MYp + fattoreScala * 1000, frasi[240], Graphics.PDFColor.Gray, head, 8);
            // Rule under the header, drawn 10 points above MYp across the same span as the footer
            // rule.
            canvas.DrawLine((50 - fattoreScala * 20), (MYp - 10), (50 + fattoreScala * 700), (MYp - 10), Graphics.PDFColor.LightGray);

            // Row labels use the italic font and are right-aligned so that they end at x = 50 +
            // 150 * 0.725 = 158.75. Values are drawn from x = 50 + 160 * 0.725 = 166.
            width = (int)hita.GetTextWidth(frasi[193], 10);
            canvas.DrawString((50 + fattoreScala * 150 - width), (MYp + fattoreScala * 40), frasi[193], Graphics.PDFColor.Black, hita, 10);
            canvas.DrawLine((50 + fattoreScala * 160), MYp - 10 + fattoreScala * 55, 50 + fattoreScala * 650, MYp - 10 + fattoreScala * 55, Spessore, Stile, Graphics.PDFColor.LightGray);

            // Draws 36 label rows, frasi[201] to frasi[236], 25 design units apart below the first
            // row at design y 40. Each row gets a separator rule under it.
            for (i = 1; i < 37; i++)
            {
                width = (int)hita.GetTextWidth(frasi[200 + i], 10);
                canvas.DrawString((50 + fattoreScala * 150 - width), (MYp + fattoreScala * 40 + i * fattoreScala * 25), frasi[200 + i], Graphics.PDFColor.Black, hita, 10);
                // The rule under row i sits at design y 55 + 25 * i, measured from MYp - 10. The
                // listed rows raise it by 8 units and row 32 by 16 units. For example, row 2 gets
                // its rule at design y 97 instead of 105.
                switch (i)
                {
                    // Rows whose rule is raised by 8 design units.
                    case 2:
                    case 9:
                    case 12:
                    case 15:
                    case 27:
                    case 31:
                        canvas.DrawLine(50 + fattoreScala * 160, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25 - fattoreScala * 8, 50 + fattoreScala * 650, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25 - fattoreScala * 8, Spessore, Stile, Graphics.PDFColor.LightGray);
                        break;
                    // Row 32's rule is raised by 16 design units.
                    case 32:
                        canvas.DrawLine(50 + fattoreScala * 160, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25 - fattoreScala * 16, 50 + fattoreScala * 650, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25 - fattoreScala * 16, Spessore, Stile, Graphics.PDFColor.LightGray);
                        break;
                    // All other rows keep the plain 25-unit spacing.
                    default:
                        canvas.DrawLine(50 + fattoreScala * 160, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25, 50 + fattoreScala * 650, MYp - 10 + fattoreScala * 55 + i * fattoreScala * 25, Spessore, Stile, Graphics.PDFColor.LightGray);
                        break;
                }
            }

            // -------------------------------------------
            // apre il db di Access
            // -------------------------------------------
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
            // If opening fails, a message is shown and the report stops.
            try
            {
                // Connection is opened only after the page-1 skeleton is drawn. On failure the
                // method returns without saving, and the drawn page is dropped.
                conn.Open();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. No PDF file is written, although the dialog
                // has already created an empty file at NomeFile.
                MessageBox.Show(ex.Message.ToString());
                return;
            }

            // -------------------------------------------
            // stampo i dati del config.
            // -------------------------------------------
            sql = " SELECT NumeroDiSerie,         Data,         Modello,         Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
            // Reads the single configuration row with ID 1. The columns are serial number, date,
            // model and maker, used by index below.
            OleDbCommand mioCmd56 = new OleDbCommand(sql, conn);
            datareader = mioCmd56.ExecuteReader();


            // The Read result is not checked. With no row, the GetValue calls throw.
            datareader.Read();
            // NumeroDiSerie is kept in a local because the reader's value is needed after the date
            // check below.
            string NumeroDiSerie = datareader.GetValue(0).ToString();
            string DataCalibrazione = datareader.GetValue(1).ToString();

            // VERIFICA  CALIBRAZIONE
            if (DataCalibrazione.Length > 10)
                DataCalibrazione = " *** Data ultima calibrazione non valida! ***";

            // Only a date text of exactly 10 characters is parsed, read as two-digit day,
            // two-digit month and four-digit year at offsets 0, 3 and 6. A text of other length,
            // including a value whose string form carries a time, skips the expiry check. A
            // non-numeric part makes Convert.ToInt16 throw.
            if (DataCalibrazione.Length == 10)
            {
                // mese is the zero-based month. It is used as the count of full months to add to
                // the day, and is capped at 11 so the loop below stays within 12 entries of
                // GiorniMese. A month of 00 gives -1, and the loop then adds nothing.
                int mese = Convert.ToInt16(DataCalibrazione.Substring(3, 2)) - 1;
                if (mese > 11)
                    mese = 11;
                // GiornoCalibratura starts as the day of the month and becomes the day of the year
                // after the month lengths from GiorniMese are added.
                int GiornoCalibratura = Convert.ToInt16(DataCalibrazione.Substring(0, 2));
                int AnnoCalibratura = Convert.ToInt16(DataCalibrazione.Substring(6, 4));
                // Adds the lengths of the months before the calibration month. For a January date
                // nothing is added, so 20/01 stays at day 20.
                for (i = 0; i < mese; i++)
                    GiornoCalibratura = GiornoCalibratura + GiorniMese[i];
                // Compared with today's day of the year from DateTime.Today.DayOfYear, which
                // counts 1 to 366.
                int AnnoCorrente = DateTime.Today.Year;
                int GiornoCorrente = DateTime.Today.DayOfYear;

                // Validity window is 365 days less 365 for each year elapsed. Calibrated on day 20
                // of last year: today's day 10 gives 365 - 365 + 20 - 10 = 10 (still valid), while
                // day 25 gives -5 (expired). In the same year the sum never goes below 0. The
                // warning text replaces the date only when AVVISO_DUC is set.
                if ((365 - (365 * (AnnoCorrente - AnnoCalibratura)) + GiornoCalibratura - GiornoCorrente) < 0 && AVVISO_DUC)
                    DataCalibrazione = "  *** Scaduto periodo di validità ultima calibrazione ***";
            }


            // Model, maker, serial number and date, or the warning text that replaced the date,
            // fill the rows at design y 115 to 190, in the value column at x = 166.
            canvas.DrawString((50 + fattoreScala * 160), (MYp + fattoreScala * 115), datareader.GetValue(2).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString((50 + fattoreScala * 160), (MYp + fattoreScala * 140), datareader.GetValue(3).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString((50 + fattoreScala * 160), (MYp + fattoreScala * 165), NumeroDiSerie, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString((50 + fattoreScala * 160), (MYp + fattoreScala * 190), DataCalibrazione, Graphics.PDFColor.Black, fontNormale, 10);
            // Config reader closed before any other command runs on this connection.
            datareader.Close();

            // -------------------------------------------
            // stampo i dati dl db associato a frmRapporto
            // -------------------------------------------
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 40, txtLaboratorio.Text, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 365, txtPorta.Text, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 865, txtRapporto.Text, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 890, txtData.Text, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 915, txtEseguito.Text, Graphics.PDFColor.Black, fontNormale, 10);
            canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 940, txtApprovato.Text, Graphics.PDFColor.Black, fontNormale, 10);

            // lista == 1 takes the gate type from the owner's cmbTipoChiusura combo. The else
            // branch takes installer, client and gate from the owner's tree and list selection. In
            // both cases this.Owner must be a frmPrincipale, or the cast throws.
            if (lista == 1)
            {
                sql = " SELECT Immagine," 															// 0
                    + "    TipoCancello," 															// 1	
                    + "    Norma"	                                                            		// 2	
                    + "    FROM TBL_TipoCancello"
                    + "   WHERE ID = ?";

                // Parameterised query. OleDb binds "?" markers by position, so the "@ID" name is
                // only a label.
                OleDbCommand mioCmd5 = new OleDbCommand(sql, conn);
                // SelectedValue is passed as is. If nothing is selected, the parameter value is
                // null.
                mioCmd5.Parameters.AddWithValue("@ID", ((frmPrincipale)this.Owner).cmbTipoChiusura.SelectedValue);
                datareader = mioCmd5.ExecuteReader();

                // With no matching type row, the type and norm lines stay empty and EN1125 keeps
                // whatever value the field held before.
                if (datareader.Read())
                {
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 465, datareader.GetValue(1).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 490, datareader.GetValue(2).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    // The EN1125 field is true when the norm text contains "1125". It drives the
                    // page-1 footer, and on this path also the PASS/FAIL column of page 2.
                    EN1125 = datareader.GetValue(2).ToString().Contains("1125");
                }
                datareader.Close();
            }
            else
            {
                // A selected node with no grandparent is a client under an installer. The gate
                // then comes from the first selected item of lstPrincipale. Otherwise the node is
                // a gate, its parent the client and its grandparent the installer. SelectedNode
                // and its Parent must not be null, and in the client case at least one list item
                // must be selected.
                if (((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                {
                    //Sono su un cliente
                    Installatore = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text;
                    // Installatore, Cliente and Cancello are kept for the chart pages at the end,
                    // where they are passed to StampaGraficoPDF.
                    Cliente = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text;
                    // The gate's Riferimento text is taken from the list. It must match
                    // TBL_Cancello.Riferimento exactly for the query to find the row.
                    Cancello = ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems[0].Text;

                    // Names are put in the SQL text with single quotes doubled, so a name such as
                    // O'Neil is matched as written. The join with TBL_Posizioni yields one row per
                    // position of the gate type, and only the first row is read. Column order: 0
                    // Report, 1-2 installer name and address, 3-4 client name and address, 5-6
                    // maker and gate address, 7 Riferimento, 8 Ubicazione, 9 install date, 10
                    // type, 11 norm, 12-21 gate details, then note, report and sign-off columns.
                    sql =
                    " SELECT TBL_TipoCancello.Report,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cancello.Fabbricante,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_TipoCancello.Norma,"
                    + "         TBL_Cancello.MarcaModello,"
                    + "         TBL_Cancello.Dimensioni,"
                    + "         TBL_Cancello.Peso,"
                    + "         TBL_Cancello.Bordo,"
                    + "         TBL_Cancello.Sicurezza,"
                    + "         TBL_Cancello.Motore,"
                    + "         TBL_Cancello.Quadro,"
                    + "         TBL_Cancello.Nota,"
                    + "         TBL_Cancello.Power,"
                    + "         TBL_Cancello.Temp,"
                    + "         TBL_Cancello.NoteTester,"
                    + "         TBL_Cancello.Rapporto,"
                    + "         TBL_Cancello.DataRapporto,"
                    + "         TBL_Cancello.Eseguito,"
                    + "         TBL_Cancello.Approvato"

                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore"

                    + "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "'"
                    + "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";

                }
                else
                {
                    //Sono su un cancello
                    Installatore = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent.Text;
                    Cliente = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text;
                    Cancello = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text;
                    sql =
                    " SELECT TBL_TipoCancello.Report,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cancello.Fabbricante,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_TipoCancello.Norma,"
                    + "         TBL_Cancello.MarcaModello,"
                    + "         TBL_Cancello.Dimensioni,"
                    + "         TBL_Cancello.Peso,"
                    + "         TBL_Cancello.Bordo,"
                    + "         TBL_Cancello.Sicurezza,"
                    + "         TBL_Cancello.Motore,"
                    + "         TBL_Cancello.Quadro,"
                    + "         TBL_Cancello.Nota,"
                    + "         TBL_Cancello.Power,"
                    + "         TBL_Cancello.Temp,"
                    + "         TBL_Cancello.NoteTester,"
                    + "         TBL_Cancello.Rapporto,"
                    + "         TBL_Cancello.DataRapporto,"
                    + "         TBL_Cancello.Eseguito,"
                    + "         TBL_Cancello.Approvato"

                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore"

                    + "    WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "      AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                }

                // Same command path for both tree cases; only the WHERE values differ.
                OleDbCommand mioCmd3 = new OleDbCommand(sql, conn);
                datareader = mioCmd3.ExecuteReader();

                // If the gate type has no positions, the join returns nothing. Page 1 then lacks
                // these fields and EN1125 stays unchanged.
                if (datareader.Read())
                {
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 40, datareader.GetValue(1).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    // Multi-line fields such as addresses and notes go into 500 × 50 design-unit
                    // text boxes placed 10 units below the name line, so longer text wraps within
                    // the box.
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 50, fattoreScala * 500, fattoreScala * 50, datareader.GetValue(2).ToString(), text);

                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 215, datareader.GetValue(3).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 225, fattoreScala * 500, fattoreScala * 50, datareader.GetValue(4).ToString(), text);

                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 290, datareader.GetValue(5).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 300, fattoreScala * 500, fattoreScala * 50, datareader.GetValue(6).ToString(), text);

                    // Column 7 (Riferimento) is not drawn. The row at design y 365 already shows
                    // txtPorta, and the location text box sits under it.
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 375, fattoreScala * 500, fattoreScala * 50, datareader.GetValue(8).ToString(), text);

                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 440, datareader.GetValue(9).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 465, datareader.GetValue(10).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 490, datareader.GetValue(11).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 515, datareader.GetValue(12).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 540, datareader.GetValue(13).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 565, datareader.GetValue(14).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 590, datareader.GetValue(15).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 615, datareader.GetValue(16).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 640, datareader.GetValue(17).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 665, datareader.GetValue(18).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    // Column 19 gets a wrapping box, while columns 9 to 18, 20 and 21 are single
                    // lines spaced 25 design units apart.
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 675, fattoreScala * 500, fattoreScala * 50, datareader.GetValue(19).ToString(), text);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 740, datareader.GetValue(20).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString(50 + fattoreScala * 160, MYp + fattoreScala * 765, datareader.GetValue(21).ToString(), Graphics.PDFColor.Black, fontNormale, 10);

                    // Column index here is the value of MAX_RIGHE, drawn in a taller box of 62
                    // design units at design y 775.
                    canvas.DrawTextBox(50 + fattoreScala * 160, MYp + fattoreScala * 775, fattoreScala * 500, fattoreScala * 62, datareader.GetValue(MAX_RIGHE).ToString(), text);
                    // Column 11 is the norm, tested the same way as in the lista == 1 branch.
                    EN1125 = datareader.GetValue(11).ToString().Contains("1125");
                }
                datareader.Close();
            }
            // Footer line printed only for the EN1125 case, at the same design y 1015 as the
            // NEW_STAMPA footer rule.
            if (EN1125)
                canvas.DrawString(50 - fattoreScala * 20, MYp + fattoreScala * 1015, frasi[282], Graphics.PDFColor.Gray, head, 8);

            // Connection is closed between pages and opened again for page 2 with the same
            // connection string.
            conn.Close();

            // Page 1 is complete and added as the document's first page.
            pdf.Pages.Add(page);

            // -------------------------------------------
            // = = = = 2a pagina = = = = 
            // -------------------------------------------
            page = new Page(PageSize.A4);
            // Page 2 repeats the running header of page 1, but the right-hand label is placed from
            // the fixed margin and the page label is frasi[238].
            canvas = page.Graphics;

            // Same header sizing as page 1: width measured at size 10, text drawn at size 8.
            width = (int)fontNormale.GetTextWidth(frasi[193], 10);        // INTESTAZIONE
            canvas.DrawString(50, MYp - fattoreScala * 20, frasi[193], Graphics.PDFColor.Gray, head, 8);
            canvas.DrawString(50 + width + 2, MYp - fattoreScala * 20, txtLaboratorio.Text, Graphics.PDFColor.Gray, head, 8);

            width = (int)fontNormale.GetTextWidth(frasi[195], 10);
            // On this page the right header label is right-aligned to x = 50 + 460 * 0.725 =
            // 383.5, not offset from MXp.
            canvas.DrawString(50 + fattoreScala * 460 - width, MYp - fattoreScala * 20, frasi[195], Graphics.PDFColor.Gray, head, 8);
            canvas.DrawString(50 + fattoreScala * 462, MYp - fattoreScala * 20, txtRapporto.Text, Graphics.PDFColor.Gray, head, 8);

            // Page-label width, used to right-align it as on page 1.
            width = (int)fontNormale.GetTextWidth(frasi[238], 10);
            if (NEW_STAMPA)
            {
                canvas.DrawLine(50 - fattoreScala * 20, MYp + fattoreScala * 1015, 50 + fattoreScala * 700, MYp + fattoreScala * 1015, Graphics.PDFColor.LightGray);
                canvas.DrawString((50 + fattoreScala * 710 - width), MYp + fattoreScala * 1030, frasi[238], Graphics.PDFColor.Gray, head, 8);
            }
            else
                canvas.DrawString((50 + fattoreScala * 710 - width), MYp - fattoreScala * 20, frasi[238], Graphics.PDFColor.Gray, head, 8);

            // Rule under the header, matching page 1.
            canvas.DrawLine((50 - fattoreScala * 20), (MYp - 10), (50 + fattoreScala * 700), (MYp - 10), Graphics.PDFColor.LightGray);

            // Four labelled rows at the top left, right-aligned to x = 50 + 120 * 0.725 = 137.
            // Each has a rule that stops at design x 372, leaving room for the type image on the
            // right.
            width = (int)hita.GetTextWidth(frasi[217], 10);
            canvas.DrawString((50 + fattoreScala * 120 - width), (MYp + fattoreScala * 10), frasi[217], Graphics.PDFColor.Black, hita, 10);
            canvas.DrawLine((50 + fattoreScala * 122), MYp - 10 + fattoreScala * 25, (50 + fattoreScala * 372), MYp - 10 + fattoreScala * 25, Spessore, Stile, Graphics.PDFColor.LightGray);

            width = (int)hita.GetTextWidth(frasi[218], 10);
            canvas.DrawString((50 + fattoreScala * 120 - width), (MYp + fattoreScala * 35), frasi[218], Graphics.PDFColor.Black, hita, 10);
            canvas.DrawLine((50 + fattoreScala * 122), MYp - 10 + fattoreScala * 50, (50 + fattoreScala * 372), MYp - 10 + fattoreScala * 50, Spessore, Stile, Graphics.PDFColor.LightGray);

            width = (int)hita.GetTextWidth(frasi[194], 10);
            canvas.DrawString((50 + fattoreScala * 120 - width), (MYp + fattoreScala * 60), frasi[194], Graphics.PDFColor.Black, hita, 10);
            canvas.DrawLine((50 + fattoreScala * 122), MYp - 10 + fattoreScala * 75, (50 + fattoreScala * 372), MYp - 10 + fattoreScala * 75, Spessore, Stile, Graphics.PDFColor.LightGray);

            width = (int)hita.GetTextWidth(frasi[241], 10);
            canvas.DrawString((50 + fattoreScala * 120 - width), (MYp + fattoreScala * 85), frasi[241], Graphics.PDFColor.Black, hita, 10);
            canvas.DrawLine((50 + fattoreScala * 122), MYp - 10 + fattoreScala * 100, (50 + fattoreScala * 372), MYp - 10 + fattoreScala * 100, Spessore, Stile, Graphics.PDFColor.LightGray);

            // Fixed caption in the third row, with the txtAnnotazioni text wrapped in a 250 × 84
            // design-unit box starting just below it.
            canvas.DrawString(50 + fattoreScala * 122, MYp + fattoreScala * 60, frasi[242], Graphics.PDFColor.Black, fontNormale, 10);
            // The annotations box uses the size-8 style, so more lines fit in its 84 × 0.725 =
            // 60.9-point height.
            canvas.DrawTextBox(50 + fattoreScala * 120, MYp + fattoreScala * 70, fattoreScala * 250, fattoreScala * 84, txtAnnotazioni.Text, text0);

            // ----     dopo imposto la tabella
            int hDeso = 30;                                 // sposto di poco in altro....

            // The results table is shifted 30 points up. The shift is in points, not design units,
            // because it is subtracted before any scaling: the table's top rule lands at MYp - 30
            // - 10 + 210 * 0.725 = MYp + 112.25.
            int MYQ = MYp - hDeso;         // sposto di poco in altro....

            // Table caption drawn just above the top rule.
            canvas.DrawString(50, MYQ + fattoreScala * 190, frasi[243], Graphics.PDFColor.Black, hita, 10);

            // Top border of the table at design y 210. The column-heading band runs from here to
            // the first row rule at 260.
            canvas.DrawLine(50 - fattoreScala * 10, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 690, MYQ - 10 + fattoreScala * 210, Spessore, Stile, Graphics.PDFColor.LightGray);

            // 23 horizontal rules 38 design units apart starting at 260. The last is at 260 + 22 *
            // 38 = 1096, the same y where the vertical rules end, so the grid closes into 22 body
            // rows.
            for (i = 0; i < 23; i++)
                canvas.DrawLine(50 - fattoreScala * 10, MYQ - 10 + fattoreScala * 260 + i * fattoreScala * 38, 50 + fattoreScala * 690, MYQ - 10 + fattoreScala * 260 + i * fattoreScala * 38, Spessore, Stile, Graphics.PDFColor.LightGray);

            // Seven vertical rules make the columns: a narrow position column (-10 to 60), a
            // description column (60 to 420), four 50-unit value columns for Fd, Td, Fs and Fe,
            // and a 70-unit last column (620 to 690).
            canvas.DrawLine(50 - fattoreScala * 10, MYQ - 10 + fattoreScala * 210, 50 - fattoreScala * 10, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 60, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 60, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 420, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 420, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 470, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 470, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 520, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 520, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 570, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 570, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 620, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 620, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            canvas.DrawLine(50 + fattoreScala * 690, MYQ - 10 + fattoreScala * 210, 50 + fattoreScala * 690, MYQ - 10 + fattoreScala * 1096, Spessore, Stile, Graphics.PDFColor.LightGray);
            // Column headings. Each value column shows a unit label at design y 210 and two size-8
            // sub-lines below it. The first two columns have headings taken from frasi.
            canvas.DrawString(50 - fattoreScala * 2, ((MYQ) + fattoreScala * 222), frasi[245], Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50, ((MYQ) + fattoreScala * 234), frasi[181], Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50 + fattoreScala * 80, ((MYQ) + fattoreScala * 225), frasi[244], Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            // Fd, Td, Fs and Fe headings are fixed strings with their units; the other headings
            // come from frasi.
            canvas.DrawString(50 + fattoreScala * 420, ((MYQ) + fattoreScala * 210), "Fd [N]", Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50 + fattoreScala * 420, ((MYQ) + fattoreScala * 230), frasi[247], Graphics.PDFColor.Black, head, 8);    // valori medi
            canvas.DrawString(50 + fattoreScala * 420, ((MYQ) + fattoreScala * 240), frasi[246], Graphics.PDFColor.Black, head, 8);    // verifica
            canvas.DrawString(50 + fattoreScala * 470, ((MYQ) + fattoreScala * 210), "Td [s]", Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50 + fattoreScala * 470, ((MYQ) + fattoreScala * 230), frasi[247], Graphics.PDFColor.Black, head, 8);    // valori medi
            canvas.DrawString(50 + fattoreScala * 470, ((MYQ) + fattoreScala * 240), frasi[246], Graphics.PDFColor.Black, head, 8);    // verifica
            canvas.DrawString(50 + fattoreScala * 520, ((MYQ) + fattoreScala * 210), "Fs [N]", Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50 + fattoreScala * 520, ((MYQ) + fattoreScala * 230), frasi[247], Graphics.PDFColor.Black, head, 8);    // valori medi
            canvas.DrawString(50 + fattoreScala * 520, ((MYQ) + fattoreScala * 240), frasi[246], Graphics.PDFColor.Black, head, 8);    // verifica
            canvas.DrawString(50 + fattoreScala * 570, ((MYQ) + fattoreScala * 210), "Fe [N]", Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE
            canvas.DrawString(50 + fattoreScala * 570, ((MYQ) + fattoreScala * 230), frasi[247], Graphics.PDFColor.Black, head, 8);    // valori medi
            canvas.DrawString(50 + fattoreScala * 570, ((MYQ) + fattoreScala * 240), frasi[246], Graphics.PDFColor.Black, head, 8);    // verifica
            canvas.DrawString((50 + fattoreScala * 620), ((MYQ) + fattoreScala * 225), frasi[188], Graphics.PDFColor.Black, hita, 10);    // INTESTAZIONE


            // -------------------------------------------
            // carica i valori delle forze misurate
            // -------------------------------------------
            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
            // Reopens the same connection for the page-2 queries. On failure the method returns
            // and nothing is saved.
            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return;
            }

            // lista == 1 fills the grid from the files in the owner's lstFile list, one row per
            // file. The tree path fills one row per position and averages up to five tests for
            // each.
            if (lista == 1)
            {
                sql = " SELECT Immagine," 															// 0
                    + "    TipoCancello," 															// 1	
                    + "    Norma"	                                                            		// 2	
                    + "    FROM TBL_TipoCancello"
                    + "   WHERE ID = ?";

                // Same type query as page 1. Here column 0, the image file name, is also used.
                OleDbCommand mioCmd12 = new OleDbCommand(sql, conn);
                // OleDb binds the value by position to the single "?" marker.
                mioCmd12.Parameters.AddWithValue("@ID", ((frmPrincipale)this.Owner).cmbTipoChiusura.SelectedValue);
                datareader = mioCmd12.ExecuteReader();

                if (datareader.Read())
                {

                    // Type and norm fill the first two top rows, starting at the value column x =
                    // 137.
                    canvas.DrawString((50 + fattoreScala * 122), (MYp + fattoreScala * 10), datareader.GetValue(1).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString((50 + fattoreScala * 122), (MYp + fattoreScala * 35), datareader.GetValue(2).ToString(), Graphics.PDFColor.Black, fontNormale, 10);

                    // The image is loaded from the Img folder under the application's start-up
                    // folder, named by column 0. The Bitmap constructor throws if the file is
                    // missing or is not an image.
                    immagine = new Bitmap(Path.Combine(Application.StartupPath, "Img", datareader.GetValue(0).ToString()));
                    canvas.DrawImage(immagine, (50 + fattoreScala * 400), MYp - 5, fattoreScala * 300, fattoreScala * 150, PictureAlignment.Center, SizeMode.Normal);
                }
                datareader.Close();

                // Reads the limits of the selected position: columns 2 to 5 as integers and 6 and
                // 7 as floats, passed in that order to every frmGrafico call below. The aliased
                // TipoCancello columns are not read by this code.
                sql =
                    " SELECT TBL_Posizioni.ID,"
                    + "         TBL_Posizioni.Posizione,"
                    + "         TBL_Posizioni.FdMax1,"
                    + "         TBL_Posizioni.FdMax2,"
                    + "         TBL_Posizioni.FsMax,"
                    + "         TBL_Posizioni.FEnd,"
                    + "         TBL_Posizioni.Td,"
                    + "         TBL_Posizioni.Tt,"
                    + "         TBL_TipoCancello.TipoCancello as a1,"
                    + "         TBL_TipoCancello.TipoCancello as a2,"
                    + "         TBL_TipoCancello.TipoCancello as a3,"
                    + "         TBL_TipoCancello.TipoCancello as a4,"
                    + "         TBL_TipoCancello.TipoCancello as a5,"
                    + "         TBL_TipoCancello.TipoCancello as a6,"
                    + "         TBL_TipoCancello.TipoCancello as a7,"
                    + "         TBL_TipoCancello.TipoCancello as a8,"
                    + "         TBL_TipoCancello.TipoCancello as a9,"
                    + "         TBL_TipoCancello.TipoCancello as a10,"
                    + "         TBL_TipoCancello.TipoCancello as a11,"
                    + "         TBL_TipoCancello.TipoCancello as a12,"
                    + "         TBL_TipoCancello.TipoCancello as a13,"
                    + "         TBL_TipoCancello.TipoCancello as a14,"
                    + "         TBL_TipoCancello.TipoCancello as a15,"
                    + "         TBL_TipoCancello.TipoCancello as a16,"
                    + "         TBL_TipoCancello.TipoCancello"
                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello"
                    + "   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_TipoCancello.ID = ?"
                    + "    AND TBL_Posizioni.ID = ?";

                // The two "?" markers are bound by position, so the type ID must be added before
                // the position ID regardless of the parameter names.
                OleDbCommand mioCmd10 = new OleDbCommand(sql, conn);
                // Type ID comes from cmbTipoChiusura and position ID from cmbPosizione on the
                // owner form.
                mioCmd10.Parameters.AddWithValue("@IDTipoCancello", ((frmPrincipale)this.Owner).cmbTipoChiusura.SelectedValue);
                mioCmd10.Parameters.AddWithValue("@IDPosizione", ((frmPrincipale)this.Owner).cmbPosizione.SelectedValue);
                datareader = mioCmd10.ExecuteReader();

                // A frmGrafico form is created only to use its calculation methods and is closed
                // and disposed after the loop. Its dove value names the subfolder of percorsoProve
                // where the test files live.
                frmGrafico PDF = new frmGrafico();
                PDF.CALCOLA_PARAMETRI = ((frmPrincipale)this.Owner).CALCOLA_PARAMETRI;
                // Files for this mode are looked up under percorsoProve + "Pinch-1\".
                PDF.dove = "Pinch-1";
                // One grid row per list entry, capped at MAX_RIGHE entries.
                int QuanteProve = ((frmPrincipale)this.Owner).lstFile.Items.Count;
                // Entries beyond MAX_RIGHE are left out of the report.
                if (QuanteProve > MAX_RIGHE) QuanteProve = MAX_RIGHE;
                i = 0;
                // Only the first matching position row is read. If there is none, the grid stays
                // empty but the page is still added.
                if (datareader.Read())
                {
                    i = 0;
                    while (i < QuanteProve)
                    {
                        // The list text is reshaped into a file name and also printed as is in the
                        // row. Each entry needs at least 19 characters, or Substring throws.
                        String tempo = ((frmPrincipale)this.Owner).lstFile.Items[i].Text;
                        // Characters 0-3 are kept, then "_20" plus characters 11-12, 8-9 and 5-6,
                        // then "_" plus characters 14-15 and 17-18, then ".dat". For example,
                        // "ABCD_01_02_24_10_30" becomes "ABCD_20240201_1030.dat".
                        NomeFileProva[0] = tempo.Substring(0, 4) + "_20" + tempo.Substring(11, 2) + tempo.Substring(8, 2) + tempo.Substring(5, 2) + "_" + tempo.Substring(14, 2) + tempo.Substring(17, 2) + ".dat";

                        // Row i's text goes at design y 270 + 38 * i, in the second column from x
                        // = 50 + 65 * 0.725 = 97.1.
                        canvas.DrawString((50 + fattoreScala * 65), MYQ + fattoreScala * 270 + i * fattoreScala * 38, tempo, Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        // TipoFile must be set from the full path before the four value methods
                        // are called for the same file, since they are called on the same PDF
                        // object right after.
                        PDF.TipoFile = PDF.IndividuaTipoFile(percorsoProve + PDF.dove + @"\" + NomeFileProva[0]);
                        // Each value method gets the file name and the position's six limits.
                        // "{0:0}" rounds the forces to whole numbers and "{0:0.00}" keeps two
                        // decimals for the time.
                        canvas.DrawString((50 + fattoreScala * 420), MYQ + fattoreScala * 260 + i * fattoreScala * 38, string.Format("{0:0}", PDF.ForzaDinamicaMax(NomeFileProva[0].ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7))), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA DINAMICA
                        canvas.DrawString((50 + fattoreScala * 520), MYQ + fattoreScala * 260 + i * fattoreScala * 38, string.Format("{0:0}", PDF.ForzaStaticaMed(NomeFileProva[0].ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7))), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA STATICA
                        canvas.DrawString((50 + fattoreScala * 570), MYQ + fattoreScala * 260 + i * fattoreScala * 38, string.Format("{0:0}", PDF.ForzaFinale(NomeFileProva[0].ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7))), Graphics.PDFColor.Black, fontNormale, 10);  //FORZA FINALE
                        // The Td value goes in the column at x = 470, between Fd and Fs, matching
                        // the headings.
                        canvas.DrawString((50 + fattoreScala * 470), MYQ + fattoreScala * 260 + i * fattoreScala * 38, string.Format("{0:0.00}", PDF.TempoDinamico(NomeFileProva[0].ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7))), Graphics.PDFColor.Black, fontNormale, 10);  // TEMPO DINAMICO
                        i++;
                    }
                }
                // Calculation form is closed and disposed before the reader, and is not used
                // again.
                PDF.Close();
                PDF.Dispose();
                datareader.Close();
            }
            else
            {
                // Same client-or-gate decision as on page 1, taken again from the current tree
                // selection.
                if (((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                {
                    //Sono su un cliente
                    Installatore = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text;
                    Cliente = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text;
                    Cancello = ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems[0].Text;
                    // Same join as the page-1 query but with fewer columns: 0 image name, 10 type,
                    // 11 norm. Only the first row is used.
                    sql =
                    " SELECT TBL_TipoCancello.Immagine,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cancello.Fabbricante,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_TipoCancello.Norma"

                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore"

                    + "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "'"
                    + "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";

                }
                else
                {
                    //Sono su un cancello
                    Installatore = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent.Text;
                    Cliente = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text;
                    Cancello = ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text;
                    sql =
                    " SELECT TBL_TipoCancello.Immagine,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cancello.Fabbricante,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_TipoCancello.Norma"

                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore"

                    + "    WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "      AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
                }

                // Reads the header data for the top of page 2.
                OleDbCommand mioCmd3 = new OleDbCommand(sql, conn);
                datareader = mioCmd3.ExecuteReader();

                // With no row the top block and image are left out, and EN1125 keeps its page-1
                // value.
                if (datareader.Read())
                {
                    // The image is loaded from the Img folder as in the lista == 1 branch. It
                    // throws if the file cannot be loaded.
                    immagine = new Bitmap(Path.Combine(Application.StartupPath, "Img", datareader.GetValue(0).ToString()));
                    canvas.DrawImage(immagine, (50 + fattoreScala * 400), MYp - 5, fattoreScala * 300, fattoreScala * 150, PictureAlignment.Center, SizeMode.Normal);

                    // Type and norm fill the first two top rows.
                    canvas.DrawString((50 + fattoreScala * 122), (MYp + fattoreScala * 10), datareader.GetValue(10).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    canvas.DrawString((50 + fattoreScala * 122), (MYp + fattoreScala * 35), datareader.GetValue(11).ToString(), Graphics.PDFColor.Black, fontNormale, 10);
                    // EN1125 is decided again here from the norm text, for the grid and the chart pages.
                    if (datareader.GetValue(11).ToString().Contains("1125"))
                    {
                        EN1125 = true;
                    }
                    else
                    {
                        EN1125 = false;
                    }
                }
                datareader.Close();

                // Tests query: one row per stored test (TBL_Prove) of the gate, joined with its
                // position. Sorting by position name and then test reference keeps all tests of a
                // position together, which the change detection in the loop below depends on.
                // Column 8 is the data file name and column 25 the position description.
                if (((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent == null)
                {
                    //Sono su un cliente
                    sql =
                    " SELECT TBL_Posizioni.ID,"
                    + "         TBL_Posizioni.Posizione,"
                    + "         TBL_Posizioni.FdMax1,"
                    + "         TBL_Posizioni.FdMax2,"
                    + "         TBL_Posizioni.FsMax,"
                    + "         TBL_Posizioni.FEnd,"
                    + "         TBL_Posizioni.Td,"
                    + "         TBL_Posizioni.Tt,"
                    + "         TBL_Prove.NomeFile,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.PI,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Installatore.TelFax,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.PI,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cliente.TelFax,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_Cancello.MarcaModello,"
                    + "         TBL_Cancello.Nota,"
                    + "         TBL_Cancello.NoteTester,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_Posizioni.Descrizione,"
                    + "         TBL_TipoCancello.Immagine"
                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore,"
                    + "         TBL_Prove"
                    + "   WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "'"
                    + "     AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Prove.IDCancello = TBL_Cancello.ID"
                    + "     AND TBL_Prove.IDPosizione = TBL_Posizioni.ID " + " ORDER BY TBL_Posizioni.Posizione, " + " TBL_Prove.Riferimento" + "";

                }
                else
                {
                    //Sono su un cancello
                    sql =
                    " SELECT TBL_Posizioni.ID,"
                    + "         TBL_Posizioni.Posizione,"
                    + "         TBL_Posizioni.FdMax1,"
                    + "         TBL_Posizioni.FdMax2,"
                    + "         TBL_Posizioni.FsMax,"
                    + "         TBL_Posizioni.FEnd,"
                    + "         TBL_Posizioni.Td,"
                    + "         TBL_Posizioni.Tt,"
                    + "         TBL_Prove.NomeFile,"
                    + "         TBL_Installatore.RagioneSociale,"
                    + "         TBL_Installatore.PI,"
                    + "         TBL_Installatore.Indirizzo,"
                    + "         TBL_Installatore.TelFax,"
                    + "         TBL_Cliente.RagioneSociale,"
                    + "         TBL_Cliente.PI,"
                    + "         TBL_Cliente.Indirizzo,"
                    + "         TBL_Cliente.TelFax,"
                    + "         TBL_Cancello.Riferimento,"
                    + "         TBL_Cancello.Indirizzo,"
                    + "         TBL_Cancello.Ubicazione,"
                    + "         TBL_Cancello.DataInstallazione,"
                    + "         TBL_Cancello.MarcaModello,"
                    + "         TBL_Cancello.Nota,"
                    + "         TBL_Cancello.NoteTester,"
                    + "         TBL_TipoCancello.TipoCancello,"
                    + "         TBL_Posizioni.Descrizione,"
                    + "         TBL_TipoCancello.Immagine"
                    + "    FROM TBL_Posizioni,"
                    + "         TBL_TipoCancello,"
                    + "         TBL_Cancello,"
                    + "         TBL_Cliente,"
                    + "         TBL_Installatore,"
                    + "         TBL_Prove"
                    + "    WHERE TBL_Cancello.Riferimento = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Text.Replace("'", "''") + "'"
                    + "      AND TBL_Cliente.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.RagioneSociale = '" + ((frmPrincipale)this.Owner).treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'"
                    + "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore"
                    + "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente"
                    + "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID"
                    + "     AND TBL_Prove.IDCancello = TBL_Cancello.ID"
                    + "     AND TBL_Prove.IDPosizione = TBL_Posizioni.ID " + " ORDER BY TBL_Posizioni.Posizione, " + " TBL_Prove.Riferimento";
                }

                // Runs the tests query built for the current selection.
                OleDbCommand mioCmd55 = new OleDbCommand(sql, conn);
                datareader = mioCmd55.ExecuteReader();

                // Fresh calculation form for this branch. Files are looked up under percorsoProve
                // + "Associate\".
                frmGrafico PDF = new frmGrafico();
                PDF.CALCOLA_PARAMETRI = ((frmPrincipale)this.Owner).CALCOLA_PARAMETRI;
                PDF.dove = "Associate";

                // CALCOLO LA MEDIA PER ASSOCIATE
                bool ripetibile = false;
                // Running sums for the current position. Forces are int sums and Td is a double.
                // conta counts rows taken into the current group.
                int Fd = 0, Fs = 0, Fe = 0, conta = 0;
                double Td = 0;
                // POS holds the position name of the group being summed. The empty string marks
                // that no row has been read yet.
                String POS = ""; // test per le posizioni
                // i2 is the 1-based grid row of the current position. Row n sits at design y 260 +
                // 38 * (n - 1) below MYQ.
                int i2 = 1; // per posizione stampa
                // Tests arrive sorted by position. Each position's means are written when the next
                // position starts, and the last one after the loop.
                while (datareader.Read())
                {
                    //Cambia la posizione 
                    if (POS == "")
                    {
                        // First row: start the first group and write its row header.
                        POS = datareader.GetValue(1).ToString();

                        string PosizioneApp = POS;
                        // With RINOMINA_POSIZIONI only the part before the first '-' is shown. For
                        // example, "A-B" prints as "A", and a name with no dash prints whole.
                        if (RINOMINA_POSIZIONI)
                            PosizioneApp = POS.Split('-')[0];

                        // For i2 = 1 the row offset is 0, so this line needs no scale factor on
                        // it.
                        canvas.DrawString(50 + fattoreScala * 015, MYQ + fattoreScala * 270 + (i2 - 1) * 38, PosizioneApp, Graphics.PDFColor.Black, fontNormale, 10);  // NUM

                        // The position description wraps in a 360 × 38 design-unit box that fills
                        // the description cell of this row.
                        canvas.DrawTextBox((50 + fattoreScala * 060), (MYQ - 11) + fattoreScala * 260 + fattoreScala * 38 * (i2 - 1), fattoreScala * 360, fattoreScala * 38, datareader.GetValue(25).ToString(), text0);  // NUM
                        // Limit values from the position row (columns 2, 6, 4 and 5) are printed
                        // lower in each value cell, at design y 275. The means of the tests are
                        // printed above them, at 260, when the group is closed.
                        canvas.DrawString((50 + fattoreScala * 420), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(2).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 470), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(6).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 520), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(4).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 570), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(5).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                    }

                    // On the first row POS has just been set to this row's name, so this block
                    // runs only on later rows whose position differs from the group being summed.
                    if (POS != datareader.GetValue(1).ToString() && POS != "")
                    {
                        //CALCOLO LA RIPETIBILITA' per POS precedente e riinizializzo i contatori
                        if (PDF.esitoFd)
                        {
                            // Fd and the other force sums are ints, so the mean is truncated. For
                            // example, 401 + 398 + 410 = 1209 over 3 tests gives 403. conta is at
                            // least 1 here, because every group's first row raises it. Black or
                            // red follows the esitoFd flag, whatever PDF holds after the last
                            // calculation of the group.
                            canvas.DrawString(50 + fattoreScala * 420, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fd / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA DINAMICA
                        }
                        else
                        {
                            canvas.DrawString(50 + fattoreScala * 420, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fd / conta), Graphics.PDFColor.Red, fontNormale, 10);  // FORZA DINAMICA
                        }

                        // Td is a double, so its mean keeps two decimals: 1.20 + 1.25 over 2 gives
                        // 1.23 after rounding in the format.
                        if (PDF.esitoTd)
                        {
                            canvas.DrawString(50 + fattoreScala * 470, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0.00}", Td / conta), Graphics.PDFColor.Black, fontNormale, 10);  // TEMPO DINAMICO
                        }
                        else
                        {
                            canvas.DrawString(50 + fattoreScala * 470, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0.00}", Td / conta), Graphics.PDFColor.Red, fontNormale, 10);  // TEMPO DINAMICO
                        }

                        if (PDF.esitoFs)
                        {
                            canvas.DrawString(50 + fattoreScala * 520, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fs / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA STATICA
                        }
                        else
                        {
                            canvas.DrawString(50 + fattoreScala * 520, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fs / conta), Graphics.PDFColor.Red, fontNormale, 10);  //FORZA STATICA
                        }

                        if (PDF.esitoFe)
                        {
                            canvas.DrawString(50 + fattoreScala * 570, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fe / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA FINALE
                        }
                        else
                        {
                            canvas.DrawString(50 + fattoreScala * 570, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fe / conta), Graphics.PDFColor.Red, fontNormale, 10);  // FORZA FINALE
                        }

                        // The PASS/FAIL column is filled only when EN1125 is false. The value
                        // shown is the ripetibile result from the last proveValideReport call of
                        // the group.
                        if (!EN1125)
                        {
                            if (ripetibile)
                                canvas.DrawString(50 + fattoreScala * 620, MYQ + fattoreScala * 270 + fattoreScala * (i2 - 1) * 38, "PASS", Graphics.PDFColor.Black, fontNormale, 10);  // "RIP."
                            else
                                canvas.DrawString(50 + fattoreScala * 620, MYQ + fattoreScala * 270 + fattoreScala * (i2 - 1) * 38, "FAIL", Graphics.PDFColor.Red, fontNormale, 10);  // "RIP."
                        }

                        // Sums are reset before the new group's first row is added below, in this
                        // same iteration.
                        conta = 0;
                        Fs = 0;
                        Fe = 0;
                        Fd = 0;
                        Td = 0;
                        // The new group starts with this row's position. i2 is raised so that its
                        // header and, later, its means go on the next grid row.
                        POS = datareader.GetValue(1).ToString();
                        string PosizioneApp = POS;

                        if (RINOMINA_POSIZIONI)
                            PosizioneApp = POS.Split('-')[0];

                        // Moves to the next grid row. With more positions than the grid's 22 body
                        // rows, text is placed below the drawn grid.
                        i2++;

                        // New group's row header, drawn exactly like the first row's.
                        canvas.DrawString(50 + fattoreScala * 015, MYQ + fattoreScala * 270 + fattoreScala * (i2 - 1) * 38, PosizioneApp, Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawTextBox((50 + fattoreScala * 060), (MYQ - 11) + fattoreScala * 260 + fattoreScala * 38 * (i2 - 1), fattoreScala * 360, fattoreScala * 38, datareader.GetValue(25).ToString(), text0);  // NUM

                        canvas.DrawString((50 + fattoreScala * 420), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(2).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 470), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(6).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 520), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(4).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                        canvas.DrawString((50 + fattoreScala * 570), MYQ + fattoreScala * 275 + fattoreScala * (i2 - 1) * 38, datareader.GetValue(5).ToString(), Graphics.PDFColor.Black, fontNormale, 10);  // NUM
                    }

                    // CONTA LE PROVE CALCOLA LE MEDIE E VERIFICA RIPETIBILITA'
                    if (conta < 5)      // con piu' di 5 prove stampa i soliti risultati....
                    {
                        // Only the first five tests of each position are used. Later tests of the
                        // same position are read but skipped.
                        conta++;
                        // conta is raised before the file check. A missing file still counts in
                        // the divisor, adding 0 to the sums: two found files of 400 and 410 with
                        // one missing give 810 / 3 = 270.
                        NomeFileProva[conta - 1] = datareader.GetValue(8).ToString();
                        // TipoFile is set from the full path before the value methods for that
                        // file run.
                        PDF.TipoFile = PDF.IndividuaTipoFile(percorsoProve + PDF.dove + @"\" + NomeFileProva[conta - 1]);

                        // Sums and the repeatability result change only when the data file is
                        // present under percorsoProve + "Associate\".
                        if (File.Exists(percorsoProve + PDF.dove + @"\" + NomeFileProva[conta - 1]))
                        {
                            // Each method gets the file name from column 8 and the position limits
                            // from columns 2 to 7, the same arguments as in the lista == 1 branch.
                            Fd = Fd + PDF.ForzaDinamicaMax(datareader.GetValue(8).ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7));  // FORZA DINAMICA
                            Fs = Fs + PDF.ForzaStaticaMed(datareader.GetValue(8).ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7));  // FORZA STATICA
                            Fe = Fe + PDF.ForzaFinale(datareader.GetValue(8).ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7));  //FORZA FINALE
                            Td = Td + PDF.TempoDinamico(datareader.GetValue(8).ToString(), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7));  // TEMPO DINAMICO
                            // Checks repeatability across the first conta names in NomeFileProva,
                            // the files taken so far in this group. Each call overwrites
                            // ripetibile, so the group keeps the result for all its files.
                            ripetibile = PDF.proveValideReport(NomeFileProva, conta, datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetInt32(4), datareader.GetInt32(5), datareader.GetFloat(6), datareader.GetFloat(7));  // RIPETIBILITA'
                        }
                    }
                }//fine del While

                // Writes the means of the last position, which no position change closed. When the
                // query returned no tests, conta is 0 and nothing is written, which also avoids
                // dividing by zero.
                if (conta != 0)
                {
                    // Same colouring rule as inside the loop: red when the matching esito flag is
                    // false.
                    if (PDF.esitoFd)
                    {
                        canvas.DrawString(50 + fattoreScala * 420, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fd / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA DINAMICA
                    }
                    else
                    {
                        canvas.DrawString(50 + fattoreScala * 420, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fd / conta), Graphics.PDFColor.Red, fontNormale, 10);  // FORZA DINAMICA
                    }

                    if (PDF.esitoTd)
                    {
                        canvas.DrawString(50 + fattoreScala * 470, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0.00}", Td / conta), Graphics.PDFColor.Black, fontNormale, 10);  // TEMPO DINAMICO
                    }
                    else
                    {
                        canvas.DrawString(50 + fattoreScala * 470, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0.00}", Td / conta), Graphics.PDFColor.Red, fontNormale, 10);  // TEMPO DINAMICO
                    }

                    if (PDF.esitoFs)
                    {
                        canvas.DrawString(50 + fattoreScala * 520, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fs / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA STATICA
                    }
                    else
                    {
                        canvas.DrawString(50 + fattoreScala * 520, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fs / conta), Graphics.PDFColor.Red, fontNormale, 10);  //FORZA STATICA
                    }

                    if (PDF.esitoFe)
                    {
                        canvas.DrawString(50 + fattoreScala * 570, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fe / conta), Graphics.PDFColor.Black, fontNormale, 10);  // FORZA FINALE
                    }
                    else
                    {
                        canvas.DrawString(50 + fattoreScala * 570, MYQ + fattoreScala * 260 + fattoreScala * (i2 - 1) * 38, string.Format("{0:0}", Fe / conta), Graphics.PDFColor.Red, fontNormale, 10);  // FORZA FINALE
                    }

                    // PASS/FAIL for the last position, with the same EN1125 rule as inside the
                    // loop.
                    if (!EN1125)
                    {
                        if (ripetibile)
                            canvas.DrawString(50 + fattoreScala * 620, MYQ + fattoreScala * 270 + fattoreScala * (i2 - 1) * 38, "PASS", Graphics.PDFColor.Black, fontNormale, 10);  // "RIP."
                        else
                            canvas.DrawString(50 + fattoreScala * 620, MYQ + fattoreScala * 270 + fattoreScala * (i2 - 1) * 38, "FAIL", Graphics.PDFColor.Red, fontNormale, 10);  // "RIP."
                    }
                }// fine se le prove NON sono 0
                // Calculation form is released once all positions are done.
                PDF.Close();
                PDF.Dispose();
            }
            // Last database use in this method. The chart pages below take their data from fields
            // filled earlier.
            conn.Close();
            // Page 2 is added after page 1, whether or not any rows were drawn.
            pdf.Pages.Add(page);

            // -------------------------------------------
            // 3a pagina PDF (grafici)
            // -------------------------------------------
            if (ALLEGA_GRAFICI)
            {
                // One chart page for each run of consecutive entries with the same name in
                // NomePosizione. ii is moved to the end of each run inside the loop.
                for (int ii = 0; ii < ALLEGATI; ii++)
                {
                    // = = = = pagina = = = = 
                    page = new Page(PageSize.A4);
                    // Each chart page gets its own canvas, passed to StampaGraficoPDF.
                    canvas = page.Graphics;

                    // Start of a run: the position name at index ii.
                    string posiz = NomePosizione[ii];
                    // j walks forward while the name stays the same. With names A, A, B and
                    // ALLEGATI 3, the first run is indices 0-1 and stops at j = 2.
                    int j = ii;
                    string[] NomePosi = new string[MXY];
                    // The array element is read before the bound test. When a run reaches the end
                    // of the list, NomePosizione[ALLEGATI] is read, so the array must be longer
                    // than ALLEGATI.
                    while (NomePosizione[j] == posiz && j < ALLEGATI)
                    {
                        NomePosi[j - ii] = NomeFileGrafici[j];
                        j++;
                    }

                    // nomeTemp is sized exactly to the run length, j - ii, so StampaGraficoPDF
                    // gets only this position's chart files.
                    string[] nomeTemp = new string[j - ii];

                    // Copies the run from the MXY-sized work array into the exact-size array.
                    for (int k = ii; k < j; k++)
                        nomeTemp[k - ii] = NomePosi[k - ii];


                    // Draws the charts for one position on this page. The gate, client and
                    // installer names come from the tree selection. They are empty strings in
                    // lista == 1 mode, but that mode never sets ALLEGA_GRAFICI.
                    StampaGraficoPDF(
                        NomePosizione[ii],
                        Cancello,
                        Cliente,
                        Installatore,
                        nomeTemp,
                        canvas);


                    // =================================================
                    ii = j - 1; // x nn ristampare....
                    // After ii = j - 1, the loop's ii++ continues at j, the first index of the
                    // next run. In the A, A, B example, ii goes 0 → 2, giving two pages. Equal
                    // names that are not adjacent get separate pages.
                    pdf.Pages.Add(page);
                }
            }

            // -------------------------------------------
            // Save the PDF document to a file
            // -------------------------------------------
            FileStream stream = new FileStream(NomeFile, FileMode.Create, FileAccess.Write);
            // FileMode.Create overwrites the empty file the dialog created. The finally block
            // closes the stream even when Generate throws, and the exception still leaves the
            // method.
            try
            {
                // The whole document, with pages in the order added, is written to the stream
                // here.
                pdf.Generate(stream);
            }
            finally
            {
                // Flush before Close so the buffered PDF bytes reach the file.
                stream.Flush();
                stream.Close();
            }
            // -------------------------------------------
            // Visualizzo all'utente la stampa
            // -------------------------------------------
            string fileStampato = NomeFile;

            try
            {
                // Process.Start on a file path opens it with the program associated with .pdf
                // files.
                System.Diagnostics.Process.Start(fileStampato);
            }
            catch (Exception err)
            {
                // The exception itself is discarded. The user sees a fixed message, and the PDF
                // stays saved on disk.
                err.ToString();   // tanto per....

                // Shown when no program can open the file or the path cannot be started.
                MessageBox.Show("File or PDF reader not found", "PDF error");
            }
            // The form closes and is disposed after every completed save, whether or not the
            // viewer opened.
            Close();
            Dispose();
        }
    }
}
