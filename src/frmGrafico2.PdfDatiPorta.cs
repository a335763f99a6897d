/*
 * Draws one PDF page of gate test data: a light-gray frame with a header band, a title, footer
 * notes and two lower bands, filled with values read from the Jet OLE DB database at
 * percorsoArchivio. PDFStampaDatiPorta opens one connection, returns before drawing anything if
 * that fails, runs its queries one after another on that connection, closing each reader before
 * starting the next command, and closes the connection at the end. Instrument data come from
 * TBL_Configurazione; gate type and position come from the combo boxes of formP. When gestione is
 * set, reference, client and installer come from the node selected in formP.treePrincipale, and
 * the installer logo is looked up from them. Every coordinate is a point on a design grid
 * multiplied by fattore.
 */
using System;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;
using System.Data.OleDb;             
using System.IO;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the gate data page into myGraphics, which the caller supplies. Text comes from
        /// frasi by fixed index, so changing those indices changes labels on the page. Layout on
        /// the grid (before scaling): frame from x 0 to 720; header band from y 0 to 70; title at
        /// 80; client and gate rows from 130 to 397; instrument band from 975 to 1005; report band
        /// from 1005 to 1045; two footer lines below the frame.
        /// </summary>
        private void PDFStampaDatiPorta(PDFGraphics myGraphics)
        {    

            // fontTitolo and fontBold are built with the same settings, as are fontTesto and
            // fontRegular, so either name of a pair gives the same output.
            PDFFont fontTitolo = new PDFFont(StandardFonts.Helvetica, FontStyle.Bold);
            PDFFont fontBold = new PDFFont(StandardFonts.Helvetica, FontStyle.Bold);
            PDFFont fontTesto = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);
            PDFFont fontRegular = new PDFFont(StandardFonts.Helvetica, FontStyle.Regular);	
            PDFFont fontItalic = new PDFFont(StandardFonts.Helvetica, FontStyle.Italic);	


            // With fattore 0.725, a grid width of 720 becomes 522 points and a grid y of 1045
            // becomes about 757.6 points below distTOP.
            float fattore = 0.725f; //per mantenere le proporzioni dall'immagine

            // The cast truncates 36.25 to 36, so both margins are 36 points. The offsets added to
            // them are still scaled floats.
            int distSX = (int)(fattore * 50), distTOP = (int)(fattore * 50);

            // Aprire il database
            OleDbConnection A_Connessione = new OleDbConnection();
            // Jet OLE DB provider connection string; percorsoArchivio is the path to the database
            // file.
            A_Connessione.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
            // If the open fails, the message is shown and the method returns.
            try { A_Connessione.Open(); }
            catch (Exception err) { MessageBox.Show(err.Message.ToString()); return; }
           
            // A_Reader is reused for every query below, so each reader must be closed before the
            // variable is reassigned to the next ExecuteReader result.
            OleDbDataReader A_Reader; string A_SQL;
            // style (bold, 12) is used for the title, the Rapporto box and the installer name.
            // styleBorder (regular, 8) is used for the installer address, and is rebuilt later for
            // the position description.
            TextStyle style = new TextStyle(fontTitolo, 12, PDFColor.Black);
            TextStyle styleBorder = new TextStyle(fontTesto, 8, PDFColor.Black);
            // A zero-width white border makes the text boxes look borderless on the white page.
            Border border = new Border(0, PDFColor.White, LineStyle.Continuous);

            // Top edge of the frame, from x 0 to 720 on the grid.
            myGraphics.DrawLine((float)distSX, (float)distTOP, distSX + fattore * 720, (float)distTOP, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            // This divider and the next one at x 470 split the header band into three cells: 0–150
            // for the Rapporto value, 150–470 for the installer name and address, and 470–720 for
            // the logo.
            myGraphics.DrawLine(distSX + fattore * 150, (float)distTOP, distSX + fattore * 150, distTOP + fattore * 70, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            myGraphics.DrawLine(distSX + fattore * 470, (float)distTOP, distSX + fattore * 470, distTOP + fattore * 70, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            // Bottom edge of the header band, at grid y 70.
            myGraphics.DrawLine(distSX, distTOP + fattore * 70, distSX + fattore * 720, distTOP + fattore * 70, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            // This line and the next are the left and right sides of the frame, running down to
            // grid y 1045.
            myGraphics.DrawLine(distSX, (float)distTOP, distSX, distTOP + fattore * 1045, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            myGraphics.DrawLine(distSX + fattore * 720, (float)distTOP, distSX + fattore * 720, distTOP + fattore * 1045, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            // Page title, drawn just under the header band across almost the full frame width.
            myGraphics.DrawTextBox(distSX + 5, distTOP + fattore * 80, fattore * 715, fattore * 30, frasi[199], style, TextAlignment.Justify, border);
            // These two footer lines sit below the frame, at grid y 1060 and 1075.
            myGraphics.DrawString(distSX, distTOP + fattore * 1060, frasi[239], PDFColor.Gray, fontRegular, 8);
            myGraphics.DrawString(distSX, distTOP + fattore * 1075, frasi[240], PDFColor.Gray, fontRegular, 8);

            // Top of the instrument band. Its labels go at y 985 and its values at y 995.
            myGraphics.DrawLine(distSX, distTOP + fattore * 975, distSX + fattore * 720, distTOP + fattore * 975, 0.5f, LineStyle.Continuous, PDFColor.LightGray);

            // This line closes the instrument band and opens the report band (1005–1045); the next
            // line closes the report band and the frame.
            myGraphics.DrawLine(distSX, distTOP + fattore * 1005, distSX + fattore * 720, distTOP + fattore * 1005, 0.5f, LineStyle.Continuous, PDFColor.LightGray);
            myGraphics.DrawLine(distSX, distTOP + fattore * 1045, distSX + fattore * 720, distTOP + fattore * 1045, 0.5f, LineStyle.Continuous, PDFColor.LightGray);

            //               Opzioni Sistema
            A_SQL = " SELECT NumeroDiSerie," +
                "         Data," +					   //0, 1 
                "         Modello," +
                "         Costruttore" +									//2, 3
                "    FROM TBL_Configurazione" +
                "   WHERE ID = 1";

            // Reads the single configuration row with ID 1. Column indices 0–3 follow the SELECT
            // order: serial number, date, model and manufacturer.
            OleDbCommand A_Cmd = new OleDbCommand(A_SQL, A_Connessione);
            A_Reader = A_Cmd.ExecuteReader();
            // The return value of Read is not checked, so the GetValue calls below expect the row
            // with ID 1 to exist.
            A_Reader.Read();

            // Serial number, drawn later in the instrument band under frasi[205].
            string NSerie = A_Reader.GetValue(0).ToString();
            // Last calibration date as text. The checks below expect the form dd?mm?yyyy, with the
            // year at characters 6 to 9.
            string DataTA = A_Reader.GetValue(1).ToString();
            //NOVITA 3.4.5
            if (DataTA.Length > 10)
                DataTA = " *** Data ultima calibrazione non valida! ***";
            //AGGIORNAMENTO DATE SCADUTE
            if (DataTA.Length == 10)
            {
                // Day of month taken from the first two characters. Convert.ToInt16 throws
                // FormatException if they are not digits. After the loop below, this variable
                // holds the day of the year.
                int TA_DOW = Convert.ToInt16(DataTA.Substring(0, 2));
                // Zero-based month index. It is capped at 11 so the loop reads at most
                // GiorniMese[0] through GiorniMese[10].
                int TA_MOY = Convert.ToInt16(DataTA.Substring(3, 2)) - 1;
                if (TA_MOY > 11)
                    TA_MOY = 11;
                // Adds the day counts of every earlier month from GiorniMese, turning the day of
                // month into a day of the year.
                for (int i = 0; i < TA_MOY; i++)
                    TA_DOW += GiorniMese[i];

                // Four-digit year starting at character 6.
                int TA_Year = Convert.ToInt16(DataTA.Substring(6, 4));
                int YearNow = System.DateTime.Today.Year;
                // Today's day of the year, 1 to 366.
                int DayNow = System.DateTime.Today.DayOfYear;

                // Evaluates 365 − 365·(YearNow − TA_Year) + TA_DOW − DayNow. Example: with TA_DOW
                // 74 and DayNow 80, in the same year the result is 365 + 74 − 80 = 359, so the
                // date is kept. One year later it is 74 − 80 = −6, so the date is replaced by the
                // expiry message, but only if AVVISO_DUC is true. Dates shorter than 10
                // characters, and the invalid-date message itself, skip this whole block.
                if( (365 - ((365 * (YearNow - TA_Year))) + TA_DOW) - DayNow < 0 && AVVISO_DUC)
                    DataTA = "  *** Scaduto periodo di validità ultima calibrazione ***";
                
            }
             

            // Instrument band: a bold label at the left, then gray italic captions at y 985 over
            // black values at y 995, in columns at x 160, 320, 440 and 560.
            myGraphics.DrawString(distSX, distTOP + fattore * 995, frasi[203], PDFColor.Black, fontBold, 8);
            myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 985, frasi[137], PDFColor.Gray, fontItalic, 8);
            // Column 2 of the configuration row is the model.
            myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 995, A_Reader.GetValue(2).ToString(), PDFColor.Black, fontRegular, 8);

            myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 985, frasi[204], PDFColor.Gray, fontItalic, 8);
            // Column 3 is the manufacturer.
            myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 995, A_Reader.GetValue(3).ToString(), PDFColor.Black, fontRegular, 8);

            myGraphics.DrawString(distSX + fattore * 440, distTOP + fattore * 985, frasi[205], PDFColor.Gray, fontItalic, 8);
            myGraphics.DrawString(distSX + fattore * 440, distTOP + fattore * 995, NSerie, PDFColor.Black, fontRegular, 8);
            myGraphics.DrawString(distSX + fattore * 560, distTOP + fattore * 985, frasi[206], PDFColor.Gray, fontItalic, 8);
            // DataTA may hold the original date or one of the two warning messages set above.
            myGraphics.DrawString(distSX + fattore * 560, distTOP + fattore * 995, DataTA, PDFColor.Black, fontRegular, 8);
            // Closes the configuration reader before the next command is created.
            A_Reader.Close();
            //              FINE opzioni Sistema       


            //Inserisco intestazione 
            String P_descrizione, tipoCancello;
            // Combo box texts are the fallback values. They are kept if the lookup below finds no
            // row.
            P_descrizione = formP.cmbPosizione.Text;
            tipoCancello = formP.cmbTipoChiusura.Text;
            // Matches a position to its gate type by the IDs selected in the combo boxes. Column 1
            // is the gate type name and column 3 is the position description.
            A_SQL = " SELECT TBL_Posizioni.ID," +
                "         TBL_TipoCancello.TipoCancello," +
                "         TBL_Posizioni.IDTipoCancello," +
                "         TBL_Posizioni.Descrizione" +
                "    FROM TBL_Posizioni," +
                "         TBL_TipoCancello" +
                "   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID" +
                "     AND TBL_TipoCancello.ID = ?" +
                "    AND TBL_Posizioni.ID = ?";

            OleDbCommand A_Cmd5 = new OleDbCommand(A_SQL, A_Connessione);
            // OleDb binds ? placeholders by position, not by name, so these two AddWithValue calls
            // must stay in the order of the placeholders in the WHERE clause: gate type ID first,
            // then position ID. A null SelectedValue becomes DBNull, which matches no row, so the
            // combo texts are kept.
            A_Cmd5.Parameters.AddWithValue("@IDTipoCancello", formP.cmbTipoChiusura.SelectedValue ?? DBNull.Value);
            A_Cmd5.Parameters.AddWithValue("@IDPosizione", formP.cmbPosizione.SelectedValue ?? DBNull.Value);
            A_Reader = A_Cmd5.ExecuteReader();

            // When a row is found, the database texts replace the combo texts.
            if (A_Reader.Read())
            {
                P_descrizione = A_Reader.GetValue(3).ToString();
                tipoCancello = A_Reader.GetValue(1).ToString();
            }
            // Closes the position reader before the configuration is read again.
            A_Reader.Close();

            //----------------Inserimento logo Installatore (solo se gestione attiva)-----------------------------------
            string Installatore = "default", Cliente = "default", Riferimento = "default";
            // Reads the reference, client and installer names from every configuration row. These
            // names are the parameters for the logo query and the main query.
            A_SQL = " SELECT Cancello," +
                "         Cliente," +
                "         Installatore" +
                "    FROM TBL_Configurazione ";

            // A_Cmd is reassigned here to a new command on the same connection.
            A_Cmd = new OleDbCommand(A_SQL, A_Connessione);
            A_Reader = A_Cmd.ExecuteReader();


            // Every row overwrites the three values, so the last row read wins. With no rows, all
            // three stay "default".
            while (A_Reader.Read())
            {
                Riferimento = A_Reader.GetValue(0).ToString();
                Cliente = A_Reader.GetValue(1).ToString();
                Installatore = A_Reader.GetValue(2).ToString();
            }
            A_Reader.Close();
            // With gestione set, the names come from the tree selection instead of the
            // configuration table, and the installer logo is drawn.
            if (gestione)
            {
                // Decides by depth. If the selected node's fourth ancestor is null, the node has
                // exactly three ancestors and is itself the position: its parents are the
                // reference, the client and the installer. Otherwise everything is read one level
                // higher. Both branches need the node to have at least three ancestors.
                if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
                {
                    // Depth three: the selected node is the position, its parent is the reference,
                    // its grandparent is the client and its great-grandparent is the installer.
                    P_descrizione = formP.treePrincipale.SelectedNode.Text;
                    Riferimento = formP.treePrincipale.SelectedNode.Parent.Text;
                    Cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
                    Installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;

                }
                else
                {
                    //Gestione dei grafici "vecchi"
                    P_descrizione = formP.treePrincipale.SelectedNode.Parent.Text;
                    // Deeper node: the same mapping, shifted up one level starting from the node's
                    // parent.
                    Riferimento = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
                    Cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;
                    Installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text;
                }

                // Joins position, gate type, gate, client and installer to find the logo file name
                // of the installer that owns the selected gate.
                A_SQL = " SELECT TBL_Installatore.logo" +
                    "    FROM TBL_Posizioni," +
                    "         TBL_TipoCancello," +
                    "         TBL_Cancello," +
                    "         TBL_Cliente," +
                    "         TBL_Installatore" +
                    "   WHERE TBL_Cancello.Riferimento = ?" +
                    "     AND TBL_Cliente.RagioneSociale = ?" +
                    "     AND TBL_Installatore.RagioneSociale = ?" +
                    "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore" +
                    "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente" +
                    "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID" +
                    "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID" +
                    "     AND TBL_Posizioni.Posizione = ? ";

                // Four positional parameters, bound in placeholder order: reference, client name,
                // installer name, then position.
                OleDbCommand A_Cmd3 = new OleDbCommand(A_SQL, A_Connessione);
                A_Cmd3.Parameters.AddWithValue("@Riferimento", Riferimento);
                A_Cmd3.Parameters.AddWithValue("@Cliente", Cliente);
                A_Cmd3.Parameters.AddWithValue("@Installatore", Installatore);
                A_Cmd3.Parameters.AddWithValue("@Posizione", P_descrizione);
                A_Reader = A_Cmd3.ExecuteReader();
                // If no record matches the tree selection, the logo name stays empty and no logo
                // is drawn.
                string logo = A_Reader.Read() ? A_Reader.GetValue(0).ToString() : "";
                // The reader is closed before the file check, so an exception while loading the
                // bitmap does not leave it open.
                A_Reader.Close();

                // When logo is empty, Path.Combine gives the Img folder itself. File.Exists
                // returns false for a folder, so that case is skipped like a missing file.
                if (File.Exists(Path.Combine(Application.StartupPath, "Img", logo)))
                {
                    Image img2 = new Bitmap(Path.Combine(Application.StartupPath, "Img", logo));
                    // The logo fills the right header cell, 240 × 70 on the grid, starting just
                    // inside the divider at x 470.
                    myGraphics.DrawImage(img2, distSX + fattore * 475, distTOP, fattore * 240, fattore * 70, PictureAlignment.Center, SizeMode.AutoSize);
                }
            }
            //FINE Inserimento logo Installatore------------------------------------------
            if (gestione)
            {
                //select gestita in modo diverso per il reader
                A_SQL = " SELECT TBL_TipoCancello.Report," +			//0
                    "         TBL_Installatore.RagioneSociale," +	//1
                    "         TBL_Installatore.Indirizzo," +		//2
                    "         TBL_Cliente.RagioneSociale,"	+		//3
                    "         TBL_Cliente.Indirizzo,"		+		//4
                    "         TBL_Cancello.Fabbricante," +			//5
                    "         TBL_Cancello.Indirizzo," +			//6					
                    "         TBL_Cancello.Riferimento," +			//7
                    "         TBL_Cancello.Ubicazione," +			//8
                    "         TBL_Cancello.DataInstallazione," +	//9
                    "         TBL_TipoCancello.TipoCancello," +		//10
                    "         TBL_TipoCancello.Norma," +			//11
                    "         TBL_Cancello.MarcaModello," +			//12
                    "         TBL_Cancello.Dimensioni," +			//13
                    "         TBL_Cancello.Peso," +					//14
                    "         TBL_Cancello.Bordo," +				//15
                    "         TBL_Cancello.Sicurezza," +			//16
                    "         TBL_Cancello.Motore," +				//17
                    "         TBL_Cancello.Quadro," +				//18 
                    "         TBL_Cancello.Nota," +					//19
                    "         TBL_Cancello.Power," +				//20
                    "         TBL_Cancello.Temp," +					//21
                    "         TBL_Cancello.NoteTester," +			//22
                    "         TBL_Cancello.Rapporto," +				//23
                    "         TBL_Cancello.DataRapporto," +			//24
                    "         TBL_Cancello.Eseguito," +				//25
                    "         TBL_Cancello.Approvato," +			//26
                    "         TBL_Posizioni.Descrizione" +			//27 descrizione della posizione
                    "    FROM TBL_Posizioni," +
                    "         TBL_TipoCancello," +
                    "         TBL_Cancello," +
                    "         TBL_Cliente," +
                    "         TBL_Installatore" +
                    "   WHERE TBL_Cancello.Riferimento = ?" +
                    "     AND TBL_Cliente.RagioneSociale = ?" +
                    "     AND TBL_Installatore.RagioneSociale = ?" +
                    "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore" +
                    "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente" +
                    "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID" +
                    "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID" +
                    "     AND TBL_Posizioni.Posizione = ? ";
            }
            else
            {
                // Same 28 columns as the gestione query, but without a position filter. This query
                // has only three placeholders, and the row drawn is the first one returned for any
                // position of the matched gate type.
                A_SQL = " SELECT TBL_TipoCancello.Report," +			//0
                    "         TBL_Installatore.RagioneSociale," +	//1
                    "         TBL_Installatore.Indirizzo," +		//2
                    "         TBL_Cliente.RagioneSociale,"	+		//3
                    "         TBL_Cliente.Indirizzo,"		+		//4
                    "         TBL_Cancello.Fabbricante," +			//5
                    "         TBL_Cancello.Indirizzo," +			//6					
                    "         TBL_Cancello.Riferimento," +			//7
                    "         TBL_Cancello.Ubicazione," +			//8
                    "         TBL_Cancello.DataInstallazione," +	//9
                    "         TBL_TipoCancello.TipoCancello," +		//10
                    "         TBL_TipoCancello.Norma," +			//11
                    "         TBL_Cancello.MarcaModello," +			//12
                    "         TBL_Cancello.Dimensioni," +			//13
                    "         TBL_Cancello.Peso," +					//14
                    "         TBL_Cancello.Bordo," +				//15
                    "         TBL_Cancello.Sicurezza," +			//16
                    "         TBL_Cancello.Motore," +				//17
                    "         TBL_Cancello.Quadro," +				//18 
                    "         TBL_Cancello.Nota," +					//19
                    "         TBL_Cancello.Power," +				//20
                    "         TBL_Cancello.Temp," +					//21
                    "         TBL_Cancello.NoteTester," +			//22
                    "         TBL_Cancello.Rapporto," +				//23
                    "         TBL_Cancello.DataRapporto," +			//24
                    "         TBL_Cancello.Eseguito," +				//25
                    "         TBL_Cancello.Approvato," +			//26
                    "         TBL_Posizioni.Descrizione" +			//27 descrizione della posizione
                    "    FROM TBL_Posizioni," +
                    "         TBL_TipoCancello," +
                    "         TBL_Cancello," +
                    "         TBL_Cliente," +
                    "         TBL_Installatore" +
                    "   WHERE TBL_Cancello.Riferimento = ?" +
                    "     AND TBL_Cliente.RagioneSociale = ?" +
                    "     AND TBL_Installatore.RagioneSociale = ?" +
                    "     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore" +
                    "     AND TBL_Cliente.ID = TBL_Cancello.IDCliente" +
                    "     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID" +
                    "     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
            }

            // The first three parameters are the same in both modes. The fourth is added only with
            // gestione, because only that SQL has a fourth placeholder.
            OleDbCommand A_Cmd2 = new OleDbCommand(A_SQL, A_Connessione);
            A_Cmd2.Parameters.AddWithValue("@Riferimento", Riferimento);
            A_Cmd2.Parameters.AddWithValue("@Cliente", Cliente);
            A_Cmd2.Parameters.AddWithValue("@Installatore", Installatore);
            if (gestione)
                A_Cmd2.Parameters.AddWithValue("@Posizione", P_descrizione);
            // Reads at most one row. If there is none, the header cells and the gate section stay
            // empty, and only the frame, title, footers and instrument band appear.
            A_Reader = A_Cmd2.ExecuteReader();
            if (A_Reader.Read())
            {
                // With gestione, the position description and gate type from this row replace the
                // earlier values. Without it, the values from the ID lookup or the combo boxes are
                // used.
                if (gestione)
                {
                    // Column 27 is TBL_Posizioni.Descrizione.
                    P_descrizione = A_Reader.GetValue(27).ToString();
                    // Column 10 is TBL_TipoCancello.TipoCancello.
                    tipoCancello = A_Reader.GetValue(10).ToString();
                }


                
                // Address lines are split on both CR and LF. A CRLF pair produces an empty element
                // between the two characters, so "Via A\r\nCity" becomes "Via A", "", "City" and
                // is joined as "Via A  City " with a double and a trailing space.
                char[] P_Suddivisor = {'\n','\r'};
              
                myGraphics.DrawString(distSX + fattore * 5, distTOP + fattore * 10, frasi[195], PDFColor.Black, fontItalic, 8);
                // Left header cell: the Rapporto value (column 23) under the frasi[195] caption.
                myGraphics.DrawTextBox(distSX + fattore * 10, distTOP + fattore * 20, fattore * 130, fattore * 30, A_Reader.GetValue(23).ToString(), style, TextAlignment.Justify, border);
                
                myGraphics.DrawString(distSX + fattore * 155, distTOP + fattore * 15, frasi[193], PDFColor.Black, fontItalic, 8);
                // The label width, measured with the bold font at size 8, moves the installer name
                // and address boxes right and makes them narrower, so they start after the label.
                float tmpWitdh = fontBold.GetTextWidth(frasi[193], 8);
                string[] principale = A_Reader.GetValue(2).ToString().Split(P_Suddivisor);

                string indirizzoInstallatore = "";

                // Joins the address lines with spaces so the address fills a single justified box.
                for (int i = 0; i < principale.Length; i++)
                {
                        indirizzoInstallatore += principale[i] + " ";
                }
                // Installer name (column 1) at the top of the middle header cell, in the 12-point
                // style.
                myGraphics.DrawTextBox(distSX + fattore * 160 + tmpWitdh, distTOP + fattore * 5, fattore * 300 - tmpWitdh, fattore * 20, A_Reader.GetValue(1).ToString(), style, TextAlignment.Justify, border);
                // Installer address below it, in the 8-point style.
                myGraphics.DrawTextBox(distSX + fattore * 160 + tmpWitdh, distTOP + fattore * 30, fattore * 300 - tmpWitdh, fattore * 45, indirizzoInstallatore, styleBorder, TextAlignment.Justify, border);

                // Reference (column 7) and installation date (column 9) share grid row 160.
                myGraphics.DrawString(distSX, distTOP + fattore * 160, frasi[213], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 160, A_Reader.GetValue(7).ToString(), PDFColor.Black, fontRegular, 8);
                myGraphics.DrawString(distSX + fattore * 440, distTOP + fattore * 160, frasi[216], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 600, distTOP + fattore * 160, A_Reader.GetValue(9).ToString(), PDFColor.Black, fontRegular, 8);

                // Location (column 8) on row 190. Client name (column 3) is placed above it on row
                // 130.
                myGraphics.DrawString(distSX, distTOP + fattore * 190, frasi[214], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 190, A_Reader.GetValue(8).ToString(), PDFColor.Black, fontRegular, 8);
                myGraphics.DrawString(distSX, distTOP + fattore * 130, frasi[207], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 130, A_Reader.GetValue(3).ToString(), PDFColor.Black, fontRegular, 8);

                // Gate description block: a bold label on row 240, then three caption/value rows
                // in columns x 160, 320 and 480.
                myGraphics.DrawString(distSX, distTOP + fattore * 240, frasi[109], PDFColor.Black, fontBold, 8);

                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 230, frasi[219], PDFColor.Gray, fontItalic, 8);
                // Columns 12, 13 and 14 hold brand/model, dimensions and weight.
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 240, A_Reader.GetValue(12).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 230, frasi[220], PDFColor.Gray, fontItalic, 8);
                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 240, A_Reader.GetValue(13).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 230, frasi[221], PDFColor.Gray, fontItalic, 8);
                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 240, A_Reader.GetValue(14).ToString(), PDFColor.Black, fontRegular, 8);

                //bordosicurezza-motoquadro
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 260, frasi[224], PDFColor.Gray, fontItalic, 8);
                // Row 270 holds columns 17, 18 and 20: motor, control panel and power.
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 270, A_Reader.GetValue(17).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 260, frasi[225], PDFColor.Gray, fontItalic, 8);
                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 270, A_Reader.GetValue(18).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 260, frasi[228], PDFColor.Gray, fontItalic, 8);
                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 270, A_Reader.GetValue(20).ToString(), PDFColor.Black, fontRegular, 8);

                //bordosensoriesterni  nota
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 300, frasi[222], PDFColor.Gray, fontItalic, 8);
                // Row 310 holds columns 15 and 16: edge and safety.
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 310, A_Reader.GetValue(15).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 300, frasi[223], PDFColor.Gray, fontItalic, 8);
                myGraphics.DrawString(distSX + fattore * 320, distTOP + fattore * 310, A_Reader.GetValue(16).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX, distTOP + fattore * 340, frasi[217], PDFColor.Black, fontBold, 8);
                // tipoCancello was chosen earlier from the tree query, the ID lookup or the combo
                // box, depending on mode and results.
                myGraphics.DrawString(distSX + fattore * 160, distTOP + fattore * 340, tipoCancello, PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX + fattore * 440, distTOP + fattore * 340, frasi[218], PDFColor.Black, fontBold, 8);
                // Column 11 is TBL_TipoCancello.Norma.
                myGraphics.DrawString(distSX + fattore * 560, distTOP + fattore * 340, A_Reader.GetValue(11).ToString(), PDFColor.Black, fontRegular, 8);

                myGraphics.DrawString(distSX, distTOP + fattore * 365, frasi[194], PDFColor.Black, fontBold, 8);
                // Rebuilt with fontRegular, which has the same settings as fontTesto. The
                // description box below is left-aligned rather than justified.
                styleBorder = new TextStyle(fontRegular, 8, PDFColor.Black);
                // P_descrizione may run to several lines; the box is 500 × 45 on the grid.
                myGraphics.DrawTextBox(distSX + fattore * 160, distTOP + fattore * 352, fattore * 500, fattore * 45, P_descrizione, styleBorder, TextAlignment.Left, border);

                // Report band: report date, Eseguito and Approvato (columns 24–26) in three
                // columns at x 0, 240 and 480.
                myGraphics.DrawString(distSX, distTOP + fattore * 1020, frasi[234], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX, distTOP + fattore * 1035, A_Reader.GetValue(24).ToString(), PDFColor.Black, fontRegular, 8);
                myGraphics.DrawString(distSX + fattore * 240, distTOP + fattore * 1020, frasi[235], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 240, distTOP + fattore * 1035, A_Reader.GetValue(25).ToString(), PDFColor.Black, fontRegular, 8);
                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 1020, frasi[236], PDFColor.Black, fontBold, 8);
                myGraphics.DrawString(distSX + fattore * 480, distTOP + fattore * 1035, A_Reader.GetValue(26).ToString(), PDFColor.Black, fontRegular, 8);
            }
            // Closes the last reader whether or not a row was found.
            A_Reader.Close();

            // The connection opened at the start is closed here, after every drawing call that
            // uses database values.
            A_Connessione.Close();

        }
    }
}
