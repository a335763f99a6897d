/*
 * Draws the fixed frame, header and footer of a PDF report page and fills it with data read from
 * the local Access database through one OleDb connection, opened at the start and closed at the
 * end. It first reads the device configuration (serial number, calibration date, model, maker) and
 * checks whether the calibration has lapsed. It then resolves the position, gate type, gate,
 * client and installer names from the main form's combo boxes, from the configuration table, or
 * from the selected tree node when gestione is true. Those names select the installer logo and the
 * gate record whose fields fill the page body. The readers are used one after another, and each is
 * closed before the next command runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
 
using dbAutoTrack.PDFWriter;
using dbAutoTrack.PDFWriter.Graphics;

namespace Pinch_1_windows
{
    public partial class frmGrafico3 : System.Windows.Forms.Form
    {
        //Stampa dati porta
        private void PDFStampaDatiPorta(dbAutoTrack.PDFWriter.Graphics.PDFGraphics myGraphics)
        {

            // Both bold fonts are built the same way, and so are both regular fonts. The point
            // size passed to each draw call sets the printed size, not the variable name.
            PDFFont pdf_font_bold_medium = new PDFFont(StandardFonts.Helvetica, System.Drawing.FontStyle.Bold);
            PDFFont pdf_font_bold_small = new PDFFont(StandardFonts.Helvetica, System.Drawing.FontStyle.Bold);
            PDFFont pdf_font_regular_medium = new PDFFont(StandardFonts.Helvetica, System.Drawing.FontStyle.Regular);
            PDFFont pdf_font_regular_small = new PDFFont(StandardFonts.Helvetica, System.Drawing.FontStyle.Regular);
            PDFFont pdf_font_italic_small = new PDFFont(StandardFonts.Helvetica, System.Drawing.FontStyle.Italic);


            // Every layout coordinate below is a design unit multiplied by this factor. For
            // example, the frame width 720 becomes 522 and the frame height 1045 becomes about
            // 757.6. start_x and start_y are 0.725 × 50 = 36.25, which rounds to 36.
            float fattore_pagina = 0.725f;
            int start_x = Convert.ToInt32(fattore_pagina * 50F);
            int start_y = Convert.ToInt32(fattore_pagina * 50F);

            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            // The database file is looked up in the Database folder next to the executable and
            // opened through the Jet 4.0 OLE DB provider.
            cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + "\\Database\\db.mdb";

            try
            {
                // If opening fails, the message is shown and the method returns.
                cn.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return;
            }

            // ***** Intestazione *****
            PDFGraphics g = myGraphics;

            // ts_titolo (12 pt bold) is used for the title band and the header boxes; ts_small (8
            // pt regular) is used for the installer address.
            TextStyle ts_titolo = new TextStyle(pdf_font_bold_medium, 12F, PDFColor.Black);
            TextStyle ts_small = new TextStyle(pdf_font_regular_medium, 8F, PDFColor.Black);

            // A zero-width white border lets the text boxes draw without a visible frame.
            Border NoBorder = new Border(0, PDFColor.White, LineStyle.Solid);

            // Linee intestazione
            g.DrawLine(start_x, start_y, start_x + fattore_pagina * 720, start_y, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            // The dividers at 150 and 470 split the 70-unit header band into three cells: report
            // reference on the left, installer name and address in the middle, and the logo on the
            // right.
            g.DrawLine(start_x + fattore_pagina * 150, start_y, start_x + fattore_pagina * 150, start_y + fattore_pagina * 70, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            g.DrawLine(start_x + fattore_pagina * 470, start_y, start_x + fattore_pagina * 470, start_y + fattore_pagina * 70, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            g.DrawLine(start_x, start_y + fattore_pagina * 70, start_x + fattore_pagina * 720, start_y + fattore_pagina * 70, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            // Linee Verticali
            g.DrawLine(start_x, start_y, start_x, start_y + fattore_pagina * 1045, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            // The left and right frame sides run from the top line down to the bottom line drawn
            // at 1045.
            g.DrawLine(start_x + fattore_pagina * 720, start_y, start_x + fattore_pagina * 720, start_y + fattore_pagina * 1045, 0.5F, LineStyle.Solid, PDFColor.LightGray);

            // The title band sits just under the header and is centred across the frame width; its
            // 5-unit x offset is added unscaled.
            g.DrawTextBox(start_x + 5, start_y + fattore_pagina * 80, fattore_pagina * 715, fattore_pagina * 30, frasi[199], ts_titolo, TextAlignment.Center, NoBorder);

            // Firma e data verifica
            g.DrawString(start_x, start_y + fattore_pagina * 1060, frasi[239], PDFColor.Gray, pdf_font_regular_small, 8F);
            // The two signature and date lines are printed below the frame's bottom line, at 1060
            // and 1075.
            g.DrawString(start_x, start_y + fattore_pagina * 1075, frasi[240], PDFColor.Gray, pdf_font_regular_small, 8F);

            //sfondo intestazioni
            g.DrawLine(start_x, start_y + fattore_pagina * 975, start_x + fattore_pagina * 720, start_y + fattore_pagina * 975, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            // The lines at 975 and 1005 bound the device strip, with labels at 985 and values at
            // 995. The strip from 1005 down to the bottom line holds the report data written
            // later, with labels at 1020 and values at 1035.
            g.DrawLine(start_x, start_y + fattore_pagina * 1005, start_x + fattore_pagina * 720, start_y + fattore_pagina * 1005, 0.5F, LineStyle.Solid, PDFColor.LightGray);
            // Linea orizzontale
            g.DrawLine(start_x, start_y + fattore_pagina * 1045, start_x + fattore_pagina * 720, start_y + fattore_pagina * 1045, 0.5F, LineStyle.Solid, PDFColor.LightGray);

            // Dati porta
            string query = "";
            // The GetValue calls below rely on the configuration row with ID 1 being present.
            query = " SELECT NumeroDiSerie,         Data,         Modello,         Costruttore    FROM TBL_Configurazione   WHERE ID = 1";

            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, cn);

            System.Data.OleDb.OleDbDataReader rd = default(System.Data.OleDb.OleDbDataReader);
            rd = cmd.ExecuteReader();
            rd.Read();

            // Serial number and calibration date are copied out now. Model and maker (columns 2
            // and 3) are read straight from the reader while drawing, so the reader must stay open
            // until those draws are done.
            string DUC_serial_number = rd.GetValue(0).ToString();
            string DUC_DataCal = rd.GetValue(1).ToString();
            // A date text longer than 10 characters is replaced by a warning. Because that warning
            // is not 10 characters long, the expiry check below skips it. Shorter text, including
            // an empty value, is printed unchanged.
            if (DUC_DataCal.Length > 10)
            {
                DUC_DataCal = " *** Data ultima calibrazione non valida! ***";
            }

            // controllo se il DUC è scaduto 
            if (DUC_DataCal.Length == 10)
            {
                // The 10-character text is read as a fixed layout: day at 0–1, month at 3–4 and
                // year at 6–9, with separators at 2 and 5. Any non-numeric part makes
                // Convert.ToInt16 throw out of this method.
                int DataCalGiornoDellAnno = System.Convert.ToInt16(DUC_DataCal.Substring(0, 2));
                // The month is made zero-based so it equals the number of earlier months to add.
                // Month 00 gives -1, and the loop below then adds nothing.
                int DataCalMese = System.Convert.ToInt16(DUC_DataCal.Substring(3, 2)) - 1;
                if (DataCalMese > 11)
                {
                    // Clamping limits the loop to at most 11 iterations, reading GiorniMese[0]
                    // through GiorniMese[10].
                    DataCalMese = 11; // puleggio di sicurezza
                }
                for (int i = 0; i < DataCalMese; i++)
                {
                    // Builds a day-of-year number: the day of the month plus the GiorniMese entry
                    // for each earlier month.
                    DataCalGiornoDellAnno = DataCalGiornoDellAnno + GiorniMese[i];
                }
                int DataCalAnno = System.Convert.ToInt16(DUC_DataCal.Substring(6, 4));

                // calcola quanti giorni di validità restano dall'ultima calibrazione
                DateTime DATA_DI_OGGI = DateTime.Today;
                int data_oggi_anno = DATA_DI_OGGI.Year;
                DateTime DATA_DI_OGGI2 = DateTime.Today;
                int data_oggi_giorno_dell_anno = DATA_DI_OGGI2.DayOfYear;
                // Treats every year as 365 days and grants one year of validity from the
                // calibration day. Example: calibration on day 74 of 2023, today day 100 of 2024
                // gives 365 - 365×1 + 74 - 100 = -26, so it has expired. With both dates in the
                // same year: 365 + 74 - 100 = 339 days left.
                int giorni_validita_residui = 365 - 365 * (data_oggi_anno - DataCalAnno) + DataCalGiornoDellAnno - data_oggi_giorno_dell_anno;

                // The non-short-circuit & evaluates both sides. The warning replaces the date only
                // when AVVISO_DUC is set.
                if ((giorni_validita_residui < 0) & (AVVISO_DUC == true))
                {
                    DUC_DataCal = "  *** Scaduto periodo di validità ultima calibrazione ***";
                }


            } // FINE     if (DUC_DataCal.Length == 10)

            // In the device strip, each field has a grey italic label at 985 and a black value at
            // 995, in columns 160, 320, 440 and 560; the bold heading sits at 995 on the left.
            g.DrawString(start_x, start_y + fattore_pagina * 995, frasi[203], PDFColor.Black, pdf_font_bold_small, 8F);
            g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 985, frasi[137], PDFColor.Gray, pdf_font_italic_small, 8F);
            g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 995, rd.GetValue(2).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);
            g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 985, frasi[204], PDFColor.Gray, pdf_font_italic_small, 8F);
            g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 995, rd.GetValue(3).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);
            g.DrawString(start_x + fattore_pagina * 440, start_y + fattore_pagina * 985, frasi[205], PDFColor.Gray, pdf_font_italic_small, 8F);
            g.DrawString(start_x + fattore_pagina * 440, start_y + fattore_pagina * 995, DUC_serial_number, PDFColor.Black, pdf_font_regular_small, 8F);
            g.DrawString(start_x + fattore_pagina * 560, start_y + fattore_pagina * 985, frasi[206], PDFColor.Gray, pdf_font_italic_small, 8F);
            g.DrawString(start_x + fattore_pagina * 560, start_y + fattore_pagina * 995, DUC_DataCal, PDFColor.Black, pdf_font_regular_small, 8F);

            // Closed before the next command runs, because an OleDb connection cannot execute a
            // command while a reader on it is still open.
            rd.Close();

            // ricerca in archivio
            // ------- dati sezione collaudo ----------

            // dati collaudo
            string Posizione = formP.cmbPosizione.Text;
            // The combo box texts serve as fallback names when the lookup below finds no row.
            string TipoChiusura = formP.cmbTipoChiusura.Text;

            // OleDb ignores parameter names and binds parameters by position. The two values added
            // below must therefore stay in the order of the question marks: gate type ID first,
            // then position ID.
            query = " SELECT TBL_Posizioni.ID,         TBL_TipoCancello.TipoCancello,         TBL_Posizioni.IDTipoCancello,         TBL_Posizioni.Descrizione    FROM TBL_Posizioni,         TBL_TipoCancello   WHERE TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_TipoCancello.ID = ?    AND TBL_Posizioni.ID = ?";

            cmd = new System.Data.OleDb.OleDbCommand(query, cn);
            // A null SelectedValue is passed as DBNull. An equality test against NULL matches no
            // row, so the combo texts are kept.
            cmd.Parameters.AddWithValue("?", formP.cmbTipoChiusura.SelectedValue ?? DBNull.Value);
            cmd.Parameters.AddWithValue("?", formP.cmbPosizione.SelectedValue ?? DBNull.Value);
            rd = cmd.ExecuteReader();

            if (rd.Read())
            {
                // The position description (column 3) and the gate type name (column 1) replace
                // the combo texts.
                Posizione = rd.GetValue(3).ToString();
                TipoChiusura = rd.GetValue(1).ToString();
            }

            rd.Close();

            // These stay "default" when the configuration table has no rows.
            string Installatore = "default";
            string Cliente = "default";
            string Cancello = "default";


            query = " SELECT Cancello,         Cliente,         Installatore    FROM TBL_Configurazione ";

            cmd = new System.Data.OleDb.OleDbCommand(query, cn);
            rd = cmd.ExecuteReader();

            // There is no WHERE clause, so when several configuration rows exist, the last one
            // read supplies all three names.
            while (rd.Read())
            {
                Cancello = rd.GetValue(0).ToString();
                Cliente = rd.GetValue(1).ToString();
                Installatore = rd.GetValue(2).ToString();
            }

            rd.Close();

            // In gestione mode the names come from the tree and override both lookups above.
            if (gestione == true)
            {
                // The selected node needs at least three ancestors for this test to be evaluated.
                // If its fourth ancestor is missing, the node itself is the position, with gate,
                // client and installer above it. Otherwise the selection is one level deeper, and
                // each name is taken one parent higher.
                if (formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent == null)
                {
                    Posizione = formP.treePrincipale.SelectedNode.Text;
                    Cancello = formP.treePrincipale.SelectedNode.Parent.Text;
                    Cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
                    Installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;
                }
                else
                {
                    Posizione = formP.treePrincipale.SelectedNode.Parent.Text;
                    Cancello = formP.treePrincipale.SelectedNode.Parent.Parent.Text;
                    Cliente = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Text;
                    Installatore = formP.treePrincipale.SelectedNode.Parent.Parent.Parent.Parent.Text;
                }
            }


            // ///  ------ Aggiungi LOGO ----- ///
            if (gestione == true)
            { // SELEZIONE AUTOMATICA logo installatore
                // The parameters are bound by position in the order gate, client, installer,
                // position, matching the four question marks.
                query = " SELECT TBL_Installatore.logo    FROM TBL_Posizioni,         TBL_TipoCancello,         TBL_Cancello,         TBL_Cliente,         TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";

                cmd = new System.Data.OleDb.OleDbCommand(query, cn);
                cmd.Parameters.AddWithValue("?", Cancello);
                cmd.Parameters.AddWithValue("?", Cliente);
                cmd.Parameters.AddWithValue("?", Installatore);
                cmd.Parameters.AddWithValue("?", Posizione);
                rd = cmd.ExecuteReader();
                // If no installer row matches, the logo name stays empty and no logo is drawn.
                string NomeLogo = rd.Read() ? rd.GetValue(0).ToString() : "";
                rd.Close();

                // With an empty name the combined path is the Img folder itself, and File.Exists
                // returns false for a folder.
                if (File.Exists(Path.Combine(Application.StartupPath, "Img", NomeLogo)) == true)
                {
                    Image img = new Bitmap(Path.Combine(Application.StartupPath, "Img", NomeLogo));
                    // The logo fills the right header cell, starting just right of the divider at
                    // 470. The box is 240 by 70 units, and the image is zoomed to fit.
                    g.DrawImage(img, start_x + fattore_pagina * 475, start_y, fattore_pagina * 240, fattore_pagina * 70, PictureAlignment.Left, SizeMode.Zoom);
                }
            }

            if (gestione == true)
            {
                // Both queries select the same 28 columns, so the indices used when drawing hold
                // for either branch. This one also filters on the position name, which needs a
                // fourth parameter.
                query = " SELECT TBL_TipoCancello.Report,         TBL_Installatore.RagioneSociale,         TBL_Installatore.Indirizzo,         TBL_Cliente.RagioneSociale,         TBL_Cliente.Indirizzo,         TBL_Cancello.Fabbricante,         TBL_Cancello.Indirizzo,         TBL_Cancello.Riferimento,         TBL_Cancello.Ubicazione,         TBL_Cancello.DataInstallazione,         TBL_TipoCancello.TipoCancello,         TBL_TipoCancello.Norma,         TBL_Cancello.MarcaModello,         TBL_Cancello.Dimensioni,         TBL_Cancello.Peso,         TBL_Cancello.Bordo,         TBL_Cancello.Sicurezza,         TBL_Cancello.Motore,         TBL_Cancello.Quadro,         TBL_Cancello.Nota,         TBL_Cancello.Power,         TBL_Cancello.Temp,         TBL_Cancello.NoteTester,         TBL_Cancello.Rapporto,         TBL_Cancello.DataRapporto,         TBL_Cancello.Eseguito,         TBL_Cancello.Approvato,         TBL_Posizioni.Descrizione    FROM TBL_Posizioni,         TBL_TipoCancello,         TBL_Cancello,         TBL_Cliente,         TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.Posizione = ? ";

            }
            else
            {
                // Without the position filter, the join can yield one row for each position of the
                // gate's type, and only the first row read is used below.
                query = " SELECT TBL_TipoCancello.Report,         TBL_Installatore.RagioneSociale,         TBL_Installatore.Indirizzo,         TBL_Cliente.RagioneSociale,         TBL_Cliente.Indirizzo,         TBL_Cancello.Fabbricante,         TBL_Cancello.Indirizzo,         TBL_Cancello.Riferimento,         TBL_Cancello.Ubicazione,         TBL_Cancello.DataInstallazione,         TBL_TipoCancello.TipoCancello,         TBL_TipoCancello.Norma,         TBL_Cancello.MarcaModello,         TBL_Cancello.Dimensioni,         TBL_Cancello.Peso,         TBL_Cancello.Bordo,         TBL_Cancello.Sicurezza,         TBL_Cancello.Motore,         TBL_Cancello.Quadro,         TBL_Cancello.Nota,         TBL_Cancello.Power,         TBL_Cancello.Temp,         TBL_Cancello.NoteTester,         TBL_Cancello.Rapporto,         TBL_Cancello.DataRapporto,         TBL_Cancello.Eseguito,         TBL_Cancello.Approvato,         TBL_Posizioni.Descrizione    FROM TBL_Posizioni,         TBL_TipoCancello,         TBL_Cancello,         TBL_Cliente,         TBL_Installatore   WHERE TBL_Cancello.Riferimento = ?     AND TBL_Cliente.RagioneSociale = ?     AND TBL_Installatore.RagioneSociale = ?     AND TBL_Installatore.ID = TBL_Cliente.IDInstallatore     AND TBL_Cliente.ID = TBL_Cancello.IDCliente     AND TBL_Cancello.IDTipoCancello = TBL_TipoCancello.ID     AND TBL_Posizioni.IDTipoCancello = TBL_TipoCancello.ID ";
            } // FINE    if (gestione == true) //

            cmd = new System.Data.OleDb.OleDbCommand(query, cn);
            cmd.Parameters.AddWithValue("?", Cancello);
            cmd.Parameters.AddWithValue("?", Cliente);
            cmd.Parameters.AddWithValue("?", Installatore);
            // The fourth parameter is added only when the query text contains the fourth question
            // mark.
            if (gestione == true)
            {
                cmd.Parameters.AddWithValue("?", Posizione);
            }
            rd = cmd.ExecuteReader();

            // When no gate record matches, the page keeps only the frame, title, logo and device
            // data.
            if (rd.Read())
            {
                if (gestione == true)
                {  // selezione automatica della posizione e del tipo di chiusura
                    // Column 27 is the position description and column 10 the gate type name.
                    // Outside gestione mode, the values from the earlier lookup are kept.
                    Posizione = rd.GetValue(27).ToString();
                    TipoChiusura = rd.GetValue(10).ToString();
                }

                // separatori per togliere gli a capo
                char[] charSeparators2 = new char[] { '\r', '\n' };

                // ------ Riferimento ------
                g.DrawString(start_x + fattore_pagina * 5, start_y + fattore_pagina * 10, frasi[195], PDFColor.Black, pdf_font_italic_small, 8F);
                // Column 23 (Rapporto) is centred in the left header cell.
                g.DrawTextBox(start_x + fattore_pagina * 10, start_y + fattore_pagina * 20, fattore_pagina * 130, fattore_pagina * 30, rd.GetValue(23).ToString(), ts_titolo, TextAlignment.Center, NoBorder);

                //------ Installatore ------
                g.DrawString(start_x + fattore_pagina * 155, start_y + fattore_pagina * 15, frasi[193], PDFColor.Black, pdf_font_italic_small, 8F);

                // lunghezza dell'etichetta
                float width_string = pdf_font_bold_small.GetTextWidth(frasi[193], 8F);
                // Column 2 is the installer address. Splitting on both CR and LF leaves an empty
                // piece between them, so "Via A\r\nRoma" becomes "Via A  Roma " with two spaces
                // and a trailing space.
                string testoIndirizzo = rd.GetValue(2).ToString();
                string[] words = testoIndirizzo.Split(charSeparators2);
                string testoIndirizzoPDF = "";
                // tolgo a capo
                for (int i = 0; i < words.Length; i++)
                {
                    testoIndirizzoPDF = testoIndirizzoPDF + words[i] + " ";
                }

                // Both installer boxes start right of the measured label width and shrink by that
                // width, so they stay inside the middle header cell. With a 40-unit label, the box
                // starts at 36 + 116 + 40 and is 217.5 - 40 wide. The name (column 1) goes on top
                // and the address in smaller text below.
                g.DrawTextBox(start_x + fattore_pagina * 160 + width_string, start_y + fattore_pagina * 5, fattore_pagina * 300 - width_string, fattore_pagina * 20, rd.GetValue(1).ToString(), ts_titolo, TextAlignment.Center, NoBorder);
                g.DrawTextBox(start_x + fattore_pagina * 160 + width_string, start_y + fattore_pagina * 30, fattore_pagina * 300 - width_string, fattore_pagina * 45, testoIndirizzoPDF, ts_small, TextAlignment.Center, NoBorder);

                // ------ inizio Dati cancello -----
                g.DrawString(start_x, start_y + fattore_pagina * 160, frasi[213], PDFColor.Black, pdf_font_bold_small, 8F);

                // Body rows are placed by y: client name (column 3) at 130, reference (column 7)
                // and installation date (column 9) at 160, location (column 8) at 190, then the
                // equipment grid from 230 down.
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 160, rd.GetValue(7).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);
                g.DrawString(start_x + fattore_pagina * 440, start_y + fattore_pagina * 160, frasi[216], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 600, start_y + fattore_pagina * 160, rd.GetValue(9).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x, start_y + fattore_pagina * 190, frasi[214], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 190, rd.GetValue(8).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x, start_y + fattore_pagina * 130, frasi[207], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 130, rd.GetValue(3).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x, start_y + fattore_pagina * 240, frasi[109], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 230, frasi[219], PDFColor.Gray, pdf_font_italic_small, 8F);
                // In the equipment grid, grey labels sit 10 units above black values in columns
                // 160, 320 and 480. Row 240 holds columns 12, 13 and 14, row 270 holds 17, 18 and
                // 20, and row 310 holds 15 and 16.
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 240, rd.GetValue(12).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 230, frasi[220], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 240, rd.GetValue(13).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 230, frasi[221], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 240, rd.GetValue(14).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 260, frasi[224], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 270, rd.GetValue(17).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 260, frasi[225], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 270, rd.GetValue(18).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 260, frasi[228], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 270, rd.GetValue(20).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 300, frasi[222], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 310, rd.GetValue(15).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 300, frasi[223], PDFColor.Gray, pdf_font_italic_small, 8F);
                g.DrawString(start_x + fattore_pagina * 320, start_y + fattore_pagina * 310, rd.GetValue(16).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                // TipoCancello 
                g.DrawString(start_x, start_y + fattore_pagina * 340, frasi[217], PDFColor.Black, pdf_font_bold_small, 8F);
                // TipoChiusura holds the combo text, the first lookup's type name, or column 10 in
                // gestione mode. Column 11 is printed beside it at 560.
                g.DrawString(start_x + fattore_pagina * 160, start_y + fattore_pagina * 340, TipoChiusura, PDFColor.Black, pdf_font_regular_small, 8F);
                g.DrawString(start_x + fattore_pagina * 440, start_y + fattore_pagina * 340, frasi[218], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 560, start_y + fattore_pagina * 340, rd.GetValue(11).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                // ------ Posizione ------
                g.DrawString(start_x, start_y + fattore_pagina * 365, frasi[194], PDFColor.Black, pdf_font_bold_small, 8F);
                TextStyle ts_altezza_8 = new TextStyle(pdf_font_regular_small, 8F, PDFColor.Black);
                // The position text goes in a 500 by 45 box, left-aligned, so long descriptions
                // wrap onto several lines inside the box; in gestione mode this text is column 27.
                g.DrawTextBox(start_x + fattore_pagina * 160, start_y + fattore_pagina * 352, fattore_pagina * 500, fattore_pagina * 45, Posizione, ts_altezza_8, TextAlignment.Left, NoBorder);


                // ------ Dati rapporto -----
                g.DrawString(start_x, start_y + fattore_pagina * 1020, frasi[234], PDFColor.Black, pdf_font_bold_small, 8F);
                // The report data fill the bottom strip: columns 24, 25 and 26 under their labels
                // at x 0, 240 and 480.
                g.DrawString(start_x, start_y + fattore_pagina * 1035, rd.GetValue(24).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 240, start_y + fattore_pagina * 1020, frasi[235], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 240, start_y + fattore_pagina * 1035, rd.GetValue(25).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 1020, frasi[236], PDFColor.Black, pdf_font_bold_small, 8F);
                g.DrawString(start_x + fattore_pagina * 480, start_y + fattore_pagina * 1035, rd.GetValue(26).ToString(), PDFColor.Black, pdf_font_regular_small, 8F);

            } // if (rd.Read())

            // chiude le connessioni aperte
            rd.Close();
            // Closes the main query's reader, then the connection opened at the start.
            cn.Close();

        }
    }
}
