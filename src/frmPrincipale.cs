using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// The main window: the archive tree (installer, customer, gate, position, test), the list of
	/// the selected node's tests or gates, the instrument tests waiting in Prove\Pinch-1 and the
	/// gate type and position that the charts are judged against.
	/// </summary>
	public class frmPrincipale : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TreeView treePrincipale;
		public System.Windows.Forms.ListView lstPrincipale;
		public System.Windows.Forms.ListView lstFile;
		public System.Windows.Forms.ComboBox cmbTipoChiusura;
		public System.Windows.Forms.ComboBox cmbPosizione;
		private System.Windows.Forms.Label lblTipoChiusura;
		private System.Windows.Forms.Label lblPosizione;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuGrafici;
		private System.Windows.Forms.MenuItem menuRapporto;
		private System.Windows.Forms.MenuItem menuGrafico;
		private System.Windows.Forms.MenuItem menuGraficoFisso;
		private System.Windows.Forms.MenuItem menuPocket;
		private System.Windows.Forms.MenuItem menuRapportoCancello;
		private System.Windows.Forms.MenuItem menuRapportoLista;

		// File names, in Img, of the pass and fail pictures.
		public string semaforo_OK = "semaforo_ok.bmp";
		public string semaforo_noOK = "semaforo_nook.bmp";

		public bool AGGIORNA = false;
		public bool AGGIORNALISTA = false;
		public bool CALCOLA_PARAMETRI = false;
		public bool VALUTA_GRAFICO = false;
		public bool modifica = false;

		// The phrase table handed to every form.
		public string[] frasi = new string[283];

		public string percorsoArchivio = Path.Combine(Application.StartupPath, "Database", "db.mdb");
		public string percorsoProve = Path.Combine(Application.StartupPath, "Prove") + Path.DirectorySeparatorChar;

		// The live chart panel right of the left column (410 px): the lstFile test against cmbPosizione.
		frmGrafico3 grafico3;

		public frmPrincipale()
		{
			InitializeComponent();
		}

		private void frmPrincipale_Load(object sender, System.EventArgs e)
		{
			CaricaArchivio();
			CaricaFile();
			CaricaTipiCancello();
			MostraGrafico3();
		}

		/// <summary>
		/// Shows the chart panel over the area right of the left column; its caricaSetting loads the
		/// phrase table into this window's frasi, which every form is handed.
		/// </summary>
		private void MostraGrafico3()
		{
			grafico3 = new frmGrafico3();
			grafico3.frasi = this.frasi;
			grafico3.caricaSetting();
			grafico3.W_grafico3 = ClientSize.Width - 410;
			grafico3.H_grafico3 = ClientSize.Height;
			frmPrincipale_LocationChanged(this, EventArgs.Empty);
			grafico3.Owner = this;
			grafico3.Show(this);
		}

		/// <summary>
		/// The panel pins itself to X/Y_grafico3, so they follow the main window when it moves.
		/// </summary>
		private void frmPrincipale_LocationChanged(object sender, System.EventArgs e)
		{
			if (grafico3 == null)
				return;
			Point p = PointToScreen(new Point(410, 0));
			grafico3.X_grafico3 = p.X;
			grafico3.Y_grafico3 = p.Y;
			grafico3.Location = p;
		}

		private void cmbPosizione_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AGGIORNA = true;
		}

		/// <summary>
		/// Runs a query with its values bound in order and returns its rows.
		/// </summary>
		private List<object[]> Leggi(string sql, params object[] valori)
		{
			List<object[]> righe = new List<object[]>();
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + percorsoArchivio;
			cn.Open();
			OleDbCommand cmd = new OleDbCommand(sql, cn);
			foreach (object v in valori)
				cmd.Parameters.AddWithValue("?", v);
			OleDbDataReader rd = cmd.ExecuteReader();
			while (rd.Read())
			{
				object[] riga = new object[rd.FieldCount];
				for (int i = 0; i < riga.Length; i++)
					riga[i] = rd.GetValue(i);
				righe.Add(riga);
			}
			rd.Close();
			cn.Close();
			return righe;
		}

		/// <summary>
		/// Fills the tree with five levels; every node text is the trimmed database value and its
		/// Tag the row's ID (the test nodes keep the gate and position IDs).
		/// </summary>
		public void CaricaArchivio()
		{
			treePrincipale.Nodes.Clear();
			lstPrincipale.Items.Clear();
			foreach (object[] ins in Leggi("SELECT ID, RTRIM(RagioneSociale) FROM TBL_Installatore ORDER BY RagioneSociale"))
			{
				TreeNode nIns = treePrincipale.Nodes.Add(ins[1].ToString());
				foreach (object[] cli in Leggi("SELECT ID, RTRIM(RagioneSociale) FROM TBL_Cliente WHERE IDInstallatore = ? ORDER BY RagioneSociale", ins[0]))
				{
					TreeNode nCli = nIns.Nodes.Add(cli[1].ToString());
					foreach (object[] can in Leggi("SELECT ID, RTRIM(Riferimento), IDTipoCancello FROM TBL_Cancello WHERE IDCliente = ? ORDER BY Riferimento", cli[0]))
					{
						TreeNode nCan = nCli.Nodes.Add(can[1].ToString());
						foreach (object[] pos in Leggi("SELECT ID, RTRIM(Posizione) FROM TBL_Posizioni WHERE IDTipoCancello = ? ORDER BY Posizione", can[2]))
						{
							TreeNode nPos = nCan.Nodes.Add(pos[1].ToString());
							foreach (object[] prova in Leggi("SELECT RTRIM(Riferimento) FROM TBL_Prove WHERE IDCancello = ? AND IDPosizione = ? ORDER BY Riferimento", can[0], pos[0]))
								nPos.Nodes.Add(prova[0].ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists the instrument tests NNNN_20YYMMDD_HHMM.dat of Prove\Pinch-1 as "NNNN DD/MM/YY HH:MM",
		/// the text from which the charts rebuild the file name.
		/// </summary>
		public void CaricaFile()
		{
			lstFile.Items.Clear();
			string cartella = Path.Combine(percorsoProve, "Pinch-1");
			if (!Directory.Exists(cartella))
				return;
			List<string> nomi = new List<string>(Directory.GetFiles(cartella, "*.dat"));
			nomi.Sort();
			foreach (string percorso in nomi)
			{
				Match m = Regex.Match(Path.GetFileName(percorso), @"^(\d{4})_20(\d\d)(\d\d)(\d\d)_(\d\d)(\d\d)\.dat$");
				if (m.Success)
					lstFile.Items.Add(m.Groups[1].Value + " " + m.Groups[4].Value + "/" + m.Groups[3].Value + "/" + m.Groups[2].Value
						+ " " + m.Groups[5].Value + ":" + m.Groups[6].Value);
			}
		}

		/// <summary>
		/// Fills the gate types (value ID, text TipoCancello); choosing one fills its positions.
		/// </summary>
		public void CaricaTipiCancello()
		{
			cmbTipoChiusura.DataSource = Tabella(Leggi("SELECT ID, RTRIM(TipoCancello) FROM TBL_TipoCancello ORDER BY ID"), "TipoCancello");
			cmbTipoChiusura.DisplayMember = "TipoCancello";
			cmbTipoChiusura.ValueMember = "ID";
			CaricaPosizioni();
		}

		private void CaricaPosizioni()
		{
			cmbPosizione.DataSource = Tabella(Leggi("SELECT ID, RTRIM(Posizione) FROM TBL_Posizioni WHERE IDTipoCancello = ? ORDER BY Posizione",
				cmbTipoChiusura.SelectedValue ?? DBNull.Value), "Posizione");
			cmbPosizione.DisplayMember = "Posizione";
			cmbPosizione.ValueMember = "ID";
		}

		private static DataTable Tabella(List<object[]> righe, string testo)
		{
			DataTable t = new DataTable();
			t.Columns.Add("ID", typeof(int));
			t.Columns.Add(testo, typeof(string));
			foreach (object[] r in righe)
				t.Rows.Add(Convert.ToInt32(r[0]), r[1].ToString());
			return t;
		}

		/// <summary>
		/// Reloads the positions after the gate-type settings saved a change.
		/// </summary>
		private void frmPrincipale_Activated(object sender, System.EventArgs e)
		{
			if (AGGIORNALISTA)
			{
				AGGIORNALISTA = false;
				CaricaPosizioni();
			}
		}

		private void cmbTipoChiusura_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			CaricaPosizioni();
		}

		/// <summary>
		/// A position node lists its tests, a customer node its gates; the instrument test's selection
		/// goes, as when a test is selected in lstPrincipale.
		/// </summary>
		private void treePrincipale_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			lstFile.SelectedItems.Clear();
			lstPrincipale.Items.Clear();
			if (e.Node.Level == 3 || e.Node.Level == 1)
				foreach (TreeNode n in e.Node.Nodes)
					lstPrincipale.Items.Add(n.Text);
		}

		/// <summary>
		/// Keeps at most five tests selected (the charts have five colours) and never a selection
		/// in both lists.
		/// </summary>
		private void lstPrincipale_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected && lstPrincipale.SelectedItems.Count > 5)
				e.Item.Selected = false;
			else if (e.IsSelected)
				lstFile.SelectedItems.Clear();
		}

		/// <summary>
		/// Where the test whose reference is in this column of the row (trailing blanks and case aside)
		/// stands among several selected tests, so that a chart's rows, which the archive returns in
		/// its own order, follow the selection, its colours and legend; riga otherwise. The column is
		/// read only with several tests selected, as only their query holds it.
		/// </summary>
		public int RigaDellaProva(OleDbDataReader reader, int colonna, int riga)
		{
			if (lstPrincipale.SelectedItems.Count > 1)
				for (int i = 0; i < lstPrincipale.SelectedItems.Count; i++)
					if (string.Compare(lstPrincipale.SelectedItems[i].Text, reader.GetValue(colonna).ToString().TrimEnd(), true) == 0)
						riga = i;
			return riga;
		}

		private void lstFile_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
				lstPrincipale.SelectedItems.Clear();
			AGGIORNA = true;
		}

		/// <summary>
		/// Opens the chart of the selection: a test node, 1 to 5 tests of the selected position,
		/// or an instrument test.
		/// </summary>
		private void menuGrafico_Click(object sender, System.EventArgs e)
		{
			if (!SelezioneGrafico())
				return;
			frmGrafico2 f = new frmGrafico2();
			f.frasi = frasi;
			f.percorsoArchivio = percorsoArchivio;
			f.percorsoProve = percorsoProve;
			f.dove = "Associate";
			f.Show(this);
		}

		/// <summary>
		/// Grafico fisso: frmGrafico on the selected test node, the 1 to 5 tests selected under a
		/// position, or the instrument test selected in lstFile.
		/// </summary>
		private void menuGraficoFisso_Click(object sender, System.EventArgs e)
		{
			if (SelezioneGrafico())
				ApriGrafico("Associate", null);
		}

		/// <summary>
		/// A chart can be shown for a test node, tests selected under a position, or an instrument test.
		/// </summary>
		private bool SelezioneGrafico()
		{
			TreeNode n = treePrincipale.SelectedNode;
			return lstFile.SelectedItems.Count > 0 || (n != null && (n.Level == 4 || (n.Level == 3 && lstPrincipale.SelectedItems.Count > 0)));
		}

		/// <summary>
		/// Pocket: lists the pocket test, Prove\Temp\grafico.dat; choosing it opens frmGrafico on it.
		/// </summary>
		private void menuPocket_Click(object sender, System.EventArgs e)
		{
			frmPocket pocket = new frmPocket();
			if (File.Exists(Path.Combine(percorsoProve, "Temp", "grafico.dat")))
				pocket.listProve.Items.Add("grafico.dat");
			// Under Mono a double click on the list's blank area raises ItemActivate too.
			pocket.listProve.ItemActivate += delegate { if (pocket.listProve.SelectedItems.Count > 0) ApriGrafico("Temp", pocket); };
			pocket.Show(this);
		}

		private void ApriGrafico(string dove, frmPocket pocket)
		{
			frmGrafico f = new frmGrafico();
			f.frasi = frasi;
			f.percorsoArchivio = percorsoArchivio;
			f.percorsoProve = percorsoProve;
			f.dove = dove;
			f.formPocket = pocket;
			f.CALCOLA_PARAMETRI = CALCOLA_PARAMETRI;
			f.VALUTA_GRAFICO = VALUTA_GRAFICO;
			f.Show(this);
		}

		/// <summary>
		/// The test report on the archived gate: a gate node, or a customer node with one of its gates
		/// selected in lstPrincipale.
		/// </summary>
		private void menuRapportoCancello_Click(object sender, System.EventArgs e)
		{
			TreeNode n = treePrincipale.SelectedNode;
			if (n != null && (n.Level == 2 || (n.Level == 1 && lstPrincipale.SelectedItems.Count > 0)))
				ApriRapporto(0);
		}

		/// <summary>
		/// The test report on the instrument tests of lstFile, against cmbTipoChiusura and cmbPosizione.
		/// </summary>
		private void menuRapportoLista_Click(object sender, System.EventArgs e)
		{
			ApriRapporto(1);
		}

		private void ApriRapporto(int lista)
		{
			using (frmStampa f = new frmStampa())
			{
				f.frasi = frasi;
				f.percorsoArchivio = percorsoArchivio;
				f.percorsoProve = percorsoProve;
				f.dove = "Associate";
				f.lista = lista;
				f.ShowDialog(this);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.treePrincipale = new System.Windows.Forms.TreeView();
			this.lstPrincipale = new System.Windows.Forms.ListView();
			this.lstFile = new System.Windows.Forms.ListView();
			this.cmbTipoChiusura = new System.Windows.Forms.ComboBox();
			this.cmbPosizione = new System.Windows.Forms.ComboBox();
			this.lblTipoChiusura = new System.Windows.Forms.Label();
			this.lblPosizione = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuGrafici = new System.Windows.Forms.MenuItem();
			this.menuRapporto = new System.Windows.Forms.MenuItem();
			this.menuGrafico = new System.Windows.Forms.MenuItem();
			this.menuGraficoFisso = new System.Windows.Forms.MenuItem();
			this.menuPocket = new System.Windows.Forms.MenuItem();
			this.menuRapportoCancello = new System.Windows.Forms.MenuItem();
			this.menuRapportoLista = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuGrafici, this.menuRapporto });
			this.menuGrafici.Text = "Grafici";
			this.menuGrafici.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuGrafico, this.menuGraficoFisso, this.menuPocket });
			this.menuGrafico.Text = "Grafico";
			this.menuGrafico.Click += new System.EventHandler(this.menuGrafico_Click);
			this.menuGraficoFisso.Text = "Grafico fisso";
			this.menuGraficoFisso.Click += new System.EventHandler(this.menuGraficoFisso_Click);
			this.menuPocket.Text = "Pocket";
			this.menuPocket.Click += new System.EventHandler(this.menuPocket_Click);
			this.menuRapporto.Text = "Rapporto";
			this.menuRapporto.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuRapportoCancello, this.menuRapportoLista });
			this.menuRapportoCancello.Text = "Cancello selezionato";
			this.menuRapportoCancello.Click += new System.EventHandler(this.menuRapportoCancello_Click);
			this.menuRapportoLista.Text = "Prove dello strumento";
			this.menuRapportoLista.Click += new System.EventHandler(this.menuRapportoLista_Click);
			//
			// treePrincipale
			//
			this.treePrincipale.HideSelection = false;
			this.treePrincipale.Location = new System.Drawing.Point(8, 8);
			this.treePrincipale.Name = "treePrincipale";
			this.treePrincipale.Size = new System.Drawing.Size(392, 260);
			this.treePrincipale.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treePrincipale_AfterSelect);
			//
			// lstPrincipale
			//
			this.lstPrincipale.HideSelection = false;
			this.lstPrincipale.Location = new System.Drawing.Point(8, 276);
			this.lstPrincipale.MultiSelect = true;
			this.lstPrincipale.Name = "lstPrincipale";
			this.lstPrincipale.Size = new System.Drawing.Size(392, 170);
			this.lstPrincipale.View = System.Windows.Forms.View.List;
			this.lstPrincipale.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstPrincipale_ItemSelectionChanged);
			//
			// lstFile
			//
			this.lstFile.HideSelection = false;
			this.lstFile.Location = new System.Drawing.Point(8, 454);
			this.lstFile.MultiSelect = false;
			this.lstFile.Name = "lstFile";
			this.lstFile.Size = new System.Drawing.Size(392, 150);
			this.lstFile.View = System.Windows.Forms.View.List;
			this.lstFile.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstFile_ItemSelectionChanged);
			//
			// lblTipoChiusura, cmbTipoChiusura
			//
			this.lblTipoChiusura.Location = new System.Drawing.Point(8, 616);
			this.lblTipoChiusura.Size = new System.Drawing.Size(100, 21);
			this.lblTipoChiusura.Text = "Tipo chiusura";
			this.cmbTipoChiusura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTipoChiusura.Location = new System.Drawing.Point(110, 612);
			this.cmbTipoChiusura.Name = "cmbTipoChiusura";
			this.cmbTipoChiusura.Size = new System.Drawing.Size(290, 21);
			this.cmbTipoChiusura.SelectionChangeCommitted += new System.EventHandler(this.cmbTipoChiusura_SelectionChangeCommitted);
			//
			// lblPosizione, cmbPosizione
			//
			this.lblPosizione.Location = new System.Drawing.Point(8, 646);
			this.lblPosizione.Size = new System.Drawing.Size(100, 21);
			this.lblPosizione.Text = "Posizione";
			this.cmbPosizione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPosizione.Location = new System.Drawing.Point(110, 642);
			this.cmbPosizione.Name = "cmbPosizione";
			this.cmbPosizione.Size = new System.Drawing.Size(290, 21);
			this.cmbPosizione.SelectedIndexChanged += new System.EventHandler(this.cmbPosizione_SelectedIndexChanged);
			//
			// frmPrincipale
			//
			this.ClientSize = new System.Drawing.Size(1360, 690);
			this.Controls.Add(this.treePrincipale);
			this.Controls.Add(this.lstPrincipale);
			this.Controls.Add(this.lstFile);
			this.Controls.Add(this.lblTipoChiusura);
			this.Controls.Add(this.cmbTipoChiusura);
			this.Controls.Add(this.lblPosizione);
			this.Controls.Add(this.cmbPosizione);
			this.Menu = this.mainMenu1;
			this.Name = "frmPrincipale";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location = new System.Drawing.Point(0, 0);
			this.Text = "Pinch-1";
			this.Load += new System.EventHandler(this.frmPrincipale_Load);
			this.Activated += new System.EventHandler(this.frmPrincipale_Activated);
			this.LocationChanged += new System.EventHandler(this.frmPrincipale_LocationChanged);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
