using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System;
using System.Collections.Generic;
namespace Pinch_1_windows {
    public partial class frmGrafico3 : Form {

        private void printGrafico_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            OleDbConnection conn = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataReader dr;
            string strSQL;
            List<object> parametri = new List<object>();
            int y1 = 350;
            int FdMax;
            double scala;
            int i;
            string[] datiprova;

            RectangleF rectangle;
            Graphics g = e.Graphics;
            rectangle = new RectangleF(50, y1+635, 680, 48);

            System.Drawing.Font fontNormale = new System.Drawing.Font(formP.Font.FontFamily, formP.Font.Size);
            SolidBrush stlNero = new SolidBrush(Color.Black);
            SolidBrush stlRosso = new SolidBrush(Color.Red);

            if (dove == "Temp")
            {
                MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
                return;
            }

            e.Graphics.DrawString(frasi[192], fontNormale, stlNero, 580, y1 + 108);
            e.Graphics.DrawString(frasi[184], fontNormale, stlNero, 100, 500 + y1);

            if (formP.lstPrincipale.SelectedItems.Count > 0)
            {
                //se non è la modalità visualizza per file
                datiprova = new string[formP.lstPrincipale.SelectedItems.Count];
                if (formP.lstPrincipale.SelectedItems.Count > 0)
                {
                    string tipoProva = frasi[191] + formP.treePrincipale.SelectedNode.Parent.Text + "   -   " + frasi[194] + " " + formP.treePrincipale.SelectedNode.Text;
                    for (i=0; i<formP.lstPrincipale.SelectedItems.Count; i++) {
                        switch(i) {
                            case 0:
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 580, y1 + MXY + 25);
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 100, y1 + MXY + 425);
                                break;
                            case 1:
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 580, y1 + MXY + 40);
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 100, y1 + MXY + 440);
                                break;
                            case 2:
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 580, y1 + MXY + 55);
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 100, y1 + MXY + 455);
                                break;
                            case 3:
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 580, y1 + MXY + 70);
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 100, y1 + MXY + 470);
                                break;
                            case 4:
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 580, y1 + MXY + 85);
                                e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text, fontNormale, stlNero, 100, y1 + MXY + 485);
                                break;
                        }
                        g.DrawLine(colori[i],550,y1 + MXY + 32 + i*15,575,y1 + MXY + 32 + i * 15);
                        g.DrawLine(colori[i], 550, y1 + MXY + 33 + i * 15, 575, y1 + MXY + 33 + i * 15);

                    }
                    gestione = true;
                    StampaDatiPorta(e);
                }
            }
            else
            {
                //modalità visualizza per file
                datiprova = new string[1];
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    e.Graphics.DrawString(formP.lstFile.SelectedItems[0].Text, fontNormale, stlNero, 580, y1 + MXY + 25);
                    e.Graphics.DrawString(formP.lstFile.SelectedItems[0].Text, fontNormale, stlNero, 100, y1 + MXY + 425);

                    string tipoProva = frasi[191] + formP.cmbTipoChiusura.Text + "   -   " + frasi[194] + " " + formP.cmbPosizione.Text;
                    gestione = false;
                    StampaDatiPorta(e);
                }
                else
                {
                    string tipoProva = "Porta: " + formP.treePrincipale.SelectedNode.Parent.Parent.Text + "   -   " + frasi[194] + " " + formP.treePrincipale.SelectedNode.Parent.Text;
                    e.Graphics.DrawString(formP.treePrincipale.SelectedNode.Text, fontNormale, stlNero, 100, 425 + y1 + MXY);
                    gestione = true;
                    StampaDatiPorta(e);
                }
                g.DrawLine(colori[0], 550, y1 + MXY + 32, 575, y1 + MXY + 32);
                g.DrawLine(colori[0], 550, y1 + MXY + 33, 575, y1 + MXY + 33);
            }

            conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "Database" + Path.DirectorySeparatorChar + "db.mdb";
            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                return;
            }

            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                    "        TBL_Posizioni.FdMax2, " +
                    "        TBL_Posizioni.FsMax, " +
                    "        TBL_Posizioni.FEnd, " +
                    "        TBL_Posizioni.Td, " +
                    "        TBL_Posizioni.Tt, " +
                    "        TBL_Prove.NomeFile, " +
                    "        TBL_Installatore.RagioneSociale, " +
                    "        TBL_Cancello.Rapporto, " +
                    "        TBL_Posizioni.Posizione, " +
                    "        TBL_Cancello.Riferimento, " +
                    "        TBL_Prove.Riferimento, " +
                    "        TBL_Prove.Nota, " +
                    "        TBL_Posizioni.IDTipoCancello " +
                    "    FROM TBL_Cliente, " +
                    "        TBL_Installatore, " +
                    "        TBL_Cancello, " +
                    "        TBL_Posizioni, " +
                    "        TBL_Prove " +
                    "    WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                    "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                    "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                    "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                    "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                            "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                            "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                            "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione " +
                            "    AND ( 0=1 ";
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
                parametri.Add(formP.treePrincipale.SelectedNode.Text);
                for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
                {
                    strSQL += "    OR RTRIM(TBL_Prove.Riferimento) = ?";
                    parametri.Add(formP.lstPrincipale.SelectedItems[i].Text);
                }
                strSQL += " ) ";

            }
            else if (formP.lstFile.SelectedItems.Count > 0)
            {
                //se la prova è del tipo Temp:
                strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                    "        TBL_Posizioni.FdMax2, " +
                    "        TBL_Posizioni.FsMax, " +
                    "        TBL_Posizioni.FEnd, " +
                    "        TBL_Posizioni.Td, " +
                    "        TBL_Posizioni.Tt, " +
                    "        TBL_Posizioni.IDTipoCancello " +
                    "    FROM TBL_Posizioni " +
                    "   WHERE ID = ?";
                parametri.Add(formP.cmbPosizione.SelectedValue ?? DBNull.Value);
                dove = "Pinch-1";
                menuItem8.Enabled = true;
            }
            else
            {
                if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
                {
                    strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Prove.NomeFile, " +
                        "        TBL_Installatore.RagioneSociale, " +
                        "        TBL_Cancello.Rapporto, " +
                        "        TBL_Posizioni.Posizione, " +
                        "        TBL_Cancello.Riferimento, " +
                        "        TBL_Prove.Riferimento, " +
                        "        TBL_Prove.Nota, " +
                        "        TBL_Posizioni.IDTipoCancello " +
                        "    FROM TBL_Cliente, " +
                        "        TBL_Installatore, " +
                        "        TBL_Cancello, " +
                        "        TBL_Posizioni, " +
                        "        TBL_Prove " +
                        "    WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ? " +
                        "    AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID " +
                        "    AND TBL_Cancello.IDCliente = TBL_Cliente.ID " +
                        "    AND TBL_Prove.IDCancello = TBL_Cancello.ID " +
                        "    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
                    parametri.Add(formP.treePrincipale.SelectedNode.Text);
                    parametri.Add(formP.lstPrincipale.SelectedItems[0].Text);
                    this.Text = formP.lstPrincipale.SelectedItems[0].Text;
                }
                else
                {
                    strSQL = " SELECT TBL_Posizioni.FdMax1, " +
                        "        TBL_Posizioni.FdMax2, " +
                        "        TBL_Posizioni.FsMax, " +
                        "        TBL_Posizioni.FEnd, " +
                        "        TBL_Posizioni.Td, " +
                        "        TBL_Posizioni.Tt, " +
                        "        TBL_Prove.NomeFile, " +
                        "        TBL_Installatore.RagioneSociale, " +
                        "        TBL_Cancello.Rapporto, " +
                        "        TBL_Posizioni.Posizione, " +
                        "        TBL_Cancello.Riferimento, " +
                        "        TBL_Prove.Riferimento, " +
                        "        TBL_Prove.Nota, " +
                        "        TBL_Posizioni.IDTipoCancello " +
                        "    FROM TBL_Cliente, " +
                        "        TBL_Installatore, " +
                        "        TBL_Cancello, " +
                        "        TBL_Posizioni, " +
                        "        TBL_Prove " +
                        "    WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cliente.RagioneSociale) = ? " +
                        "    AND RTRIM(TBL_Cancello.Riferimento) = ? " +
                        "    AND RTRIM(TBL_Posizioni.Posizione) = ? " +
                        "    AND RTRIM(TBL_Prove.Riferimento) = ? " +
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
            cmd = new OleDbCommand(strSQL, conn);
            foreach (object parametro in parametri)
            {
                cmd.Parameters.AddWithValue("?", parametro);
            }
            dr = cmd.ExecuteReader();
            i = 0;
            while (dr.Read())
            {
                if (formP.lstFile.SelectedItems.Count > 0)
                {
                    string datacancello = formP.lstFile.SelectedItems[0].Text;
                    this.Text = formP.lstFile.SelectedItems[0].Text;
                    datiprova[i] = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", datacancello.Substring(0, 4), datacancello.Substring(11, 2), datacancello.Substring(8, 2), datacancello.Substring(5, 2), datacancello.Substring(14, 2), datacancello.Substring(17, 2));
                    ID_TIPOCANCELLO = dr.GetInt32(6);
                }
                else
                {
                    datiprova[formP.RigaDellaProva(dr, 11, i)] = dr.GetValue(6).ToString();
                    ID_TIPOCANCELLO = dr.GetInt32(13);
                }
                i++;
            }
            dr.Close();
            dr = cmd.ExecuteReader();
            dr.Read();

            int x = 600;
            g.DrawLine(Pens.Black, 150, 441 + y1, MXY + x - 20, 441 + y1);
            g.DrawLine(Pens.Black, 150, 442 + y1, MXY + x - 20, 442 + y1);
            g.DrawLine(Pens.Black, 165, 110 + y1, 165, 456 + y1);
            g.DrawLine(Pens.Black, 164, 110 + y1, 164, 456 + y1);
            g.DrawLine(Pens.Black, MXY + x - 20, 441 + y1, MXY + x - 25, 436 + y1);
            g.DrawLine(Pens.Black, MXY + x - 21, 441 + y1, MXY + x - 26, 436 + y1);
            g.DrawLine(Pens.Black, MXY + x - 20, 442 + y1, MXY + x - 25, 446 + y1);
            g.DrawLine(Pens.Black, MXY + x - 21, 442 + y1, MXY + x - 26, 446 + y1);
            g.DrawLine(Pens.Black, 165, 110 + y1, 170, 115 + y1);
            g.DrawLine(Pens.Black, 165, 111 + y1, 170, 116 + y1);
            g.DrawLine(Pens.Black, 164, 110 + y1, 159, 115 + y1);
            g.DrawLine(Pens.Black, 164, 111 + y1, 159, 116 + y1);

            if (!File.Exists(System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "Prove" + Path.DirectorySeparatorChar + dove + Path.DirectorySeparatorChar + datiprova[0]))
            {
                g.DrawString("Dati prova non presenti.", formP.Font, Brushes.Red, new Point(200, 180));
                dr.Close();
                conn.Close();
                conn.Dispose();
                return;
            }
            FdMax = 0;
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
                {
                    graficoCorrente = i;
                    if (FdMax < valMaxFile(datiprova[i], dr.GetInt32(2)))
                        FdMax = valMaxFile(datiprova[i], dr.GetInt32(2));
                }
            }
            else
            {
                FdMax = valMaxFile(datiprova[0], dr.GetInt32(2));
            }

            scala = 0;
            graficoCorrente = 0;
            if (convertToNewton(FdMax) > dr.GetInt32(0))
                scala = convertToNewton(FdMax);
            else
                scala = dr.GetInt32(0);

            e.Graphics.DrawString("F (N)", fontNormale, stlNero, 120, 105 + y1);
            e.Graphics.DrawString("t (s)", fontNormale, stlNero, MXY + x - 40, 451 + y1);

            e.Graphics.DrawString(" Fd max ", fontNormale, stlNero, 110, y1 + MXY + convertToPixelY(dr.GetInt32(0), scala, 300) - (formP.Font.Size / 2) - 15);
            e.Graphics.DrawString(dr.GetInt32(0).ToString() + " N", fontNormale, stlNero, 115, y1 + MXY + convertToPixelY(dr.GetInt32(0), scala, 300) - (formP.Font.Size / 2) - 1);

            e.Graphics.DrawString(" Fd max ", fontNormale, stlNero, 110, y1 + MXY + convertToPixelY(dr.GetInt32(1), scala, 300) - (formP.Font.Size / 2) - 15);
            e.Graphics.DrawString(dr.GetInt32(1).ToString() + " N", fontNormale, stlNero, 115, y1 + MXY + convertToPixelY(dr.GetInt32(1), scala, 300) - (formP.Font.Size / 2) - 1);

            e.Graphics.DrawString(" Fs max ", fontNormale, stlNero, 110, y1 + MXY + convertToPixelY(dr.GetInt32(2), scala, 300) - (formP.Font.Size / 2) - 15);
            e.Graphics.DrawString(dr.GetInt32(2).ToString() + " N", fontNormale, stlNero, 115, y1 + MXY + convertToPixelY(dr.GetInt32(2), scala, 300) - (formP.Font.Size / 2) - 1);

            e.Graphics.DrawString(" Fe max ", fontNormale, stlNero, 105, y1 + MXY + convertToPixelY(dr.GetInt32(3), scala, 300) - (formP.Font.Size / 2) + 10);
            e.Graphics.DrawString(dr.GetInt32(3).ToString() + " N", fontNormale, stlNero, 115, y1 + MXY + convertToPixelY(dr.GetInt32(3), scala, 300) - (formP.Font.Size / 2) - 1);


            e.Graphics.DrawString(dr.GetFloat(5).ToString(), fontNormale, stlNero, convertToPixelX(dr.GetFloat(5), 6, 400) + MXY - 4, y1 + MXY + 356);
            e.Graphics.DrawString(dr.GetFloat(4).ToString(), fontNormale, stlNero, convertToPixelX(superoLim[graficoCorrente] + ((float)dr.GetFloat(4) / 3), 6, 400) + MXY - 4, y1 + MXY + 351);
            e.Graphics.DrawString(" Td max ", fontNormale, stlNero, convertToPixelX(superoLim[graficoCorrente] + ((float)dr.GetFloat(4) / 3), 6, 400) + MXY - 15, y1 + MXY + 365);

            stampaLimiti(scala, 300, e.Graphics, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
                {
                    graficoCorrente = i;
                    stampaGrafico(datiprova[i], scala, 300, colori[i], e.Graphics);
                }
                graficoCorrente = 0;
                e.Graphics.DrawString(frasi[188], fontNormale, stlNero, 640, y1 + MXY + 415 + 15 * i);
                if (proveValideReport(datiprova, i, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)))
                {
                    e.Graphics.DrawString("PASS", fontNormale, stlNero, 640, y1 + MXY + 430 + 15 * i);
                }
                else
                {
                    e.Graphics.DrawString("FAIL", fontNormale, stlRosso, 640, y1 + MXY + 430 + 15 * i);
                }
                stampaForzaDinamicaMaxMedia(e, datiprova, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaForzaStaticaMedMedia(e, datiprova, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaForzaFinaleMedia(e, datiprova, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaTempoDinamicoMedia(e, datiprova, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
            }
            else
            {
                if (proveValideReport(datiprova, 1, dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)))
                {
                    e.Graphics.DrawString("PASS", fontNormale, stlNero, 640, y1 + MXY + 425);
                }
                else
                {
                    e.Graphics.DrawString("FAIL", fontNormale, stlRosso, 640, y1 + MXY + 425);
                }
                e.Graphics.DrawString(frasi[188], fontNormale, stlNero, 640, y1 + MXY + 400);
                stampaGrafico(datiprova[0], scala, 300, Pens.Blue, e.Graphics);
                stampaForzaStaticaMed(e, datiprova[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaForzaDinamicaMax(e, datiprova[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaForzaFinale(e, datiprova[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
                stampaTempoDinamico(e, datiprova[0], dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
            }

            dr.Close();

            conn.Close();
            conn.Dispose();
            if (tipoEN1125(ID_TIPOCANCELLO))
            {
                e.Graphics.DrawString(frasi[260] + "\n" + frasi[282], fontNormale, stlNero, rectangle);
            }
            else
            {
                e.Graphics.DrawString(frasi[248] + "\n" + frasi[259], fontNormale, stlNero, rectangle);
            }
        }
        private void stampaForzaDinamicaMax(System.Drawing.Printing.PrintPageEventArgs e, string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            int y1 = 350;
            System.Drawing.SolidBrush stlNero = new SolidBrush(Color.Black);
            System.Drawing.SolidBrush stlRosso = new SolidBrush(Color.Red);
            System.Drawing.Font fontNormale = new System.Drawing.Font(formP.Font.FontFamily, formP.Font.Size);

            e.Graphics.DrawString(frasi[177], fontNormale, stlNero, 250, y1 + 100 + MXY + 285);
            e.Graphics.DrawString("Fd [N]", fontNormale, stlNero, 250, y1 + 100 + MXY + 300);
            if (esitoFd)
            {
                e.Graphics.DrawString(ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontNormale, stlNero, 250, y1 + 100 + MXY + 325);
            }
            else
            {
                e.Graphics.DrawString(ForzaDinamicaMax(nomeFile, FdMax1, FdMax2, FsMax, FEnd, Td, Tt).ToString(), fontNormale, stlRosso, 250, y1 + 100 + MXY + 325);
            }
        }
    }
}
