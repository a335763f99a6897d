/*
 * Exports the chart of one or more pressure tests to a one-page A4 PDF and opens it.
 * menuItem9_Click asks for a target file, draws header and legend text from the selection in the
 * main form's tree and lists, and reads threshold values and data-file names from the Access
 * archive. It then draws axes, threshold labels, one curve per test, a PASS/FAIL verdict and
 * result columns through helper methods. The form fields dove, percorsoProve and percorsoArchivio
 * locate the data, and graficoCorrente tells which test is being handled. PDFstampaTempoDinamico
 * writes the Td result column.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;


namespace Pinch_1_windows
{
	/// <summary>
	/// Descrizione di riepilogo per frmGrafico2.
	/// </summary>
	public partial class frmGrafico2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the test being processed. It is set before each valMaxFile and PDFstampaGrafico
		/// call, reset to 0 afterwards, and used to index superoLim when the Td label is placed.
		/// </summary>
		int graficoCorrente; 
		/// <summary>
		/// Picks the colour of the Td value in PDFstampaTempoDinamico: black when true, red when
		/// false. It is only read here.
		/// </summary>
		public bool esitoTd;
        /// <summary>
        /// Reconfigured on every export with a PDF filter and a suggested name built from the
        /// window title.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Enabled when the export runs from the lstFile selection.
        /// </summary>
        private MenuItem menuItem8;
        /// <summary>
        /// Set just before PDFStampaDatiPorta: true for tree or lstPrincipale selections, false for
        /// the lstFile path.
        /// </summary>
        public bool gestione;

        /// <summary>
        /// IDTipoCancello of the last row read by the query. It is taken from column 6 or 13
        /// depending on the query shape, and decides which footer text tipoEN1125 selects.
        /// </summary>
        private int ID_TIPOCANCELLO;
        /// <summary>
        /// Main form that supplies the tree, the lists, the combo boxes and RigaDellaProva.
        /// </summary>
        private frmPrincipale formP;
        /// <summary>
        /// Per-test time offsets indexed by graficoCorrente. The Td label's x position is superoLim
        /// plus Td/3.
        /// </summary>
        private double[] superoLim;
        /// <summary>
        /// Folder name placed between percorsoProve and the data file name. "Temp" blocks the
        /// export, and the lstFile path sets it to "Pinch-1".
        /// </summary>
        public string dove;
        /// <summary>
        /// Numbered string table used for labels and footer lines.
        /// </summary>
        public string[] frasi;
        /// <summary>
        /// Path of the archive, inserted directly as the Jet OLE DB data source.
        /// </summary>
        public string percorsoArchivio;
        /// <summary>
        /// Base folder of the test data. It is joined to dove with no separator, so it must already
        /// end with one.
        /// </summary>
        public string percorsoProve;

        /// <summary>
        /// The order of work is: choose the file, draw the header and legend, query the thresholds,
        /// read the file names, re-run the query for the first row, draw the chart and results,
        /// then generate and open the PDF. Any early return leaves the document ungenerated.
        /// </summary>
        private void menuItem9_Click(object sender, EventArgs e)
        {            
                OleDbConnection conn = new OleDbConnection();
                OleDbCommand cmd;
                OleDbDataReader reader;
                string sql;
                object idPosizione = null;
                int i;
                double max = 0;
                int k;
                // Vertical scale passed to every convertToPixelY call and to the drawing helpers,
                // so curves and threshold labels line up.
                int yScale = 300;
                string[] array;
                string individuaNomeFile = this.Text;
                string nomeFile = individuaNomeFile;
                // A title longer than 18 characters is rearranged into a .dat name from fixed
                // character positions. For example, "0012 05/03/21 14:30" gives
                // "0012_20210305_1430.dat". The substrings are strings, so the numeric format
                // specifiers have no effect. A title equal to frasi[183] is replaced by frasi[125]
                // plus the selected tree node's text.
                if (individuaNomeFile.Length > 18)
                    nomeFile = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", individuaNomeFile.Substring(0, 4), individuaNomeFile.Substring(11, 2), individuaNomeFile.Substring(8, 2), individuaNomeFile.Substring(5, 2), individuaNomeFile.Substring(14, 2), individuaNomeFile.Substring(17, 2));
                else if (nomeFile == frasi[183])
                    nomeFile = frasi[125] + formP.treePrincipale.SelectedNode.Text;
                // Only the extension changes, so "0012_20210305_1430.dat" is suggested as
                // "0012_20210305_1430.pdf".
                string defaultMetafileProc = System.IO.Path.GetFileNameWithoutExtension(nomeFile) + ".pdf";
                this.saveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
                this.saveFileDialog1.FilterIndex = 1;
                this.saveFileDialog1.RestoreDirectory = true;
                this.saveFileDialog1.FileName = defaultMetafileProc;
                this.saveFileDialog1.AddExtension = true;
                // Cancelling the dialog ends the export before anything is drawn or queried.
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Stream fstream;
                    // OpenFile creates or opens the chosen file and the stream is closed at once.
                    // Only the final FileName is kept for the FileStream opened later.
                    if ((fstream = this.saveFileDialog1.OpenFile()) != null)
                    {
                        fstream.Close();
                        defaultMetafileProc = this.saveFileDialog1.FileName;
                    }
                }
                else
                {
                    return;
                }
                // Builds the document in memory. Nothing reaches disk until Generate runs near the
                // end.
                dbAutoTrack.PDFWriter.Document document = new dbAutoTrack.PDFWriter.Document();
                // The PDF title is the bare file name, without its folder.
                document.Title = Path.GetFileName(defaultMetafileProc);
                document.Author = "OBBEZO SRL, ITALY";
                document.Creator = "Blue Force software";
                // The single page that every DrawString, DrawLine and DrawTextBox call in this
                // method and its helpers writes to.
                Page page = new Page(PageSize.A4);
                PDFGraphics graphics = page.Graphics;
                PDFFont PDFfontContenuto = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
                // Five curve colours. Legend markers and curves use k modulo 5, so a sixth test
                // reuses blue.
                PDFColor[] pColor = { PDFColor.Blue, PDFColor.Maroon, PDFColor.Green, PDFColor.Coral, PDFColor.Cyan };
                int movY = 350;

                

                // This check comes after the save dialog, so the chosen file has already been
                // opened by OpenFile when the message appears.
                if (dove == "Temp")
                {
                    MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
                    return;
                }

                // Scale factor applied to every coordinate. It is repeated as a literal in
                // PDFstampaTempoDinamico, so both must change together.
                float resGrafico = 0.725f;               

                // With resGrafico 0.725, mX = (int)72.5 = 72 and movY = (int)253.75 = 253. Most
                // later positions are offset by movY + mX = 325.
                int mX = (int)(resGrafico * 100);
                movY = (int)(resGrafico * movY);
                // The header labels sit at fixed positions: x = 0.725*580 = 420.5 and y = 253 +
                // 0.725*110 = 332.75 for frasi[192].
                graphics.DrawString(resGrafico * 580, movY + resGrafico * 110, frasi[192], PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX, mX + resGrafico * 400 + movY, frasi[184], PDFColor.Black, PDFfontContenuto, 8f);

                // The first branch handles one or more tests selected in lstPrincipale. The else
                // branch handles a single test, chosen in lstFile or in the tree. array is sized
                // here and filled later by the reader loop.
                if (formP.lstPrincipale.SelectedItems.Count > 0) {
                    array = new string[formP.lstPrincipale.SelectedItems.Count];
                    if (formP.lstPrincipale.SelectedItems.Count > 0)
                    {
                        string dataDaStampare = frasi[191] + formP.treePrincipale.SelectedNode.Parent.Text;
                        dataDaStampare = dataDaStampare + "   -   " + frasi[194] + " " + formP.treePrincipale.SelectedNode.Text;
                        // Each selected test gets two labels: a black one in the right column at
                        // rows 25, 40, 55… and a coloured one in the bottom list at rows 425,
                        // 440…. Rows are 15 design units apart. Only the first five cases draw
                        // text.
                        for (k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                        {
                            switch (k)
                            {
                                case 0:
                                    graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 25, formP.lstPrincipale.SelectedItems[k].Text, PDFColor.Black, PDFfontContenuto, 8f);
                                    graphics.DrawString(mX, movY + mX + resGrafico * 425, formP.lstPrincipale.SelectedItems[k].Text, pColor[k], PDFfontContenuto, 8f);
                                    break;
                                case 1:
                                    graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 40, formP.lstPrincipale.SelectedItems[k].Text, PDFColor.Black, PDFfontContenuto, 8f);
                                    graphics.DrawString(mX, movY + mX + resGrafico * 440, formP.lstPrincipale.SelectedItems[k].Text, pColor[k], PDFfontContenuto, 8f);
                                    break;
                                case 2:
                                    graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 55, formP.lstPrincipale.SelectedItems[k].Text, PDFColor.Black, PDFfontContenuto, 8f);
                                    graphics.DrawString(mX, movY + mX + resGrafico * 455, formP.lstPrincipale.SelectedItems[k].Text, pColor[k], PDFfontContenuto, 8f);
                                    break;
                                case 3:
                                    graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 70, formP.lstPrincipale.SelectedItems[k].Text, PDFColor.Black, PDFfontContenuto, 8f);
                                    graphics.DrawString(mX, movY + mX + resGrafico * 470, formP.lstPrincipale.SelectedItems[k].Text, pColor[k], PDFfontContenuto, 8f);
                                    break;
                                case 4:
                                    graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 85, formP.lstPrincipale.SelectedItems[k].Text, PDFColor.Black, PDFfontContenuto, 8f);
                                    graphics.DrawString(mX, movY + mX + resGrafico * 485, formP.lstPrincipale.SelectedItems[k].Text, pColor[k], PDFfontContenuto, 8f);
                                    break;
                            }
                            // The colour marker sits 3 units above its right-column label. For k =
                            // 2 its y is 325 + 0.725*(22+30) = 362.7.
                            graphics.DrawLine(resGrafico * 550, movY + mX + resGrafico * 22 + resGrafico * k * 15, resGrafico * 575, movY + mX + resGrafico * 22 + resGrafico * k * 15, 1, LineStyle.Continuous, pColor[k % pColor.Length]);
                        }

                        // gestione must be set before PDFStampaDatiPorta, which receives only the
                        // graphics object.
                        this.gestione = true;
                       PDFStampaDatiPorta(graphics);
                    }
                }
                else {
                    // One slot, because every path in this branch produces exactly one test.
                    array = new string[1];
                    if (formP.lstFile.SelectedItems.Count > 0) {

                        // When lstFile has a selection, its first item's text is drawn in both
                        // legend places in black.
                        graphics.DrawString(resGrafico * 580, movY + mX + resGrafico * 25, formP.lstFile.SelectedItems[0].Text, PDFColor.Black, PDFfontContenuto, 8f);
                        graphics.DrawString(mX, movY + mX + resGrafico * 425, formP.lstFile.SelectedItems[0].Text, PDFColor.Black, PDFfontContenuto, 8f);

                        string dataDaStampare = frasi[191] + formP.cmbTipoChiusura.Text;
                        dataDaStampare = dataDaStampare + "   -   " + frasi[194] + " " + formP.cmbPosizione.Text;
                        this.gestione = false;
                        PDFStampaDatiPorta(graphics);
                    }
                    else
                    {
                        // Tree path: the selected node is the test itself. It must sit at least
                        // two levels deep, because Parent.Parent is read.
                        string dataDaStampare = "Porta: " + formP.treePrincipale.SelectedNode.Parent.Parent.Text;
                        dataDaStampare = dataDaStampare + "   -   " + frasi[194] + " " + formP.treePrincipale.SelectedNode.Parent.Text;
                        graphics.DrawString(mX, movY + mX + resGrafico * 425, formP.treePrincipale.SelectedNode.Text, PDFColor.Black, PDFfontContenuto, 8f);
                        this.gestione = true;
                        PDFStampaDatiPorta(graphics);
                    }
                    // A single marker line in the first colour, matching the legend row drawn at
                    // offset 25.
                    graphics.DrawLine(resGrafico * 550, movY + mX + resGrafico * 22, resGrafico * 575, movY + mX + resGrafico * 22, pColor[0]);                                      
                }               
                // If opening fails, a message is shown and the export stops.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + this.percorsoArchivio;
                // The connection is opened only after all header drawing, so a failure here
                // discards that work as well.
                try
                {
                    conn.Open();
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(exc.Message.ToString());
                    return;
                }
              
                // uso sempre le soglie della prima prova
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    // The multi-test query joins the five tables with WHERE conditions, filtering
                    // by the installer, client, gate and position texts of the selected node and
                    // its three ancestors. The seed "0=1" lets each appended test reference start
                    // with OR. Single quotes in the texts are doubled to stay inside the SQL
                    // literals.
                    sql = " SELECT TBL_Posizioni.FdMax1,         TBL_Posizioni.FdMax2,         TBL_Posizioni.FsMax,         TBL_Posizioni.FEnd,         TBL_Posizioni.Td,         TBL_Posizioni.Tt,         TBL_Prove.NomeFile,         TBL_Installatore.RagioneSociale,         TBL_Cancello.Rapporto,         TBL_Posizioni.Posizione,         TBL_Cancello.Riferimento,         TBL_Prove.Riferimento,         TBL_Prove.Nota,         TBL_Posizioni.IDTipoCancello    FROM TBL_Cliente,         TBL_Installatore,         TBL_Cancello,         TBL_Posizioni,         TBL_Prove   WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cliente.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cancello.Riferimento) = '" + formP.treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Posizioni.Posizione) = '" + formP.treePrincipale.SelectedNode.Text.Replace("'", "''") + "'    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID     AND TBL_Cancello.IDCliente = TBL_Cliente.ID     AND TBL_Prove.IDCancello = TBL_Cancello.ID     AND TBL_Posizioni.ID = TBL_Prove.IDPosizione     AND ( 0=1 ";
                    for (k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                    {
                        // One OR clause per selected test. Two selections give "( 0=1 OR … = 'A'
                        // OR … = 'B' )".
                        sql = sql + "    OR RTRIM(TBL_Prove.Riferimento) = '" + formP.lstPrincipale.SelectedItems[k].Text.Replace("'", "''") + "'";

                    }
                    sql = sql + " ) ";
                }
                else if (formP.lstFile.SelectedItems.Count > 0)
                {
                    // Positional OLE DB parameter, bound after command creation. This shorter
                    // query returns seven columns, so IDTipoCancello is column 6 here instead of
                    // 13.
                    sql = " SELECT TBL_Posizioni.FdMax1,         TBL_Posizioni.FdMax2,         TBL_Posizioni.FsMax,         TBL_Posizioni.FEnd,         TBL_Posizioni.Td,         TBL_Posizioni.Tt,         TBL_Posizioni.IDTipoCancello    FROM TBL_Posizioni   WHERE ID = ?";
                    // The position id comes from cmbPosizione's SelectedValue. A null value skips
                    // parameter binding below.
                    idPosizione = formP.cmbPosizione.SelectedValue;
                    this.dove = "Pinch-1";
                    this.menuItem8.Enabled = true;
                }
                else if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
                {
                    // Used when the selected node has no fourth ancestor. The node is then the
                    // position, and the test reference comes from lstPrincipale's first item.
                    sql = " SELECT TBL_Posizioni.FdMax1,         TBL_Posizioni.FdMax2,         TBL_Posizioni.FsMax,         TBL_Posizioni.FEnd,         TBL_Posizioni.Td,         TBL_Posizioni.Tt,         TBL_Prove.NomeFile,         TBL_Installatore.RagioneSociale,         TBL_Cancello.Rapporto,         TBL_Posizioni.Posizione,         TBL_Cancello.Riferimento,         TBL_Prove.Riferimento,         TBL_Prove.Nota,         TBL_Posizioni.IDTipoCancello    FROM TBL_Cliente,         TBL_Installatore,         TBL_Cancello,         TBL_Posizioni,         TBL_Prove   WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cliente.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cancello.Riferimento) = '" + formP.treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Posizioni.Posizione) = '" + formP.treePrincipale.SelectedNode.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Prove.Riferimento) = '" + formP.lstPrincipale.SelectedItems[0].Text.Replace("'", "''") + "'    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID     AND TBL_Cancello.IDCliente = TBL_Cliente.ID     AND TBL_Prove.IDCancello = TBL_Cancello.ID     AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                    // The window title becomes the test reference. The file name was already
                    // derived from the old title above.
                    this.Text = formP.lstPrincipale.SelectedItems[0].Text;
                }
                else
                {
                    // Deeper selection: the selected node is the test, so every level in the
                    // filter shifts up one parent.
                    sql = " SELECT TBL_Posizioni.FdMax1,         TBL_Posizioni.FdMax2,         TBL_Posizioni.FsMax,         TBL_Posizioni.FEnd,         TBL_Posizioni.Td,         TBL_Posizioni.Tt,         TBL_Prove.NomeFile,         TBL_Installatore.RagioneSociale,         TBL_Cancello.Rapporto,         TBL_Posizioni.Posizione,         TBL_Cancello.Riferimento,         TBL_Prove.Riferimento,         TBL_Prove.Nota,         TBL_Posizioni.IDTipoCancello    FROM TBL_Cliente,         TBL_Installatore,         TBL_Cancello,         TBL_Posizioni,         TBL_Prove   WHERE RTRIM(TBL_Installatore.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cliente.RagioneSociale) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Cancello.Riferimento) = '" + formP.treePrincipale.SelectedNode.Parent.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Posizioni.Posizione) = '" + formP.treePrincipale.SelectedNode.Parent.Text.Replace("'", "''") + "'    AND RTRIM(TBL_Prove.Riferimento) = '" + formP.treePrincipale.SelectedNode.Text.Replace("'", "''") + "'    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID     AND TBL_Cancello.IDCliente = TBL_Cliente.ID     AND TBL_Prove.IDCancello = TBL_Cancello.ID     AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                    this.Text = formP.treePrincipale.SelectedNode.Text;
                }
                // idPosizione is non-null only on the lstFile path, the only query with a ?
                // placeholder.
                cmd = new OleDbCommand(sql, conn);
                if (idPosizione != null)
                    cmd.Parameters.AddWithValue("?", idPosizione);
                reader = cmd.ExecuteReader();
                // One row is expected per selected test, and each row fills the slot of its test in
                // the selection. array was sized from the selection count, or 1 for the single-test paths.
                k = 0;
                // On the lstFile path the .dat name is rebuilt from the list text with the same
                // character positions as the suggested PDF name. Otherwise RigaDellaProva, given
                // column 11 (the test reference) and k, chooses the array slot. ID_TIPOCANCELLO is
                // overwritten on each row, so the last row's value wins.
                while (reader.Read())
                {
                    if (formP.lstFile.SelectedItems.Count > 0) {
                        String individuaTesto = formP.lstFile.SelectedItems[0].Text;
                        this.Text = formP.lstFile.SelectedItems[0].Text;
                        array[k] = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", individuaTesto.Substring(0, 4), individuaTesto.Substring(11, 2), individuaTesto.Substring(8, 2), individuaTesto.Substring(5, 2), individuaTesto.Substring(14, 2), individuaTesto.Substring(17, 2));
                        this.ID_TIPOCANCELLO = reader.GetInt32(6);
                    } else {
                        array[formP.RigaDellaProva(reader, 11, k)] = reader.GetValue(6).ToString();
                        this.ID_TIPOCANCELLO = reader.GetInt32(13);
                    }
                    k++;
                }
                // A data reader only moves forward, so the query is run again to get back to the
                // first row. That row's thresholds are used for every test and every label below.
                reader.Close();
                reader = cmd.ExecuteReader();
                reader.Read();

                // xmax is the right end of the design space. With the 20-unit margin, the time
                // axis ends at 72 + 0.725*580 = 492.5.
                int xmax = 600;
                // The horizontal axis is at design y 342. The vertical axis is at design x 65,
                // running from 10 to 356. The next four lines draw the two open arrowheads.
                graphics.DrawLine(mX + resGrafico * 50, mX + resGrafico * 342 + movY, mX + resGrafico * xmax - resGrafico * 20, mX + resGrafico * 342 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                graphics.DrawLine(mX + resGrafico * 65, mX + resGrafico * 10 + movY, mX + resGrafico * 65, mX + resGrafico * 356 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                graphics.DrawLine(mX + resGrafico * xmax - resGrafico * 20, mX + resGrafico * 342 + movY, mX + resGrafico * xmax - resGrafico * 25, mX + resGrafico * 336 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                graphics.DrawLine(mX + resGrafico * xmax - resGrafico * 20, mX + resGrafico * 342 + movY, mX + resGrafico * xmax - resGrafico * 25, mX + resGrafico * 346 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                graphics.DrawLine(mX + resGrafico * 65, mX + resGrafico * 10 + movY, mX + resGrafico * 70, mX + resGrafico * 15 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                graphics.DrawLine(mX + resGrafico * 64, mX + resGrafico * 10 + movY, mX + resGrafico * 59, mX + resGrafico * 15 + movY, 1, LineStyle.Continuous, PDFColor.Black);
                
                // Only the first test's data file is checked. If it is missing, the method returns
                // before the page is added or the document generated, so the notice is never
                // written out.
                if (!System.IO.File.Exists(this.percorsoProve + this.dove + "\\" + array[0]))
                {
                    graphics.DrawString(resGrafico * 200, resGrafico * 180, "Dati prova non presenti.", PDFColor.Black, PDFfontContenuto, 8f);
                    reader.Close();
                    conn.Close();
                    conn.Dispose();
                    return;
                }
                
                // i ends as the largest valMaxFile result over all tests, each called with FsMax
                // (column 2). graficoCorrente is set before each call.
                i = 0;
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    for (k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                    {
                        graficoCorrente = k;
                        // When the new result is larger, valMaxFile runs a second time to store
                        // it.
                        if (i < valMaxFile(array[k], reader.GetInt32(2)))
                            i = valMaxFile(array[k], reader.GetInt32(2));
                    }
                }
                else
                {
                    i = valMaxFile(array[0], reader.GetInt32(2));
                }
              
                graficoCorrente = 0;

                // The y-axis full scale is the larger of the converted curve maximum and FdMax1
                // (column 0), so both the curves and the top threshold label fit.
                if (convertToNewton(i) > reader.GetInt32(0))
                {
                    max = convertToNewton(i);
                }
                else
                {
                    max = reader.GetInt32(0);
                }

                // scritte assi
                graphics.DrawString(mX + resGrafico * 20, mX + resGrafico * 5 + movY, "F (N)", PDFColor.Black, PDFfontContenuto, 8f);
                // Axis names are placed relative to the arrowheads: "F (N)" left of the vertical
                // one, "t (s)" under the horizontal one.
                graphics.DrawString(mX + resGrafico * xmax - resGrafico * 40, mX + resGrafico * 351 + movY, "t (s)", PDFColor.Black, PDFfontContenuto, 8f);

                // 1 valore riportato in Force
                graphics.DrawString(mX + resGrafico * 10, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(0), max, yScale) - formP.Font.Size / 2 - resGrafico * 15, " Fd max ", PDFColor.Black, PDFfontContenuto, 8f);
                // Each threshold gets a name 15 scaled units above its value label, both at the
                // threshold's height from convertToPixelY. The Fe name is placed 10 units below
                // instead. The vertical correction uses the main form's font size, not the PDF
                // font size of 8.
                graphics.DrawString(mX + resGrafico * 15, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(0), max, yScale) - formP.Font.Size / 2 - 1, reader.GetInt32(0).ToString() + " N", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 10, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(1), max, yScale) - formP.Font.Size / 2 - resGrafico * 15, " Fd max ", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 15, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(1), max, yScale) - formP.Font.Size / 2 - 1, reader.GetInt32(1).ToString() + " N", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 10, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(2), max, yScale) - formP.Font.Size / 2 - resGrafico * 15, " Fs max ", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 15, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(2), max, yScale) - formP.Font.Size / 2 - 1, reader.GetInt32(2).ToString() + " N", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 5, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(3), max, yScale) - formP.Font.Size / 2 + resGrafico * 10, " Fe max ", PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * 15, movY + mX + resGrafico * convertToPixelY(reader.GetInt32(3), max, yScale) - formP.Font.Size / 2 - 1, reader.GetInt32(3).ToString() + " N", PDFColor.Black, PDFfontContenuto, 8f);

                // The Tt value is placed on the time axis with convertToPixelX. It uses the same
                // 6.0 and 400 arguments as the Td label, so both share one scale.
                graphics.DrawString(mX + resGrafico * convertToPixelX(reader.GetFloat(5), 6.0, 400) - 4, movY + mX + resGrafico * 356, reader.GetFloat(5).ToString(), PDFColor.Black, PDFfontContenuto, 8f);
                // The Td label's x is superoLim[0] + Td/3. For example, superoLim[0] = 1.2 and Td
                // = 0.9 pass 1.5 to convertToPixelX.
                graphics.DrawString(mX + resGrafico * convertToPixelX(superoLim[graficoCorrente] + reader.GetFloat(4) / 3, 6.0, 400) - 4, movY + mX + resGrafico * 356, reader.GetFloat(4).ToString(), PDFColor.Black, PDFfontContenuto, 8f);
                graphics.DrawString(mX + resGrafico * convertToPixelX(superoLim[graficoCorrente] + reader.GetFloat(4) / 3, 6.0, 400) - 15, movY + mX + resGrafico * 368, " Td max ", PDFColor.Black, PDFfontContenuto, 8f);

                // PDFstampaLimiti gets the same max and yScale as the labels above, plus the first
                // row's six thresholds.
                PDFstampaLimiti(max, yScale, graphics, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4),reader.GetFloat(5));

                // After the loop, k equals the number of selected tests. It places the verdict
                // heading and PASS/FAIL below the last legend row. With three tests the heading
                // row is 415 + 45 = 460 design units.
                if (formP.lstPrincipale.SelectedItems.Count > 1)
                {
                    for (k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                    {
                        graficoCorrente = k;
                        // Curves use the same k modulo 5 colours as the legend markers, so each
                        // curve matches its label.
                        PDFstampaGrafico(array[k], max, yScale, pColor[k % pColor.Length], graphics);
                    }
                    graficoCorrente = 0;

                    graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 415 + resGrafico * 15 * k, frasi[188], PDFColor.Black, PDFfontContenuto, 8f);
                    // The verdict covers all k tests together against the first row's thresholds,
                    // giving one PASS/FAIL for the whole set.
                    if (proveValideReport(array, k, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5)))
                    {
                        graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 430 + resGrafico * 15 * k, "PASS", PDFColor.Black, PDFfontContenuto, 8f);
                    }
                    else
                    {
                        graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 430 + resGrafico * 15 * k, "FAIL", PDFColor.Red, PDFfontContenuto, 8f);
                    }
                    // The four averaged result columns are computed over the whole array.
                    PDFstampaForzaDinamicaMaxMedia(graphics, array, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaForzaStaticaMedMedia(graphics, array, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaForzaFinaleMedia(graphics, array, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaTempoDinamicoMedia(graphics, array, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                }
                else
                {
                    // The single-test case passes a count of 1. PASS/FAIL and frasi[188] use fixed
                    // rows 425 and 400, because there is only one legend row.
                    if (proveValideReport(array, 1, reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5)))
                    {
                        graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 425, "PASS", PDFColor.Black, PDFfontContenuto, 8f);
                    }
                    else
                    {
                        graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 425, "FAIL", PDFColor.Red, PDFfontContenuto, 8f);
                    }
                    graphics.DrawString(mX + resGrafico * 540, movY + mX + resGrafico * 400, frasi[188], PDFColor.Black, PDFfontContenuto, 8f);
                    // The single curve is always blue, matching the first legend colour.
                    PDFstampaGrafico(array[0], max, yScale, PDFColor.Blue, graphics);
                    PDFstampaForzaStaticaMed(graphics, array[0], reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaForzaDinamicaMax(graphics, array[0], reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaForzaFinale(graphics, array[0], reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                    PDFstampaTempoDinamico(graphics, array[0], reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetFloat(4), reader.GetFloat(5));
                }               
                // Both readers have been consumed and the connection closed before the file is
                // written, so a write failure leaves no database handle open.
                reader.Close();
                conn.Close();
                conn.Dispose();

                TextStyle fieldText = new TextStyle(PDFfontContenuto, 8f, PDFColor.Black);
                // The footer pair of strings depends only on ID_TIPOCANCELLO, which the reader
                // loop set from the last row.
                if (tipoEN1125(this.ID_TIPOCANCELLO))
                    graphics.DrawTextBox(resGrafico * 50, resGrafico * 975, resGrafico * 720, resGrafico * 48, frasi[260] + "\n" + frasi[282], fieldText);
                else
                    graphics.DrawTextBox(resGrafico * 50, resGrafico * 975, resGrafico * 720, resGrafico * 48, frasi[248] + "\n" + frasi[259], fieldText);
               
                // The page is added only after all drawing, including the helper methods.
                document.Pages.Add(page);
                // FileMode.Create truncates the file that OpenFile created during the dialog.
                FileStream file = new FileStream(defaultMetafileProc, FileMode.Create, FileAccess.Write);
                // The finally block closes the stream even if Generate throws. The exception still
                // propagates out of the click handler.
                try
                {
                    document.Generate(file);
                }
                finally
                {
                    file.Flush();
                    file.Close();
                }
                try
                {
                    // The path is passed to the shell, so the PDF opens with whatever program is
                    // registered for .pdf. A failure shows only a generic message.
                    System.Diagnostics.Process.Start(defaultMetafileProc);
                }
                catch (Exception exe)
                {
                    exe.ToString();
                    MessageBox.Show("File or PDF reader not found", "PDF error");
                }    
            }
        /// <summary>
        /// Writes the Td column at design x 250: header frasi[180] at row 385, unit label at 400,
        /// value at 425 (the same row as the single-test PASS/FAIL). The layout constants are
        /// recomputed locally and must match menuItem9_Click. esitoTd is read before TempoDinamico
        /// runs, so the colour comes from the value the field held beforehand. "{0:0.00}" rounds to
        /// two decimals with the current culture's separator, so 1.2345 prints as 1.23.
        /// </summary>
        private void PDFstampaTempoDinamico(PDFGraphics e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {            
            float resGrafico = 0.725f;
            int mX = (int)(resGrafico * 100);
            int movY = (int)(resGrafico * 350);
            PDFColor pColorNero = PDFColor.Black;
            PDFColor pColorRosso = PDFColor.Red;
            PDFFont PDFfontContenuto = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
            e.DrawString(mX + resGrafico * 250, movY + mX + resGrafico * 385, frasi[180], pColorNero, PDFfontContenuto, 8f);
            e.DrawString(mX + resGrafico * 250, movY + mX + resGrafico * 400, "Td [s]", pColorNero, PDFfontContenuto, 8f);
            
            if (esitoTd) {
                e.DrawString(mX + resGrafico * 250, movY + mX + resGrafico * 425, String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), pColorNero, PDFfontContenuto, 8f); 
            }
            else {
                e.DrawString(mX + resGrafico * 250, movY + mX + resGrafico * 425, String.Format("{0:0.00}", TempoDinamico(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt)), pColorRosso, PDFfontContenuto, 8f);
            }
        }        
    }
}
