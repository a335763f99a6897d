/*
 * Checks what the main form shows when it opens on a freshly created archive holding tests and
 * instrument files in the "Pinch-1" folder. Each test seeds the archive, shows frmPrincipale,
 * drives its tree and list selection, and reads the controls back. xUnit builds a new class
 * instance per test and calls Dispose after it, which closes every form still open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Pinch_1_windows.Tests
{
    public class PrincipaleTests : IDisposable
    {
        // Mono's Form.Dispose leaves the owned chart panel open, its timer ticking into the next test's dialogs.
        public void Dispose()
        {
            // ToArray takes a copy first, since disposing a form removes it from
            // Application.OpenForms while the loop walks it.
            foreach (Form x in Application.OpenForms.Cast<Form>().ToArray()) x.Dispose();
        }

        [Fact]
        public void AllaPartenzaRiempieAlberoListeECombo()
        {
            Archivio.Crea();
            Archivio.Prova(1, "Prova 1", "a.dat", Archivio.Tipo1(300, 250, 100, 10));
            Archivio.Prova(1, "Prova 2", "b.dat", Archivio.Tipo1(300, 250, 100, 10));
            // A file named number_yyyyMMdd_HHmm.dat is expected in lstFile as "number dd/MM/yy
            // HH:mm", so the name carries the text the list shows.
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0001_20260305_1430.dat"), Archivio.Tipo1(300, 250, 100, 10));
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0002_20260306_0905.dat"), Archivio.Tipo1(300, 250, 100, 10));

            using (var f = new frmPrincipale())
            {
                // Show raises the form's Load event before the tree and lists are read.
                f.Show();
                // Four levels deep: installer, customer, gate and closure type, with the tests one
                // level further down.
                TreeNode posizione = f.treePrincipale.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("Installatore Rossi > Cliente Bianchi > Cancello 1 > A-Chiusura > Prova 1",
                    string.Join(" > ", new[] { posizione.Parent.Parent.Parent.Text, posizione.Parent.Parent.Text, posizione.Parent.Text, posizione.Text, posizione.Nodes[0].Text }));

                // Selecting the closure-type node fills lstPrincipale with its tests in the order
                // they were added.
                f.treePrincipale.SelectedNode = posizione;
                Assert.Equal(new[] { "Prova 1", "Prova 2" }, new[] { f.lstPrincipale.Items[0].Text, f.lstPrincipale.Items[1].Text });
                Assert.Equal(new[] { "0001 05/03/26 14:30", "0002 06/03/26 09:05" }, new[] { f.lstFile.Items[0].Text, f.lstFile.Items[1].Text });

                Assert.Equal(3, f.cmbTipoChiusura.Items.Count);
                Assert.Equal("Cancello scorrevole", f.cmbTipoChiusura.Text);
                Assert.Equal(2, f.cmbPosizione.Items.Count);
                Assert.Equal(1, System.Convert.ToInt32(f.cmbPosizione.SelectedValue));
            }
        }

        [Fact]
        public void UnNodoDellAlberoToglieLaSelezioneDellaProvaDelloStrumento()
        {
            Archivio.Crea();
            Archivio.Prova(1, "Prova 1", "a.dat", Archivio.Tipo1(300, 250, 100, 10));
            File.WriteAllBytes(Path.Combine(Archivio.Prove("Pinch-1"), "0001_20260305_1430.dat"), Archivio.Tipo1(300, 250, 100, 10));

            using (var f = new frmPrincipale())
            {
                f.Show();
                f.lstFile.Items[0].Selected = true;
                // The chart windows take lstFile's selection before the tree's test node.
                f.treePrincipale.SelectedNode = f.treePrincipale.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                // Selecting a test node in the tree must leave no instrument file selected in
                // lstFile.
                Assert.Empty(f.lstFile.SelectedItems);
            }
        }
    }
}
