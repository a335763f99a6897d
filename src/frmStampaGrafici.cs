/*
 * Builds a three-level check-box tree from the archive: the gate at the root, one node per
 * position, and one node per test reference under it, for the gate, client and installer named by
 * the caller. The caller sets those names and imgCancello before the form loads; treeGrafici is
 * public, so the ticks can be read once the dialog closes. The check handler keeps ticks
 * consistent: a ticked test ticks its ancestors, a node passes its state down, and no position
 * keeps more than five ticked tests.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// Chooses the charts to attach to a report: the gate, its positions and their tests, with check
	/// boxes. At most five tests of a position are drawn, so at most five can be ticked.
	/// </summary>
	public class frmStampaGrafici : System.Windows.Forms.Form
	{
		public string nomeCancello;
		public string nomeCliente;
		public string nomeInstallatore;
		public int imgCancello;
		public string percorsoArchivio = Path.Combine(Application.StartupPath, "Database", "db.mdb");
		public System.Windows.Forms.TreeView treeGrafici;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnulla;

		public frmStampaGrafici()
		{
			this.treeGrafici = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.treeGrafici.CheckBoxes = true;
			this.treeGrafici.Location = new System.Drawing.Point(8, 8);
			this.treeGrafici.Size = new System.Drawing.Size(320, 300);
			this.treeGrafici.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeGrafici_AfterCheck);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 316);
			this.btnOK.Size = new System.Drawing.Size(76, 24);
			this.btnOK.Text = "OK";
			this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnulla.Location = new System.Drawing.Point(252, 316);
			this.btnAnnulla.Size = new System.Drawing.Size(76, 24);
			this.btnAnnulla.Text = "Annulla";
			this.ClientSize = new System.Drawing.Size(336, 348);
			this.Controls.Add(this.treeGrafici);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnulla);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnnulla;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmStampaGrafici_Load);
		}

		private void frmStampaGrafici_Load(object sender, System.EventArgs e)
		{
			this.Text = nomeCancello;
			TreeNode cancello = treeGrafici.Nodes.Add(nomeCancello);
			cancello.ImageIndex = imgCancello;
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
			cn.Open();
			// Names are compared after trimming trailing spaces, and the three ? parameters are
			// positional, so installer, client and gate must be added in that order.
			OleDbCommand cmd = new OleDbCommand("SELECT RTRIM(TBL_Posizioni.Posizione), RTRIM(TBL_Prove.Riferimento) "
				+ "FROM TBL_Installatore, TBL_Cliente, TBL_Cancello, TBL_Posizioni, TBL_Prove "
				+ "WHERE RTRIM(TBL_Installatore.RagioneSociale) = ? AND RTRIM(TBL_Cliente.RagioneSociale) = ? AND RTRIM(TBL_Cancello.Riferimento) = ? "
				+ "AND TBL_Cliente.IDInstallatore = TBL_Installatore.ID AND TBL_Cancello.IDCliente = TBL_Cliente.ID "
				+ "AND TBL_Prove.IDCancello = TBL_Cancello.ID AND TBL_Prove.IDPosizione = TBL_Posizioni.ID "
				+ "ORDER BY TBL_Posizioni.Posizione, TBL_Prove.Riferimento", cn);
			cmd.Parameters.AddWithValue("?", nomeInstallatore);
			cmd.Parameters.AddWithValue("?", nomeCliente);
			cmd.Parameters.AddWithValue("?", nomeCancello);
			OleDbDataReader rd = cmd.ExecuteReader();
			TreeNode posizione = null;
			while (rd.Read())
			{
				// Rows come sorted by position, so a new position node starts whenever the
				// position text changes; rows (A,t1),(A,t2),(B,t1) give A with t1 and t2, then B
				// with t1.
				if (posizione == null || posizione.Text != rd.GetValue(0).ToString())
					posizione = cancello.Nodes.Add(rd.GetValue(0).ToString());
				posizione.Nodes.Add(rd.GetValue(1).ToString());
			}
			rd.Close();
			cn.Close();
			treeGrafici.ExpandAll();
		}

		/// <summary>
		/// A tick reaches the gate and the position above it, so that the test counts; ticking the gate
		/// or a position ticks what is below it, and a sixth test of a position is refused.
		/// </summary>
		private void treeGrafici_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Ticks set in code raise this event with an unknown action; returning here keeps the
			// handler from reacting to its own changes.
			if (e.Action == TreeViewAction.Unknown)
				return;
			TreeNode n = e.Node;
			// The event comes after the tick, so the count includes this test: with five already
			// ticked it reaches 6, and the new tick is undone.
			if (n.Checked && n.Level == 2 && Spuntati(n.Parent) > 5)
			{
				n.Checked = false;
				return;
			}
			// Only ticking climbs up; unticking a test leaves its position and gate ticked.
			for (TreeNode p = n.Parent; n.Checked && p != null; p = p.Parent)
				p.Checked = true;
			Spunta(n, n.Checked);
		}

		private static void Spunta(TreeNode n, bool valore)
		{
			int prove = 0;
			foreach (TreeNode figlio in n.Nodes)
			{
				// Under a position only the first five tests in tree order get ticked, so ticking
				// a position with seven tests leaves the last two unticked.
				figlio.Checked = valore && (n.Level != 1 || ++prove <= 5);
				Spunta(figlio, figlio.Checked);
			}
		}

		private static int Spuntati(TreeNode posizione)
		{
			int n = 0;
			foreach (TreeNode prova in posizione.Nodes)
				if (prova.Checked)
					n++;
			return n;
		}
	}
}
