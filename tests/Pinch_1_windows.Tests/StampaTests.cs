/*
 * Tests for the report window frmStampa, opened from the main window's Rapporto menu items.
 * Rapporto arms UI-thread timers that fill the report form, press PDF, answer the save dialog,
 * close the viewer's error box and, when asked, tick entries in the chart chooser. It then clicks
 * the menu item, which returns only after those modal windows have been driven to the end. The
 * saved PDF is read back as text by Archivio.TestoPdf, split into pages on form feeds, and the
 * assertions look for whole lines of it. One test instead prints on bitmaps through OnPrintPage
 * and counts red pixels per page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Pinch_1_windows.Tests
{
    /// <summary>
    /// The test report frmStampa, opened by the main window's Rapporto menu. Positions of gate type 1:
    /// A-Chiusura (ID 1) and B-Apertura (ID 2), both FdMax1 400, FsMax 150, FEnd 25, Td 0.75 s.
    /// </summary>
    public class StampaTests
    {
        /// <summary>
        /// A fixed path in the archive folder; Rapporto deletes it first, so a report that was
        /// never saved cannot be read from an earlier test.
        /// </summary>
        static readonly string Pdf = Path.Combine(Archivio.Cartella, "rapporto.pdf");

        // Gate 1: three tests at A-Chiusura (means Fd 320, Td 0.26, Fs 110, Fe 12: PASS) and two at
        // B-Apertura (Fd 475 over 400: FAIL).
        static void DuePosizioni()
        {
            // B-Apertura's means: (500 + 450) / 2 = 475, (0.30 + 0.90) / 2 = 0.60 s, (100 + 130) /
            // 2 = 115 and (10 + 20) / 2 = 15; A-Chiusura's come to 320, 0.26, 110 and 12.
            Archivio.Crea();
            // Ubicazione and MarcaModello appear on the first page as the gate's location and
            // make/model lines.
            Archivio.Esegui("UPDATE TBL_Cancello SET Ubicazione = 'Ingresso nord', MarcaModello = 'Neri SL-400' WHERE ID = 1");
            Archivio.Prova(1, "Prova 1", "p1.dat", Archivio.Tipo1(300, 250, 100, 10));
            Archivio.Prova(1, "Prova 2", "p2.dat", Archivio.Tipo1(320, 260, 110, 12));
            Archivio.Prova(1, "Prova 3", "p3.dat", Archivio.Tipo1(340, 270, 120, 14));
            Archivio.Prova(2, "Prova 4", "p4.dat", Archivio.Tipo1(500, 300, 100, 10));
            Archivio.Prova(2, "Prova 5", "p5.dat", Archivio.Tipo1(450, 900, 130, 20));
        }

        /// <summary>
        /// Only fields declared on the object's own type are found; for an unknown name GetField
        /// returns null and the GetValue call throws NullReferenceException.
        /// </summary>
        static T Campo<T>(object o, string nome) =>
            (T)o.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Three levels down is the first gate, whose parent is a customer node and whose children
        /// are its positions.
        /// </summary>
        static TreeNode Cancello(frmPrincipale m) => m.treePrincipale.Nodes[0].Nodes[0].Nodes[0];

        /// <summary>
        /// Uses the current culture, so the expected Td text has the same decimal separator as the
        /// report: 0.6 becomes 0.60 or 0,60.
        /// </summary>
        static string Due(double v) => string.Format("{0:0.00}", v);

        /// <summary>Answers the first shown form that matches, from a timer of the UI thread.</summary>
        static Timer Rispondi(Func<Form, bool> dialogo, Action<Form> risposta)
        {
            // System.Windows.Forms.Timer ticks on the UI thread, also inside the modal loops that
            // keep the menu click from returning.
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Visible skips forms not yet shown; the timer stops before answering so it
                // answers one form only, even if the answer opens a nested modal loop; return ends
                // the walk over OpenForms once the answer may have changed it.
                foreach (Form d in Application.OpenForms)
                    if (d.Visible && dialogo(d)) { t.Stop(); risposta(d); return; }
            };
            t.Start();
            return t;
        }

        /// <summary>Types the report's fields as a user would; the date is left empty.</summary>
        static void Compila(Form f)
        {
            Campo<TextBox>(f, "txtLaboratorio").Text = "Lab Prove Srl";
            Campo<TextBox>(f, "txtPorta").Text = "Porta Nord";
            Campo<TextBox>(f, "txtRapporto").Text = "RP-2026-01";
            Campo<TextBox>(f, "txtEseguito").Text = "Ing. Verdi";
            Campo<TextBox>(f, "txtApprovato").Text = "Dott. Gialli";
        }

        /// <summary>
        /// Runs a Rapporto command: the user fills the report (and, with the attachments ticked, the
        /// chooser), presses PDF and saves it; the PDF viewer is missing here, so its message box is
        /// closed. Returns the PDF's pages as text, runs of blanks made one.
        /// </summary>
        static string[] Rapporto(frmPrincipale m, string comando, Action<Form> compila, Action<frmStampaGrafici> scegli = null)
        {
            File.Delete(Pdf);
            // All timers start before the click, because the click blocks inside the modal report
            // window until everything is answered.
            var risposte = new List<Timer>
            {
                Rispondi(d => d is frmStampa, d => { compila(d); Campo<Button>(d, "button1").PerformClick(); }),
                Rispondi(d => d.GetType().Name == "DialogForm", d =>
                {
                    // The save dialog is found by its internal type name; its file name box is the
                    // one combo with DropDown style, and Save is found by the button's text.
                    d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Pdf;
                    d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }),
                Rispondi(d => d.GetType().Name == "MessageBoxForm", d => d.Close()),
            };
            // The chooser appears only when the test ticks the attachments, so its timer is added
            // only then; setting DialogResult closes it with OK.
            if (scegli != null)
                risposte.Add(Rispondi(d => d is frmStampaGrafici, d => { scegli((frmStampaGrafici)d); d.DialogResult = DialogResult.OK; }));
            // Blocks until the report window closes.
            Campo<MenuItem>(m, comando).PerformClick();
            // Timers that never fired are stopped too, so none of them answers a later test's
            // forms.
            risposte.ForEach(t => t.Dispose());

            string testo = Archivio.TestoPdf(Pdf);
            // Each page ends with a form feed, so the piece after the last one is empty and
            // dropped: two pages give three pieces, and two are kept.
            string[] pagine = testo.Split('\f');
            // Runs of blanks become one space, so a row reads as single-spaced values whatever the
            // column layout.
            return pagine.Take(pagine.Length - 1).Select(x => Regex.Replace(x, "[ \t]+", " ")).ToArray();
        }

        static frmPrincipale Avvia()
        {
            var m = new frmPrincipale();
            m.Show();
            return m;
        }

        [Fact]
        public void RapportoPdfSulCancello_DuePagineConCampiStrumentoCancelloEGriglia()
        {
            DuePosizioni();
            using (frmPrincipale m = Avvia())
            {
                m.treePrincipale.SelectedNode = Cancello(m);
                string[] pagine = Rapporto(m, "menuRapportoCancello", Compila);

                // The report has two pages: fields, instrument and gate on the first, the grid on
                // the second.
                Assert.Equal(2, pagine.Length);
                foreach (string riga in new[] { "Porta Porta Nord", "Rapporto n. RP-2026-01", "Eseguito da Ing. Verdi", "Approvato da Dott. Gialli",
                    "Strumento Pinch-1", "Numero di serie 0001", "Data ultima taratura 01/01/2026",
                    "Committente Cliente Bianchi", "Ubicazione Ingresso nord", "Marca/Modello Neri SL-400", "Tipo chiusura Cancello scorrevole" })
                    Assert.Contains("\n " + riga + "\n", pagine[0]);
                Assert.Contains("Lab Prove Srl", pagine[0]);
                Assert.Matches(new Regex(@"\n Data\n"), pagine[0]); // the date left empty

                // Each grid line of means is followed by the position's limits and its verdict.
                Assert.Contains(" 320 " + Due(0.26) + " 110 12\n A-Chiusura 400 " + Due(0.75) + " 150 25 PASS\n", pagine[1]);
                // 475 is over FdMax1 400, hence FAIL.
                Assert.Contains(" 475 " + Due(0.6) + " 115 15\n B-Apertura 400 " + Due(0.75) + " 150 25 FAIL\n", pagine[1]);
            }
        }

        [Fact]
        public void RapportoPdfConGraficiAllegati_UnaPaginaPerPosizioneSpuntata()
        {
            DuePosizioni();
            using (frmPrincipale m = Avvia())
            {
                // A customer node, with its gate selected in the list.
                m.treePrincipale.SelectedNode = Cancello(m).Parent;
                m.lstPrincipale.Items[0].Selected = true;
                // checkBox1 asks for attachments, which makes the chooser appear; the chooser tree
                // runs gate, positions, tests, and every node is ticked.
                string[] pagine = Rapporto(m, "menuRapportoCancello", f => { Compila(f); Campo<CheckBox>(f, "checkBox1").Checked = true; }, s =>
                {
                    TreeNode cancello = s.treeGrafici.Nodes[0];
                    cancello.Checked = true;
                    foreach (TreeNode posizione in cancello.Nodes)
                    {
                        posizione.Checked = true;
                        foreach (TreeNode prova in posizione.Nodes) prova.Checked = true;
                    }
                });

                // Two report pages plus one chart page per ticked position.
                Assert.Equal(4, pagine.Length);
                Assert.Contains("Porta: Cancello 1 - Posizione A-Chiusura", pagine[2]);
                // Prova 3's row keeps its own values on A-Chiusura's page.
                Assert.Contains("\nProva 3 340 " + Due(0.27) + " 120 14\n", pagine[2]);
                Assert.Matches(new Regex(@"Media 320 " + Regex.Escape(Due(0.26)) + @" 110 12 PASS"), pagine[2]);
                Assert.Contains("Porta: Cancello 1 - Posizione B-Apertura", pagine[3]);
                Assert.Matches(new Regex(@"Media 475 " + Regex.Escape(Due(0.6)) + @" 115 15 FAIL"), pagine[3]);
            }
        }

        [Fact]
        public void GraficiAllegati_OgniProvaConLaSuaCurvaQualunqueOrdineDiaIlDatabase()
        {
            Archivio.Crea();
            // Filed in the opposite order to the chooser's.
            Archivio.Prova(1, "Prova 2", "p2.dat", Archivio.Tipo1(320, 260, 110, 12));
            Archivio.Prova(1, "Prova 1", "p1.dat", Archivio.Tipo1(300, 250, 100, 10));
            using (frmPrincipale m = Avvia())
            {
                m.treePrincipale.SelectedNode = Cancello(m);
                string[] pagine = Rapporto(m, "menuRapportoCancello", f => { Compila(f); Campo<CheckBox>(f, "checkBox1").Checked = true; }, s =>
                {
                    // Ticks the gate and its first position, then every test of that position.
                    foreach (TreeNode n in new[] { s.treeGrafici.Nodes[0], s.treeGrafici.Nodes[0].Nodes[0] }) n.Checked = true;
                    foreach (TreeNode prova in s.treeGrafici.Nodes[0].Nodes[0].Nodes) prova.Checked = true;
                });

                // Prova 1 on the attachment page shows its own file's 300, not Prova 2's values.
                Assert.Contains("\nProva 1 300 " + Due(0.25) + " 100 10\n", pagine[2]);
            }
        }

        [Fact]
        public void RapportoPdfSulleProveDelloStrumento_UnaRigaPerProva()
        {
            Archivio.Crea();
            // Two instrument files and no archived tests; menuRapportoLista reports on the files.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0001_20260305_1430.dat"), Archivio.Tipo1(300, 250, 100, 10));
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0002_20260306_0905.dat"), Archivio.Tipo1(450, 800, 160, 30));
            using (frmPrincipale m = Avvia())
            {
                string[] pagine = Rapporto(m, "menuRapportoLista", Compila);

                Assert.Equal(2, pagine.Length);
                Assert.Contains("\n Norma EN 12453 - EN 12445\n", pagine[0]);
                // Each row of values is followed by the file's serial, date and time, rebuilt from
                // its name.
                Assert.Contains(" 300 " + Due(0.25) + " 100 10\n 0001 05/03/26 14:30\n", pagine[1]);
                Assert.Contains(" 450 " + Due(0.8) + " 160 30\n 0002 06/03/26 09:05\n", pagine[1]);
                // The list report gives no verdict.
                Assert.DoesNotContain("PASS", pagine[1]);
            }
        }

        [Fact]
        public void StampaSuCarta_IlPulsanteRiparteDallaPrimaDelleDuePagine()
        {
            DuePosizioni();
            using (frmPrincipale m = Avvia())
            {
                m.treePrincipale.SelectedNode = Cancello(m);
                var pagine = new List<Bitmap>();
                Timer dialogo = null;
                Timer stampa = Rispondi(d => d is frmStampa, f =>
                {
                    Compila(f);
                    // As a finished job leaves it; the print button must start again from page 1.
                    f.GetType().GetField("fine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, true);
                    // Mono prints only to an installed printer, its preview too: the dialog is cancelled
                    // and the pages are raised on the document as a printer would, over A4 bitmaps.
                    dialogo = Rispondi(d => d.GetType().Name == "DialogForm", d => d.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick());
                    // button2 is the print button; its printer dialog is cancelled by the timer
                    // armed just above.
                    Campo<Button>(f, "button2").PerformClick();
                    // Pages are drawn by calling OnPrintPage until HasMorePages is false; the
                    // limit of 5 stops a handler that keeps asking for more.
                    PrintDocument documento = Campo<PrintDocument>(f, "printDocument1");
                    PrintPageEventArgs e;
                    do
                    {
                        Bitmap pagina = new Bitmap(827, 1169);
                        using (Graphics g = Graphics.FromImage(pagina))
                        {
                            g.Clear(Color.White);
                            // Margins of 100 on each side of the 827 × 1169 page leave 627 × 969.
                            e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), new PageSettings());
                            typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(documento, new object[] { e });
                        }
                        pagine.Add(pagina);
                    } while (e.HasMorePages && pagine.Count < 5);
                    // Closing the report window ends its modal loop, so the menu click returns.
                    f.Close();
                });
                Campo<MenuItem>(m, "menuRapportoCancello").PerformClick();
                stampa.Dispose();
                // dialogo is set only inside the report timer's answer, which has run by the time
                // the click returns.
                dialogo.Dispose();

                // Two pages means the print started again at page 1 although fine was true.
                Assert.Equal(2, pagine.Count);
                // Page 1 is all black and grey; page 2 has the red FAIL and means of B-Apertura.
                Func<Bitmap, int> rossi = b =>
                {
                    int n = 0;
                    // Samples every second pixel in both directions and counts strong reds: R over
                    // 200, G and B under 80.
                    for (int x = 0; x < b.Width; x += 2)
                        for (int y = 0; y < b.Height; y += 2)
                        {
                            Color c = b.GetPixel(x, y);
                            if (c.R > 200 && c.G < 80 && c.B < 80) n++;
                        }
                    return n;
                };
                Assert.Equal(0, rossi(pagine[0]));
                Assert.True(rossi(pagine[1]) > 20, "red on page 2: " + rossi(pagine[1]));
            }
        }

        [Fact]
        public void TipoEN1125_NessunEsitoNellaGrigliaELaNotaInPrimaPagina()
        {
            Archivio.Crea();
            // Gate type 3 is the EN 1125 type.
            Archivio.Esegui("UPDATE TBL_Cancello SET IDTipoCancello = 3 WHERE ID = 1");
            // Position 5 is A-Anta.
            Archivio.Prova(5, "Prova 1", "p1.dat", Archivio.Tipo1(300, 250, 100, 10));
            using (frmPrincipale m = Avvia())
            {
                m.treePrincipale.SelectedNode = Cancello(m);
                string[] pagine = Rapporto(m, "menuRapportoCancello", Compila);

                Assert.Contains("Nessun esito PASS/FAIL per EN 1125", pagine[0]);
                // The limits line reads 220, 0.75, 80 and 80, with no verdict after it.
                Assert.Contains(" 300 " + Due(0.25) + " 100 10\n A-Anta 220 " + Due(0.75) + " 80 80\n", pagine[1]);
                Assert.DoesNotContain("PASS", pagine[1]);
                Assert.DoesNotContain("FAIL", pagine[1]);
            }
        }

        [Fact]
        public void Griglia_MediaDellePrimeCinqueProveDiOgniPosizioneEVerdettoSullaMedia()
        {
            Archivio.Crea();
            // A-Chiusura: five tests at 300 N and a sixth at 900 N, which the grid leaves out.
            for (int i = 1; i <= 6; i++)
                Archivio.Prova(1, "Prova " + i, "a" + i + ".dat", Archivio.Tipo1(i < 6 ? 300 : 900, 250, 100, 10));
            // B-Apertura: one test over FdMax1 but a mean under it; a mean Fe of 30 over FEnd 25.
            Archivio.Prova(2, "Prova 7", "b1.dat", Archivio.Tipo1(300, 250, 100, 20));
            // Means: (300 + 480) / 2 = 390, under 400 though 480 is over it; (20 + 40) / 2 = 30,
            // over FEnd 25, so the position fails on Fe.
            Archivio.Prova(2, "Prova 8", "b2.dat", Archivio.Tipo1(480, 250, 100, 40));
            using (frmPrincipale m = Avvia())
            {
                m.treePrincipale.SelectedNode = Cancello(m);
                string[] pagine = Rapporto(m, "menuRapportoCancello", Compila);

                // Had the sixth test counted, the mean would be (5 × 300 + 900) / 6 = 400 instead
                // of 300.
                Assert.Contains(" 300 " + Due(0.25) + " 100 10\n A-Chiusura 400 " + Due(0.75) + " 150 25 PASS\n", pagine[1]);
                Assert.Contains(" 390 " + Due(0.25) + " 100 30\n B-Apertura 400 " + Due(0.75) + " 150 25 FAIL\n", pagine[1]);
            }
        }
    }
}
