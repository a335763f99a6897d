/*
 * Draws the data part of a printed report page and handles the form's print button and display
 * toggles. StampaDatiPorta opens one OLE DB connection to the Jet database in the application
 * folder and draws the page frame. It then runs its queries in turn on that connection: instrument
 * configuration for the footer, position and closure type picked in the main form's combo boxes,
 * gate, client and installer names, an optional logo, and last the joined report row that fills
 * the body. When gestione is set, the names come from the main form's navigation tree, and the
 * logo and report queries are also filtered by position. The toggle handlers flip flags and
 * repaint the graph picture box so its drawing picks up the new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Drawing.Printing;

namespace Pinch_1_windows
{
	/// <summary>
	/// Summary description for frmGrafico3.
	/// </summary>
	public partial class frmGrafico3 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Grid flag, flipped by boxGriglia_CheckedChanged and kept in step with menuItem7's check
		/// mark.
		/// </summary>
		bool GRIGLIA = false;
		/// <summary>
		/// Zoom flag, flipped by boxZoom_CheckedChanged, which also swaps menuItem4's caption.
		/// </summary>
		bool ZOOM = false;
		/// <summary>
		/// When true, StampaDatiPorta takes position, gate, client and installer from the main
		/// form's tree, prints a logo and adds the position filter to the report query.
		/// </summary>
		public bool gestione = false;
		/// <summary>
		/// Only when set does an expired calibration replace the calibration date in the printed
		/// footer.
		/// </summary>
		bool AVVISO_DUC;


		/// <summary>
		/// Main form whose combo boxes and navigation tree supply the selection that the report is
		/// printed for.
		/// </summary>
		frmPrincipale formP;
		/// <summary>
		/// Text table indexed by number; every label and caption on the printed page is taken from
		/// it.
		/// </summary>
		public string[] frasi;
		/// <summary>
		/// Mask flag, flipped by boxMaschera_CheckedChanged together with menuItem5's check mark.
		/// </summary>
		bool MASCHERA = false;

		#region FUNZIONI STAMPA
		/// <summary>
		/// Entry m is the length of month m+1, so summing the first k entries gives the days before
		/// month k+1. Eleven entries are enough because at most eleven months come before any date.
		/// </summary>
		public int[] GiorniMese = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30 }; // solo escluso l'ultimo di dicembre

		/// <summary>
		/// Prints one report page through the caller's PrintPageEventArgs. All queries share
		/// adoConn, and each reader is closed before the next command runs on it. Coordinates are
		/// page units measured from Xpos and Ypos.
		/// </summary>
		private void StampaDatiPorta(System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			System.Drawing.Font FontIntestazione = new System.Drawing.Font("Arial", 12, FontStyle.Bold);
			System.Drawing.Font FontBold = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
			System.Drawing.Font Campo = new System.Drawing.Font("Arial", 8);
			System.Drawing.Font Desc = new System.Drawing.Font("Arial", 8, FontStyle.Italic);

			SolidBrush blackBrush = new SolidBrush(Color.Black);
			SolidBrush greyBrush = new SolidBrush(Color.Gray);


			int Xpos = 50;
			int Ypos = 40;

			#region apro connessione DB
			// (OleDbConnection)
			System.Data.OleDb.OleDbConnection adoConn;
			adoConn = new System.Data.OleDb.OleDbConnection();

			// Connection string defines what database adoConn is connecting to...
			adoConn.ConnectionString =
				"Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + @"\Database\db.mdb";

			// ...and now Open it
			try
			{
				// An open failure is shown to the user, and the header is not drawn.
				adoConn.Open();

			}
			catch (Exception ex)
			{
				// Returning here leaves the page blank, because nothing has been drawn yet.
				MessageBox.Show(ex.Message.ToString());
				return;
			}
			#endregion

			// Header band from Ypos to Ypos+70, split at +150 and +470 into three cells: report
			// label and number, installer name and address, and logo.
			g.DrawLine(Pens.LightGray, Xpos, Ypos, Xpos + 720, Ypos);
			g.DrawLine(Pens.LightGray, Xpos + 150, Ypos, Xpos + 150, Ypos + 70);
			g.DrawLine(Pens.LightGray, Xpos + 470, Ypos, Xpos + 470, Ypos + 70);

			// Title row just below the header, centred across the frame's 715-unit inner width.
			RectangleF rect1 = new RectangleF(Xpos + 5, Ypos + 80, 715, 30);
			StringFormat format1 = new StringFormat();
			format1.Alignment = StringAlignment.Center;
			format1.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(frasi[199],
				FontIntestazione,
				blackBrush,
				rect1,
				format1);


			g.DrawLine(Pens.LightGray, Xpos, Ypos + 70, Xpos + 720, Ypos + 70);

			// Left and right borders run down to Ypos+1055, where the bottom line of the footer
			// closes the frame.
			g.DrawLine(Pens.LightGray, Xpos, Ypos, Xpos, Ypos + 1055);
			g.DrawLine(Pens.LightGray, Xpos + 720, Ypos, Xpos + 720, Ypos + 1055);


			// Two grey text lines printed under the frame.
			e.Graphics.DrawString(frasi[239],
				Campo,
				greyBrush,
				Xpos, Ypos + 1060);

			e.Graphics.DrawString(frasi[240],
				Campo,
				greyBrush,
				Xpos, Ypos + 1075);

			// Footer rows: 985–1015 holds instrument data, and 1015–1055 holds the report date and
			// the executed and approved fields.
			g.DrawLine(Pens.LightGray, Xpos, Ypos + 985, Xpos + 720, Ypos + 985);
			g.DrawLine(Pens.LightGray, Xpos, Ypos + 1015, Xpos + 720, Ypos + 1015);
			g.DrawLine(Pens.LightGray, Xpos, Ypos + 1055, Xpos + 720, Ypos + 1055);

			string selectSQL;

			// Instrument configuration is read from the row with ID 1: column 0 serial number, 1
			// calibration date, 2 model, 3 maker.
			selectSQL =
				" SELECT NumeroDiSerie, " +
				"        Data, " +
				"        Modello, " +
				"        Costruttore " +
				"   FROM TBL_Configurazione  " +
				"  WHERE ID = 1 ";

			OleDbCommand adoCommand = new
				OleDbCommand(selectSQL, adoConn);
			OleDbDataReader rd = adoCommand.ExecuteReader();
			rd.Read();

			string NumeroSerie = rd.GetValue(0).ToString();
			string DataCalibrazione = rd.GetValue(1).ToString();

			// A value longer than 10 characters is replaced by a message that is itself longer
			// than 10, so the date parsing below skips it. Shorter values are printed unchanged.
			if (DataCalibrazione.Length > 10) // non deve succedere
				DataCalibrazione = " *** Data ultima calibrazione non valida! ***";

			// Expects day at 0–1, month at 3–4 and year at 6–9. Day-of-year is built as day plus
			// the days of the preceding months. For example, 15/03/2023 gives 15 + 31 + 28 = 74.
			if (DataCalibrazione.Length == 10)
			{
				int Giorni;

				Giorni = Convert.ToInt16(DataCalibrazione.Substring(0, 2));
				int mese = Convert.ToInt16(DataCalibrazione.Substring(3, 2)) - 1;
				// Clamping to 11 keeps the loop within GiorniMese's eleven entries. A month of 00
				// gives -1, so nothing is added.
				if (mese > 11)
					mese = 11;
				for (int m = 0; m < mese; m++)
				{
					Giorni += GiorniMese[m];
				}


				int Anno = Convert.ToInt16(DataCalibrazione.Substring(6, 4));
				int AnnoAttuale = DateTime.Today.Year;
				int DataLong = DateTime.Today.DayOfYear;

				// Days left in a 365-day validity window. Leap days are not counted. Example:
				// calibrated on day 74 of 2023, printed on day 80 of 2024: 365 − 365 + 74 − 80 =
				// −6, which counts as expired.
				int Diff = 365 - 365 * (AnnoAttuale - Anno) + Giorni - DataLong;
				if (Diff < 0 && AVVISO_DUC) // *** scaduto perdiodo
				{
					DataCalibrazione = "  *** Scaduto periodo di validità ultima calibrazione ***";
				}

			}

			// Footer columns: label in grey italic at +985, value in regular black at +995, at x
			// offsets 160, 320, 440 and 560.
			g.DrawString(frasi[203],
				FontBold,
				blackBrush,
				Xpos, Ypos + 995);
			g.DrawString(frasi[137],
				Desc,
				greyBrush,
				Xpos + 160, Ypos + 985);

			g.DrawString(rd.GetValue(2).ToString(),
				Campo,
				blackBrush,
				Xpos + 160, Ypos + 995);

			g.DrawString(frasi[204],
				Desc,
				greyBrush,
				Xpos + 320, Ypos + 985);

			g.DrawString(rd.GetValue(3).ToString(),
				Campo,
				blackBrush,
				Xpos + 320, Ypos + 995);

			g.DrawString(frasi[205],
				Desc,
				greyBrush,
				Xpos + 440, Ypos + 985);

			g.DrawString(NumeroSerie,
				Campo,
				blackBrush,
				Xpos + 440, Ypos + 995);

			g.DrawString(frasi[206],
				Desc,
				greyBrush,
				Xpos + 560, Ypos + 985);

			g.DrawString(DataCalibrazione,
				Campo,
				blackBrush,
				Xpos + 560, Ypos + 995);

			// The configuration reader must be closed before the connection can run the next
			// command.
			rd.Close();

			// The combo box texts are kept as fallbacks for when the query below finds no row.
			string descrizione = formP.cmbPosizione.Text;
			string tipochiusura = formP.cmbTipoChiusura.Text;

			// Looks up the chosen position joined to its gate type. Column 1 is the type name and
			// column 3 the position description.
			selectSQL =
				" SELECT TBL_Posizioni.ID, " +
				"        TBL_TipoCancello.TipoCancello, " +
				"        TBL_Posizioni.IDTipoCancello, " +
				"        TBL_Posizioni.Descrizione   " +
				"   FROM TBL_Posizioni, " +
				"        TBL_TipoCancello  " +
				"  WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID " +
				"    AND TBL_TipoCancello.ID = ? " +
				"    AND TBL_Posizioni.ID = ?";


			adoCommand = new
				OleDbCommand(selectSQL, adoConn);
			// OLE DB binds "?" parameters by order, not by name, so these two must be added in the
			// same order as the placeholders in the WHERE clause.
			adoCommand.Parameters.AddWithValue("?", formP.cmbTipoChiusura.SelectedValue);
			adoCommand.Parameters.AddWithValue("?", formP.cmbPosizione.SelectedValue);
			rd = adoCommand.ExecuteReader();
			if (rd.Read())
			{
				descrizione = rd.GetValue(3).ToString();
				tipochiusura = rd.GetValue(1).ToString();
			}
			rd.Close();

			// Kept as "default" if TBL_Configurazione has no rows.
			string installatore = "default";
			string cliente = "default";
			string cancello = "default";

			selectSQL =
				" SELECT Cancello, " +
				"        Cliente, " +
				"        Installatore " +
				"   FROM TBL_Configurazione ";

			adoCommand = new
				OleDbCommand(selectSQL, adoConn);
			rd = adoCommand.ExecuteReader();
			// Every row overwrites the three values, so the last row read is the one used.
			while (rd.Read())
			{

				cancello = rd.GetValue(0).ToString();
				cliente = rd.GetValue(1).ToString();
				installatore = rd.GetValue(2).ToString();

			}//while

			rd.Close();

			// The tree is read upward from the position node as gate, client and installer. This
			// needs SelectedNode to be at least three levels deep, because Parent is dereferenced
			// that far.
			if (gestione)
			{
				// usa i dati dell'albero di navigazione per ricostruendo il filtro

				if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
				{
					// si trova su un nodo con profodità = 3
					// prendo i dati del nodo posizione + indietro
					descrizione = formP.treePrincipale.SelectedNode.Text;
					// The selected node is the position node when four levels up is null.
					// Otherwise it sits one level deeper, and its parent is taken as the position.
					cancello = formP.treePrincipale.SelectedNode.Parent.Text;
					cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
					installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;
				}
				else
				{
					// Selected node is one level below the position, so every lookup starts from
					// its parent.
					descrizione = formP.treePrincipale.SelectedNode.Parent.Text;
					cancello = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
					cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;
					installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text;
				}


			}

			// The logo is looked up with the same four values used by the report query. If no row
			// is found, no logo is drawn.
			if (gestione)
			{
				// recupero logo da mettere su ogni grafico

				selectSQL =
					" SELECT TBL_Installatore.logo   " +
					"   FROM TBL_Posizioni, " +
					"        TBL_TipoCancello, " +
					"        TBL_Cancello, " +
					"        TBL_Cliente, " +
					"        TBL_Installatore  " +
					"  WHERE TBL_Cancello.Riferimento = ? " +
					"    AND TBL_Cliente.RagioneSociale = ? " +
					"    AND TBL_Installatore.RagioneSociale = ? " +
					"    AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
					"    AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
					"    AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
					"    AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID " +
					"    AND TBL_Posizioni.Posizione = ? ";


				adoCommand = new
					OleDbCommand(selectSQL, adoConn);
				// Parameter order matches the placeholders: gate reference, client, installer,
				// position.
				adoCommand.Parameters.AddWithValue("?", cancello);
				adoCommand.Parameters.AddWithValue("?", cliente);
				adoCommand.Parameters.AddWithValue("?", installatore);
				adoCommand.Parameters.AddWithValue("?", descrizione);
				rd = adoCommand.ExecuteReader();
				string logoFilePath = "";
				if (rd.Read())
					logoFilePath = rd.GetValue(0).ToString();
				rd.Close();



				// metto il logo se esiste l'installatore
				if (File.Exists(Path.Combine(Application.StartupPath, "Img", logoFilePath)))
				{
					// The logo is scaled to fit the right header cell, which is 240 wide and 70
					// high.
					Image immagine = new Bitmap(Path.Combine(Application.StartupPath, "Img", logoFilePath));

					int altezza = immagine.Height;
					int larghezza = immagine.Width;

					// Scale to fit a 240x70 box without distortion by taking the smaller ratio.
					// Example: a 480x70 logo gives ratios 0.5 and 1, so it is drawn at 240x35.
					double fattoreLarghezza = ((double)240) / larghezza;
					double fattoreAltezza = ((double)70) / altezza;
					double resize = 1; // il default

					if (fattoreLarghezza > fattoreAltezza)
						resize = fattoreAltezza;
					else
						resize = fattoreLarghezza;

					float nuovaA = (float)(resize * altezza);
					float nuovaL = (float)(resize * larghezza);

					// Centres the scaled logo in the cell starting at Xpos+470. For example, a
					// 240x35 result is offset by 0 horizontally and 17.5 vertically.
					RectangleF rectimg = new RectangleF((float)(Xpos + 470 + (240 - nuovaL) / 2), (float)(Ypos + (70 - nuovaA) / 2), nuovaL, nuovaA);

					g.DrawImage(immagine, rectimg);

				}
			}

			if (gestione)
			{

				// Report row columns used below: 1 and 2 installer name and address, 3 client
				// name, 7–9 reference, location and install date, 10 gate type, 11 standard, 12–18
				// and 20 gate details, 23 report number, 24–26 report date, executed and approved,
				// 27 position description.
				selectSQL =
					" SELECT TBL_TipoCancello.Report, " +
					"        TBL_Installatore.RagioneSociale, " +
					"        TBL_Installatore.Indirizzo, " +
					"        TBL_Cliente.RagioneSociale, " +
					"        TBL_Cliente.Indirizzo, " +
					"        TBL_Cancello.Fabbricante, " +
					"        TBL_Cancello.Indirizzo, " +
					"        TBL_Cancello.Riferimento, " +
					"        TBL_Cancello.Ubicazione, " +
					"        TBL_Cancello.DataInstallazione, " +
					"        TBL_TipoCancello.TipoCancello, " +
					"        TBL_TipoCancello.Norma, " +
					"        TBL_Cancello.MarcaModello, " +
					"        TBL_Cancello.Dimensioni, " +
					"        TBL_Cancello.Peso, " +
					"        TBL_Cancello.Bordo, " +
					"        TBL_Cancello.Sicurezza, " +
					"        TBL_Cancello.Motore, " +
					"        TBL_Cancello.Quadro, " +
					"        TBL_Cancello.Nota, " +
					"        TBL_Cancello.Power, " +
					"        TBL_Cancello.Temp, " +
					"        TBL_Cancello.NoteTester, " +
					"        TBL_Cancello.Rapporto, " +
					"        TBL_Cancello.DataRapporto, " +
					"        TBL_Cancello.Eseguito, " +
					"        TBL_Cancello.Approvato, " +
					"        TBL_Posizioni.Descrizione  " +
					"   FROM TBL_Posizioni, " +
					"        TBL_TipoCancello, " +
					"        TBL_Cancello, " +
					"        TBL_Cliente, " +
					"        TBL_Installatore  " +
					"  WHERE TBL_Cancello.Riferimento = ? " +
					"    AND TBL_Cliente.RagioneSociale = ? " +
					"    AND TBL_Installatore.RagioneSociale = ? " +
					"    AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
					"    AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
					"    AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
					"    AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID " +
					"    AND TBL_Posizioni.Posizione = ? ";
			}
			else
			{

				// Same columns without the position filter, so it takes three parameters and only
				// the first matching row is printed.
				selectSQL =
					" SELECT TBL_TipoCancello.Report, " +
					"        TBL_Installatore.RagioneSociale, " +
					"        TBL_Installatore.Indirizzo, " +
					"        TBL_Cliente.RagioneSociale, " +
					"        TBL_Cliente.Indirizzo, " +
					"        TBL_Cancello.Fabbricante, " +
					"        TBL_Cancello.Indirizzo, " +
					"        TBL_Cancello.Riferimento, " +
					"        TBL_Cancello.Ubicazione, " +
					"        TBL_Cancello.DataInstallazione, " +
					"        TBL_TipoCancello.TipoCancello, " +
					"        TBL_TipoCancello.Norma, " +
					"        TBL_Cancello.MarcaModello, " +
					"        TBL_Cancello.Dimensioni, " +
					"        TBL_Cancello.Peso, " +
					"        TBL_Cancello.Bordo, " +
					"        TBL_Cancello.Sicurezza, " +
					"        TBL_Cancello.Motore, " +
					"        TBL_Cancello.Quadro, " +
					"        TBL_Cancello.Nota, " +
					"        TBL_Cancello.Power, " +
					"        TBL_Cancello.Temp, " +
					"        TBL_Cancello.NoteTester, " +
					"        TBL_Cancello.Rapporto, " +
					"        TBL_Cancello.DataRapporto, " +
					"        TBL_Cancello.Eseguito, " +
					"        TBL_Cancello.Approvato, " +
					"        TBL_Posizioni.Descrizione  " +
					"   FROM TBL_Posizioni, " +
					"        TBL_TipoCancello, " +
					"        TBL_Cancello, " +
					"        TBL_Cliente, " +
					"        TBL_Installatore  " +
					"  WHERE TBL_Cancello.Riferimento = ? " +
					"    AND TBL_Cliente.RagioneSociale = ? " +
					"    AND TBL_Installatore.RagioneSociale = ? " +
					"    AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore " +
					"    AND TBL_Cliente.ID = TBL_Cancello.IDCliente " +
					"    AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID " +
					"    AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
			}


			adoCommand = new
				OleDbCommand(selectSQL, adoConn);
			// The fourth parameter is added only when the query text has a fourth placeholder.
			adoCommand.Parameters.AddWithValue("?", cancello);
			adoCommand.Parameters.AddWithValue("?", cliente);
			adoCommand.Parameters.AddWithValue("?", installatore);
			if (gestione)
				adoCommand.Parameters.AddWithValue("?", descrizione);
			rd = adoCommand.ExecuteReader();

			// With no matching row, only the frame, title and footer are printed.
			if (rd.Read())
			{
				if (gestione)
				{
					// In tree mode, the description and closure type come from this row rather
					// than from the combo-based lookup.
					descrizione = rd.GetValue(27).ToString();
					tipochiusura = rd.GetValue(10).ToString();
				}

				// dati
				e.Graphics.DrawString(frasi[195],
					Desc,
					blackBrush,
					Xpos + 5, Ypos + 10);

				e.Graphics.DrawString(rd.GetValue(23).ToString(),
					FontIntestazione,
					blackBrush,
					Xpos + 5, Ypos + 30);

				char[] delimiters = new char[] { '\r', '\n' };
				// Line breaks in the installer address become spaces so it fits one centred block.
				// "A\r\nB" yields "A  B ", because CR and LF each split, leaving an empty piece
				// between them.
				string[] split = rd.GetValue(2).ToString().Split(delimiters);
				string indirizzoDefinito = "";
				for (int c = 0; c < split.Length; c++)
					indirizzoDefinito += split[c] + " ";

				RectangleF rect2 = new RectangleF(Xpos + 220, Ypos + 10, 225, 30);

				e.Graphics.DrawString(frasi[193],
					Desc,
					blackBrush,
					Xpos + 155, Ypos + 10);
				e.Graphics.DrawString(rd.GetValue(1).ToString(),
					FontIntestazione,
					blackBrush,
					rect2,
					format1);

				RectangleF rect3 = new RectangleF(Xpos + 155, Ypos + 35, 300, 30);

				e.Graphics.DrawString(indirizzoDefinito,
					Campo,
					blackBrush,
					rect3,
					format1);



				e.Graphics.DrawString(frasi[213],
					FontBold,
					blackBrush,
					Xpos, Ypos + 160);

				e.Graphics.DrawString(rd.GetValue(7).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 160);

				e.Graphics.DrawString(frasi[216],
					FontBold,
					blackBrush,
					Xpos + 440, Ypos + 160);
				// data installazione
				e.Graphics.DrawString(rd.GetValue(9).ToString(),
					Campo,
					blackBrush,
					Xpos + 600, Ypos + 160);

				e.Graphics.DrawString(frasi[214],
					FontBold,
					blackBrush,
					Xpos, Ypos + 190);
				e.Graphics.DrawString(rd.GetValue(8).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 190);


				// descrizione cliente 
				e.Graphics.DrawString(frasi[207],
					FontBold,
					blackBrush,
					Xpos, Ypos + 130);
				e.Graphics.DrawString(rd.GetValue(3).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 130);


				e.Graphics.DrawString(frasi[109],
					FontBold,
					blackBrush,
					Xpos, Ypos + 240);

				e.Graphics.DrawString(frasi[219],
					Desc,
					greyBrush,
					Xpos + 160, Ypos + 230);

				e.Graphics.DrawString(rd.GetValue(12).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 240);

				e.Graphics.DrawString(frasi[220],
					Desc,
					greyBrush,
					Xpos + 320, Ypos + 230);

				e.Graphics.DrawString(rd.GetValue(13).ToString(),
					Campo,
					blackBrush,
					Xpos + 320, Ypos + 240);

				e.Graphics.DrawString(frasi[221],
					Desc,
					greyBrush,
					Xpos + 480, Ypos + 230);

				e.Graphics.DrawString(rd.GetValue(14).ToString(),
					Campo,
					blackBrush,
					Xpos + 480, Ypos + 240);


				e.Graphics.DrawString(frasi[224],
					Desc,
					greyBrush,
					Xpos + 160, Ypos + 260);

				e.Graphics.DrawString(rd.GetValue(17).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 270);

				e.Graphics.DrawString(frasi[225],
					Desc,
					greyBrush,
					Xpos + 320, Ypos + 260);

				e.Graphics.DrawString(rd.GetValue(18).ToString(),
					Campo,
					blackBrush,
					Xpos + 320, Ypos + 270);

				e.Graphics.DrawString(frasi[228],
					Desc,
					greyBrush,
					Xpos + 480, Ypos + 260);

				e.Graphics.DrawString(rd.GetValue(20).ToString(),
					Campo,
					blackBrush,
					Xpos + 480, Ypos + 270);

				e.Graphics.DrawString(frasi[222],
					Desc,
					greyBrush,
					Xpos + 160, Ypos + 300);

				e.Graphics.DrawString(rd.GetValue(15).ToString(),
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 310);

				e.Graphics.DrawString(frasi[223],
					Desc,
					greyBrush,
					Xpos + 320, Ypos + 300);

				e.Graphics.DrawString(rd.GetValue(16).ToString(),
					Campo,
					blackBrush,
					Xpos + 320, Ypos + 310);

				e.Graphics.DrawString(frasi[217],
					FontBold,
					blackBrush,
					Xpos, Ypos + 340);
				e.Graphics.DrawString(tipochiusura,
					Campo,
					blackBrush,
					Xpos + 160, Ypos + 340);

				e.Graphics.DrawString(frasi[218],
					FontBold,
					blackBrush,
					Xpos + 440, Ypos + 340);
				e.Graphics.DrawString(rd.GetValue(11).ToString(),
					Campo,
					blackBrush,
					Xpos + 560, Ypos + 340);


				e.Graphics.DrawString(frasi[194],
					FontBold,
					blackBrush,
					Xpos, Ypos + 365);

				// Bounded rectangle, so a long description wraps within 500 by 36 instead of
				// running off the page.
				RectangleF rectC = new RectangleF(Xpos + 160, Ypos + 365, 500, 36);

				e.Graphics.DrawString(descrizione,
					Campo,
					blackBrush,
					rectC);

				e.Graphics.DrawString(frasi[234],
					FontBold,
					blackBrush,
					Xpos, Ypos + 1020);

				e.Graphics.DrawString(rd.GetValue(24).ToString(),
					Campo,
					blackBrush,
					Xpos, Ypos + 1035);

				e.Graphics.DrawString(frasi[235],
					FontBold,
					blackBrush,
					Xpos + 240, Ypos + 1020);

				e.Graphics.DrawString(rd.GetValue(25).ToString(),
					Campo,
					blackBrush,
					Xpos + 240, Ypos + 1035);

				e.Graphics.DrawString(frasi[236],
					FontBold,
					blackBrush,
					Xpos + 480, Ypos + 1020);

				e.Graphics.DrawString(rd.GetValue(26).ToString(),
					Campo,
					blackBrush,
					Xpos + 480, Ypos + 1035);
			}
			// Closes the final reader and the connection. Earlier readers were closed after each
			// query.
			rd.Close();
			adoConn.Close();
		}



		#endregion FUNZIONI STAMPA
		/// <summary>
		/// Names the print job after the window title and starts printing with printGrafico.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string nome = this.Text;
			string nomefile = nome;
			// A title longer than 18 characters is cut at fixed positions 0, 5, 8, 11, 14 and 17.
			// Strings ignore the numeric format specifiers, so the substrings go in unchanged. A
			// title such as "0012 05/03/24 10:30" gives "0012_20240305_1030.dat".
			if (nome.Length > 18)
			{
				// ho una data
				nomefile = String.Format("{0:000#}_20{1:0#}{2:0#}{3:0#}_{4:0#}{5:0#}.dat",
					nome.Substring(0, 4), nome.Substring(11, 2), nome.Substring(8, 2), nome.Substring(5, 2), nome.Substring(14, 2), nome.Substring(17, 2));
			}
			else
			{
				// A plain "Grafico" title is replaced by a text-table prefix plus the selected
				// tree node's text.
				if (nomefile == "Grafico")
				{
					nomefile = frasi[125];
					nomefile += formP.treePrincipale.SelectedNode.Text;
				}

			}
			printGrafico.DocumentName = nomefile;
			printDialog1.Document = printGrafico;
			printGrafico.Print();
		}

		/// <summary>
		/// Flips the flag on each event, regardless of the checkbox's own state. The flag and the
		/// menu check mark change together, and Refresh repaints the graph with the new setting.
		/// </summary>
		private void boxGriglia_CheckedChanged(object sender, System.EventArgs e)
		{
			if (GRIGLIA)
			{
				GRIGLIA = false;
				menuItem7.Checked = false;
			}
			else
			{
				GRIGLIA = true;
				menuItem7.Checked = true;
			}
			pcbGrafico.Refresh();

		}

		/// <summary>
		/// Same toggle pattern as the grid, using the mask flag and menuItem5.
		/// </summary>
		private void boxMaschera_CheckedChanged(object sender, System.EventArgs e)
		{
			if (MASCHERA)
			{
				MASCHERA = false;
				menuItem5.Checked = false;
			}
			else
			{
				MASCHERA = true;
				menuItem5.Checked = true;
			}
			pcbGrafico.Refresh();
		}

		private void boxZoom_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ZOOM)
			{
				ZOOM = false;
				// The menu caption shows the zoom that the next toggle will switch to, not the
				// current one.
				menuItem4.Text = "zoom t x 5";
			}
			else
			{
				ZOOM = true;
				menuItem4.Text = "zoom t x 1";
			}
			pcbGrafico.Refresh();
		}
	}
}
