/*
 * Tests for the chart window frmGrafico. Each test builds a fresh archive with Archivio.Crea,
 * starts the main window through Avvia and picks tests in its tree, list or pocket window. It then
 * opens the chart with a menu click and reads the chart's private labels, picture box and print
 * document by reflection through Campo. Attendi pumps the message loop after each click so the
 * chart can load and paint before the assertions run. Modal dialogs that a command raises are
 * answered by a Risposte timer, so the click that raises them sits inside its using block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Pinch_1_windows.Tests
{
    /// <summary>
    /// frmGrafico, the fixed chart window, opened from the main window's Grafici menu.
    /// </summary>
    public class GraficoTests : IDisposable
    {
        // A chart left open after its main window has gone would paint with no Owner in the next test.
        public void Dispose()
        {
            // ToArray takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while the loop would still be walking that collection.
            foreach (Form x in Application.OpenForms.Cast<Form>().ToArray()) x.Dispose();
        }

        // Three archived tests at position A-Chiusura (FdMax1 400, FsMax 150, FEnd 25): Prova 3 is over FdMax1.
        static frmPrincipale Avvia(int posizione = 1)
        {
            // Tipo1's second value is shown in seconds with two decimals, so 250 reads 0.25 on the
            // chart; the other three values appear as given.
            Archivio.Prova(posizione, "Prova 1", "p1.dat", Archivio.Tipo1(300, 250, 100, 10));
            Archivio.Prova(posizione, "Prova 2", "p2.dat", Archivio.Tipo1(350, 300, 120, 20));
            Archivio.Prova(posizione, "Prova 3", "p3.dat", Archivio.Tipo1(450, 280, 140, 15));
            var f = new frmPrincipale();
            f.Show();
            // The phrase table, as the program reads it (pairs of lines, the second kept).
            string[] righe = File.ReadAllLines(Path.Combine(Archivio.Cartella, "italiano.txt"), Encoding.UTF7);
            // i / 2 turns line index 1 into phrase 0, 3 into phrase 1 and 5 into phrase 2, so
            // frasi is filled from the start.
            for (int i = 1; i < righe.Length; i += 2) f.frasi[i / 2] = righe[i];
            return f;
        }

        /// <summary>
        /// Four levels below the first root lies the position whose child nodes are the archived
        /// tests, so Nodes[2] of it is Prova 3.
        /// </summary>
        static TreeNode Posizione(frmPrincipale f) => f.treePrincipale.Nodes[0].Nodes[0].Nodes[0].Nodes[0];

        /// <summary>
        /// Last() picks the newest chart owned by the main window when more than one is open.
        /// </summary>
        static frmGrafico Apri(frmPrincipale f)
        {
            Campo<MenuItem>(f, "menuGraficoFisso").PerformClick();
            Attendi();
            return f.OwnedForms.OfType<frmGrafico>().Last();
        }

        static void Attendi()
        {
            // About 300 ms in 30 passes: enough for the 100 ms Risposte timer to tick a few times
            // and for queued paints to run.
            for (int i = 0; i < 30; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static T Campo<T>(object o, string nome)
        {
            // Walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class; the first type that declares the name wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo c = t.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (c != null) return (T)c.GetValue(o);
            }
            // Reached only when no type in the chain declares the field, so a renamed control
            // fails the test with its name.
            throw new MissingFieldException(nome);
        }

        /// <summary>
        /// Returns Fd, Td, Fs and Fe of one row, in that order; the suffix picks the row: empty for
        /// the first, "2" and "3" for the next ones, "M" for the means.
        /// </summary>
        static string[] Riga(frmGrafico g, string suffisso) =>
            new[] { "lblForzaDinamica", "lblTempoDinamico", "lblForzaStatica", "lblForzaFinale" }.Select(l => Campo<Label>(g, l + suffisso).Text).ToArray();

        static Bitmap Disegno(frmGrafico g)
        {
            PictureBox p = Campo<PictureBox>(g, "pcbGrafico");
            var b = new Bitmap(p.Width, p.Height);
            // Renders the picture box into a bitmap of its own size, so pixel checks use the
            // picture box's coordinates.
            p.DrawToBitmap(b, new Rectangle(0, 0, p.Width, p.Height));
            return b;
        }

        static byte[] Byte(Bitmap b)
        {
            // Saved as BMP so two drawings can be compared as byte arrays: equal pictures give
            // equal arrays, and a changed pixel changes them.
            using (var m = new MemoryStream()) { b.Save(m, System.Drawing.Imaging.ImageFormat.Bmp); return m.ToArray(); }
        }

        // The centre of the pass/fail picture, drawn at (530, 460), or (530, 450) in the pocket view.
        static Color Semaforo(frmGrafico g, int y = 484) => Disegno(g).GetPixel(554, y);

        /// <summary>
        /// Built with FromArgb because Color equality also compares the name, and GetPixel returns
        /// unnamed colours that would never equal Color.Green or Color.Red.
        /// </summary>
        static readonly Color Verde = Color.FromArgb(0, 128, 0), Rosso = Color.FromArgb(255, 0, 0);

        /// <summary>
        /// Answers the modal dialogs while it lives: the save dialog with the given file, message boxes with OK
        /// (their texts are kept).
        /// </summary>
        sealed class Risposte : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also inside the message loop of a
            /// modal dialog, which is how it reaches dialogs opened by a click that has not yet
            /// returned.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            /// <summary>
            /// Texts of the message boxes, in the order they were closed.
            /// </summary>
            public readonly List<string> Messaggi = new List<string>();

            public Risposte(string file)
            {
                timer.Tick += delegate
                {
                    // Another snapshot, since closing a message box changes Application.OpenForms
                    // during the loop.
                    foreach (Form d in Application.OpenForms.Cast<Form>().ToArray())
                        if (d.GetType().Name == "DialogForm")
                        {
                            // The dialog forms are matched by type name because they are internal
                            // to Windows Forms; the save dialog's form keeps its FileDialog in the
                            // field owner, whose file name box and Save button are then driven as
                            // a user would.
                            FileDialog fd = Campo<FileDialog>(d, "owner");
                            Campo<ComboBox>(fd, "fileNameComboBox").Text = file;
                            Campo<Button>(fd, "openSaveButton").PerformClick();
                        }
                        else if (d.GetType().Name == "MessageBoxForm")
                        {
                            // The text is read before Close, so it is kept after the form goes
                            // away.
                            Messaggi.Add(Campo<string>(d, "msgbox_text"));
                            d.Close();
                        }
                };
                timer.Start();
            }

            /// <summary>
            /// Once the timer is disposed it stops, and any later dialog waits for a user.
            /// </summary>
            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>
        /// A single test node: Fd 450 is over FdMax1 400, so the Fd value turns red and the
        /// pass/fail picture is red.
        /// </summary>
        [Fact]
        public void UnaProvaDellAlberoConValoriEdEsito()
        {
            Archivio.Crea();
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f).Nodes[2];
                frmGrafico g = Apri(f);

                Assert.Equal("Prova 3", g.Text);
                Assert.Equal("Prova 3", Campo<Label>(g, "lblRiga1").Text);
                Assert.Equal(new[] { "450", "0.28", "140", "15" }, Riga(g, ""));
                Assert.Equal(Color.Red, Campo<Label>(g, "lblForzaDinamica").ForeColor);
                Assert.Equal(Rosso, Semaforo(g));
            }
        }

        [Fact]
        public void TreProveDiUnaPosizioneConMedieEdEsito()
        {
            Archivio.Crea();
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f);
                // Selecting the position fills lstPrincipale with its three tests; selecting all
                // of them gives three rows plus the means.
                foreach (ListViewItem i in f.lstPrincipale.Items) i.Selected = true;
                frmGrafico g = Apri(f);

                Assert.Equal(new[] { "Prova 1", "Prova 2", "Prova 3" }, new[] { "lblRiga1", "lblRiga2", "lblRiga3" }.Select(l => Campo<Label>(g, l).Text));
                Assert.Equal(new[] { "Prova 1", "Prova 2", "Prova 3" }, new[] { "lblGraf1", "lblGraf2", "lblGraf3" }.Select(l => Campo<Label>(g, l).Text));
                Assert.Equal(new[] { "300", "0.25", "100", "10" }, Riga(g, ""));
                Assert.Equal(new[] { "350", "0.30", "120", "20" }, Riga(g, "2"));
                Assert.Equal(new[] { "450", "0.28", "140", "15" }, Riga(g, "3"));
                // Row 5's Fs and Fe stand under their columns too.
                Assert.Equal(new[] { "lblForzaStatica", "lblForzaFinale" }.Select(l => Campo<Label>(g, l).Left), new[] { "lblForzaStatica5", "lblForzaFinale5" }.Select(l => Campo<Label>(g, l).Left));
                // Means: (300 + 350 + 450) / 3 = 366 under FdMax1 400, so the position passes.
                Assert.Equal(new[] { "366", "0.28", "120", "15" }, Riga(g, "M"));
                // In the means row, Td is (0.25 + 0.30 + 0.28) / 3 = 0.277, shown as 0.28, Fs is
                // (100 + 120 + 140) / 3 = 120 and Fe is (10 + 20 + 15) / 3 = 15.
                Assert.Equal(Verde, Semaforo(g));
            }
        }

        [Fact]
        public void OgniProvaRestaNellaSuaRigaQualunqueOrdineDiaIlDatabase()
        {
            Archivio.Crea();
            // Filed before the others, listed after them.
            Archivio.Prova(1, "Prova 4", "p4.dat", Archivio.Tipo1(380, 260, 130, 12));
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f);
                // List items 2 and 3 are Prova 3 and Prova 4; the chart must put them in rows 1
                // and 2 with each test's own values, whatever order the database holds them in.
                f.lstPrincipale.Items[2].Selected = true;
                f.lstPrincipale.Items[3].Selected = true;
                frmGrafico g = Apri(f);

                Assert.Equal(new[] { "Prova 3", "Prova 4" }, new[] { "lblRiga1", "lblRiga2" }.Select(l => Campo<Label>(g, l).Text));
                Assert.Equal(new[] { "450", "0.28", "140", "15" }, Riga(g, ""));
                Assert.Equal(new[] { "380", "0.26", "130", "12" }, Riga(g, "2"));
            }
        }

        [Fact]
        public void ProvaDelloStrumento()
        {
            Archivio.Crea();
            // The file name carries a serial, a date and a time; the chart title rebuilds them as
            // serial, day/month/two-digit year and hour:minute.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0001_20260305_1430.dat"), Archivio.Tipo1(320, 260, 110, 12));
            using (var f = Avvia())
            {
                // The instrument's files are listed in lstFile; selecting the first is enough for
                // the chart menu to open it.
                f.lstFile.Items[0].Selected = true;
                frmGrafico g = Apri(f);

                Assert.Equal("0001 05/03/26 14:30", g.Text);
                // dove holds the same folder name that was given to Archivio.Prove for the file.
                Assert.Equal("Pinch-1", g.dove);
                Assert.Equal(new[] { "320", "0.26", "110", "12" }, Riga(g, ""));
                Assert.Equal(Verde, Semaforo(g));
            }
        }

        static frmGrafico ApriPocket(frmPrincipale f, out frmPocket pocket)
        {
            Campo<MenuItem>(f, "menuPocket").PerformClick();
            pocket = f.OwnedForms.OfType<frmPocket>().Last();
            pocket.listProve.Items[0].Selected = true;
            // Raises ItemActivate through the protected OnItemActivate, as a double-click or Enter
            // would; the item is selected first so the activation has a test to open.
            typeof(ListView).GetMethod("OnItemActivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pocket.listProve, new object[] { EventArgs.Empty });
            Attendi();
            return f.OwnedForms.OfType<frmGrafico>().Last();
        }

        [Fact]
        public void PocketSiApreDallaFinestraPocketESiChiudeTornandoci()
        {
            Archivio.Crea();
            // The pocket view reads its file from the Temp folder.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Temp"), "grafico.dat"), Archivio.Tipo1(380, 240, 130, 30));
            using (var f = Avvia())
            {
                frmGrafico g = ApriPocket(f, out frmPocket pocket);

                Assert.Equal("grafico.dat", pocket.listProve.Items[0].Text);
                // formPocket links the chart back to the window it came from, which the close on
                // deactivate returns to.
                Assert.Same(pocket, g.formPocket);
                Assert.Equal("grafico.dat", g.Text);
                Assert.Equal(new[] { "380", "0.24", "130", "30" }, Riga(g, ""));
                Assert.Equal(Rosso, Semaforo(g, 474));   // Fe 30 over FEnd 25

                // Losing the focus closes it and gives it back to the pocket window.
                typeof(Form).GetMethod("OnDeactivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { EventArgs.Empty });
                // Attendi lets the close and the reshow of the pocket window run before the
                // checks.
                Attendi();
                Assert.True(g.IsDisposed);
                Assert.True(pocket.Visible);
            }
        }

        [Fact]
        public void PocketGiudicaColLaPosizioneScelta_EStampaEPdfLoRifiutano()
        {
            Archivio.Crea();
            // Raising B-Apertura's FEnd to 40 is what lets the same Fe 30 pass once cmbPosizione
            // picks position 2.
            Archivio.Esegui("UPDATE TBL_Posizioni SET FEnd = 40 WHERE ID = 2");
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Temp"), "grafico.dat"), Archivio.Tipo1(380, 240, 130, 30));
            // A unique name in the temp folder keeps runs from sharing the file.
            string pdf = Path.Combine(Path.GetTempPath(), "pocket-" + Guid.NewGuid() + ".pdf");
            using (var f = Avvia())
            {
                f.cmbPosizione.SelectedValue = 2;
                frmGrafico g = ApriPocket(f, out _);
                Assert.Equal(Verde, Semaforo(g, 474));   // Fe 30 within B-Apertura's FEnd 40

                using (var r = new Risposte(pdf))
                {
                    // The print page is drawn by calling OnPrintPage directly on a white bitmap,
                    // so a refused print shows as a page left blank.
                    var pagina = new Bitmap(850, 1100);
                    using (Graphics gr = Graphics.FromImage(pagina))
                    {
                        gr.Clear(Color.White);
                        typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Campo<PrintDocument>(g, "printGrafico"),
                            new object[] { new PrintPageEventArgs(gr, new Rectangle(0, 0, 850, 1100), new Rectangle(0, 0, 850, 1100), new PageSettings()) });
                    }
                    // menuItem8 is the PDF command; both it and the print page raise the same
                    // message box, which Risposte closes and records.
                    Campo<MenuItem>(g, "menuItem8").PerformClick();
                    Attendi();
                    Assert.Equal(new[] { "Per effettuare la stampa trasferire la prova sul PC", "Per effettuare la stampa trasferire la prova sul PC" }, r.Messaggi);
                    Assert.Equal(Color.White.ToArgb(), pagina.GetPixel(300, 300).ToArgb());
                    // The save dialog still names the file, but the file is left with no bytes;
                    // FileInfo.Length would throw if it were missing.
                    Assert.Equal(0, new FileInfo(pdf).Length);
                }
            }
            File.Delete(pdf);
        }

        [Fact]
        public void ZoomMascheraEGrigliaCambianoIlDisegno()
        {
            Archivio.Crea();
            using (var f = Avvia())
            {
                // Nodes[0] is Prova 1, with Fd 300 and a pass.
                f.treePrincipale.SelectedNode = Posizione(f).Nodes[0];
                frmGrafico g = Apri(f);
                // The normal drawing is kept so every later state can be compared with it.
                byte[] normale = Byte(Disegno(g));

                Campo<MenuItem>(g, "menuItem4").PerformClick();   // Zoom t x 5
                Assert.NotEqual(normale, Byte(Disegno(g)));
                // Zoom swaps the two menu items: x5 hides itself and shows x1, and going back to
                // x1 gives a byte-identical drawing.
                Assert.True(Campo<MenuItem>(g, "menuItem6").Visible);
                Assert.False(Campo<MenuItem>(g, "menuItem4").Visible);
                Campo<MenuItem>(g, "menuItem6").PerformClick();   // Zoom t x 1
                Assert.Equal(normale, Byte(Disegno(g)));

                Campo<MenuItem>(g, "menuItem5").PerformClick();   // Maschera off
                // The mask item starts checked; the click clears it.
                Assert.False(Campo<MenuItem>(g, "menuItem5").Checked);
                byte[] senzaMaschera = Byte(Disegno(g));
                Assert.NotEqual(normale, senzaMaschera);
                Campo<MenuItem>(g, "menuItem7").PerformClick();   // Griglia on
                Assert.True(Campo<MenuItem>(g, "menuItem7").Checked);
                // The grid is compared with the drawing without the mask, so only the grid lines
                // make the difference.
                Assert.NotEqual(senzaMaschera, Byte(Disegno(g)));
            }
        }

        [Fact]
        public void StampaDisegnaLaPaginaDelGrafico()
        {
            Archivio.Crea();
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f).Nodes[0];
                frmGrafico g = Apri(f);
                // Mono has no printer here and its PreviewPrintController needs one, so the page is
                // drawn by the document's own PrintPage handler on a bitmap.
                var pagina = new Bitmap(850, 1100);
                using (Graphics gr = Graphics.FromImage(pagina))
                {
                    gr.Clear(Color.White);
                    typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Campo<PrintDocument>(g, "printGrafico"),
                        new object[] { new PrintPageEventArgs(gr, new Rectangle(0, 0, 850, 1100), new Rectangle(0, 0, 850, 1100), new PageSettings()) });
                }
                // The curve is drawn from x 165 on the axis at y 441; the Fd zone starts at its crossing
                // (1.02 s, x 236) on the page too.
                Assert.Equal(Color.Blue.ToArgb(), pagina.GetPixel(170, 441).ToArgb());
                // Just right of the crossing, at x 250, the Fd zone has its fill colour; at x 220,
                // left of the crossing, the page is still white.
                Assert.Equal(Color.FromArgb(255, 14, 2).ToArgb(), pagina.GetPixel(250, 200).ToArgb());
                Assert.Equal(Color.White.ToArgb(), pagina.GetPixel(220, 200).ToArgb());
            }
        }

        [Fact]
        public void EsportaBitmapSalvaUnBmp()
        {
            Archivio.Crea();
            string bmp = Path.Combine(Path.GetTempPath(), "grafico-" + Guid.NewGuid() + ".bmp");
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f).Nodes[0];
                frmGrafico g = Apri(f);
                // Risposte answers the save dialog of menuItem3 with this path.
                using (new Risposte(bmp))
                {
                    Campo<MenuItem>(g, "menuItem3").PerformClick();
                    Attendi();
                }
                PictureBox p = Campo<PictureBox>(g, "pcbGrafico");
                Label valore = Campo<Label>(g, "lblForzaDinamica");
                using (var b = new Bitmap(bmp))
                {
                    // The saved image has the picture box's size, so its pixels are addressed in
                    // the box's coordinates.
                    Assert.Equal(p.Size, b.Size);
                    // As on screen: the value labels over the chart keep their white, the pass/fail picture its colour.
                    Assert.Equal(Color.White.ToArgb(), b.GetPixel(valore.Left - p.Left + 1, valore.Top - p.Top + 1).ToArgb());
                    // 540, 484 lies inside the pass/fail picture; Prova 1 passes, so it is green.
                    Assert.Equal(Verde.ToArgb(), b.GetPixel(540, 484).ToArgb());
                }
                // A BMP file starts with the ASCII letters BM.
                Assert.Equal("BM", Encoding.ASCII.GetString(File.ReadAllBytes(bmp), 0, 2));
            }
            File.Delete(bmp);
        }

        [Fact]
        public void StampaPdfDiUnaProva()
        {
            Archivio.Crea();
            string pdf = Path.Combine(Path.GetTempPath(), "prova-" + Guid.NewGuid() + ".pdf");
            using (var f = Avvia())
            {
                f.treePrincipale.SelectedNode = Posizione(f).Nodes[0];
                frmGrafico g = Apri(f);
                using (var r = new Risposte(pdf))
                {
                    Campo<MenuItem>(g, "menuItem8").PerformClick();
                    Attendi();
                    // No PDF viewer here: Process.Start fails and the program says so.
                    Assert.Equal(new[] { "File or PDF reader not found" }, r.Messaggi);
                }
                // TestoPdf turns the saved PDF into text; \s+ in the patterns allows any spacing
                // the extraction leaves between columns.
                string testo = Archivio.TestoPdf(pdf);
                Assert.Matches(@"Porta: Cancello 1\s+-\s+Posizione A-Chiusura", testo);
                // Prova 1 alone, at 300, 0.25, 100 and 10, stays within A-Chiusura's limits, hence
                // PASS.
                Assert.Matches(@"Prova 1\s+300\s+0.25\s+100\s+10\s+PASS", testo);
                Assert.Contains("Misure secondo EN 12445", testo);
            }
            File.Delete(pdf);
        }

        [Fact]
        public void StampaPdfDiTreProveLeggeIlTipoDiCancelloDellaPosizione()
        {
            // An EN 1125 gate: the footer follows the gate type the query reads after the notes.
            Archivio.Crea();
            // With gate type 3, the footer lines name EN 1125, while the means row still carries a
            // verdict against the position's limits.
            Archivio.Esegui("UPDATE TBL_Cancello SET IDTipoCancello = 3 WHERE ID = 1");
            string pdf = Path.Combine(Path.GetTempPath(), "tre-" + Guid.NewGuid() + ".pdf");
            // Avvia(5) files the three tests at position 5, A-Anta.
            using (var f = Avvia(5))
            {
                f.treePrincipale.SelectedNode = Posizione(f);
                foreach (ListViewItem i in f.lstPrincipale.Items) i.Selected = true;
                frmGrafico g = Apri(f);
                using (new Risposte(pdf))
                {
                    Campo<MenuItem>(g, "menuItem8").PerformClick();
                    Attendi();
                }
                string testo = Archivio.TestoPdf(pdf);
                Assert.Matches(@"Prova 2\s+350\s+0.30\s+120\s+20", testo);
                // Means against A-Anta (FdMax1 220): 366 is over it.
                Assert.Matches(@"Media\s+366\s+0.28\s+120\s+15\s+FAIL", testo);
                Assert.Contains("Misure su dispositivi EN 1125", testo);
                Assert.Contains("Nessun esito PASS/FAIL per EN 1125", testo);
            }
            File.Delete(pdf);
        }

        [Fact]
        public void UnaFinestraMaiApertaCalcolaConACoefficientiEPercorsoPropri()
        {
            // frmStampa computes with frmGrafico instances it never shows.
            Archivio.Crea();
            Archivio.Esegui("UPDATE TBL_Configurazione SET a1 = 20000 WHERE ID = 1");
            // Tipo0 writes a file of the other format, with three values instead of Tipo1's four.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Associate"), "grezzo.dat"), Archivio.Tipo0(300, 100, 10));
            // The form is created but never shown or owned; dove alone tells it which folder to
            // read.
            using (var g = new frmGrafico())
            {
                g.dove = "Associate";
                // a1 = 20000 * 0.0001 = 2: newtons are twice the raw values.
                Assert.Equal(600, g.ForzaDinamicaMax("grezzo.dat", 400, 260, 150, 25, 0.75, 5));
                // Raw Fe 10 × 2 = 20.
                Assert.Equal(20, g.ForzaFinale("grezzo.dat", 400, 260, 150, 25, 0.75, 5));
                // After the reads, TipoFile is 0, the type of the Tipo0 file.
                Assert.Equal(0, g.TipoFile);
            }
        }
    }
}
