/*
 * Drives frmGrafico3 through the real main window. Each test rebuilds the archive and the Prove
 * folders with Archivio.Crea, writes synthetic curve files into Prove/Pinch-1 and opens
 * frmPrincipale. The owned panel is then exercised in one of two ways: through the UI, by
 * selecting lstFile items and pumping messages until its labels change, or by calling its
 * measuring methods directly. Its private controls are read by reflection. Test parallelism is off
 * for the assembly, since every test shares the start-folder archive and Application.OpenForms.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Pinch_1_windows.Tests
{
    /// <summary>
    /// The chart panel that the main window shows at start: the lstFile test against cmbPosizione's limits
    /// (position 1: FdMax1 400, FdMax2 260, FsMax 150, FEnd 25, Td 0.75 s, Tt 5 s).
    /// </summary>
    public class Grafico3Tests : IDisposable
    {
        // Mono's Form.Dispose leaves the owned chart panel open, its timer ticking into the next test's dialogs.
        public void Dispose()
        {
            // ToArray copies the list first, because disposing a form removes it from
            // Application.OpenForms while that list is being enumerated.
            foreach (Form x in Application.OpenForms.Cast<Form>().ToArray()) x.Dispose();
        }

        const BindingFlags Privato = BindingFlags.NonPublic | BindingFlags.Instance;

        static void Pinch1(string nome, byte[] contenuto) => File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), nome), contenuto);

        /// <summary>
        /// GetField returns null when no private instance field has that name, so a renamed control
        /// fails here with a NullReferenceException; a field of another type fails the cast.
        /// </summary>
        static T Membro<T>(frmGrafico3 g, string nome) => (T)typeof(frmGrafico3).GetField(nome, Privato).GetValue(g);

        /// <summary>Pumps messages (the panel's timer, the wait dialog) until the condition holds.</summary>
        static void Attendi(Func<bool> fatto)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // The loop gives up after 15 s, and the Assert below then fails the test instead of
            // hanging it. The condition is checked once more there, because it may have turned
            // true during the last sleep.
            while (!fatto() && sw.ElapsedMilliseconds < 15000)
            {
                // DoEvents runs timer ticks and paints on this thread; without it the panel's and
                // the wait dialog's WinForms timers would never fire while the test loops.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(fatto());
        }

        /// <summary>Pumps messages for a while, so that the paints already asked for are done.</summary>
        static void Pompa(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // A time-only condition: Pompa(1000) pumps for about a second and cannot fail, since
            // 1000 is below Attendi's 15000 ms limit.
            Attendi(() => sw.ElapsedMilliseconds > ms);
        }

        /// <summary>Starts the main window on the archive and returns its chart panel.</summary>
        static frmGrafico3 Avvia(out frmPrincipale f)
        {
            f = new frmPrincipale();
            f.Show();
            // Single throws unless the main window owns exactly one frmGrafico3 after Show.
            frmGrafico3 g = f.OwnedForms.OfType<frmGrafico3>().Single();
            g.dove = "Pinch-1"; // as its paint sets it
            return g;
        }

        /// <summary>The colour at the centre of the 48-px pass/fail picture, which the panel draws at
        /// (lblEsito.Left + 10 - 20, lblEsito.Top + 50).</summary>
        static Color Semaforo(frmGrafico3 g)
        {
            PictureBox pcb = Membro<PictureBox>(g, "pcbGrafico");
            Label esito = Membro<Label>(g, "lblEsito");
            using (Bitmap b = new Bitmap(pcb.Width, pcb.Height))
            {
                pcb.DrawToBitmap(b, new Rectangle(0, 0, pcb.Width, pcb.Height));
                // The picture is 48 px square, so adding 24 on both axes reaches its centre. For
                // example, with lblEsito at (200, 30) the pixel read is (214, 104).
                return b.GetPixel(esito.Left + 10 - 20 + 24, esito.Top + 50 + 24);
            }
        }

        [Fact]
        public void IlPannelloRidisegnaLaProvaSceltaConValoriEdEsito()
        {
            Archivio.Crea();
            // Fd 500 is over FdMax1 400, so the first file fails. The second, with Fd 300, Td 0.25
            // s, Fs 100 and Fe 10, is within every limit of position 1.
            Pinch1("0001_20260305_1430.dat", Archivio.Tipo1(500, 250, 100, 10));
            Pinch1("0002_20260306_0905.dat", Archivio.Tipo1(300, 250, 100, 10));
            using (frmPrincipale f = new frmPrincipale())
            {
                f.Show();
                frmGrafico3 g = f.OwnedForms.OfType<frmGrafico3>().Single();
                // One known entry shows that the phrase file copied by Archivio.Crea was loaded.
                Assert.Equal("Forza dinamica", f.frasi[177]);
                // PointToScreen takes client coordinates, so the panel is expected 410 px right of
                // the main window's client origin, at its top.
                Assert.Equal(f.PointToScreen(new Point(410, 0)), g.Location);
                Assert.True(g.Width >= 820 && g.Height >= 672);

                // Watches for the wait dialog; a message box (an error in the paint) is noted and closed.
                bool attesa = false;
                string messaggi = "";
                System.Windows.Forms.Timer spia = new System.Windows.Forms.Timer { Interval = 10 };
                spia.Tick += (s, e) =>
                {
                    // The |= keeps attesa true once the wait dialog has been seen, even if the
                    // dialog closes before the Attendi condition below holds.
                    attesa |= Application.OpenForms.OfType<frmformScarico>().Any();
                    // A form whose type is outside the program's assembly is taken as a message
                    // box. ToList materialises the query first because Close changes OpenForms.
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Assembly != typeof(frmPrincipale).Assembly).ToList())
                    {
                        messaggi += string.Join(" ", m.Controls.Cast<Control>().Select(c => c.Text));
                        m.Close();
                    }
                };
                spia.Start();
                Func<string, Label> lbl = nome => Membro<Label>(g, nome);
                // Lets the paints queued by Show finish before the first selection.
                Pompa(1000);

                f.lstFile.Items[0].Selected = true;
                Assert.True(f.AGGIORNA);
                Attendi(() => lbl("lblRiga1").Text == "0001 05/03/26 14:30" && lbl("lblForzaDinamica").Text == "500");
                Assert.True(attesa);
                // ToString("0.00") follows the current culture, so the expected Td of 250 ms reads
                // 0,25 or 0.25 as the label would.
                Assert.Equal(new[] { "500", 0.25.ToString("0.00"), "100", "10" },
                    new[] { "lblForzaDinamica", "lblTempoDinamico", "lblForzaStatica", "lblForzaFinale" }.Select(n => lbl(n).Text));
                Assert.Equal(Color.Red, lbl("lblForzaDinamica").ForeColor);
                // Colours are compared by ToArgb, because GetPixel returns an unnamed colour and
                // Color.Equals does not match it to a named one.
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Semaforo(g).ToArgb());

                // Resetting attesa after the first redraw settles means the next
                // Assert.True(attesa) proves that a second wait dialog appeared.
                Pompa(1000);
                attesa = false;
                f.lstFile.Items[1].Selected = true;
                Attendi(() => lbl("lblRiga1").Text == "0002 06/03/26 09:05" && lbl("lblForzaDinamica").Text == "300");
                Assert.True(attesa);
                Assert.True(g.esitoFd && g.esitoTd && g.esitoFs && g.esitoFe);
                Assert.Equal(Color.Black, lbl("lblForzaDinamica").ForeColor);
                Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), Semaforo(g).ToArgb());
                // After the redraw AGGIORNA is false again, and choosing another position raises
                // it, just as selecting a file does.
                Assert.False(f.AGGIORNA);
                f.cmbPosizione.SelectedIndex = 1;
                Assert.True(f.AGGIORNA);
                spia.Dispose();
                // Checked last, after the spy timer stops, so a message box raised anywhere in the
                // test fails it here, with the box's text in the failure.
                Assert.Equal("", messaggi);
            }
        }

        [Fact]
        public void IlTipoDelFileDipendeSoloDallaLunghezza()
        {
            Archivio.Crea();
            // Both files hold only zeros, so only the length can decide the type: 9999 bytes gives
            // type 1, and 10000 bytes or a missing file gives type 0.
            Pinch1("corto.dat", new byte[9999]);
            Pinch1("lungo.dat", new byte[10000]);
            frmPrincipale f;
            using (frmGrafico3 g = Avvia(out f))
            using (f)
            {
                Assert.Equal(1, g.IndividuaTipoFile(Path.Combine(Archivio.Prove("Pinch-1"), "corto.dat")));
                Assert.Equal(0, g.IndividuaTipoFile(Path.Combine(Archivio.Prove("Pinch-1"), "lungo.dat")));
                Assert.Equal(0, g.IndividuaTipoFile(Path.Combine(Archivio.Prove("Pinch-1"), "manca.dat")));
            }
        }

        [Fact]
        public void Tipo1LeggeIValoriDallIntestazioneEFsDallaCurvaSeRichiesto()
        {
            Archivio.Crea();
            byte[] b = Archivio.Tipo1(300, 250, 100, 10);
            // Fs is stored as two 7-bit bytes at offsets 6 and 7: 0 * 128 + 90 = 90.
            b[6] = 0; b[7] = 90; // Fs in the header 90 N, the curve's static force 100 N
            Pinch1("t1.dat", b);
            frmPrincipale f;
            using (frmGrafico3 g = Avvia(out f))
            using (f)
            {
                Assert.Equal(300, g.ForzaDinamicaMax("t1.dat", 400, 260, 150, 25, 0.75, 5.0));
                Assert.Equal(0.25, g.TempoDinamico("t1.dat", 400, 260, 150, 25, 0.75, 5.0), 6);
                Assert.Equal(90, g.ForzaStaticaMed("t1.dat", 400, 260, 150, 25, 0.75, 5.0));
                Assert.Equal(10, g.ForzaFinale("t1.dat", 400, 260, 150, 25, 0.75, 5.0));
                // Without the flag, Fs is the header's 90. With CALCOLA_PARAMETRI set, it is
                // measured on the curve's static plateau, which is 100.
                f.CALCOLA_PARAMETRI = true;
                Assert.Equal(100, g.ForzaStaticaMed("t1.dat", 400, 260, 150, 25, 0.75, 5.0));
            }
        }

        [Fact]
        public void Tipo0MisuraLaCurvaConICoefficientiDelDatabase()
        {
            Archivio.Crea();
            Archivio.Esegui("UPDATE TBL_Configurazione SET a1 = 20000 WHERE ID = 1"); // 2 N per count
            Pinch1("t0.dat", Archivio.Tipo0(150, 50, 5));
            frmPrincipale f;
            using (frmGrafico3 g = Avvia(out f))
            using (f)
            {
                // With a1 at 2 N per count, the curve's 150 peak counts become 300 N, the 50-count
                // plateau 100 N and the final 5 counts 10 N.
                Assert.Equal(300, g.ForzaDinamicaMax("t0.dat", 400, 260, 150, 25, 0.75, 5.0));
                // From just after the rise over FsMax (1.027 s) to just after the fall under it (1.241 s).
                Assert.Equal(0.214, g.TempoDinamico("t0.dat", 400, 260, 150, 25, 0.75, 5.0), 6);
                Assert.Equal(100, g.ForzaStaticaMed("t0.dat", 400, 260, 150, 25, 0.75, 5.0));
                Assert.Equal(10, g.ForzaFinale("t0.dat", 400, 260, 150, 25, 0.75, 5.0));
            }
        }

        [Fact]
        public void LEsitoSegueOgniLimiteConLaTolleranzaSuTd()
        {
            Archivio.Crea();
            Pinch1("ok.dat", Archivio.Tipo1(300, 250, 100, 10));
            Pinch1("td750.dat", Archivio.Tipo1(300, 750, 100, 10));
            Pinch1("td754.dat", Archivio.Tipo1(300, 754, 100, 10));
            Pinch1("td756.dat", Archivio.Tipo1(300, 756, 100, 10));
            Pinch1("fd.dat", Archivio.Tipo1(401, 250, 100, 10));
            Pinch1("fs.dat", Archivio.Tipo1(300, 250, 151, 10));
            Pinch1("fe.dat", Archivio.Tipo1(300, 250, 100, 26));
            byte[] picco = Archivio.Tipo1(300, 250, 100, 10);
            // Index 300 of the 10 ms samples is 3 s, and 3 * 128 + 60 = 444 N. That is over FdMax1
            // 400, while the header's Fd stays 300.
            picco[10 + 2 * 300] = 3; picco[11 + 2 * 300] = 60; // 444 N at 3 s, after the impact
            Pinch1("picco.dat", picco);
            frmPrincipale f;
            using (frmGrafico3 g = Avvia(out f))
            using (f)
            {
                // The pass/fail result comes back as True or False text, followed by the names of
                // the limits whose flags were cleared, so one string records both.
                Func<string, string> esito = file => g.proveValideReport(new[] { file }, 1, 400, 260, 150, 25, 0.75f, 5.0f)
                    + (g.esitoFd ? "" : " Fd") + (g.esitoTd ? "" : " Td") + (g.esitoFs ? "" : " Fs") + (g.esitoFe ? "" : " Fe");
                Assert.Equal("True", esito("ok.dat"));
                Assert.Equal("True", esito("td750.dat"));
                // Td is tolerant: 754 ms against the 0.75 s limit still passes while 756 ms fails,
                // so the margin lies between 4 and 6 ms.
                Assert.Equal("True", esito("td754.dat"));
                Assert.Equal("False Td", esito("td756.dat"));
                Assert.Equal("False Fd", esito("fd.dat"));
                Assert.Equal("False Fs", esito("fs.dat"));
                Assert.Equal("False Fe", esito("fe.dat"));
                // The late peak and the missing file both fail while all four flags stay set, so
                // the result is more than the four flags combined.
                Assert.Equal("False", esito("picco.dat"));
                Assert.Equal("False", esito("manca.dat"));
            }
        }
    }
}
