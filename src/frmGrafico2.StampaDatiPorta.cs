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
		/// corner (r, s), so moving that corner moves the whole page.
		/// </summary>
		private void StampaDatiPorta(System.Drawing.Printing.PrintPageEventArgs e) { string v;
			Graphics a = e.Graphics;
			Font b = new Font("Arial", 12f, FontStyle.Bold);
			Font m = new Font("Arial", 8f, FontStyle.Bold);
			Font n = new Font("Arial", 8f);
			Font o = new Font("Arial", 8f, FontStyle.Italic);
			SolidBrush p = new SolidBrush(Color.Black);
			SolidBrush q = new SolidBrush(Color.Gray);
			int r = 50;
			int s = 40;
			OleDbConnection t = new OleDbConnection();
			// The connection is opened once here and shared by every query below. It is closed
			// only at the end.
			t.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
			try {
				t.Open();
			} catch (Exception bd) {
				MessageBox.Show(bd.Message.ToString());
				return;
			}
			a.DrawLine(Pens.LightGray, r, s, r+720, s);
			a.DrawLine(Pens.LightGray, r+150, s, r+150, s+70);
			a.DrawLine(Pens.LightGray, r+470, s, r+470, s+70);
			RectangleF w = new RectangleF((float)(r+5), (float)(s+80), 715f, 30f);
			StringFormat x = new StringFormat();
			x.Alignment = StringAlignment.Center;
			x.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(frasi[199], b, p, w, x);
			a.DrawLine(Pens.LightGray, r, s+70, r+720, s+70);
			a.DrawLine(Pens.LightGray, r, s, r, s+1055);
			a.DrawLine(Pens.LightGray, r+720, s, r+720, s+1055);
			e.Graphics.DrawString(frasi[239], n, q, (float)r, (float)(s+1060));
			e.Graphics.DrawString(frasi[240], n, q, (float)r, (float)(s+1075));
			a.DrawLine(Pens.LightGray, r, s+985, r+720, s+985);
			a.DrawLine(Pens.LightGray, r, s+1015, r+720, s+1015);
			a.DrawLine(Pens.LightGray, r, s+1055, r+720, s+1055);
			// The instrument data always comes from the row with ID 1 of TBL_Configurazione.
			v = " SELECT NumeroDiSerie, Data, Modello, Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
			string aa; string ab; string ac; string ad; string ae;
			using ( OleDbCommand bo = new OleDbCommand(v, t) )
			using ( OleDbDataReader u = bo.ExecuteReader() ) {
				u.Read();
				string y = u.GetValue(0).ToString();
				string z = u.GetValue(1).ToString();
				// A date longer than 10 characters is shown as invalid. Only a date of exactly 10
				// characters, laid out as dd?mm?yyyy, is checked for expiry. Shorter values are
				// printed unchanged.
				if (z.Length > 10) {
					z = " *** Data ultima calibrazione non valida! ***";
				}
				if (z.Length == 10) {
					int af = Convert.ToInt16(z.Substring(0, 2));
					// The month is made zero-based and capped at 11, so the loop below reads at
					// most GiorniMese[0..10].
					int ag = Convert.ToInt16(z.Substring(3, 2)) - 1;
					if (ag > 11) {
						ag = 11;
					}
					// af becomes the day plus the GiorniMese entries of all earlier months, which
					// makes it comparable with DayOfYear.
					for (int ak = 0; ak < ag; ak++) {
						af += GiorniMese[ak];
					}
					int ah = Convert.ToInt16(z.Substring(6, 4));
					int ai = DateTime.Today.Year;
					int aj = DateTime.Today.DayOfYear;
					// Flags the calibration when more than 365 days have passed, counting whole
					// years as 365 days. Example: a date with af = 74 in the previous year and
					// today's DayOfYear = 80 gives 365 - 365 + 74 - 80 = -6, so it is expired. The
					// warning appears only when AVVISO_DUC is set.
					if (365 - 365 * (ai - ah) + af - aj < 0 && AVVISO_DUC) {
						z = "  *** Scaduto periodo di validità ultima calibrazione ***";
					}
				}
				e.Graphics.DrawString(frasi[203], m, p, (float)r, (float)(s+995));
				e.Graphics.DrawString(frasi[137], o, q, (float)(r+160), (float)(s+985));
				e.Graphics.DrawString(u.GetValue(2).ToString(), n, p, (float)(r+160), (float)(s+995));
				e.Graphics.DrawString(frasi[204], o, q, (float)(r+320), (float)(s+985));
				e.Graphics.DrawString(u.GetValue(3).ToString(), n, p, (float)(r+320), (float)(s+995));
				e.Graphics.DrawString(frasi[205], o, q, (float)(r+440), (float)(s+985));
				e.Graphics.DrawString(y, n, p, (float)(r+440), (float)(s+995));
				e.Graphics.DrawString(frasi[206], o, q, (float)(r+560), (float)(s+985));
				e.Graphics.DrawString(z, n, p, (float)(r+560), (float)(s+995));
			} // using u
			// The combo box texts are the fallback if the lookup below finds no row.
			aa = formP.cmbPosizione.Text;
			ab = formP.cmbTipoChiusura.Text;
			v = " SELECT TBL_Posizioni.ID, TBL_TipoCancello.TipoCancello, TBL_Posizioni.IDTipoCancello, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_TipoCancello.ID = ?    AND TBL_Posizioni.ID = ?";
			using ( OleDbCommand bn = new OleDbCommand(v, t) ) {
				// OLE DB binds the ? placeholders by position and ignores the names, so the order
				// of Add calls must match the order in the SQL.
				bn.Parameters.AddWithValue("@tipo", formP.cmbTipoChiusura.SelectedValue ?? DBNull.Value);
				bn.Parameters.AddWithValue("@posizione", formP.cmbPosizione.SelectedValue ?? DBNull.Value);
				using ( OleDbDataReader u = bn.ExecuteReader() ) {
					if (u.Read()) {
						aa = u.GetValue(3).ToString();
						ab = u.GetValue(1).ToString();
					}
				} // using u
			}
			// "default" stays only if TBL_Configurazione has no rows. With several rows, the last
			// one read wins.
			ac = "default";
			ad = "default";
			ae = "default";
			v = " SELECT Cancello, Cliente, Installatore    FROM TBL_Configurazione ";
			using ( OleDbCommand bm = new OleDbCommand(v, t) ) 
			using ( OleDbDataReader u = bm.ExecuteReader() ){
				while (u.Read()) {
					ae = u.GetValue(0).ToString();
					ad = u.GetValue(1).ToString();
					ac = u.GetValue(2).ToString();
				}
			} // using u
			if (gestione) {
				// The tree levels, from the bottom up, are position, gate, customer and installer.
				TreeNode node = formP.treePrincipale.SelectedNode;
				// If the node has no fourth ancestor, the selected node is itself the position.
				// Otherwise a child of the position is selected, and every level shifts up by one.
				if (node.Parent.Parent.Parent.Parent == null) {
					aa = node.Text;
					ae = node.Parent.Text;
					ad = node.Parent.Parent.Text;
					ac = node.Parent.Parent.Parent.Text;
				} else {
					aa = node.Parent.Text;
					ae = node.Parent.Parent.Text;
					ad = node.Parent.Parent.Parent.Text;
					ac = node.Parent.Parent.Parent.Parent.Text;
				}
			}
			if (gestione) {
				string am;
				v = " SELECT TBL_Installatore.logo    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente,    TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";
				using ( OleDbCommand bl = new OleDbCommand(v, t) ) {
					// These four values must be added in the same order as the four ? in the WHERE
					// clause: gate reference, customer, installer, position.
					bl.Parameters.AddWithValue("@riferimento", ae);
					bl.Parameters.AddWithValue("@cliente", ad);
					bl.Parameters.AddWithValue("@installatore", ac);
					bl.Parameters.AddWithValue("@posizione", aa);
					using ( OleDbDataReader u = bl.ExecuteReader() ) {
						am = u.Read() ? u.GetValue(0).ToString() : "";
					} //using u
				}
				if (File.Exists(Path.Combine(Application.StartupPath, "Img", am))) {
					Bitmap an = new Bitmap(Path.Combine(Application.StartupPath, "Img", am));
					int ao = an.Height;
					int ap = an.Width;
					// Scales the logo to fit a 240x70 box while keeping its aspect ratio, using
					// the smaller of the two factors. Example: a 480x70 image gives factors 0.5
					// and 1, so it is drawn at 240x35.
					double aq = 240d / ap;
					double ar = 70d / ao;
					double at = 1d;
					if (aq > ar) {
						at = ar;
					} else {
						at = aq;
					}
					float au = (float)(at * ao);
					float av = (float)(at * ap);
					// Centres the logo inside the header cell between r+470 and r+710. In the
					// example above, the vertical offset is (70-35)/2 = 17.5.
					RectangleF az = new RectangleF(r+470+(240-av)/2f, s+(70-au)/2f, av, au);
					a.DrawImage(an, az);
				}
			}
			if (gestione) {
				// The two queries differ only in the position filter. The @posizione parameter is
				// added only in the gestione case, so the number of ? and parameters stays
				// matched.
				v = " SELECT TBL_TipoCancello.Report, TBL_Installatore.RagioneSociale, TBL_Installatore.Indirizzo,     TBL_Cliente.RagioneSociale, TBL_Cliente.Indirizzo, TBL_Cancello.Fabbricante,     TBL_Cancello.Indirizzo, TBL_Cancello.Riferimento, TBL_Cancello.Ubicazione,     TBL_Cancello.DataInstallazione, TBL_TipoCancello.TipoCancello, TBL_TipoCancello.Norma, TBL_Cancello.MarcaModello,     TBL_Cancello.Dimensioni, TBL_Cancello.Peso, TBL_Cancello.Bordo, TBL_Cancello.Sicurezza, TBL_Cancello.Motore,     TBL_Cancello.Quadro, TBL_Cancello.Nota, TBL_Cancello.Power, TBL_Cancello.Temp, TBL_Cancello.NoteTester,     TBL_Cancello.Rapporto, TBL_Cancello.DataRapporto, TBL_Cancello.Eseguito, TBL_Cancello.Approvato, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente, TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";
			}
			else {
				v = " SELECT TBL_TipoCancello.Report, TBL_Installatore.RagioneSociale, TBL_Installatore.Indirizzo,     TBL_Cliente.RagioneSociale, TBL_Cliente.Indirizzo, TBL_Cancello.Fabbricante,     TBL_Cancello.Indirizzo, TBL_Cancello.Riferimento, TBL_Cancello.Ubicazione,     TBL_Cancello.DataInstallazione, TBL_TipoCancello.TipoCancello, TBL_TipoCancello.Norma, TBL_Cancello.MarcaModello,     TBL_Cancello.Dimensioni, TBL_Cancello.Peso, TBL_Cancello.Bordo, TBL_Cancello.Sicurezza, TBL_Cancello.Motore,     TBL_Cancello.Quadro, TBL_Cancello.Nota, TBL_Cancello.Power, TBL_Cancello.Temp, TBL_Cancello.NoteTester,     TBL_Cancello.Rapporto, TBL_Cancello.DataRapporto, TBL_Cancello.Eseguito, TBL_Cancello.Approvato, TBL_Posizioni.Descrizione    FROM TBL_Posizioni, TBL_TipoCancello, TBL_Cancello, TBL_Cliente, TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
			}
			using (OleDbCommand bk = new OleDbCommand(v, t) ) {
				bk.Parameters.AddWithValue("@riferimento", ae);
				bk.Parameters.AddWithValue("@cliente", ad);
				bk.Parameters.AddWithValue("@installatore", ac);
				if (gestione) {
					bk.Parameters.AddWithValue("@posizione", aa);
				}
				// All the GetValue indexes below follow the column order of the SELECT. Adding or
				// reordering columns shifts every index.
				using ( OleDbDataReader u = bk.ExecuteReader() ) {
					if (u.Read()) {
						// In the gestione case, the position description and gate type from the
						// database replace the values taken from the tree or combo boxes.
						if (gestione) {
							aa = u.GetValue(27).ToString();
							ab = u.GetValue(10).ToString();
						}
						e.Graphics.DrawString(frasi[195], o, p, r+5f, s+10f);
						e.Graphics.DrawString(u.GetValue(23).ToString(), b, p, r+5f, s+30f);
						char[] aw = new char[]{'\r', '\n'};
						// Puts the multi-line address on one line. Splitting on \r and \n
						// separately turns every CRLF into an empty piece, which produces a double
						// space.
						string[] ax = u.GetValue(2).ToString().Split(aw);
						string ay = "";
						for (int bc = 0; bc < ax.Length; bc++) {
							ay = ay + ax[bc] + " ";
						}
						RectangleF az = new RectangleF((float)(r+220), (float)(s+10), 225f, 30f);
						e.Graphics.DrawString(frasi[193], o, p, (float)(r+155), (float)(s+10));
						e.Graphics.DrawString(u.GetValue(1).ToString(), b, p, az, x);
						RectangleF ba = new RectangleF((float)(r+155), (float)(s+35), 300f, 30f);
						e.Graphics.DrawString(ay, n, p, ba, x);
						e.Graphics.DrawString(frasi[213], m, p, (float)r, (float)(s+160));
						e.Graphics.DrawString(u.GetValue(7).ToString(), n, p, (float)(r+160), (float)(s+160));
						e.Graphics.DrawString(frasi[216], m, p, (float)(r+440), (float)(s+160));
						e.Graphics.DrawString(u.GetValue(9).ToString(), n, p, (float)(r+600), (float)(s+160));
						e.Graphics.DrawString(frasi[214], m, p, (float)r, (float)(s+190));
						e.Graphics.DrawString(u.GetValue(8).ToString(), n, p, (float)(r+160), (float)(s+190));
						e.Graphics.DrawString(frasi[207], m, p, (float)r, (float)(s+130));
						e.Graphics.DrawString(u.GetValue(3).ToString(), n, p, (float)(r+160), (float)(s+130));
						e.Graphics.DrawString(frasi[109], m, p, (float)r, (float)(s+240));
						e.Graphics.DrawString(frasi[219], o, q, (float)(r+160), (float)(s+230));
						e.Graphics.DrawString(u.GetValue(12).ToString(), n, p, (float)(r+160), (float)(s+240));
						e.Graphics.DrawString(frasi[220], o, q, (float)(r+320), (float)(s+230));
						e.Graphics.DrawString(u.GetValue(13).ToString(), n, p, (float)(r+320), (float)(s+240));
						e.Graphics.DrawString(frasi[221], o, q, (float)(r+480), (float)(s+230));
						e.Graphics.DrawString(u.GetValue(14).ToString(), n, p, (float)(r+480), (float)(s+240));
						e.Graphics.DrawString(frasi[224], o, q, (float)(r+160), (float)(s+260));
						e.Graphics.DrawString(u.GetValue(17).ToString(), n, p, (float)(r+160), (float)(s+270));
						e.Graphics.DrawString(frasi[225], o, q, (float)(r+320), (float)(s+260));
						e.Graphics.DrawString(u.GetValue(18).ToString(), n, p, (float)(r+320), (float)(s+270));
						e.Graphics.DrawString(frasi[228], o, q, (float)(r+480), (float)(s+260));
						e.Graphics.DrawString(u.GetValue(20).ToString(), n, p, (float)(r+480), (float)(s+270));
						e.Graphics.DrawString(frasi[222], o, q, (float)(r+160), (float)(s+300));
						e.Graphics.DrawString(u.GetValue(15).ToString(), n, p, (float)(r+160), (float)(s+310));
						e.Graphics.DrawString(frasi[223], o, q, (float)(r+320), (float)(s+300));
						e.Graphics.DrawString(u.GetValue(16).ToString(), n, p, (float)(r+320), (float)(s+310));
						e.Graphics.DrawString(frasi[217], m, p, (float)r, (float)(s+340));
						e.Graphics.DrawString(ab , n, p, (float)(r+160), (float)(s+340));
						e.Graphics.DrawString(frasi[218], m, p, (float)(r+440), (float)(s+340));
						e.Graphics.DrawString(u.GetValue(11).ToString(), n, p, (float)(r+560), (float)(s+340));
						e.Graphics.DrawString(frasi[194], m, p, (float)r, (float)(s+365));
						// The position description is drawn into a 500x36 box so that longer text
						// wraps onto a second line.
						RectangleF bb = new RectangleF((float)(r+160), (float)(s+365), 500f, 36f);
						e.Graphics.DrawString(aa, n, p, bb);
						e.Graphics.DrawString(frasi[234], m, p, (float)r, (float)(s+1020));
						e.Graphics.DrawString(u.GetValue(24).ToString(), n, p, (float)r, (float)(s+1035));
						e.Graphics.DrawString(frasi[235], m, p, (float)(r+240), (float)(s+1020));
						e.Graphics.DrawString(u.GetValue(25).ToString(), n, p, (float)(r+240), (float)(s+1035));
						e.Graphics.DrawString(frasi[236], m, p, (float)(r+480), (float)(s+1020));
						e.Graphics.DrawString(u.GetValue(26).ToString(), n, p, (float)(r+480), (float)(s+1035));
					}
				} // using u
			}
			t.Close();
		}
		private void button1_Click(object sender, System.EventArgs e) {
			string a = this.Text;
			string b = a;
			// Titles longer than 18 characters are read at fixed positions 0, 5, 8, 11, 14 and 17,
			// so the title needs at least 19 characters. The pieces are strings, so the numeric
			// format codes have no effect. A title laid out as "NNNN dd?mm?yy hh?mm" becomes
			// NNNN_20yymmdd_hhmm.dat.
			if (a.Length > 18) {
				b = string.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat", a.Substring(0, 4), a.Substring(11, 2), a.Substring(8, 2), a.Substring(5, 2), a.Substring(14, 2), a.Substring(17, 2));
			} else if (b == "Grafico") {
				b = frasi[125] + formP.treePrincipale.SelectedNode.Text;
			}
			printGrafico.DocumentName = b;
			printDialog1.Document = printGrafico;
			printGrafico.Print();
		}
		private void boxGriglia_CheckedChanged(object sender, System.EventArgs e) {
			// The flag is flipped rather than copied from the checkbox, so the checkbox and the
			// flag stay in step only if every change goes through this handler. Refresh redraws
			// the chart with the new setting.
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
			// The menu text names the zoom that the next toggle will switch to.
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
