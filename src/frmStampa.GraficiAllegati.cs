/*
 * Builds the graph attachment for a gate's test positions. AllegaGrafici shows a tree of positions
 * and tests, lets the user pick tests, and fills the shared NomePosizione/NomeFileGrafici arrays,
 * ALLEGATI and ALLEGA_GRAFICI. StampaGraficoPDF draws one position's page onto a PDFGraphics: a
 * legend of up to five tests, force-versus-time axes scaled to the larger of the measured peak and
 * the Fd limit, limit lines, test curves, a PASS/FAIL verdict, averages, each test's notes and a
 * footer. Its data comes from a parameterised Jet OLE DB query run up to three times on one open
 * connection. The shared graficoCorrente field is set to the test index being processed and
 * returned to 0 afterwards, while convertToPixelY and convertToPixelX map forces and seconds to
 * graph units measured from the axes crossing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using dbAutoTrack.PDFWriter.Graphics;
using dbAutoTrack.PDFWriter;

namespace Pinch_1_windows
{
    public partial class frmStampa : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the installer, client and gate from the owner form's selection and shows the graph
        /// selection dialog. It records each checked test under a checked position, in tree order,
        /// as parallel entries of NomePosizione and NomeFileGrafici. ALLEGA_GRAFICI ends true only
        /// when the dialog returns OK, the root node is checked and at least one test was picked.
        /// The owner must be a frmPrincipale with a tree node selected.
        /// </summary>
        void AllegaGrafici()
        {
            frmStampaGrafici m_stampaGrafici = new frmStampaGrafici();
            // A selected node without a grandparent is a client node: the gate then comes from the
            // first selected list item, the client is the node and the installer its parent.
            // Otherwise the node is the gate itself, and the client and installer are its parent
            // and grandparent.
            if (((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Parent.Parent == default(TreeNode))
            {
                m_stampaGrafici.nomeCancello = ((frmPrincipale)(Owner)).lstPrincipale.SelectedItems[(0)].Text;
                m_stampaGrafici.imgCancello = ((frmPrincipale)(Owner)).lstPrincipale.SelectedItems[(0)].ImageIndex;
                m_stampaGrafici.nomeCliente = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Text;
                m_stampaGrafici.nomeInstallatore = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Parent.Text;
            }
            else
            {
                m_stampaGrafici.nomeCancello = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Text;
                m_stampaGrafici.imgCancello = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.ImageIndex;
                m_stampaGrafici.nomeCliente = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Parent.Text;
                m_stampaGrafici.nomeInstallatore = ((frmPrincipale)(Owner)).treePrincipale.SelectedNode.Parent.Parent.Text;
            }

            // Reset before the dialog so a cancelled dialog or an empty pick leaves ALLEGA_GRAFICI
            // false.
            ALLEGA_GRAFICI = false;

            // Children are read only inside this branch, so an unchecked root attaches nothing
            // even if positions or tests below it are checked.
            if (m_stampaGrafici.ShowDialog() == DialogResult.OK && m_stampaGrafici.treeGrafici.Nodes[0].Checked)
            {
                // allega counts picked tests and is the shared index into both arrays, so
                // NomePosizione[k] is the position of test NomeFileGrafici[k].
                int allega = 0;
                for (int posizioni = (0); posizioni < m_stampaGrafici.treeGrafici.Nodes[0].Nodes.Count; posizioni++)
                {
                    if (m_stampaGrafici.treeGrafici.Nodes[0].Nodes[posizioni].Checked)
                    {
                        for (int prova = (0); prova < m_stampaGrafici.treeGrafici.Nodes[0].Nodes[posizioni].Nodes.Count; prova++)
                        {
                            if (m_stampaGrafici.treeGrafici.Nodes[0].Nodes[posizioni].Nodes[prova].Checked)
                            {
                                NomePosizione[(allega)] = m_stampaGrafici.treeGrafici.Nodes[0].Nodes[posizioni].Text;
                                // The post-increment advances allega only after both arrays have
                                // been written at the same index.
                                NomeFileGrafici[(allega++)] = m_stampaGrafici.treeGrafici.Nodes[0].Nodes[posizioni].Nodes[prova].Text;
                            }
                        }
                    }
                }

                // ALLEGATI tells callers how many leading entries of the two arrays belong to this
                // pick.
                ALLEGATI = allega;
                if (ALLEGATI > (0))
                {
                    ALLEGA_GRAFICI = true;
                }
            }

            // The dialog is released once its tree has been read; nothing is read from it after
            // this.
            m_stampaGrafici.Close();
            m_stampaGrafici.Dispose();
        }

        /// <summary>
        /// Draws one position's report onto graphics1 for the tests named in prove, using only the
        /// first five. The first result row's columns 0 to 5 (FdMax1, FdMax2, FsMax, FEnd, Td, Tt)
        /// set the limit lines and the scale, and files holds each test's data file name. If the
        /// connection cannot be opened, or the first test's file is not on disk, the page keeps
        /// only what was drawn up to that point.
        /// </summary>
        private void StampaGraficoPDF(string posizione, string cancello, string cliente, string installatore, string[] prove, PDFGraphics graphics1) 
        {
            OleDbConnection myConnection = new OleDbConnection();
            OleDbCommand myCommand;
            OleDbDataReader myReader;
            string sql;
            int massimaForza;
            double piuAlto;
            int numProve;
            string[] files;
            bool check = false;


            PDFFont fontNormale = new PDFFont(StandardFonts.Courier, FontStyle.Regular);
            
            // Colori dei grafici delle prove
            PDFColor[] colori = { PDFColor.Blue, PDFColor.Maroon, PDFColor.Green, PDFColor.Coral, PDFColor.Cyan };

            // Page geometry is written in an unscaled layout and multiplied by 0.725, so 580 lands
            // at 420.5 and 750 at 543.75.
            float scaleFactor = 0.725f;

            // Header rows are stacked below yPos in steps of heightLinea (10).
            int yPos = MXp;
            int heightLinea = 10;


            // A gray rule across the top of the page, with frasi[192] two rows below it at x 420.5
            // heading the legend column.
            graphics1.DrawLine(MXp, yPos, (float)scaleFactor*(float)750, yPos, 1, LineStyle.Continuous, PDFColor.Gray);
            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 2 * heightLinea, frasi[192], PDFColor.Black, fontNormale, 8);

            numProve = prove.Length;
            // Capped at five because colori has five entries and the legend switch handles indexes
            // 0 to 4 only.
            if(numProve>5)
            {
                numProve = 5;
            }
            // files[i] will hold the data file of prove[i]; slots with no matching row stay null.
            files = new string[numProve];

            if (numProve > (0))
            {
                string tempString1;
                tempString1 = frasi[191] + cancello;
                tempString1 = tempString1 + "   -   " + frasi[194] + " " + posizione;
                graphics1.DrawString(MXp, yPos + heightLinea, tempString1, PDFColor.Black, fontNormale, 8);
                // Each test is written twice: in the legend column at x 420.5 on row 3+i, and at
                // the margin at scaled y 0.725·(100+425+25·i), for example 416.875 for i=2.
                for (int i = (0); i < numProve; i++)
                {
                    switch (i)
                    {
                        case (0):
                            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 3 * heightLinea + 2, prove[i], PDFColor.Black, fontNormale, 8);
                            graphics1.DrawString(MXp, (float)scaleFactor * 100 + (float)scaleFactor * 425, prove[i], PDFColor.Black, fontNormale, 8);
                            break;
                        case (1):
                            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 4 * heightLinea + 2, prove[i], PDFColor.Black, fontNormale, 8);
                            graphics1.DrawString(MXp, (float)scaleFactor * 100 + (float)scaleFactor * 450, prove[i], PDFColor.Black, fontNormale, 8);
							break;
                        case (2):
                            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 5 * heightLinea + 2, prove[i], PDFColor.Black, fontNormale, 8);
                            graphics1.DrawString(MXp, (float)scaleFactor * 100 + (float)scaleFactor * 475, prove[i], PDFColor.Black, fontNormale, 8);
                            break;
                        case (3):
                            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 6 * heightLinea + 2, prove[i], PDFColor.Black, fontNormale, 8);
                            graphics1.DrawString(MXp, (float)scaleFactor * 100 + (float)scaleFactor * 500, prove[i], PDFColor.Black, fontNormale, 8);
                            break;
                        case (4):
                            graphics1.DrawString((float)scaleFactor * (float)580, yPos + 7 * heightLinea + 2, prove[i], PDFColor.Black, fontNormale, 8);
                            graphics1.DrawString(MXp, (float)scaleFactor * 100 + (float)scaleFactor * 525, prove[i], PDFColor.Black, fontNormale, 8);
                            break;
                    }
                    // A short sample line in the test's color beside its legend entry, 10 units
                    // lower per test, matching the color later used for its curve.
                    graphics1.DrawLine((float)scaleFactor*(float)550, yPos + 3 * heightLinea + i * 10, (float)scaleFactor*(float)575, yPos + 3 * heightLinea + i * 10, 1, LineStyle.Continuous, colori[i]);
                }
            }
            // percorsoArchivio is the Access database file opened through the Jet 4.0 provider.
            myConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;

            // If Open fails, the message is shown and the method returns.
            try
            {
                myConnection.Open();
            }
            catch (Exception ex)
            {
                // On failure, the header and legend already drawn stay on the page.
                MessageBox.Show(ex.Message.ToString());
                return;
            }
            check = true;
            // The five tables are joined through their ID columns and filtered by installer,
            // client, gate and position names; RTRIM lets values stored with trailing spaces
            // match. Results are read by ordinal, so the column order matters: 0–5 are the limits,
            // 6 the file name, 7 the installer, 8 Rapporto, 9 the position, 11 the test reference
            // and 12 the note.
            sql = " SELECT TBL_Posizioni.FdMax1, " +
                         "TBL_Posizioni.FdMax2, " +
                         "TBL_Posizioni.FsMax, " +
                         "TBL_Posizioni.FEnd, " +
                         "TBL_Posizioni.Td, " +
                         "TBL_Posizioni.Tt, " +
                         "TBL_Prove.NomeFile, " +
                         "TBL_Installatore.RagioneSociale, " +
                         "TBL_Cancello.Rapporto, " +
                         "TBL_Posizioni.Posizione, " +
                         "TBL_Cancello.Riferimento, " +
                         "TBL_Prove.Riferimento, " +
                         "TBL_Prove.Nota " +
                  "FROM TBL_Cliente, " +
                        "TBL_Installatore, " +
                        "TBL_Cancello, " +
                        "TBL_Posizioni, " +
                        "TBL_Prove " +
                  "WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                   "AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                   "AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                   "AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                   "AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                    "AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                    "AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                    "AND TBL_Posizioni.ID = TBL_Prove.IDPosizione " +
                    "AND ( 0=1 ";

            // The clause opens with the false term 0=1 so each test can be appended as OR ... = ?
            // without a special first case; with three tests it reads ( 0=1 OR ... OR ... OR ...
            // ).
            for (int i = (0); i < numProve; i++)
            {
                sql = sql + "    OR RTRIM(TBL_Prove.Riferimento) = ?";
            }

            sql += " ) ";

			myCommand = new OleDbCommand(sql, myConnection);
            // OLE DB binds ? placeholders by position, not by name, so values must be added in the
            // SQL's order: installer, client, gate, position, then each test.
            myCommand.Parameters.AddWithValue("?", installatore);
            myCommand.Parameters.AddWithValue("?", cliente);
            myCommand.Parameters.AddWithValue("?", cancello);
            myCommand.Parameters.AddWithValue("?", posizione);
            for (int i = (0); i < numProve; i++)
            {
                myCommand.Parameters.AddWithValue("?", prove[i]);
            }
            myReader = myCommand.ExecuteReader();

            // Rows come in whatever order Jet returns them, not the order of the prove array, so
            // each row is stored at the index of its test reference, making files[i] belong to prove[i].
            int p = 0;
            while (myReader.Read())
            {
                // Trailing spaces are trimmed and matching ignores case. The null check sends a
                // second row with the same reference to the next unfilled equal entry of prove,
                // and a row that matches no free entry is dropped.
                string rif = myReader.GetValue(11).ToString().TrimEnd(' ');
                for (p = 0; p < numProve; p++)
                {
                    if (files[p] == null && string.Equals(prove[p], rif, StringComparison.OrdinalIgnoreCase))
                    {
                        files[p] = myReader.GetValue(6).ToString();
                        break;
                    }
                }
            }
            myReader.Close();

            // Re-executed because the loop above consumed the reader; the next Read lands on the
            // first row, whose limit columns are used for the rest of the drawing.
            myReader = myCommand.ExecuteReader();
			
			myReader.Read();
            // posX (72) is both the graph's left and top offset, and scaled graph units are added
            // to it. The axes cross at (72+0.725·65, 72+0.725·341) = (119.125, 319.225), where
            // convertToPixelX and convertToPixelY place zero.
            int posX = (int)(100 * scaleFactor);
            int posY = 608;

            // The X axis runs from unscaled x 50 to 588 (posY 608 minus 20) at y 341, and the Y
            // axis at x 65 from y 0 to 356. Two short strokes then form the arrowhead at the end
            // of each axis.
            graphics1.DrawLine(posX + scaleFactor * 50, posX + scaleFactor * 341, posX + scaleFactor * posY - scaleFactor * 20, posX + scaleFactor * 341, 1, LineStyle.Continuous, PDFColor.Black);					// Asse X
            graphics1.DrawLine(posX + scaleFactor * 65, posX + scaleFactor * 0, posX + scaleFactor * 65, posX + scaleFactor * 356, 1, LineStyle.Continuous, PDFColor.Black);                                                          // Asse Y
            graphics1.DrawLine(posX + scaleFactor * posY - scaleFactor * 20, posX + scaleFactor * 341, posX + scaleFactor * posY - scaleFactor * 25, posX + scaleFactor * 336, 1, LineStyle.Continuous, PDFColor.Black);
            graphics1.DrawLine(posX + scaleFactor * posY - scaleFactor * 20, posX + scaleFactor * 342, posX + scaleFactor * posY - scaleFactor * 25, posX + scaleFactor * 346, 1, LineStyle.Continuous, PDFColor.Black);
            graphics1.DrawLine(posX + scaleFactor * 65, posX + scaleFactor * 0, posX + scaleFactor * 70, posX + scaleFactor * 5, 1, LineStyle.Continuous, PDFColor.Black);
            graphics1.DrawLine(posX + scaleFactor * 64, posX + scaleFactor * 0, posX + scaleFactor * 59, posX + scaleFactor * 5, 1, LineStyle.Continuous, PDFColor.Black);

            // Only the first test's file is checked. If it is missing, the method closes the reader
            // and connection and returns, skipping the notes and the footer.
            if (!File.Exists(percorsoProve + dove + @"\" + files[0]))
            {
                graphics1.DrawString(scaleFactor * 200, scaleFactor * 180, "Dati prova non presenti.", PDFColor.Red, fontNormale, 10);
                myReader.Close();
                myConnection.Close();
                myConnection.Dispose();
                return;
            }

            // The top of the scale is the highest value valMaxFile reports over the tests' files;
            // each call is also given FsMax from the first row.
            massimaForza = (0);
            if (numProve > 1)
            {
                for (int i = (0); i < numProve; i++)
                {
                    // graficoCorrente is set before each valMaxFile call and reset to 0
                    // afterwards, so the Td label below indexes superoLim with 0.
                    graficoCorrente = i;
                    if (massimaForza < valMaxFile(files[i], myReader.GetInt32(2)))
                    {
                        massimaForza = valMaxFile(files[i], myReader.GetInt32(2));
                    }
                }
            }
            else
            {
                massimaForza = valMaxFile(files[0], myReader.GetInt32(2));
            }
            graficoCorrente = 0;

            // piuAlto, the force at the top of the graph, is the larger of the measured peak
            // converted by convertToNewton and the FdMax1 limit, so curves and limit both fit
            // under it. Each convertToPixelY call below uses it with 300 units of height.
            if (convertToNewton((int)(massimaForza)) > myReader.GetInt32(0))
            {
                piuAlto = convertToNewton((int)(massimaForza));
            }
            else
            {
                piuAlto = myReader.GetInt32(0);
            }

            graphics1.DrawString(posX + scaleFactor * 20, posX + scaleFactor * 5, "F (N)", PDFColor.Black, fontNormale, 8);                                     // Asse Y
            graphics1.DrawString(posX + scaleFactor * posY - scaleFactor * 40, posX + scaleFactor * 351, "t (s)", PDFColor.Black, fontNormale, 8);             // Asse X
            // Each limit gets a caption and its value in newtons at the height convertToPixelY
            // gives it, shifted by half the owner form's font size. With piuAlto 600, an FdMax1 of
            // 300 maps to 341-150 = 191 units.
            graphics1.DrawString(posX + scaleFactor * 10, posX + scaleFactor * convertToPixelY(myReader.GetInt32(0), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*15, " Fd max ", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 15, posX + scaleFactor * convertToPixelY(myReader.GetInt32(0), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*1, myReader.GetInt32(0) + " N", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 10, posX + scaleFactor * convertToPixelY(myReader.GetInt32(1), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*15, " Fd max ", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 15, posX + scaleFactor * convertToPixelY(myReader.GetInt32(1), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*1, myReader.GetInt32(1) + " N", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 10, posX + scaleFactor * convertToPixelY(myReader.GetInt32(2), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*15, " Fs max ", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 15, posX + scaleFactor * convertToPixelY(myReader.GetInt32(2), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*1, myReader.GetInt32(2) + " N", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 5, posX + scaleFactor * convertToPixelY(myReader.GetInt32(3), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2+scaleFactor*10, " Fe max ", PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * 15, posX + scaleFactor * convertToPixelY(myReader.GetInt32(3), piuAlto, 300) - ((frmPrincipale)(Owner)).Font.Size/2-scaleFactor*1, myReader.GetInt32(3) + " N", PDFColor.Black, fontNormale, 8);
            // Time labels use a 6-second X axis spread over 400 units. Tt is written at its own
            // time (3 s lands at 65+200 = 265), and Td at superoLim[0] plus a third of Td.
            graphics1.DrawString(posX + scaleFactor * convertToPixelX(myReader.GetFloat(5), 6, 400) - scaleFactor * 4, posX + scaleFactor * 356, myReader.GetFloat(5).ToString(), PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * convertToPixelX(superoLim[graficoCorrente] + myReader.GetFloat(4)/3, 6, 400) - scaleFactor * 4, posX + scaleFactor * 351, myReader.GetFloat(4).ToString(), PDFColor.Black, fontNormale, 8);
            graphics1.DrawString(posX + scaleFactor * convertToPixelX(superoLim[graficoCorrente] + myReader.GetFloat(4)/3, 6, 400) - scaleFactor * 15, posX + scaleFactor * 365, " Td max ", PDFColor.Black, fontNormale, 8);

            // Limit lines are drawn before the curves, so the curves are painted after them.
            PDFstampaLimiti(piuAlto, 300, graphics1, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
            // With several tests, each curve takes its legend color and the summaries are averages
            // over all files. A single test is drawn in blue with per-test summaries, and its
            // verdict sits at fixed heights.
            if (numProve > 1)
            {
                // i is declared outside the loop because its final value, numProve, places the
                // caption and verdict below the last margin entry: with three tests the caption is
                // at 72+0.725·(435+75) = 441.75.
                int i;
                for (i = (0); i < numProve; i++)
                {
                    graficoCorrente = i;
                    PDFstampaGrafico(files[i], piuAlto, (300), colori[i], graphics1);
                }
                graficoCorrente = 0;
                graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 435 + scaleFactor * 25 * i, frasi[188], PDFColor.Black, fontNormale, 8);

                // proveValideReport receives all files, the test count and the first row's six
                // limits, and its result selects the single PASS or FAIL for the position.
                if (proveValideReport(files, i, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5)))
                {
                    graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 450 + scaleFactor * 25 * i, "PASS", PDFColor.Black, fontNormale, 10);
                }
                else
                {
                    graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 450 + scaleFactor * 25 * i, "FAIL", PDFColor.Red, fontNormale, 10);
                }
                PDFstampaForzaDinamicaMaxMedia(graphics1, files, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaForzaStaticaMedMedia(graphics1, files, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaForzaFinaleMedia(graphics1, files, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaTempoDinamicoMedia(graphics1, files, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
            }
            else
            {
                if (proveValideReport(files, 1, myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5)))
                {
                    graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 425, "PASS", PDFColor.Black, fontNormale, 10);
                }
                else
                {
                    graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 425, "FAIL", PDFColor.Red, fontNormale, 10);
                }
                graphics1.DrawString(posX + scaleFactor * 540, posX + scaleFactor * 400, frasi[188], PDFColor.Black, fontNormale, 8);
                PDFstampaGrafico(files[0], piuAlto, (300), PDFColor.Blue, graphics1);
                PDFstampaForzaStaticaMed(graphics1, files[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaForzaDinamicaMax(graphics1, files[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaForzaFinale(graphics1, files[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
                PDFstampaTempoDinamico(graphics1, files[0], myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(2), myReader.GetInt32(3), myReader.GetFloat(4), myReader.GetFloat(5));
            }

            if (check)
            {
                // A third execution rewinds to the first row so the header and every test's note
                // are read from the start.
                myReader.Close();
                myReader = myCommand.ExecuteReader();

                Single yPosNotes = scaleFactor * 650;

                bool primaVolta = true;
                while (myReader.Read())
                {
                    // Header fields come from the first row only: installer (column 7), Rapporto
                    // (8) and position (9) at y 43 above the graph, plus the two section headings
                    // at 362 and 525.125.
                    if (primaVolta)
                    {
						graphics1.DrawString(50, posX - scaleFactor * 40, frasi[193] + myReader.GetValue(7), PDFColor.Gray, fontNormale, 8);
						graphics1.DrawString(posX + scaleFactor * 250, posX - scaleFactor * 40, frasi[195] + myReader.GetValue(8), PDFColor.Gray, fontNormale, 8);
						string textPostozione = frasi[194] + myReader.GetValue(9);
						graphics1.DrawString(posX + scaleFactor * 500, posX - scaleFactor * 40, textPostozione, PDFColor.Gray, fontNormale, 8);
                        graphics1.DrawString(50, posX + scaleFactor * 400, frasi[197], PDFColor.Black, fontNormale, 8);
                        graphics1.DrawString(50, posX + scaleFactor * 625, frasi[196], PDFColor.Black, fontNormale, 8);

						primaVolta = false;
                    }

                    // A DBNull note becomes an empty string through ToString, so tests without a
                    // note are skipped.
                    string nota = myReader.GetValue(12).ToString();

                    if (nota != "")
                    {
                        graphics1.DrawString(50, posX + yPosNotes, "- " + myReader.GetValue(11), PDFColor.Black, fontNormale, 8);
                        // Notes are split into 60-character lines, each 10.875 units lower. An
                        // 80-character note prints characters 0–59, then 60–79; from 120
                        // characters on, everything after character 120 goes on a single third
                        // line.
                        if (nota.Length < 60)
                        {
                            graphics1.DrawString(50, posX + yPosNotes + scaleFactor * 15, nota, PDFColor.Gray, fontNormale, 8);
                        }
                        else if (nota.Length < 120)
                        {
                            graphics1.DrawString(50, posX + yPosNotes + scaleFactor * 15, nota.Substring(0, 60), PDFColor.Gray, fontNormale, 8);
                            yPosNotes = yPosNotes + scaleFactor * 15;
                            graphics1.DrawString(50, posX + yPosNotes + scaleFactor * 15, nota.Substring(60), PDFColor.Gray, fontNormale, 8);
                        }
                        else
                        {
                            graphics1.DrawString(50, posX + yPosNotes + scaleFactor * 15, nota.Substring(0, 60), PDFColor.Gray, fontNormale, 8);
                            yPosNotes = yPosNotes + scaleFactor * 15;
                            graphics1.DrawString(50, 100 + yPosNotes + scaleFactor * 15, nota.Substring(60, 60), PDFColor.Gray, fontNormale, 8);
                            yPosNotes = yPosNotes + scaleFactor * 15;
                            graphics1.DrawString(50, 100 + yPosNotes + scaleFactor * 15, nota.Substring(120), PDFColor.Gray, fontNormale, 8);
                        }

                        // Each note block ends with a gap of 0.725·40 = 29 units before the next
                        // test's reference line.
                        yPosNotes = yPosNotes + scaleFactor * 40;
                    }
                }
            }

            // The reader and connection are released before the footer, which needs no data.
            myReader.Close();
            myConnection.Close();
            myConnection.Dispose();

            graphics1.DrawLine(50, scaleFactor * 1048, scaleFactor * 750, scaleFactor * 1048, 1, LineStyle.Continuous, PDFColor.Gray);
            TextStyle className = new TextStyle(fontNormale, 8, PDFColor.Black);

            // EN1125 chooses which pair of phrases fills the 507.5 by 52.2 footer box, drawn just
            // under the gray rule at 759.8.
            if (EN1125)
            {
                graphics1.DrawTextBox(50, scaleFactor * 1050, scaleFactor * 700, scaleFactor * 72, frasi[260] + "\n" + frasi[282], className);
            }
            else
            {
                graphics1.DrawTextBox(50, scaleFactor * 1050, scaleFactor * 700, scaleFactor * 72, frasi[248] + "\n" + frasi[259], className);
            }
        }
        /// <summary>
        /// Maps a force to a Y offset in graph units: val 0 gives pixMax+41 (341 for 300, the X
        /// axis line) and val equal to max gives 41. pixMax/max is computed in double before the
        /// product is truncated to int.
        /// </summary>
        private int convertToPixelY(double val, double max, int pixMax)
        {
            return (pixMax + 41 - (int)((pixMax / max) * val));
        }
        /// <summary>
        /// Maps a time to an X offset: 0 gives 65, the Y axis line, and max gives 65+pixMax, with
        /// the product truncated toward zero.
        /// </summary>
        private int convertToPixelX(double val, double max, int pixMax)
        {
            return (65 + (int)((pixMax / max) * val));
        }
    }
}
