/*
 * Edits the six limits of each position of one gate type in a grid bound to a DataTable, and
 * writes back only the rows the user changed. The load handler fills the table only when generico
 * is true, reading the rows of CancelloGenerico, and then marks them unchanged. The save button
 * runs one UPDATE per modified row and sets AGGIORNA_LISTA when at least one ran. The caller sets
 * generico, CancelloGenerico and, if needed, percorsoArchivio before the form loads.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// The gate-type settings: in generic mode it shows the positions of gate type CancelloGenerico
	/// with their limits, lets the user change them and saves them; AGGIORNA_LISTA tells the caller
	/// that something was saved.
	/// </summary>
	public class frmNuovoCancello : System.Windows.Forms.Form
	{
		public bool generico = false;
		public int CancelloGenerico;
		public bool AGGIORNA_LISTA = false;
		public string percorsoArchivio = Path.Combine(Application.StartupPath, "Database", "db.mdb");
		public System.Windows.Forms.DataGridView grdPosizioni;
		public System.Windows.Forms.Button btnSalva;
		DataTable posizioni = new DataTable();
		/// <summary>
		/// Names both the limit columns of the table and, in order, the SET parameters of the
		/// UPDATE; names starting with T get float columns, the others int.
		/// </summary>
		static readonly string[] LIMITI = { "FdMax1", "FdMax2", "FsMax", "FEnd", "Td", "Tt" };

		public frmNuovoCancello()
		{
			this.grdPosizioni = new System.Windows.Forms.DataGridView();
			this.btnSalva = new System.Windows.Forms.Button();
			this.grdPosizioni.Location = new System.Drawing.Point(8, 8);
			this.grdPosizioni.Size = new System.Drawing.Size(620, 220);
			// With no adding or deleting, the table keeps exactly the rows read at load, so the
			// save only has updates to make.
			this.grdPosizioni.AllowUserToAddRows = false;
			this.grdPosizioni.AllowUserToDeleteRows = false;
			this.btnSalva.Location = new System.Drawing.Point(548, 236);
			this.btnSalva.Size = new System.Drawing.Size(80, 24);
			this.btnSalva.Text = "Salva";
			this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
			this.ClientSize = new System.Drawing.Size(636, 268);
			this.Controls.Add(this.grdPosizioni);
			this.Controls.Add(this.btnSalva);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Impostazioni";
			this.Load += new System.EventHandler(this.frmNuovoCancello_Load);
		}

		/// <summary>
		/// Returns an open connection to the archive; each caller closes it.
		/// </summary>
		OleDbConnection Connessione()
		{
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
			cn.Open();
			return cn;
		}

		private void frmNuovoCancello_Load(object sender, System.EventArgs e)
		{
			if (!generico)
				return;
			posizioni.Columns.Add("ID", typeof(int));
			posizioni.Columns.Add("Posizione", typeof(string));
			foreach (string limite in LIMITI)
				posizioni.Columns.Add(limite, limite.StartsWith("T") ? typeof(float) : typeof(int));
			OleDbConnection cn = Connessione();
			OleDbCommand cmd = new OleDbCommand("SELECT ID, Posizione, FdMax1, FdMax2, FsMax, FEnd, Td, Tt FROM TBL_Posizioni WHERE IDTipoCancello = ? ORDER BY Posizione", cn);
			cmd.Parameters.AddWithValue("?", CancelloGenerico);
			OleDbDataReader rd = cmd.ExecuteReader();
			while (rd.Read())
				posizioni.Rows.Add(rd.GetInt32(0), rd.GetValue(1).ToString(), rd.GetInt32(2), rd.GetInt32(3), rd.GetInt32(4), rd.GetInt32(5), rd.GetFloat(6), rd.GetFloat(7));
			rd.Close();
			cn.Close();
			// Marks every loaded row unchanged, so that at save the Modified state picks out just
			// the rows the user edited.
			posizioni.AcceptChanges();
			grdPosizioni.DataSource = posizioni;
			grdPosizioni.Columns["ID"].Visible = false;
			grdPosizioni.Columns["Posizione"].ReadOnly = true;
		}

		/// <summary>
		/// Writes the changed rows' limits to TBL_Posizioni, then closes.
		/// </summary>
		private void btnSalva_Click(object sender, System.EventArgs e)
		{
			grdPosizioni.EndEdit();
			// Ends the edit of the current row too, or a change made without leaving the row stays unsaved.
			BindingContext[posizioni].EndCurrentEdit();
			OleDbConnection cn = Connessione();
			foreach (DataRow r in posizioni.Rows)
			{
				if (r.RowState != DataRowState.Modified)
					continue;
				OleDbCommand cmd = new OleDbCommand("UPDATE TBL_Posizioni SET FdMax1 = ?, FdMax2 = ?, FsMax = ?, FEnd = ?, Td = ?, Tt = ? WHERE ID = ?", cn);
				foreach (string limite in LIMITI)
					cmd.Parameters.AddWithValue("?", r[limite]);
				cmd.Parameters.AddWithValue("?", r["ID"]);
				cmd.ExecuteNonQuery();
				AGGIORNA_LISTA = true;
			}
			cn.Close();
			Close();
		}
	}
}
