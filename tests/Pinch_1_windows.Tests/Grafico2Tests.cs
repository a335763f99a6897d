/*
 * These tests drive the chart window frmGrafico2 through the main window, each over an archive
 * rebuilt by Archivio, and read its results from private fields by reflection and from pixels of
 * the drawn chart. A test fills the archive, opens a Principale, selects tree nodes or list items,
 * clicks Grafici > Grafico, and pumps messages with Attendi so the chart can load and paint. Modal
 * dialogs (save as, message boxes, gate settings) are answered by Rispondi's UI timer. That timer
 * has to be started before the click that opens the dialog, because the click does not return
 * until the dialog closes. Verdicts are read from the colour of the traffic light, and drawings
 * are compared by a hash of their bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pinch_1_windows.Tests
{
    /// <summary>
    /// The chart window frmGrafico2, opened by the main window's Grafici > Grafico.
    /// </summary>
    public class Grafico2Tests
    {
        // Gate 1 (type 1), position 1 A-Chiusura: FdMax1 400, FdMax2 260, FsMax 150, FEnd 25, Td 0.75, Tt 5.
        static void Archivio3Prove()
        {
            Archivio.Crea();
            // Prova 1 has Fd 300, Td 250 ms, Fs 100 and Fe 10, all within the position's limits.
            // The three Fd values average (300 + 350 + 380) / 3 = 343.3, which the later asserts
            // expect as 343.
            Archivio.Prova(1, "Prova 1", "a.dat", Archivio.Tipo1(300, 250, 100, 10));
            Archivio.Prova(1, "Prova 2", "b.dat", Archivio.Tipo1(350, 300, 120, 15));
            Archivio.Prova(1, "Prova 3", "c.dat", Archivio.Tipo1(380, 260, 130, 20));
        }

        /// <summary>
        /// The main window, which at the end of a test also closes the charts it opened: a chart
        /// left open would paint from a main window already gone.
        /// </summary>
        class Principale : frmPrincipale
        {
            /// <summary>
            /// Each chart opened by a test is owned by this window, so it is disposed before the
            /// main window's own teardown runs.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    foreach (Form f in OwnedForms) f.Dispose();
                base.Dispose(disposing);
            }
        }

        static T Campo<T>(object o, string nome)
        {
            // The search walks up from the runtime type, so a field declared in frmPrincipale is
            // still found through the Principale subclass. A name that no class in the chain
            // declares ends in a NullReferenceException once t runs past object.
            Type t = o.GetType();
            while (t.GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null) t = t.BaseType;
            return (T)t.GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        static string Testo(frmGrafico2 f, string etichetta) => Campo<Label>(f, etichetta).Text;

        static void Attendi()
        {
            // Ten rounds of DoEvents with a 20 ms pause, about 200 ms in all, let the queued load,
            // layout and paint messages run before the test reads anything.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>Shows the main window, lets the test select, then opens the chart with Grafici > Grafico.</summary>
        static frmGrafico2 Apri(frmPrincipale m, Action<frmPrincipale> seleziona)
        {
            m.Show();
            seleziona(m);
            // The click opens the chart without blocking, so the new window can be picked from
            // OwnedForms right after it.
            Campo<MenuItem>(m, "menuGrafico").PerformClick();
            // Last takes the newest chart, because a test may open a second chart while the first
            // is still open.
            frmGrafico2 f = m.OwnedForms.OfType<frmGrafico2>().Last();
            Attendi();
            return f;
        }

        /// <summary>
        /// The first node four levels down is used by these tests as position 1 of gate 1; its
        /// child nodes are the archived tests, Nodes[0] being Prova 1.
        /// </summary>
        static TreeNode Posizione(frmPrincipale m) => m.treePrincipale.Nodes[0].Nodes[0].Nodes[0].Nodes[0];

        static void Prove(frmPrincipale m, params int[] indici)
        {
            // The position is selected first, so lstPrincipale lists that position's tests before
            // the given indexes are marked.
            m.treePrincipale.SelectedNode = Posizione(m);
            foreach (int i in indici) m.lstPrincipale.Items[i].Selected = true;
        }

        static Bitmap Disegno(frmGrafico2 f)
        {
            PictureBox p = Campo<PictureBox>(f, "pcbGrafico");
            Bitmap b = new Bitmap(p.Width, p.Height);
            // DrawToBitmap renders the picture box at its current size, including the controls
            // laid over it, so pixels can be read as the screen would show them.
            p.DrawToBitmap(b, new Rectangle(0, 0, p.Width, p.Height));
            return b;
        }

        /// <summary>The verdict as the traffic light drawn beside the table shows it.</summary>
        static string Verdetto(frmGrafico2 f)
        {
            Label esito = Campo<Label>(f, "lblEsito");
            // The light is sampled 4 px right of and 74 px below the top-left of lblEsito, in the
            // chart bitmap's coordinates. Green (0, 128, 0) reads as PASS and pure red as FAIL.
            // Any other colour is returned by name, so a failing assert shows what was found.
            Color c = Disegno(f).GetPixel(esito.Left + 4, esito.Top + 74);
            return c.ToArgb() == Color.FromArgb(0, 128, 0).ToArgb() ? "PASS" : c.ToArgb() == Color.FromArgb(255, 0, 0).ToArgb() ? "FAIL" : c.ToString();
        }

        static string Impronta(Bitmap b)
        {
            using (var ms = new MemoryStream())
            {
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                // The MD5 of the BMP bytes, in Base64, stands for the whole picture: two drawings
                // match only if every pixel matches.
                return Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(ms.ToArray()));
            }
        }

        /// <summary>Answers the first modal dialog that matches, from a timer of the UI thread.</summary>
        static void Rispondi(Func<Form, bool> dialogo, Action<Form> risposta)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside a dialog's
            // modal loop and can reach the dialog through Application.OpenForms every 100 ms.
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms)
                    if (dialogo(d)) { t.Stop(); t.Dispose(); risposta(d); return; }
            };
            t.Start();
        }

        // Mono's file dialog: types the name in its editable combo and presses Save.
        static void SalvaCome(string file) => Rispondi(d => d.GetType().Name == "DialogForm", d =>
        {
            // Only the editable combo (DropDown style) is taken as the file name field, and the
            // Save button then writes to the name typed there.
            d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        });

        [Fact]
        public void UnaProva_MostraValoriEVerdetto()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                Assert.Equal("Prova 1", Testo(f, "lblGraf1"));
                // The expected Td of 250 ms is formatted with the current culture, so the decimal
                // separator matches what the label shows.
                Assert.Equal(new[] { "300", string.Format("{0:0.00}", 0.25), "100", "10" },
                    new[] { Testo(f, "lblForzaDinamica"), Testo(f, "lblTempoDinamico"), Testo(f, "lblForzaStatica"), Testo(f, "lblForzaFinale") });
                // With Fd 300 under FdMax1 400, Fs 100 under 150 and Fe 10 under 25, the light is
                // green.
                Assert.Equal("PASS", Verdetto(f));
            }
        }

        [Fact]
        public void TreProve_LegendaRigaMediaEVerdettoDalleMedieNonDallaSingola()
        {
            Archivio3Prove();
            // Prove 2 and 3 are each over FdMax1, their mean (343) is not.
            Archivio.Esegui("UPDATE TBL_Posizioni SET FdMax1 = 345 WHERE ID = 1");
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => Prove(x, 0, 1, 2));
                Assert.Equal(new[] { "Prova 1", "Prova 2", "Prova 3" }, new[] { Testo(f, "lblGraf1"), Testo(f, "lblGraf2"), Testo(f, "lblGraf3") });
                Assert.Equal(new[] { "300", "350", "380", "343" },
                    new[] { Testo(f, "lblForzaDinamica"), Testo(f, "lblForzaDinamica2"), Testo(f, "lblForzaDinamica3"), Testo(f, "lblForzaDinamicaM") });
                // Fs averages (100 + 120 + 130) / 3 = 116.7, expected as "116", and Fe averages
                // (10 + 15 + 20) / 3 = 15.
                Assert.Equal(new[] { "116", "15" }, new[] { Testo(f, "lblForzaStaticaM"), Testo(f, "lblForzaFinaleM") });
                Assert.Equal("PASS", Verdetto(f));
                // The three curves in their colours.
                Bitmap b = Disegno(f);
                var colori = new System.Collections.Generic.HashSet<int>();
                // Only the top half of the picture is scanned for colours; one colour per test is
                // expected there: blue, maroon and green.
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height / 2; y++) colori.Add(b.GetPixel(x, y).ToArgb());
                foreach (Color c in new[] { Color.Blue, Color.Maroon, Color.Green })
                    Assert.Contains(c.ToArgb(), colori);

                // Prova 3 alone is judged on its own value.
                frmGrafico2 g = Apri(m, x => { x.lstPrincipale.SelectedItems.Clear(); x.treePrincipale.SelectedNode = Posizione(x).Nodes[2]; });
                Assert.Equal("380", Testo(g, "lblForzaDinamica"));
                // 380 is over the 345 limit, so the value is shown in red and the light turns red
                // too.
                Assert.Equal(Color.Red, Campo<Label>(g, "lblForzaDinamica").ForeColor);
                Assert.Equal("FAIL", Verdetto(g));
            }
        }

        [Fact]
        public void DueProve_OgniProvaNellaSuaRigaQualunqueOrdineDiaIlDatabase()
        {
            Archivio.Crea();
            // Filed in the opposite order to the list's.
            Archivio.Prova(1, "Prova 2", "b.dat", Archivio.Tipo1(350, 300, 120, 15));
            Archivio.Prova(1, "Prova 1", "a.dat", Archivio.Tipo1(300, 250, 100, 10));
            using (var m = new Principale())
            {
                // The list shows Prova 1 first, although it was filed second; the chart is
                // expected to follow the list's order, not the insertion order.
                frmGrafico2 f = Apri(m, x => Prove(x, 0, 1));
                Assert.Equal(new[] { "Prova 1", "Prova 2" }, new[] { Testo(f, "lblGraf1"), Testo(f, "lblGraf2") });
                Assert.Equal(new[] { "300", "350" }, new[] { Testo(f, "lblForzaDinamica"), Testo(f, "lblForzaDinamica2") });
                string pdf = Path.Combine(Archivio.Cartella, "grafico.pdf");
                File.Delete(pdf);
                // Both answers are armed before the print click. Each timer waits for its own
                // dialog type: first the save dialog, then the message box shown after the PDF is
                // written.
                SalvaCome(pdf);
                Rispondi(d => d.GetType().Name == "MessageBoxForm", d => d.Close());
                Campo<MenuItem>(f, "menuItem9").PerformClick();
                // pdftotext -layout keeps table rows on one line, so the test name, then spaces,
                // then 300 prove that Prova 1's value sits in Prova 1's row.
                Assert.Matches(@"Prova 1 +300 ", Archivio.TestoPdf(pdf));
            }
        }

        [Fact]
        public void ProvaStrumento_SiLeggeDaPinch1()
        {
            Archivio.Crea();
            // A file in Prove/Pinch-1 is listed in lstFile, not in the archive tree. Its name
            // carries the number, date and time that the chart is expected to show as its title.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0001_20260305_1430.dat"), Archivio.Tipo1(320, 260, 110, 12));
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.lstFile.Items[0].Selected = true);
                Assert.Equal("0001 05/03/26 14:30", f.Text);
                Assert.Equal("Pinch-1", f.dove);
                Assert.Equal(new[] { "320", "110", "12" }, new[] { Testo(f, "lblForzaDinamica"), Testo(f, "lblForzaStatica"), Testo(f, "lblForzaFinale") });
                // 320, 110 and 12 are within limits 400, 150 and 25, so the verdict is PASS.
                Assert.Equal("PASS", Verdetto(f));
            }
        }

        [Fact]
        public void MascheraGrigliaZoom_DaMenuEDaCaselle_CambianoIlDisegno()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                string prima = Impronta(Disegno(f));
                foreach (string voce in new[] { "menuItem5", "menuItem7", "menuItem4" })
                {
                    MenuItem menu = Campo<MenuItem>(f, voce);
                    // menuItem5, menuItem7 and menuItem4 are paired with the mask, grid and zoom
                    // boxes in that order.
                    CheckBox casella = Campo<CheckBox>(f, voce == "menuItem5" ? "boxMaschera" : voce == "menuItem7" ? "boxGriglia" : "boxZoom");
                    bool spuntata = casella.Checked;
                    menu.PerformClick();
                    // Clicking the menu item flips its box and changes the drawing; setting the
                    // box back must give back the first drawing exactly. This shows that the box
                    // alone decides what is drawn.
                    Assert.NotEqual(spuntata, casella.Checked);
                    Assert.NotEqual(prima, Impronta(Disegno(f)));
                    casella.Checked = spuntata;
                    Assert.Equal(prima, Impronta(Disegno(f)));
                }
                Assert.True(Campo<MenuItem>(f, "menuItem5").Checked);
            }
        }

        [Fact]
        public void Ridimensionare_RidisponeGraficoETabella()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                // At 1200 × 800 the picture box is expected 25 px narrower and 50 px shorter, 1175
                // × 750.
                f.Size = new Size(1200, 800);
                Attendi();
                PictureBox p = Campo<PictureBox>(f, "pcbGrafico");
                Assert.Equal(new Size(1175, 750), p.Size);
                // The Fd row label is expected 10 × 24 = 240 px above the picture's bottom edge.
                Assert.Equal(p.Top + p.Height - 10 * 24, Campo<Label>(f, "lblColonnaFd").Top);
                // The verdict label is expected 200 + 4 × 150 + 20 = 820 px right of the column
                // titles.
                Assert.Equal(200 + 4 * 150 + 20, Campo<Label>(f, "lblEsito").Left - Campo<Label>(f, "lblTitoloColonne").Left);
                Assert.Equal("PASS", Verdetto(f));
            }
        }

        [Fact]
        public void Stampa_DisegnaLaPaginaDelGrafico()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                PrintDocument stampa = Campo<PrintDocument>(f, "printGrafico");
                // Mono's print controllers, PreviewPrintController too, need an installed printer:
                // the page is raised on the document as a printer would, over an A4 bitmap.
                Bitmap pagina = new Bitmap(827, 1169);
                using (Graphics g = Graphics.FromImage(pagina))
                {
                    g.Clear(Color.White);
                    // Page sizes in PrintPageEventArgs are in hundredths of an inch: 827 × 1169 is
                    // A4, and the margin bounds leave one inch on every side.
                    var e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), new PageSettings());
                    // OnPrintPage is protected, so it is called by reflection. It raises
                    // PrintPage, whose handler on the chart draws onto the bitmap.
                    typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(stampa, new object[] { e });
                }
                int blu = 0, scrittura = 0;
                for (int x = 0; x < pagina.Width; x++)
                    for (int y = 0; y < pagina.Height; y++)
                    {
                        Color c = pagina.GetPixel(x, y);
                        if (c.ToArgb() == Color.Blue.ToArgb()) blu++;
                        else if (c.R < 80 && c.G < 80 && c.B < 80) scrittura++;
                    }
                // More than 100 pure blue pixels stand for the first test's curve. More than 1000
                // pixels with every channel under 80 stand for the dark text and axes.
                Assert.True(blu > 100, "curve " + blu);
                Assert.True(scrittura > 1000, "text and axes " + scrittura);
            }
        }

        [Fact]
        public void EsportaBitmap_SalvaIlGraficoInUnBmp()
        {
            Archivio3Prove();
            string bmp = Path.Combine(Archivio.Cartella, "grafico.bmp");
            File.Delete(bmp);
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                SalvaCome(bmp);
                Campo<MenuItem>(f, "menuItem3").PerformClick();
                PictureBox p = Campo<PictureBox>(f, "pcbGrafico");
                Label valore = Campo<Label>(f, "lblForzaDinamica"), esito = Campo<Label>(f, "lblEsito");
                using (var b = new Bitmap(bmp))
                {
                    // The exported bitmap has the picture box's size, so label positions turn into
                    // bitmap positions by subtracting the picture's left and top.
                    Assert.Equal(p.Size, b.Size);
                    // As on screen: the value labels over the chart keep their white, the traffic light its green.
                    Assert.Equal(Color.White.ToArgb(), b.GetPixel(valore.Left - p.Left + 1, valore.Top - p.Top + 1).ToArgb());
                    // The verdict light is sampled at the same offset Verdetto uses, here on the
                    // saved file.
                    Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), b.GetPixel(esito.Left + 4, esito.Top + 74).ToArgb());
                }
                // Every BMP file starts with the two ASCII bytes BM.
                Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(bmp), 0, 2));
            }
        }

        [Fact]
        public void StampaPdf_ScriveIntestazioneGraficoTabellaEVerdetto()
        {
            Archivio3Prove();
            string pdf = Path.Combine(Archivio.Cartella, "grafico.pdf");
            File.Delete(pdf);
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => Prove(x, 0, 1, 2));
                SalvaCome(pdf);
                // Mono's Process.Start of a document throws (it starts no viewer): the chart says so in a message box.
                Rispondi(d => d.GetType().Name == "MessageBoxForm", d => d.Close());
                Campo<MenuItem>(f, "menuItem9").PerformClick();
            }
            // The PDF is read only after the main window and its chart are disposed; the file
            // itself was already written by the click.
            string testo = Archivio.TestoPdf(pdf);
            // pdftotext ends each page with a form feed, so a single one means a single page.
            Assert.Equal(1, testo.Count(c => c == '\f'));
            // The header comes from the archive's installer, customer and gate, followed by a
            // table heading, the time axis label, the third test's legend, the Fd mean and the
            // verdict.
            foreach (string s in new[] { "Installatore Rossi", "Cliente Bianchi", "Cancello 1", "Fd max", "t (s)", "Prova 3", "343", "PASS" })
                Assert.Contains(s, testo);
        }

        [Fact]
        public void Impostazioni_SalvaUnLimiteCheIlGraficoPoiUsa()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                Assert.Equal("PASS", Verdetto(f));
                frmNuovoCancello impostazioni = null;
                // The settings window opens modally from the chart's menu. This answer edits
                // position 1's FdMax1 to 250 and saves, which closes the dialog and lets the click
                // return.
                Rispondi(d => d is frmNuovoCancello, d =>
                {
                    impostazioni = (frmNuovoCancello)d;
                    DataGridView grd = impostazioni.grdPosizioni;
                    grd.CurrentCell = grd.Rows[0].Cells["FdMax1"];
                    // The new value is typed into the grid's editing control, as a user would type
                    // it, so the edit is pending in the grid when Save is pressed.
                    grd.BeginEdit(true);
                    grd.EditingControl.Text = "250";
                    impostazioni.btnSalva.PerformClick();
                });
                Campo<MenuItem>(f, "menuItem8").PerformClick();
                // The settings window is expected to be owned by the chart, not by the main
                // window.
                Assert.Same(f, impostazioni.Owner);
                Assert.True(m.AGGIORNALISTA);
                // After the save the chart is expected to judge again with the new limit: Fd 300
                // is now over 250, so FAIL with the value in red.
                Assert.Equal("FAIL", Verdetto(f));
                Assert.Equal(Color.Red, Campo<Label>(f, "lblForzaDinamica").ForeColor);
            }
        }

        [Fact]
        public void NormaEN1125_AvvisaCheNonCiSonoEsiti()
        {
            Archivio3Prove();
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                // For the default gate type the message box holds phrases 248 and 259 of the
                // loaded phrase list, joined by a newline.
                Assert.Equal(m.frasi[248] + "\n" + m.frasi[259], Testo(f, "textMessaggio"));
            }
            // The same gate as an EN 1125 door, its test at the door's position.
            Archivio.Esegui("UPDATE TBL_Cancello SET IDTipoCancello = 3");
            Archivio.Prova(5, "Prova 5", "e.dat", Archivio.Tipo1(200, 250, 60, 10));
            using (var m = new Principale())
            {
                frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[0]);
                // The title of a single test's chart is its reference.
                Assert.Equal("Prova 5", f.Text);
                // For the EN 1125 door the message changes to phrases 260 and 282.
                Assert.Equal(m.frasi[260] + "\n" + m.frasi[282], Testo(f, "textMessaggio"));
            }
        }

        [Fact]
        public void ValutaGrafico_UnSecondoPiccoBocciaLaProva()
        {
            Archivio.Crea();
            // After the impact, a second rise above Fs max and above the first peak, from 3.0 to 3.2 s.
            byte[] tipo1 = Archivio.Tipo1(200, 250, 100, 10), tipo0 = Archivio.Tipo0(300, 100, 10);
            // Compact samples are 10 ms apart, so points 300 to 320 cover 3.0 to 3.2 s. They are
            // set to 250, written as 1 and 122 in the two 7-bit bytes, which is above Fs max 150
            // and above the 200 peak.
            for (int i = 300; i <= 320; i++) { tipo1[10 + 2 * i] = 250 / 128; tipo1[11 + 2 * i] = 250 % 128; }
            // Raw samples are 1 ms apart, so 3000 to 3200 cover the same 3.0 to 3.2 s. They are
            // set to 350, above the 300 peak.
            for (int i = 3000; i <= 3200; i++) { tipo0[2 * i] = 350 / 128; tipo0[2 * i + 1] = 350 % 128; }
            Archivio.Prova(1, "Prova 1", "a.dat", tipo1);
            Archivio.Prova(1, "Prova 2", "b.dat", tipo0);
            using (var m = new Principale())
            {
                foreach (int prova in new[] { 0, 1 })
                {
                    // With the main window's curve check off, both tests pass on their values
                    // alone.
                    m.VALUTA_GRAFICO = false;
                    frmGrafico2 f = Apri(m, x => x.treePrincipale.SelectedNode = Posizione(x).Nodes[prova]);
                    Assert.Equal("PASS", Verdetto(f));
                    // The flag is turned on after the chart is open, and the verdict is expected
                    // to change at the next drawing without reopening the chart.
                    m.VALUTA_GRAFICO = true;
                    Assert.Equal("FAIL", Verdetto(f));
                }
            }
        }
    }
}
