/*
 * Prints the header page of a gate test report and handles the chart window's print button and its
 * grid, mask and zoom toggles. StampaDatiPorta opens the Jet archive at percorsoArchivio and draws
 * the frame. It then runs its queries one after another on that one connection: instrument
 * calibration, position and gate type from the main form's combos, installer, customer and gate
 * from the configuration table, and, when gestione is set, names from the main form's tree, which
 * then key the logo and report queries. Later steps overwrite names that earlier ones set, so this
 * order decides which source is printed. The toggles flip shared flags, sync a menu item and
 * repaint pcbGrafico.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;

namespace Pinch_1_windows
{
	public partial class frmGrafico2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Prints the report header page: frame, title, instrument calibration, installer,
		/// customer, gate data and approval fields. Every position is an offset from the top-left
		/// corner (Xpos, Ypos), so moving that corner moves the whole page.
		/// </summary>
		private void StampaDatiPorta(System.Drawing.Printing.PrintPageEventArgs e) { string selectSQL;
			Graphics g = e.Graphics;
			Font FontIntestazione = new Font("Arial", 12f, FontStyle.Bold);
			Font FontBold = new Font("Arial", 8f, FontStyle.Bold);
			Font Campo = new Font("Arial", 8f);
			Font Desc = new Font("Arial", 8f, FontStyle.Italic);
			SolidBrush blackBrush = new SolidBrush(Color.Black);
			SolidBrush greyBrush = new SolidBrush(Color.Gray);
			int Xpos = 50;
			int Ypos = 40;
			OleDbConnection adoConn = new OleDbConnection();
			// Every query below runs on this one connection, which is closed only once the whole
			// page has been drawn.
			adoConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
			try {
				adoConn.Open();
			} catch (Exception ex) {
				// If the archive cannot be opened, the message is shown and nothing at all is
				// drawn on the page.
				MessageBox.Show(ex.Message.ToString());
				return;
			}
			// The outer frame is 720 wide and 1055 tall. The header band, 70 high, is split into
			// three cells at Xpos+150 and Xpos+470; the logo is centred in the right cell.
			g.DrawLine(Pens.LightGray, Xpos, Ypos, Xpos+720, Ypos);
			g.DrawLine(Pens.LightGray, Xpos+150, Ypos, Xpos+150, Ypos+70);
			g.DrawLine(Pens.LightGray, Xpos+470, Ypos, Xpos+470, Ypos+70);
			RectangleF rect1 = new RectangleF((float)(Xpos+5), (float)(Ypos+80), 715f, 30f);
			StringFormat formatoCentrato = new StringFormat();
			formatoCentrato.Alignment = StringAlignment.Center;
			formatoCentrato.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(frasi[199], FontIntestazione, blackBrush, rect1, formatoCentrato);
			g.DrawLine(Pens.LightGray, Xpos, Ypos+70, Xpos+720, Ypos+70);
			g.DrawLine(Pens.LightGray, Xpos, Ypos, Xpos, Ypos+1055);
			g.DrawLine(Pens.LightGray, Xpos+720, Ypos, Xpos+720, Ypos+1055);
			// These two grey lines sit below the frame's bottom edge, at Ypos+1055.
			e.Graphics.DrawString(frasi[239], Campo, greyBrush, (float)Xpos, (float)(Ypos+1060));
			e.Graphics.DrawString(frasi[240], Campo, greyBrush, (float)Xpos, (float)(Ypos+1075));
			// The lines at 985, 1015 and 1055 bound the instrument row and the executed and
			// approved row at the foot of the page.
			g.DrawLine(Pens.LightGray, Xpos, Ypos+985, Xpos+720, Ypos+985);
			g.DrawLine(Pens.LightGray, Xpos, Ypos+1015, Xpos+720, Ypos+1015);
			g.DrawLine(Pens.LightGray, Xpos, Ypos+1055, Xpos+720, Ypos+1055);
			selectSQL = " SELECT NumeroDiSerie, Data, Modello, Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
			string descrizione; string tipochiusura; string installatore; string cliente; string cancello;
			using ( OleDbCommand cmdConfigurazione = new OleDbCommand(selectSQL, adoConn) )
			using ( OleDbDataReader rd = cmdConfigurazione.ExecuteReader() ) {
				// The instrument data lives in the single configuration row with ID 1: serial
				// number, last calibration date, model and maker.
				rd.Read();
				string NumeroSerie = rd.GetValue(0).ToString();
				string z = rd.GetValue(1).ToString();
				// A date text longer than ten characters is replaced by a warning. The warning is
				// not ten characters long either, so the expiry check below is skipped.
				if (z.Length > 10) {
					z = " *** Data ultima calibrazione non valida! ***";
				}
				// Only a ten-character text, read as DD/MM/YYYY, is checked. af becomes the day of
				// the year, that is the day plus the GiorniMese counts of the months before it,
				// with the month index capped at 11.
				if (z.Length == 10) {
					int af = Convert.ToInt16(z.Substring(0, 2));
					int ag = Convert.ToInt16(z.Substring(3, 2)) - 1;
					if (ag > 11) {
						ag = 11;
					}
					for (int ak = 0; ak < ag; ak++) {
						af += GiorniMese[ak];
					}
					int ah = Convert.ToInt16(z.Substring(6, 4));
					int ai = DateTime.Today.Year;
					int aj = DateTime.Today.DayOfYear;
					// The calibration has expired once 365 - 365 * (year difference) + af -
					// today's day is negative, provided AVVISO_DUC is on. For example, with af =
					// 74 one year back: today's day 100 gives 365 - 365 + 74 - 100 = -26, so it
					// has expired; day 60 gives +14, so it is still valid.
					if (365 - 365 * (ai - ah) + af - aj < 0 && AVVISO_DUC) {
						z = "  *** Scaduto periodo di validità ultima calibrazione ***";
					}
				}
				e.Graphics.DrawString(frasi[203], FontBold, blackBrush, (float)Xpos, (float)(Ypos+995));
				e.Graphics.DrawString(frasi[137], Desc, greyBrush, (float)(Xpos+160), (float)(Ypos+985));
				e.Graphics.DrawString(rd.GetValue(2).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+995));
				e.Graphics.DrawString(frasi[204], Desc, greyBrush, (float)(Xpos+320), (float)(Ypos+985));
				e.Graphics.DrawString(rd.GetValue(3).ToString(), Campo, blackBrush, (float)(Xpos+320), (float)(Ypos+995));
				e.Graphics.DrawString(frasi[205], Desc, greyBrush, (float)(Xpos+440), (float)(Ypos+985));
				e.Graphics.DrawString(NumeroSerie, Campo, blackBrush, (float)(Xpos+440), (float)(Ypos+995));
				e.Graphics.DrawString(frasi[206], Desc, greyBrush, (float)(Xpos+560), (float)(Ypos+985));
				e.Graphics.DrawString(z, Campo, blackBrush, (float)(Xpos+560), (float)(Ypos+995));
			} // using rd
			// The combo texts are the fallback; the next query replaces them when the selected
			// type and position match a row.
			descrizione = formP.cmbPosizione.Text;
			tipochiusura = formP.cmbTipoChiusura.Text;
			selectSQL = " SELECT TBL_Posizioni.ID, TBL_TipoCancello.TipoCancello, TBL_Posizioni.IDTipoCancello, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_TipoCancello.ID = ?    AND TBL_Posizioni.ID = ?";
			using ( OleDbCommand cmdPosizione = new OleDbCommand(selectSQL, adoConn) ) {
				// OleDb binds parameters by position, not by name, so these two must be added in
				// the order of the two ? marks. A null SelectedValue is sent as DBNull.
				cmdPosizione.Parameters.AddWithValue("@tipo", formP.cmbTipoChiusura.SelectedValue ?? DBNull.Value);
				cmdPosizione.Parameters.AddWithValue("@posizione", formP.cmbPosizione.SelectedValue ?? DBNull.Value);
				using ( OleDbDataReader rd = cmdPosizione.ExecuteReader() ) {
					if (rd.Read()) {
						descrizione = rd.GetValue(3).ToString();
						tipochiusura = rd.GetValue(1).ToString();
					}
				} // using rd
			}
			// With no configuration rows, "default" is printed. With several rows, the loop keeps
			// the values of the last row read.
			installatore = "default";
			cliente = "default";
			cancello = "default";
			selectSQL = " SELECT Cancello, Cliente, Installatore    FROM TBL_Configurazione ";
			using ( OleDbCommand cmdCancello = new OleDbCommand(selectSQL, adoConn) ) 
			using ( OleDbDataReader rd = cmdCancello.ExecuteReader() ){
				while (rd.Read()) {
					cancello = rd.GetValue(0).ToString();
					cliente = rd.GetValue(1).ToString();
					installatore = rd.GetValue(2).ToString();
				}
			} // using rd
			// In archive mode the tree selection overrides the configuration values. A node with
			// exactly three ancestors is itself the position. Otherwise it is taken as a test one
			// level lower, so its parent is the position.
			if (gestione) {
				TreeNode node = formP.treePrincipale.SelectedNode;
				if (node.Parent.Parent.Parent.Parent == null) {
					descrizione = node.Text;
					cancello = node.Parent.Text;
					cliente = node.Parent.Parent.Text;
					installatore = node.Parent.Parent.Parent.Text;
				} else {
					descrizione = node.Parent.Text;
					cancello = node.Parent.Parent.Text;
					cliente = node.Parent.Parent.Parent.Text;
					installatore = node.Parent.Parent.Parent.Parent.Text;
				}
			}
			// Finds the installer's logo file name for the gate, customer, installer and position
			// named above. With no row the name is empty, so the path points at the Img folder
			// itself and File.Exists is false.
			if (gestione) {
				string logoFilePath;
				selectSQL = " SELECT TBL_Installatore.logo    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente,    TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";
				using ( OleDbCommand cmdLogo = new OleDbCommand(selectSQL, adoConn) ) {
					cmdLogo.Parameters.AddWithValue("@riferimento", cancello);
					cmdLogo.Parameters.AddWithValue("@cliente", cliente);
					cmdLogo.Parameters.AddWithValue("@installatore", installatore);
					cmdLogo.Parameters.AddWithValue("@posizione", descrizione);
					using ( OleDbDataReader rd = cmdLogo.ExecuteReader() ) {
						logoFilePath = rd.Read() ? rd.GetValue(0).ToString() : "";
					} //using rd
				}
				if (File.Exists(Path.Combine(Application.StartupPath, "Img", logoFilePath))) {
					Bitmap immagine = new Bitmap(Path.Combine(Application.StartupPath, "Img", logoFilePath));
					int altezza = immagine.Height;
					int larghezza = immagine.Width;
					// For a 480 x 70 logo: width factor 0.5, height factor 1. The smaller factor,
					// 0.5, keeps the logo inside the 240 x 70 cell and gives 240 x 35.
					double fattoreLarghezza = 240d / larghezza;
					double fattoreAltezza = 70d / altezza;
					double resize = 1d;
					if (fattoreLarghezza > fattoreAltezza) {
						resize = fattoreAltezza;
					} else {
						resize = fattoreLarghezza;
					}
					float nuovaA = (float)(resize * altezza);
					float nuovaL = (float)(resize * larghezza);
					// Centres the logo inside the header cell between Xpos+470 and Xpos+710. In the
					// example above, the vertical offset is (70-35)/2 = 17.5.
					RectangleF rectimg = new RectangleF(Xpos+470+(240-nuovaL)/2f, Ypos+(70-nuovaA)/2f, nuovaL, nuovaA);
					g.DrawImage(immagine, rectimg);
				}
			}
			// Both queries join the same tables and return the same 28 columns. Only the archive
			// one also filters on the position, which is why a fourth parameter is added only in
			// that case.
			if (gestione) {
				selectSQL = " SELECT TBL_TipoCancello.Report, TBL_Installatore.RagioneSociale, TBL_Installatore.Indirizzo,     TBL_Cliente.RagioneSociale, TBL_Cliente.Indirizzo, TBL_Cancello.Fabbricante,     TBL_Cancello.Indirizzo, TBL_Cancello.Riferimento, TBL_Cancello.Ubicazione,     TBL_Cancello.DataInstallazione, TBL_TipoCancello.TipoCancello, TBL_TipoCancello.Norma, TBL_Cancello.MarcaModello,     TBL_Cancello.Dimensioni, TBL_Cancello.Peso, TBL_Cancello.Bordo, TBL_Cancello.Sicurezza, TBL_Cancello.Motore,     TBL_Cancello.Quadro, TBL_Cancello.Nota, TBL_Cancello.Power, TBL_Cancello.Temp, TBL_Cancello.NoteTester,     TBL_Cancello.Rapporto, TBL_Cancello.DataRapporto, TBL_Cancello.Eseguito, TBL_Cancello.Approvato, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente, TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";
			}
			else {
				selectSQL = " SELECT TBL_TipoCancello.Report, TBL_Installatore.RagioneSociale, TBL_Installatore.Indirizzo,     TBL_Cliente.RagioneSociale, TBL_Cliente.Indirizzo, TBL_Cancello.Fabbricante,     TBL_Cancello.Indirizzo, TBL_Cancello.Riferimento, TBL_Cancello.Ubicazione,     TBL_Cancello.DataInstallazione, TBL_TipoCancello.TipoCancello, TBL_TipoCancello.Norma, TBL_Cancello.MarcaModello,     TBL_Cancello.Dimensioni, TBL_Cancello.Peso, TBL_Cancello.Bordo, TBL_Cancello.Sicurezza, TBL_Cancello.Motore,     TBL_Cancello.Quadro, TBL_Cancello.Nota, TBL_Cancello.Power, TBL_Cancello.Temp, TBL_Cancello.NoteTester,     TBL_Cancello.Rapporto, TBL_Cancello.DataRapporto, TBL_Cancello.Eseguito, TBL_Cancello.Approvato, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente, TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
			}
			// The parameter order must follow the order of the ? marks: reference, customer,
			// installer, then position.
			using (OleDbCommand cmdRapporto = new OleDbCommand(selectSQL, adoConn) ) {
				cmdRapporto.Parameters.AddWithValue("@riferimento", cancello);
				cmdRapporto.Parameters.AddWithValue("@cliente", cliente);
				cmdRapporto.Parameters.AddWithValue("@installatore", installatore);
				if (gestione) {
					cmdRapporto.Parameters.AddWithValue("@posizione", descrizione);
				}
				// Only the first matching row is printed. If no row matches, the report fields
				// stay blank.
				using ( OleDbDataReader rd = cmdRapporto.ExecuteReader() ) {
					if (rd.Read()) {
						if (gestione) {
							// Column 27 is the position description and column 10 the gate type;
							// they replace the values taken from the tree and combos.
							descrizione = rd.GetValue(27).ToString();
							tipochiusura = rd.GetValue(10).ToString();
						}
						e.Graphics.DrawString(frasi[195], Desc, blackBrush, Xpos+5f, Ypos+10f);
						// Column 23 is the report number, printed large in the left header cell.
						e.Graphics.DrawString(rd.GetValue(23).ToString(), FontIntestazione, blackBrush, Xpos+5f, Ypos+30f);
						char[] delimiters = new char[]{'\r', '\n'};
						// Splitting on CR and LF separately leaves an empty piece between the two
						// characters of a CRLF. For example, "A\r\nB" becomes "A  B ", all on one
						// line.
						string[] split = rd.GetValue(2).ToString().Split(delimiters);
						string indirizzoDefinito = "";
						for (int riga = 0; riga < split.Length; riga++) {
							indirizzoDefinito = indirizzoDefinito + split[riga] + " ";
						}
						RectangleF rectInstallatore = new RectangleF((float)(Xpos+220), (float)(Ypos+10), 225f, 30f);
						e.Graphics.DrawString(frasi[193], Desc, blackBrush, (float)(Xpos+155), (float)(Ypos+10));
						e.Graphics.DrawString(rd.GetValue(1).ToString(), FontIntestazione, blackBrush, rectInstallatore, formatoCentrato);
						RectangleF rectIndirizzo = new RectangleF((float)(Xpos+155), (float)(Ypos+35), 300f, 30f);
						e.Graphics.DrawString(indirizzoDefinito, Campo, blackBrush, rectIndirizzo, formatoCentrato);
						// Gate reference (7) and installation date (9) are printed, then location
						// (8) below and the customer (3) on the row above them.
						e.Graphics.DrawString(frasi[213], FontBold, blackBrush, (float)Xpos, (float)(Ypos+160));
						e.Graphics.DrawString(rd.GetValue(7).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+160));
						e.Graphics.DrawString(frasi[216], FontBold, blackBrush, (float)(Xpos+440), (float)(Ypos+160));
						e.Graphics.DrawString(rd.GetValue(9).ToString(), Campo, blackBrush, (float)(Xpos+600), (float)(Ypos+160));
						e.Graphics.DrawString(frasi[214], FontBold, blackBrush, (float)Xpos, (float)(Ypos+190));
						e.Graphics.DrawString(rd.GetValue(8).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+190));
						e.Graphics.DrawString(frasi[207], FontBold, blackBrush, (float)Xpos, (float)(Ypos+130));
						e.Graphics.DrawString(rd.GetValue(3).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+130));
						// Model, dimensions and weight (12, 13, 14), then motor, control panel and
						// power (17, 18, 20), then edge and safety (15, 16), each with a grey
						// label above its value.
						e.Graphics.DrawString(frasi[109], FontBold, blackBrush, (float)Xpos, (float)(Ypos+240));
						e.Graphics.DrawString(frasi[219], Desc, greyBrush, (float)(Xpos+160), (float)(Ypos+230));
						e.Graphics.DrawString(rd.GetValue(12).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+240));
						e.Graphics.DrawString(frasi[220], Desc, greyBrush, (float)(Xpos+320), (float)(Ypos+230));
						e.Graphics.DrawString(rd.GetValue(13).ToString(), Campo, blackBrush, (float)(Xpos+320), (float)(Ypos+240));
						e.Graphics.DrawString(frasi[221], Desc, greyBrush, (float)(Xpos+480), (float)(Ypos+230));
						e.Graphics.DrawString(rd.GetValue(14).ToString(), Campo, blackBrush, (float)(Xpos+480), (float)(Ypos+240));
						e.Graphics.DrawString(frasi[224], Desc, greyBrush, (float)(Xpos+160), (float)(Ypos+260));
						e.Graphics.DrawString(rd.GetValue(17).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+270));
						e.Graphics.DrawString(frasi[225], Desc, greyBrush, (float)(Xpos+320), (float)(Ypos+260));
						e.Graphics.DrawString(rd.GetValue(18).ToString(), Campo, blackBrush, (float)(Xpos+320), (float)(Ypos+270));
						e.Graphics.DrawString(frasi[228], Desc, greyBrush, (float)(Xpos+480), (float)(Ypos+260));
						e.Graphics.DrawString(rd.GetValue(20).ToString(), Campo, blackBrush, (float)(Xpos+480), (float)(Ypos+270));
						e.Graphics.DrawString(frasi[222], Desc, greyBrush, (float)(Xpos+160), (float)(Ypos+300));
						e.Graphics.DrawString(rd.GetValue(15).ToString(), Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+310));
						e.Graphics.DrawString(frasi[223], Desc, greyBrush, (float)(Xpos+320), (float)(Ypos+300));
						e.Graphics.DrawString(rd.GetValue(16).ToString(), Campo, blackBrush, (float)(Xpos+320), (float)(Ypos+310));
						e.Graphics.DrawString(frasi[217], FontBold, blackBrush, (float)Xpos, (float)(Ypos+340));
						e.Graphics.DrawString(tipochiusura , Campo, blackBrush, (float)(Xpos+160), (float)(Ypos+340));
						e.Graphics.DrawString(frasi[218], FontBold, blackBrush, (float)(Xpos+440), (float)(Ypos+340));
						e.Graphics.DrawString(rd.GetValue(11).ToString(), Campo, blackBrush, (float)(Xpos+560), (float)(Ypos+340));
						e.Graphics.DrawString(frasi[194], FontBold, blackBrush, (float)Xpos, (float)(Ypos+365));
						RectangleF rectPosizione = new RectangleF((float)(Xpos+160), (float)(Ypos+365), 500f, 36f);
						// The description is drawn into a 500 x 36 rectangle, so a long text wraps
						// onto a second line.
						e.Graphics.DrawString(descrizione, Campo, blackBrush, rectPosizione);
						// Report date, executed by and approved by (24, 25, 26) fill the footer
						// row between 1015 and 1055.
						e.Graphics.DrawString(frasi[234], FontBold, blackBrush, (float)Xpos, (float)(Ypos+1020));
						e.Graphics.DrawString(rd.GetValue(24).ToString(), Campo, blackBrush, (float)Xpos, (float)(Ypos+1035));
						e.Graphics.DrawString(frasi[235], FontBold, blackBrush, (float)(Xpos+240), (float)(Ypos+1020));
						e.Graphics.DrawString(rd.GetValue(25).ToString(), Campo, blackBrush, (float)(Xpos+240), (float)(Ypos+1035));
						e.Graphics.DrawString(frasi[236], FontBold, blackBrush, (float)(Xpos+480), (float)(Ypos+1020));
						e.Graphics.DrawString(rd.GetValue(26).ToString(), Campo, blackBrush, (float)(Xpos+480), (float)(Ypos+1035));
					}
				} // using rd
			}
			adoConn.Close();
		}
		private void button1_Click(object sender, System.EventArgs e) {
			string titolo = this.Text;
			string nomeDocumento = titolo;
			// A longer title is taken to be an instrument test in the form NNNN DD/MM/YY HH:MM.
			// The arguments are substrings, so the numeric format specifiers leave them unchanged:
			// NNNN DD/MM/YY HH:MM becomes NNNN_20YYMMDD_HHMM.dat.
			if (titolo.Length > 18) {
				nomeDocumento = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", titolo.Substring(0, 4), titolo.Substring(11, 2), titolo.Substring(8, 2), titolo.Substring(5, 2), titolo.Substring(14, 2), titolo.Substring(17, 2));
			} else if (nomeDocumento == "Grafico") {
				nomeDocumento = frasi[125] + formP.treePrincipale.SelectedNode.Text;
			}
			printGrafico.DocumentName = nomeDocumento;
			printDialog1.Document = printGrafico;
			// The dialog is only given the document; Print starts the job at once, without showing
			// it.
			printGrafico.Print();
		}
		private void boxGriglia_CheckedChanged(object sender, System.EventArgs e) {
			// The handler flips the flag instead of reading the box, so the flag, the menu check
			// and the box stay in step only while each change raises this handler once.
			if (GRIGLIA) {
				GRIGLIA = false;
				menuItem7.Checked = false;
			} else {
				GRIGLIA = true;
				menuItem7.Checked = true;
			}
			pcbGrafico.Refresh();
		}
		private void boxMaschera_CheckedChanged(object sender, System.EventArgs e) {
			if (MASCHERA) {
				MASCHERA = false;
				menuItem5.Checked = false;
			} else {
				MASCHERA = true;
				menuItem5.Checked = true;
			}
			pcbGrafico.Refresh();
		}
		private void boxZoom_CheckedChanged(object sender, System.EventArgs e) {
			// The zoom menu text names the other setting, the one a further click would switch to.
			if (ZOOM) {
				ZOOM = false;
				menuItem4.Text = "zoom t x 5";
			} else {
				ZOOM = true;
				menuItem4.Text = "zoom t x 1";
			}
			pcbGrafico.Refresh();
		}
	}
}
