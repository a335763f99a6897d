/*
 * Exports the test chart shown in this form as a single A4 PDF page. The menu handler first asks
 * for a target file, then draws legend text from the current selection. It opens the local Access
 * database and runs one of three parameterised queries, chosen by what is selected: several tests
 * in lstPrincipale, a file in lstFile, or a tree node. From the results it draws axes, limit
 * labels, one or more force curves, a PASS/FAIL verdict and a footer, then writes the file and
 * opens it. Form fields carry state into the helper drawing methods: gestione, graficoCorrente,
 * dove, ID_TIPOCANCELLO, superoLim and the window Text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data;
using System.IO.Ports;
using System.IO;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using System.Drawing.Imaging;

namespace Pinch_1_windows
{
    public partial class frmGrafico3 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds and saves the PDF. It returns early, with nothing written, if the dialog is
        /// cancelled, if dove is "Temp", if the connection fails, or if the first data file is
        /// missing (that case only draws a message on the unsaved page).
        /// </summary>
        private void menuItem9_Click(object sender, EventArgs e)
        {
            OleDbConnection myConnection = new OleDbConnection();
            OleDbCommand myCommand;
            OleDbDataReader myReader;
            string strSQL;
            List<object> parametri = new List<object>();
            int val;
            double mxVal;
            String[] z;
            int i;
            // Base vertical offset in layout units; scaled at the start of drawing to (int)(0.725
            // * 350) = 253 page units.
            int size = 350;

            String nomeReporto;
            // The window title is the starting point for the suggested file name.
            String temp = Text;
            nomeReporto = temp;
            // Titles longer than 18 characters are rebuilt from fixed positions: 0-3, 11-12, 8-9,
            // 5-6, 14-15 and 17-18. A title such as "0012 05/03/21 14:30" becomes
            // "0012_20210305_1430.dat". The numeric format specifiers have no effect because every
            // argument is a string.
            if (temp.Length > 18)
            { nomeReporto = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", temp.Substring(0, 4), temp.Substring(11, 2), temp.Substring(8, 2), temp.Substring(5, 2), temp.Substring(14, 2), temp.Substring(17, 2)); }
            else if (nomeReporto == frasi[183])
            {
                // When the title equals frasi[183], the name is frasi[125] followed by the
                // selected tree node's text.
                nomeReporto = frasi[125] + formP.treePrincipale.SelectedNode.Text;
            }
            String saveFile = "";
            // Drops any extension and appends ".pdf", so "0012_20210305_1430.dat" is suggested as
            // "0012_20210305_1430.pdf".
            String filePath = System.IO.Path.GetFileNameWithoutExtension(nomeReporto) + ".pdf";

            saveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = filePath;
            saveFileDialog1.AddExtension = true;
            // The stream from OpenFile is closed at once and only the chosen path is kept; the PDF
            // itself is written at the end through a new FileStream.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.IO.Stream szFile;
                if ((szFile = saveFileDialog1.OpenFile()) != null)
                {
                    szFile.Close();
                    saveFile = saveFileDialog1.FileName;
                }
            }
            else return;

            // The document carries only metadata here; the one page built below is added just
            // before generation.
            Document oPdf = new Document();

            oPdf.Title = System.IO.Path.GetFileName(saveFile);
            oPdf.Author = "OBBEZO SRL, ITALY";
            oPdf.Creator = "Blue Force software";
            

            // All drawing goes through this page's graphics, and this is the only page the
            // document gets.
            Page oPage = new Page(PageSize.A4);

            // Create graphics wrapper for current page

            PDFGraphics oGraphics = oPage.Graphics;

            int x;


            PDFFont fnt1 = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
            
            // Curve and legend colours, indexed by test position; the legend-line and curve calls
            // wrap with x % grafColore.Length.
            dbAutoTrack.PDFWriter.Graphics.PDFColor[] grafColore = { PDFColor.Blue, PDFColor.Maroon, PDFColor.Green, PDFColor.Coral, PDFColor.Cyan };
    
            // This check comes after the save dialog, so a test still in "Temp" ends the export
            // only after a file has been chosen.
            if (dove == "Temp")
            {
                MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
                return; 
            }

            // Every coordinate is written in layout units and multiplied by scala; bord becomes
            // (int)72.5 = 72.
            float scala = 0.725f;
            int bord = (int)(scala * 100);
            size = (int)(scala * size);
            // Header text from frasi[192], placed to the right at the top of the legend area.
            oGraphics.DrawString(scala * 580, size + scala * 110, (frasi[192]), PDFColor.Black, fnt1, 8);

            oGraphics.DrawString(bord, bord + scala * 400 + size, frasi[184], PDFColor.Black, fnt1, 8);
            
            // Several tests are selected: each gets a black entry in the right-hand legend (rows
            // 15 units apart from 25) and a coloured entry in the lower list (rows from 425).
            if (formP.lstPrincipale.SelectedItems.Count > 0)
            {
                x = 0;
                // One slot per selected test; the query loop fills these with data file names in
                // the same order used for drawing curves.
                z =  new string[formP.lstPrincipale.SelectedItems.Count];
                if (formP.lstPrincipale.SelectedItems.Count > 0)
                {

                    // grafColore has five colours and the switch has five cases, so colours repeat
                    // from the sixth test and only the first five get legend text.
                    while (x < formP.lstPrincipale.SelectedItems.Count)
                    {
                        switch (x)
                        {
                            case 0: 
                                oGraphics.DrawString(scala * 580, size + bord + scala * 25, formP.lstPrincipale.SelectedItems[x].Text, PDFColor.Black, fnt1, 8);
                                oGraphics.DrawString(bord, size + bord + scala * 425, formP.lstPrincipale.SelectedItems[x].Text, grafColore[x], fnt1, 8);
                                break;
                            case 1: 
                                oGraphics.DrawString(scala * 580, size + bord + scala * 40, formP.lstPrincipale.SelectedItems[x].Text, PDFColor.Black, fnt1, 8);
                                oGraphics.DrawString(bord, size + bord + scala * 440, formP.lstPrincipale.SelectedItems[x].Text, grafColore[x], fnt1, 8);
                                break;
                            case 2: 
                                oGraphics.DrawString(scala * 580, size + bord + scala * 55, formP.lstPrincipale.SelectedItems[x].Text, PDFColor.Black, fnt1, 8);
                                oGraphics.DrawString(bord, size + bord + scala * 455, formP.lstPrincipale.SelectedItems[x].Text, grafColore[x], fnt1, 8);
                                break;
                            case 3: 
                                oGraphics.DrawString(scala * 580, size + bord + scala * 70, formP.lstPrincipale.SelectedItems[x].Text, PDFColor.Black, fnt1, 8);
                                oGraphics.DrawString(bord, size + bord + scala * 470, formP.lstPrincipale.SelectedItems[x].Text, grafColore[x], fnt1, 8);
                                break;
                            case 4: 
                                oGraphics.DrawString(scala * 580, size + bord + scala * 85, formP.lstPrincipale.SelectedItems[x].Text, PDFColor.Black, fnt1, 8);
                                oGraphics.DrawString(bord, size + bord + scala * 485, formP.lstPrincipale.SelectedItems[x].Text, grafColore[x], fnt1, 8);
                                break;
                        }
                        
                        // Colour sample for test x at layout y 22 + 15x, three units above its
                        // legend text; for x = 2 that is 52 against text at 55.
                        oGraphics.DrawLine(scala * 550, size + bord + scala * 22 + scala * x * 15, scala * 575, size + bord + scala * 22 + scala * x * 15, 1, LineStyle.None, grafColore[x % grafColore.Length]);

                        x++;
                    }
                    // gestione must be set before PDFStampaDatiPorta runs, because that call
                    // receives only the graphics and relies on the field; the multi-test and tree
                    // cases set true, the file case false.
                    gestione = true;
                    PDFStampaDatiPorta(oPage.Graphics);
                }
            }
            else
            {
                // Single-test cases need only one file name slot, z[0].
                z = new string[1];
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    // A file picked in lstFile is labelled in both legend positions, in black.
                    oGraphics.DrawString(scala * 580, size + bord + scala * 25, formP.lstFile.SelectedItems[0].Text, PDFColor.Black, fnt1, 8);
                    oGraphics.DrawString(bord, size + bord + scala * 425, formP.lstFile.SelectedItems[0].Text, PDFColor.Black, fnt1, 8);

                    gestione = false;
                    PDFStampaDatiPorta(oPage.Graphics);
                }
                else
                {

                    // With only a tree node selected there is no list item, so only the lower
                    // legend entry is written, using the node text.
                    oGraphics.DrawString(bord, size + bord + scala * 425, formP.treePrincipale.SelectedNode.Text, PDFColor.Black, fnt1, 8);

                    gestione = true;
                    PDFStampaDatiPorta(oPage.Graphics);
                }

               // One colour sample in the first colour, at the same spot as the first entry of the
               // multi-test legend.
               oGraphics.DrawLine(scala * 550, size + bord + scala * 22, scala * 575, size + bord + scala * 22, grafColore[0]);
                
            }
              
            //Default connection settings
            myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + "\\Database\\db.mdb";
                                        
            // If opening fails, the message is shown and the export stops.
            try
            {
                // The connection must be open before any query below runs; the message shows the
                // exception text.
                myConnection.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return;
            }

            // Multi-test query. The tree node and its three ancestors give installer, client, gate
            // and position. Each selected test adds an OR on TBL_Prove.Riferimento. The group
            // opens with "0=1" so that every appended OR is valid SQL and the group alone matches
            // nothing.
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                    " TBL_Posizioni.FdMax2, " +
                    " TBL_Posizioni.FsMax, " +
                    " TBL_Posizioni.FEnd, " +
                    " TBL_Posizioni.Td, " +
                    " TBL_Posizioni.Tt, " +
                    " TBL_Prove.NomeFile, " +
                    " TBL_Installatore.RagioneSociale, " +
                    " TBL_Cancello.Rapporto, " +
                    " TBL_Posizioni.Posizione, " +
                    " TBL_Cancello.Riferimento, " +
                    " TBL_Prove.Riferimento, " +
                    " TBL_Prove.Nota, "+
                    " TBL_Posizioni.IDTipoCancello" +
                    "    FROM TBL_Cliente, " +
                    " TBL_Installatore, " +
                    " TBL_Cancello, " +
                    " TBL_Posizioni, " +
                    " TBL_Prove " +
                    "   WHERE RTRIM(TBL_Installatore.RagioneSociale) = ?" +
                    "    AND RTRIM(TBL_Cliente.RagioneSociale) = ?" +
                    "    AND RTRIM(TBL_Cancello.Riferimento) = ?" +
                    "    AND RTRIM(TBL_Posizioni.Posizione) = ?" +
                    "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                    "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                    "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                    "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione" +
                    "    AND ( 0=1 " ;
                // OLE DB binds "?" placeholders by position, so parameters must be added in
                // exactly the order the placeholders appear: the four tree levels first, then the
                // test references.
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Text);
                i = 0;
                while (i < formP.lstPrincipale.SelectedItems.Count)
                {
                    strSQL = strSQL + "    OR RTRIM(TBL_Prove.Riferimento) = ?";
                    parametri.Add(formP.lstPrincipale.SelectedItems[i].Text);
                    i++;
                }
                strSQL += " ) ";
            }
            else if (formP.lstFile.SelectedItems.Count > 0)
            {
                // File query: reads the limits by position ID from cmbPosizione. Here
                // IDTipoCancello is column 6, not 13.
                strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                    " TBL_Posizioni.FdMax2, " +
                    " TBL_Posizioni.FsMax, " +
                    " TBL_Posizioni.FEnd, " +
                    " TBL_Posizioni.Td, " +
                    " TBL_Posizioni.Tt, " +
                    " TBL_Posizioni.IDTipoCancello" +
                    "    FROM TBL_Posizioni " +
                    "   WHERE ID = ?";
                parametri.Add(formP.cmbPosizione.SelectedValue);

                // Data files for this case are looked up under the "Pinch-1" folder when the
                // existence check builds its path.
                dove = "Pinch-1";
                menuItem8.Enabled = true;
            }
            else
            {
                // Tree query for a single test. If the node has no fourth ancestor it sits at
                // position level, and the test reference comes from the first selected list item.
                // Otherwise the node is itself the test and five tree levels supply all the
                // parameters. The SQL is the same; only the parameter sources differ.
                if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
                {
                    strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                        " TBL_Posizioni.FdMax2, " +
                        " TBL_Posizioni.FsMax, " +
                        " TBL_Posizioni.FEnd, " +
                        " TBL_Posizioni.Td, " +
                        " TBL_Posizioni.Tt, " +
                        " TBL_Prove.NomeFile, " +
                        " TBL_Installatore.RagioneSociale, " +
                        " TBL_Cancello.Rapporto, " +
                        " TBL_Posizioni.Posizione, " +
                        " TBL_Cancello.Riferimento, " +
                        " TBL_Prove.Riferimento, " +
                        " TBL_Prove.Nota, "+
                        " TBL_Posizioni.IDTipoCancello" +
                        "    FROM TBL_Cliente, " +
                        " TBL_Installatore, " +
                        " TBL_Cancello, " +
                        " TBL_Posizioni, " +
                        " TBL_Prove " +
                        "   WHERE RTRIM(TBL_Installatore.RagioneSociale) = ?" +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ?" +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ?" +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ?" +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ?" +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Text);
                    parametri.Add(formP.lstPrincipale.SelectedItems[0].Text);
                    // The window title is replaced by the test reference; later exports start
                    // their file name from this title.
                    this.Text = formP.lstPrincipale.SelectedItems[0].Text;
                }
                else
                {
                    strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                        " TBL_Posizioni.FdMax2, " +
                        " TBL_Posizioni.FsMax, " +
                        " TBL_Posizioni.FEnd, " +
                        " TBL_Posizioni.Td, " +
                        " TBL_Posizioni.Tt, " +
                        " TBL_Prove.NomeFile, " +
                        " TBL_Installatore.RagioneSociale, " +
                        " TBL_Cancello.Rapporto, " +
                        " TBL_Posizioni.Posizione, " +
                        " TBL_Cancello.Riferimento, " +
                        " TBL_Prove.Riferimento, " +
                        " TBL_Prove.Nota, "+
                        " TBL_Posizioni.IDTipoCancello" +
                        "    FROM TBL_Cliente, " +
                        " TBL_Installatore, " +
                        " TBL_Cancello, " +
                        " TBL_Posizioni, " +
                        " TBL_Prove " +
                        "   WHERE RTRIM(TBL_Installatore.RagioneSociale) = ?" +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ?" +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ?" +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ?" +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ?" +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Text);
                    this.Text = formP.treePrincipale.SelectedNode.Text;
                }
            }

            // In all three query shapes columns 0-5 are FdMax1, FdMax2, FsMax, FEnd, Td and Tt.
            // The drawing code below therefore reads the same indexes whichever query ran.
            myCommand = new OleDbCommand(strSQL, myConnection);
            foreach (object parametro in parametri)
            {
                // The "?" name is a placeholder only; binding follows the order of parametri.
                myCommand.Parameters.AddWithValue("?", parametro);
            }
            myReader = myCommand.ExecuteReader();

            x = 0;

            // Collects one data file name per returned row into z; ID_TIPOCANCELLO ends up holding
            // the value from the last row read.
            while (myReader.Read())
            {
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    string temp1 = formP.lstFile.SelectedItems[0].Text;
                    this.Text = formP.lstFile.SelectedItems[0].Text;
                    // Same fixed-position rebuild as the title, applied to the lstFile item text.
                    z[x] = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", temp1.Substring(0, 4), temp1.Substring(11, 2), temp1.Substring(8, 2), temp1.Substring(5, 2), temp1.Substring(14, 2), temp1.Substring(17, 2));
                    ID_TIPOCANCELLO = myReader.GetInt32(6);
                }
                else
                {
                    // The slot in z is chosen by formP.RigaDellaProva from the reader, column 11
                    // (TBL_Prove.Riferimento) and the row counter; the value stored is NomeFile
                    // (column 6).
                    z[formP.RigaDellaProva(myReader, 11, x)] = myReader.GetValue(6).ToString();
                    ID_TIPOCANCELLO = myReader.GetInt32(13);
                }
                
                x++;
            }
            myReader.Close();
            // The command is run again so the first row's limit columns are available for every
            // later GetInt32/GetFloat call; the first reader has already been consumed.
            myReader = myCommand.ExecuteReader();
            myReader.Read();

            // Plot width in layout units. The time axis runs along y 342 from x 50 to 580; the
            // force axis runs along x 65 from y 10 to 356.
            int width = 600;

            oGraphics.DrawLine(bord + scala * 50, bord + scala * 342 + size, bord + scala * width - scala * 20, bord + scala * 342 + size, 1, LineStyle.None, PDFColor.Black);
            oGraphics.DrawLine(bord + scala * 65, bord + scala * 10 + size, bord + scala * 65, bord + scala * 356 + size, 1, LineStyle.None, PDFColor.Black);
            // Freccia Tempo
            oGraphics.DrawLine(bord + scala * width - scala * 20, bord + scala * 342+size, bord + scala * width - scala * 25, bord + scala * 336 + size, 1, LineStyle.None, PDFColor.Black);
            oGraphics.DrawLine(bord + scala * width - scala * 20, bord + scala * 342 + size, bord + scala * width - scala * 25, bord + scala * 346 + size, 1, LineStyle.None, PDFColor.Black);
            // Freccia Forza
            oGraphics.DrawLine(bord + scala * 65, bord + scala * 10 + size, bord + scala * 70, bord + scala * 15 + size, 1, LineStyle.None, PDFColor.Black);
            oGraphics.DrawLine(bord + scala * 64, bord + scala * 10 + size, bord + scala * 59, bord + scala * 15 + size, 1, LineStyle.None, PDFColor.Black);

            // Only the first test's file is checked, under Prove\<dove>\.
            if (!System.IO.File.Exists(Application.StartupPath + "\\Prove\\" + dove  + "\\" + z[0]))
            {
                oGraphics.DrawString(scala * 200, scala * 180, "Dati prova non presenti.", PDFColor.Black, fnt1, 8);
                myReader.Close();
                myConnection.Close();
                myConnection.Dispose();
                return;
            }

            // val becomes the largest valMaxFile result over the selected tests, each measured
            // against FsMax (column 2). graficoCorrente is set to each index before the call and
            // reset to 0 afterwards.
            val = 0;
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (x = 0; x < formP.lstPrincipale.SelectedItems.Count; x++)
                {
                    graficoCorrente = x;
                    if (val < valMaxFile(z[x], myReader.GetInt32(2)))
                    {
                        val = valMaxFile(z[x], myReader.GetInt32(2));
                    }
                }
            }
            else
            {
                val = valMaxFile(z[0], myReader.GetInt32(2));
            }

            graficoCorrente = 0;

            // The vertical scale top is whichever is larger: the converted file peak or FdMax1.
            // For example, a peak of 950 N with FdMax1 of 1400 gives mxVal 1400, so both the curve
            // and the limit stay inside the 300-unit plot height.
            if (convertToNewton(val) > myReader.GetInt32(0))
            {
                mxVal = convertToNewton(val);
            }
            else
            {
                mxVal = myReader.GetInt32(0);
            }

            oGraphics.DrawString(bord + scala * 20, bord + scala * 5 + size, "F (N)", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * width - scala * 40, bord + scala * 351 + size, "t (s)", PDFColor.Black, fnt1, 8);
            // Each force limit gets a name and a value at the height convertToPixelY gives for
            // that value. The name sits 15 units above the value, except Fe, which is placed below
            // it.
            oGraphics.DrawString(bord + scala * 10, size + bord + scala * convertToPixelY(myReader.GetInt32(0), mxVal, 300) - formP.Font.Size / 2 - scala * 15, " Fd max ", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 15, size + bord + scala * convertToPixelY(myReader.GetInt32(0), mxVal, 300) - formP.Font.Size / 2 - 1, myReader.GetInt32(0).ToString() + " N", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 10, size + bord + scala * convertToPixelY(myReader.GetInt32(1), mxVal, 300) - formP.Font.Size / 2 - scala * 15, " Fd max ", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 15, size + bord + scala * convertToPixelY(myReader.GetInt32(1), mxVal, 300) - formP.Font.Size / 2 - 1, myReader.GetInt32(1).ToString() + " N", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 10, size + bord + scala * convertToPixelY(myReader.GetInt32(2), mxVal, 300) - formP.Font.Size / 2 - scala * 15, " Fs max ", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 15, size + bord + scala * convertToPixelY(myReader.GetInt32(2), mxVal, 300) - formP.Font.Size / 2 - 1, myReader.GetInt32(2).ToString() + " N", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 5, size + bord + scala * convertToPixelY(myReader.GetInt32(3), mxVal, 300) - formP.Font.Size / 2 + scala * 10, " Fe max ", PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * 15, size + bord + scala * convertToPixelY(myReader.GetInt32(3), mxVal, 300) - formP.Font.Size / 2 - 1, myReader.GetInt32(3).ToString() + " N", PDFColor.Black, fnt1, 8);
            // Time labels use a 6-unit range over 400 layout units. Tt is placed at its own value;
            // Td is placed at superoLim for the current chart plus Td / 3.
            oGraphics.DrawString(bord + scala * convertToPixelX(myReader.GetFloat(5), 6, 400) - 4, (bord + scala * 356 + size), myReader.GetFloat(5).ToString(), PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * convertToPixelX(superoLim[graficoCorrente] + myReader.GetFloat(4) / 3, 6, 400) - 4, (bord + scala * 356 + size), myReader.GetFloat(4).ToString(), PDFColor.Black, fnt1, 8);
            oGraphics.DrawString(bord + scala * convertToPixelX(superoLim[graficoCorrente] + myReader.GetFloat(4) / 3, 6, 400) - 15, bord + scala * 368 + size, " Td max ", PDFColor.Black, fnt1, 8);

            // Limit lines use the same mxVal and 300-unit height as the labels, so they line up
            // with them.
            PDFstampaLimiti(mxVal, 300, oGraphics, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (x = 0; x < formP.lstPrincipale.SelectedItems.Count; x++)
                {
                    graficoCorrente = x;

                    // graficoCorrente is set before each curve is drawn; colours wrap after five
                    // tests.
                    PDFstampaGrafico(z[x], mxVal, 300, grafColore[x % grafColore.Length], oGraphics);
                }
                graficoCorrente = 0;
                // After the loop x equals the number of selected tests, so these lines fall one
                // row below the last legend entry; with three tests frasi[188] goes at 460 and the
                // verdict at 475.
                oGraphics.DrawString(bord + scala * 540, (size + bord + scala * 415) + scala * 15 * x, frasi[188], PDFColor.Black, fnt1, 8);
                // The verdict covers all x files in z against the first row's limits and prints
                // red when the check fails.
                if (proveValideReport(z, x, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5)))
                {
                    oGraphics.DrawString(bord + scala * 540, (size + bord + scala * 430) + scala * 15 * x, "PASS", PDFColor.Black, fnt1, 8);
                }
                else
                {
                    oGraphics.DrawString(bord + scala * 540, (size + bord + scala * 430) + scala * 15 * x, "FAIL", PDFColor.Red, fnt1, 8);
                }
                // The averaged statistics for the multi-test page all receive the full z array and
                // the same limit values.
                PDFstampaForzaDinamicaMaxMedia(oGraphics, z, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaForzaStaticaMedMedia(oGraphics, z, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaForzaFinaleMedia(oGraphics, z, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaTempoDinamicoMedia(oGraphics, z, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
            }
            else
            {
                // Single test: the count passed is 1, the verdict sits at 425 and frasi[188] above
                // it at 400.
                if (proveValideReport(z, 1, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5)))
                {
                    oGraphics.DrawString(bord + scala * 540, size + bord + scala * 425, "PASS", PDFColor.Black, fnt1, 8);
                }
                else
                {
                    oGraphics.DrawString(bord + scala * 540, size + bord + scala * 425, "FAIL", PDFColor.Red, fnt1, 8);
                }

                oGraphics.DrawString(bord + scala * 540, size + bord + scala * 400, frasi[188], PDFColor.Black, fnt1, 8);

                // A single curve is always drawn in blue, whatever colour its legend sample used.
                PDFstampaGrafico(z[0], mxVal, 300, PDFColor.Blue, oGraphics);

                PDFstampaForzaStaticaMed(oGraphics, z[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaForzaDinamicaMax(oGraphics, z[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaForzaFinale(oGraphics, z[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));

                PDFstampaTempoDinamico(oGraphics, z[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
            }

            // Every database value has been read by now; the reader and connection are released
            // before the footer and file output.
            myReader.Close();
            myConnection.Close();
            myConnection.Dispose();

            TextStyle style = new TextStyle(fnt1, 8, PDFColor.Black);

            // Footer text depends on ID_TIPOCANCELLO, i.e. the value from the last row read in the
            // collection loop.
            if (tipoEN1125(ID_TIPOCANCELLO))
            {
                oGraphics.DrawTextBox(scala * 50, scala * 975, scala * 720, scala * 48, frasi[260] + "\n" + frasi[282], style);
            }
            else
            {
                oGraphics.DrawTextBox(scala * 50, scala * 975, scala * 720, scala * 48, frasi[248] + "\n" + frasi[259], style);
            }

            oPdf.Pages.Add(oPage);

            // FileMode.Create overwrites the file chosen in the dialog.
            FileStream pdfDocStream = new FileStream(saveFile, FileMode.Create, FileAccess.Write);
            try
            {
                oPdf.Generate(pdfDocStream);
            }
            finally
            {
                // The finally block flushes and closes the stream even if Generate throws; the
                // exception still leaves the method.
                pdfDocStream.Flush();
                pdfDocStream.Close();
            }

            try
            {
                // Starting a process with the file path opens it in the viewer associated with
                // .pdf. Any failure here produces only a generic message; the file is already
                // saved.
                System.Diagnostics.Process.Start(saveFile);
            }

            catch (Exception err)
            {
                err.ToString();
                MessageBox.Show("File or PDF reader not found", "PDF error");
            }
        }
    } 
}
