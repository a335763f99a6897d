/*
 * Prints the test chart page of frmGrafico2: legend, axes, limit labels, one or more force curves,
 * per-test results with their mean, and a PASS/FAIL verdict. The PrintPage handler reads the
 * current selection on formP (several tests in lstPrincipale, one file in lstFile, or a tree node
 * at one of two depths) and picks the matching Jet query. It runs that query twice: once to
 * collect the data file names and the gate type, then again to read the limit values from the
 * first row. Those limits and file names then drive the drawing helpers. State is shared through
 * form fields: graficoCorrente tells helpers which test is being handled, esitoFd and esitoFs
 * choose black or red for the printed values, ID_TIPOCANCELLO chooses the closing standard text,
 * and dove is part of the data file path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using dbAutoTrack.PDFWriter;
using System.IO;

namespace Pinch_1_windows
{
	public partial class frmGrafico2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// PrintPage handler for one page; HasMorePages is never set and stays false, so the
		/// document is a single page. Each exit, including the early returns, keeps whatever has
		/// already been drawn on that page.
		/// </summary>
		private void printGrafico_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) 
		{
			OleDbConnection cn=new OleDbConnection();
			string sql;
			OleDbCommand cmd;
			OleDbDataReader odrFile;
			ArrayList parametri=new ArrayList();
			int valoreMax;
			int i;
			// Vertical offset added to nearly every Y coordinate. The helpers below declare the
			// same 350, so any change must be made in every method.
			int ordinate=350;
			string [] nomeFile;

			// Box for the closing standard text at y 985 (350+635); DrawString wraps the two
			// joined phrases inside its 680 by 48 area.
			RectangleF riquadroNormativa = new RectangleF(50,ordinate+635,680,48);

			Graphics g = e.Graphics;

			Font fontNormal=new Font(formP.Font.FontFamily,formP.Font.Size);

			SolidBrush sb=new SolidBrush(Color.Black);
			SolidBrush sbr=new SolidBrush(Color.Red);

			// Tests held in the "Temp" area cannot be printed; the user is told, and the page is
			// left blank.
			if (dove=="Temp")
			{
				MessageBox.Show("Per effettuare la stampa trasferire la prova sul PC");
				return;
			}

			e.Graphics.DrawString(frasi[192],fontNormal,sb,580,108+ordinate);
			e.Graphics.DrawString(frasi[184],fontNormal,sb,100,500+ordinate);
			if (formP.lstPrincipale.SelectedItems.Count>0)
			{
				// Sized to the number of selected tests; the reader loop later fills one slot for
				// each returned row.
				nomeFile=new string[formP.lstPrincipale.SelectedItems.Count];
				if (formP.lstPrincipale.SelectedItems.Count>0)
				{
					string leggenda=frasi[191]+formP.treePrincipale.SelectedNode.Parent.Text;
					leggenda+="   -   "+frasi[194]+" "+formP.treePrincipale.SelectedNode.Text;
					for (i=0;i<formP.lstPrincipale.SelectedItems.Count;i++)
					{ 						
						// Each selected test name is printed twice, 15 units apart per row: in the
						// legend at x 580 and in the results table at x 100. Only the first five
						// selections get a name.
						switch (i)
						{
							case 0:
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,580,MXY+25+ordinate);
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,100,MXY+425+ordinate);
								break;
							case 1:
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,580,MXY+40+ordinate);
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,100,MXY+440+ordinate);
								break;
							case 2:
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,580,MXY+55+ordinate);
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,100,MXY+455+ordinate);
								break;
							case 3:
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,580,MXY+70+ordinate);
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,100,MXY+470+ordinate);
								break;
							case 4:
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,580,MXY+85+ordinate);
								e.Graphics.DrawString(formP.lstPrincipale.SelectedItems[i].Text,fontNormal,sb,100,MXY+485+ordinate);
								break;
						}
						// Two adjacent one-pixel lines make a 2-pixel colour swatch beside legend
						// row i; for example, row 2 sits at MXY+62 plus the offset.
						g.DrawLine(colori[i],550,MXY+32+i*15+ordinate,575,MXY+32+i*15+ordinate);
						g.DrawLine(colori[i],550,MXY+33+i*15+ordinate,575,MXY+33+i*15+ordinate);
					}
					// gestione is set before StampaDatiPorta runs: true for tests chosen from the
					// archive tree or list, false for a file from lstFile.
					gestione=true;
					StampaDatiPorta(e);
				}
			}
			else 
			{
				// A single slot, because the lstFile and tree-node cases each handle one test.
				nomeFile=new string[1];
				if (formP.lstFile.SelectedItems.Count>0)
				{
					e.Graphics.DrawString(formP.lstFile.SelectedItems[0].Text,
						fontNormal,sb,580,MXY+25+ordinate);
					e.Graphics.DrawString(formP.lstFile.SelectedItems[0].Text,
						fontNormal,sb,100,MXY+425+ordinate);
					string leggenda=frasi[191]+formP.cmbTipoChiusura.Text;
					leggenda+="   -   "+frasi[194]+" "+formP.cmbPosizione.Text;
					gestione=false;
					StampaDatiPorta(e);					
				}
				else 
				{
					// No list selection, so the selected tree node is itself the test; its name
					// fills only the results table.
					string leggenda="Porta: "+formP.treePrincipale.SelectedNode.Parent.Parent.Text;
					leggenda+="   -   "+frasi[194]+" "+formP.treePrincipale.SelectedNode.Parent.Text;
					e.Graphics.DrawString(formP.treePrincipale.SelectedNode.Text,
						fontNormal,sb,100,MXY+425+ordinate);
					gestione=true;
					StampaDatiPorta(e);					
				}
				// Legend swatch for the single test, in the first colour.
				g.DrawLine(colori[0],550,MXY+32+ordinate,575,MXY+32+ordinate);
				g.DrawLine(colori[0],550,MXY+33+ordinate,575,MXY+33+ordinate);

			}

			cn.ConnectionString="Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+percorsoArchivio;
			// If the archive at percorsoArchivio cannot be opened, the error text is shown and no
			// chart is drawn.
			try
			{
				cn.Open();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
				return;
			}

			// Several tests: one query returns a row for each selected test reference at the
			// tree's position.
			if (formP.lstPrincipale.SelectedItems.Count>1)
			{
				sql=" SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile, "+
					"        TBL_Installatore.RagioneSociale, "+
					"        TBL_Cancello.Rapporto, "+
					"        TBL_Posizioni.Posizione, "+
					"        TBL_Cancello.Riferimento, "+
					"        TBL_Prove.Riferimento, "+
					"        TBL_Prove.Nota, "+
					"        TBL_Posizioni.IDTipoCancello "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"   AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+
					"    AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"    AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"    AND TBL_Posizioni.ID = TBL_Prove.IDPosizione "+
					"    AND ( 0=1 ";
				// OleDb binds "?" placeholders by position, so these values must be added in the
				// same order as the placeholders: installer, client, gate reference, position,
				// then the test references.
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Text);
				// The OR chain is seeded with "0=1" (always false), so any number of extra "OR ...
				// = ?" terms makes a valid condition.
				for (i=0;i<formP.lstPrincipale.SelectedItems.Count;i++)
				{
					sql+="    OR RTRIM(TBL_Prove.Riferimento) = ?";
					parametri.Add(formP.lstPrincipale.SelectedItems[i].Text);
				}
				sql+=" ) ";
			}
			else if (formP.lstFile.SelectedItems.Count>0)
			{
				sql=" SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Posizioni.IDTipoCancello "+
					"   FROM TBL_Posizioni "+
					"  WHERE ID = ? ";
				// A file from lstFile: the limits come straight from TBL_Posizioni, keyed by the
				// value of cmbPosizione. Only seven columns are returned, so the gate type sits at
				// index 6 here.
				parametri.Add(formP.cmbPosizione.SelectedValue);
				// dove changes here, before the File.Exists path below is built from it.
				dove="Pinch-1";
				menuItem8.Enabled=true;
			}
			else if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent==null)
			{
				sql=" SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile, "+
					"        TBL_Installatore.RagioneSociale, "+
					"        TBL_Cancello.Rapporto, "+
					"        TBL_Posizioni.Posizione, "+
					"        TBL_Cancello.Riferimento, "+
					"        TBL_Prove.Riferimento, "+
					"        TBL_Prove.Nota, "+
					"        TBL_Posizioni.IDTipoCancello "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"   AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"   AND RTRIM(TBL_Prove.Riferimento) = ? "+
					"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+
					"   AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"   AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"   AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Text);
				parametri.Add(formP.lstPrincipale.SelectedItems[0].Text);
				this.Text=formP.lstPrincipale.SelectedItems[0].Text;
			}
			else
			{
				sql=" SELECT TBL_Posizioni.FdMax1, "+
					"        TBL_Posizioni.FdMax2, "+
					"        TBL_Posizioni.FsMax, "+
					"        TBL_Posizioni.FEnd, "+
					"        TBL_Posizioni.Td, "+
					"        TBL_Posizioni.Tt, "+
					"        TBL_Prove.NomeFile, "+
					"        TBL_Installatore.RagioneSociale, "+
					"        TBL_Cancello.Rapporto, "+
					"        TBL_Posizioni.Posizione, "+
					"        TBL_Cancello.Riferimento, "+
					"        TBL_Prove.Riferimento, "+
					"        TBL_Prove.Nota, "+
					"        TBL_Posizioni.IDTipoCancello "+
					"   FROM TBL_Cliente, "+
					"        TBL_Installatore, "+
					"        TBL_Cancello, "+
					"        TBL_Posizioni, "+
					"        TBL_Prove "+
					"  WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cliente.RagioneSociale) = ? "+
					"   AND RTRIM(TBL_Cancello.Riferimento) = ? "+
					"   AND RTRIM(TBL_Posizioni.Posizione) = ? "+
					"   AND RTRIM(TBL_Prove.Riferimento) = ? "+
					"   AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID "+
					"   AND TBL_Cancello.IDCliente = TBL_Cliente.ID "+
					"   AND TBL_Prove.IDCancello = TBL_Cancello.ID "+
					"   AND TBL_Posizioni.ID = TBL_Prove.IDPosizione ";
				// The selected node is one level deeper and is itself the test, so five tree
				// levels supply the five parameters.
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Parent.Text);
				parametri.Add(formP.treePrincipale.SelectedNode.Text);
				this.Text=formP.treePrincipale.SelectedNode.Text;
			}

			cmd= new OleDbCommand(sql,cn);
			foreach (object valore in parametri)
			{
				// The name "?" does not matter to OleDb; only the order in which parameters are
				// added counts.
				cmd.Parameters.AddWithValue("?",valore);
			}
			odrFile= cmd.ExecuteReader();
			// The first pass over the reader only collects one data file name per row, in the
			// selection's order. The gate type is overwritten on every row, so the last row decides it.
			i=0;
			while (odrFile.Read())
			{
				if (formP.lstFile.SelectedItems.Count>0)
				{
					string file1=formP.lstFile.SelectedItems[0].Text; 
					this.Text=formP.lstFile.SelectedItems[0].Text;
					// The file name is rebuilt from fixed character positions in the list text,
					// which must be at least 19 characters long or Substring throws. For a text
					// laid out as AAAA_BB_CC_DD_EE_FF, the name becomes AAAA_20DDCCBB_EEFF.dat;
					// string pieces are inserted as they are, because numeric format specifiers
					// have no effect on strings.
					nomeFile[i]=string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat",
						file1.Substring(0,4),
						file1.Substring(11,2),
						file1.Substring(8,2),
						file1.Substring(5,2),
						file1.Substring(14,2),
						file1.Substring(17,2));
					ID_TIPOCANCELLO=odrFile.GetInt32(6);
				}
				else 
				{
					// Column 11 is the test reference; formP.RigaDellaProva picks the array slot
					// from the reader, that column and the row count. Column 6 is the stored file
					// name.
					nomeFile[formP.RigaDellaProva(odrFile, 11, i)]=odrFile.GetValue(6).ToString();
					ID_TIPOCANCELLO=odrFile.GetInt32(13);
				}
				i++;
			}
			// The reader is closed and the same command is run again, so the next Read returns the
			// first row. Every limit below (columns 0 to 5) is taken from that one row.
			odrFile.Close();
			
			odrFile=cmd.ExecuteReader();
			odrFile.Read();

			// Right end of the time axis, MXY+580, where the arrowhead and the "t (s)" label are
			// drawn.
			int xIniziale=600;
			
			// Both axes are drawn as pairs of adjacent lines to make them 2 pixels thick: the time
			// axis at y 441/442 and the force axis at x 164/165.
			g.DrawLine(Pens.Black,150,441+ordinate,MXY+xIniziale-20,441+ordinate);
			g.DrawLine(Pens.Black,150,442+ordinate,MXY+xIniziale-20,442+ordinate);
			g.DrawLine(Pens.Black,165,110+ordinate,165,456+ordinate);
			g.DrawLine(Pens.Black,164,110+ordinate,164,456+ordinate);

			// Arrowhead at the right end of the time axis, also doubled.
			g.DrawLine(Pens.Black,MXY+xIniziale-20,441+ordinate,MXY+xIniziale-25,436+ordinate);
			g.DrawLine(Pens.Black,MXY+xIniziale-21,441+ordinate,MXY+xIniziale-26,436+ordinate);
			g.DrawLine(Pens.Black,MXY+xIniziale-20,442+ordinate,MXY+xIniziale-25,446+ordinate);
			g.DrawLine(Pens.Black,MXY+xIniziale-21,442+ordinate,MXY+xIniziale-26,446+ordinate);

			// Arrowhead at the top of the force axis.
			g.DrawLine(Pens.Black,165,110+ordinate,170,115+ordinate);
			g.DrawLine(Pens.Black,165,111+ordinate,170,116+ordinate);
			g.DrawLine(Pens.Black,164,110+ordinate,159,115+ordinate);
			g.DrawLine(Pens.Black,164,111+ordinate,159,116+ordinate);
			// Only the first test's data file is checked. If it is missing, a red notice is drawn
			// at a fixed point with no vertical offset, and the reader and connection are closed
			// before returning.
			if (!File.Exists(percorsoProve+dove+"\\"+nomeFile[0])) 
			{
				g.DrawString("Dati prova non presenti.",formP.Font,
					Brushes.Red,new PointF(200,180));
				odrFile.Close();
				cn.Close();
				cn.Dispose();
				return;
			}

			// The largest value across every selected test's file sets the vertical range, so all
			// curves share one scale.
			valoreMax=0;
			if (formP.lstPrincipale.SelectedItems.Count>1)
			{
				for (i=0;i<formP.lstPrincipale.SelectedItems.Count;i++)
				{
					// graficoCorrente is set to the index of the test being read before each
					// valMaxFile call, and reset to 0 afterwards.
					graficoCorrente=i;
					if (valoreMax<valMaxFile(nomeFile[i],odrFile.GetInt32(2)))
					{
						valoreMax=valMaxFile(nomeFile[i],odrFile.GetInt32(2));
					}
				}
			}
			else
			{
				valoreMax=valMaxFile(nomeFile[0],odrFile.GetInt32(2));
			}
			graficoCorrente=0;
			double scala;
			// The scale is the larger of the files' peak (converted to newtons) and the FdMax1
			// limit, so both the curve and the limit line fit. For example, a peak of 800 N with
			// FdMax1 400 gives a scale of 800.
			if (convertToNewton(valoreMax)>odrFile.GetInt32(0))
				scala=convertToNewton(valoreMax);
			else
				scala=odrFile.GetInt32(0);

			e.Graphics.DrawString("F (N)",fontNormal,sb,120,105+ordinate);
			e.Graphics.DrawString("t (s)",fontNormal,sb,MXY+xIniziale-40,451+ordinate);

			// Each limit gets a name and a "value N" label placed at its own height by
			// convertToPixelY over a 300-unit span. The columns 0 and 1 both carry the " Fd max "
			// name.
			e.Graphics.DrawString(" Fd max ",fontNormal,sb,110,ordinate+MXY+convertToPixelY(odrFile.GetInt32(0),scala,300)-fontNormal.Size/2-15);
			e.Graphics.DrawString(odrFile.GetInt32(0).ToString()+" N",fontNormal,sb,115,ordinate+MXY+convertToPixelY(odrFile.GetInt32(0),scala,300)-fontNormal.Size/2-1);
			e.Graphics.DrawString(" Fd max ",fontNormal,sb,110,ordinate+MXY+convertToPixelY(odrFile.GetInt32(1),scala,300)-fontNormal.Size/2-15);
			e.Graphics.DrawString(odrFile.GetInt32(1).ToString()+" N",fontNormal,sb,115,ordinate+MXY+convertToPixelY(odrFile.GetInt32(1),scala,300)-fontNormal.Size/2-1);
			e.Graphics.DrawString(" Fs max ",fontNormal,sb,110,ordinate+MXY+convertToPixelY(odrFile.GetInt32(2),scala,300)-fontNormal.Size/2-15);
			e.Graphics.DrawString(odrFile.GetInt32(2).ToString()+" N",fontNormal,sb,115,ordinate+MXY+convertToPixelY(odrFile.GetInt32(2),scala,300)-fontNormal.Size/2-1);
			// The Fe label is placed 10 units lower instead of 15 higher, so it sits below its
			// line.
			e.Graphics.DrawString(" Fe max ",fontNormal,sb,105,ordinate+MXY+convertToPixelY(odrFile.GetInt32(3),scala,300)-fontNormal.Size/2+10);
			e.Graphics.DrawString(odrFile.GetInt32(3).ToString()+" N",fontNormal,sb,115,ordinate+MXY+convertToPixelY(odrFile.GetInt32(3),scala,300)-fontNormal.Size/2-1);

			// Tt is placed on a 6-unit time span mapped to 400 units. The Td label is shifted from
			// superoLim of the current test by a third of Td.
			e.Graphics.DrawString(odrFile.GetFloat(5).ToString(),fontNormal,sb,MXY+convertToPixelX(odrFile.GetFloat(5),6,400)-4,ordinate+MXY+356);
			e.Graphics.DrawString(odrFile.GetFloat(4).ToString(),fontNormal,sb,MXY+convertToPixelX(superoLim[graficoCorrente]+(odrFile.GetFloat(4)/3),6,400)-4,ordinate+MXY+351);
			e.Graphics.DrawString(" Td max ",fontNormal,sb,MXY+convertToPixelX(superoLim[graficoCorrente]+(odrFile.GetFloat(4)/3),6,400)-15,ordinate+MXY+365);

			// Limit lines use the same scale and 300-unit height as the labels, so each label
			// lines up with its line.
			stampaLimiti(scala,300,e.Graphics,
				odrFile.GetInt32(0),odrFile.GetInt32(1),
				odrFile.GetInt32(2),odrFile.GetInt32(3),
				odrFile.GetFloat(4),odrFile.GetFloat(5)); 

			if (formP.lstPrincipale.SelectedItems.Count>1)
			{
				for (i=0;i<formP.lstPrincipale.SelectedItems.Count;i++)
				{
					graficoCorrente=i;

					// Each test's curve is drawn in its legend colour, with graficoCorrente set to
					// that test.
					stampaGrafico(nomeFile[i],scala,300,colori[i],e.Graphics); //tracciato prova
				}
				graficoCorrente=0;
				// After the loop i equals the number of tests, so the verdict block moves below
				// the legend rows. For example, with 3 tests the heading is at 460 and PASS/FAIL
				// at 475 (MXY plus the offset).
				e.Graphics.DrawString(frasi[188],fontNormal,sb,
					640,ordinate+MXY+415+15*i);
				// One verdict for the whole group: proveValideReport gets all file names and the
				// count. FAIL is printed in red.
				if (proveValideReport(
					nomeFile,i,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5)
					))
					e.Graphics.DrawString("PASS",fontNormal,sb,
						640,ordinate+MXY+430+15*i);
				else
					e.Graphics.DrawString("FAIL",fontNormal,sbr,
						640,ordinate+MXY+430+15*i);
				// The result helpers run after proveValideReport, so they read esitoFd and esitoFs
				// as that call left them.
				stampaForzaDinamicaMaxMedia(e,
					nomeFile,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaForzaStaticaMedMedia(e,
					nomeFile,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaForzaFinaleMedia(e,
					nomeFile,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaTempoDinamicoMedia(e,
					nomeFile,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
			}
			else
			{
				// A single test: the count passed is 1 and the verdict has a fixed place.
				if (proveValideReport(
					nomeFile,1,
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5)
					))
					e.Graphics.DrawString("PASS",fontNormal,sb,
						640,ordinate+MXY+425);
				else
					e.Graphics.DrawString("FAIL",fontNormal,sbr,
						640,ordinate+MXY+425);
				e.Graphics.DrawString(frasi[188],fontNormal,sb,
					640,ordinate+MXY+400);
				// A single curve is always blue, matching no legend colour list.
				stampaGrafico(nomeFile[0],scala,300,Pens.Blue,e.Graphics); //tracciato prova
				stampaForzaStaticaMed(e, nomeFile[0],
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaForzaDinamicaMax(e, nomeFile[0],
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaForzaFinale(e,nomeFile[0],
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
				stampaTempoDinamico(e,nomeFile[0],
					odrFile.GetInt32(0),odrFile.GetInt32(1),
					odrFile.GetInt32(2),odrFile.GetInt32(3),
					odrFile.GetFloat(4),odrFile.GetFloat(5));
			}
			
			
			// The reader and connection are released before the last text, which needs only
			// ID_TIPOCANCELLO, set by the last row of the first pass.
			odrFile.Close();
			cn.Close();
			cn.Dispose();
			// The gate type chooses between two pairs of standard phrases for the closing box.
			if (tipoEN1125(ID_TIPOCANCELLO))
				e.Graphics.DrawString(frasi[260]+"\n"+frasi[282], 
					fontNormal,sb,riquadroNormativa);
			else
				e.Graphics.DrawString(frasi[248]+"\n"+frasi[259], 
					fontNormal,sb,riquadroNormativa);
		}

		/// <summary>
		/// Prints the dynamic force column (x 250) for one test: heading, unit and the value from
		/// ForzaDinamicaMax.
		/// </summary>
		private void stampaForzaDinamicaMax(System.Drawing.Printing.PrintPageEventArgs e, 
			string nomeFile,int FdMax1, int FdMax2,
			int FsMax, int FEnd, double Td, double Tt)
		{
			int ordinate=350;
			SolidBrush sb=new SolidBrush(Color.Black);
			SolidBrush sbr=new SolidBrush(Color.Red);
			Font fontNormal=new Font(formP.Font.FontFamily,formP.Font.Size);
			e.Graphics.DrawString(frasi[177],fontNormal,
				sb,250,ordinate+MXY+385);
			e.Graphics.DrawString(@"Fd [N]",fontNormal,
				sb,250,ordinate+MXY+400);
			// The value is black when esitoFd is true and red otherwise; esitoFd is only read
			// here.
			if (esitoFd)
				e.Graphics.DrawString(
					ForzaDinamicaMax(nomeFile,FdMax1,FdMax2,FsMax,FEnd,Td,Tt).ToString(),
					fontNormal,sb,250,ordinate+MXY+425);
			else
				e.Graphics.DrawString(
					ForzaDinamicaMax(nomeFile,FdMax1,FdMax2,FsMax,FEnd,Td,Tt).ToString(),
					fontNormal,sbr,250,ordinate+MXY+425);
		}

		/// <summary>
		/// Prints the dynamic force column for several tests: each value on its own row, then a
		/// labelled mean. The layout depends on the count, read from formP.lstPrincipale.
		/// </summary>
		private void stampaForzaDinamicaMaxMedia(System.Drawing.Printing.PrintPageEventArgs e, 
			string []nomeFile,int FdMax1, int FdMax2,
			int FsMax, int FEnd, double Td, double Tt)
		{
			// The sum is kept as unsigned and divided by the count with integer division, so the
			// mean is truncated; for example, 310 and 325 give 635/2 = 317.
			uint media=0;
			int [] forzaDin=new int[5]; 
			int i;
			int ordinate=350;
			SolidBrush sb=new SolidBrush(Color.Black);
			SolidBrush sbr=new SolidBrush(Color.Red);
			Font fontNormal=new Font(formP.Font.FontFamily,formP.Font.Size);
			for (i=0;i<formP.lstPrincipale.SelectedItems.Count;i++)
			{
				// Only the first five values are stored for their own rows, but every test is
				// added to the sum. ForzaDinamicaMax is called twice per file.
				if (i<forzaDin.Length) forzaDin[i]=ForzaDinamicaMax(nomeFile[i],FdMax1,FdMax2,FsMax,FEnd,Td,Tt);
				media+=(uint)ForzaDinamicaMax(nomeFile[i],FdMax1,FdMax2,FsMax,FEnd,Td,Tt);
			}
			e.Graphics.DrawString(frasi[177],fontNormal,
				sb,250,ordinate+MXY+385);
			e.Graphics.DrawString(@"Fd [N]",fontNormal,
				sb,250,ordinate+MXY+400);
			// After the loop i is the count. Counts 2 to 5 print one row per test, 15 units apart
			// from 425, and put the mean and its label one row lower. For example, 3 tests use
			// 425, 440 and 455, with the mean at 475.
			if (i==2)
			{
				e.Graphics.DrawString(frasi[187],
					fontNormal,sb,100,ordinate+MXY+460);
				e.Graphics.DrawString(forzaDin[0].ToString(),
					fontNormal,sb,250,ordinate+MXY+425);
				e.Graphics.DrawString(forzaDin[1].ToString(),
					fontNormal,sb,250,ordinate+MXY+440);
				// Only the mean takes the esitoFd colour; single values are always black.
				if (esitoFd)
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sb,250,ordinate+MXY+460);
				else
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sbr,250,ordinate+MXY+460);
			}
			if (i==3)
			{
				e.Graphics.DrawString(frasi[187],
					fontNormal,sb,100,ordinate+MXY+475);
				e.Graphics.DrawString(forzaDin[0].ToString(),
					fontNormal,sb,250,ordinate+MXY+425);
				e.Graphics.DrawString(forzaDin[1].ToString(),
					fontNormal,sb,250,ordinate+MXY+440);
				e.Graphics.DrawString(forzaDin[2].ToString(),
					fontNormal,sb,250,ordinate+MXY+455);
				if (esitoFd)
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sb,250,ordinate+MXY+475);
				else
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sbr,250,ordinate+MXY+475);
			}
			if (i==4)
			{
				e.Graphics.DrawString(frasi[187],
					fontNormal,sb,100,ordinate+MXY+490);
				e.Graphics.DrawString(forzaDin[0].ToString(),
					fontNormal,sb,250,ordinate+MXY+425);
				e.Graphics.DrawString(forzaDin[1].ToString(),
					fontNormal,sb,250,ordinate+MXY+440);
				e.Graphics.DrawString(forzaDin[2].ToString(),
					fontNormal,sb,250,ordinate+MXY+455);
				e.Graphics.DrawString(forzaDin[3].ToString(),
					fontNormal,sb,250,ordinate+MXY+470);
				if (esitoFd)
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sb,250,ordinate+MXY+490);
				else
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sbr,250,ordinate+MXY+490);
			}
			if (i==5)
			{
				e.Graphics.DrawString(frasi[187],
					fontNormal,sb,100,ordinate+MXY+505);
				e.Graphics.DrawString(forzaDin[0].ToString(),
					fontNormal,sb,250,ordinate+MXY+425);
				e.Graphics.DrawString(forzaDin[1].ToString(),
					fontNormal,sb,250,ordinate+MXY+440);
				e.Graphics.DrawString(forzaDin[2].ToString(),
					fontNormal,sb,250,ordinate+MXY+455);
				e.Graphics.DrawString(forzaDin[3].ToString(),
					fontNormal,sb,250,ordinate+MXY+470);
				e.Graphics.DrawString(forzaDin[4].ToString(),
					fontNormal,sb,250,ordinate+MXY+485);
				if (esitoFd)
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sb,250,ordinate+MXY+505);
				else
					e.Graphics.DrawString(
						((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
						fontNormal,sbr,250,ordinate+MXY+505);
			}
			// More than five tests: no single rows, only the mean beside its label at 424, always
			// in black.
			if (i>5)
			{
				e.Graphics.DrawString(frasi[187],fontNormal,
					sb,100,ordinate+MXY+424);
				e.Graphics.DrawString(((int)(media/formP.lstPrincipale.SelectedItems.Count)).ToString(),
					fontNormal,sb,276,ordinate+MXY+424);
			}
		}

		/// <summary>
		/// Prints the static force column (x 450) for one test, laid out like the dynamic column.
		/// </summary>
		private void stampaForzaStaticaMed(System.Drawing.Printing.PrintPageEventArgs e, 
			string nomeFile,int FdMax1, int FdMax2,
			int FsMax, int FEnd, double Td, double Tt)
		{
			int ordinate=350;
			SolidBrush sb=new SolidBrush(Color.Black);
			SolidBrush sbr=new SolidBrush(Color.Red);
			Font fontNormal=new Font(formP.Font.FontFamily,formP.Font.Size);
			e.Graphics.DrawString(frasi[178],fontNormal,
				sb,450,ordinate+MXY+385);
			e.Graphics.DrawString(@"Fs [N]",fontNormal,sb,450,
				ordinate+MXY+400);
			// The value is black when esitoFs is true and red otherwise.
			if (esitoFs)
				e.Graphics.DrawString(
					ForzaStaticaMed(nomeFile,FdMax1,FdMax2,FsMax,FEnd,Td,Tt).ToString(),
					fontNormal,sb,450,ordinate+MXY+425);
			else
				e.Graphics.DrawString(
					ForzaStaticaMed(nomeFile,FdMax1,FdMax2,FsMax,FEnd,Td,Tt).ToString(),
					fontNormal,sbr,450,ordinate+MXY+425);
		}
	}
}
