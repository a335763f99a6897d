/*
 * Lays out a fixed-size chart dialog: a white picture box whose Paint handler draws the chart, a
 * five-row table of labels with a bold mean row, and a context menu for printing, bitmap export,
 * zoom, mask, grid and PDF output. InitializeComponent creates every control, then hooks the menu
 * items, print page, load and deactivate events to the form's handlers.
 */
using dbAutoTrack.PDFWriter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	public partial class frmGrafico : Form
	{
		private PictureBox pcbGrafico;

		private ContextMenu contextMenuGrf1;

		private MenuItem menuItem2;

		private MenuItem menuItem3;

		private Label lbl1;

		private Label lblForzaDinamica;

		private Label lbl3;

		private Label lblForzaStatica;

		private Label lblForzaFinale;

		private Label lbl5;

		private Label lblTempoDinamico;

		private Label lbl6;

		private Label lblTitoloColonne;

		private Label lblForzaDinamica2;

		private Label lblForzaDinamica3;

		private Label lblForzaStatica2;

		private Label lblForzaStatica3;

		private Label lblForzaFinale2;

		private Label lblForzaFinale3;

		private Label lblTempoDinamico2;

		private Label lblTempoDinamico3;

		private Label lblForzaDinamicaM;

		private Label lblForzaStaticaM;

		private Label lblForzaFinaleM;

		private Label lblTempoDinamicoM;

		private MenuItem menuItem4;

		private MenuItem menuItem5;

		/// <summary>
		/// lblGraf1 to lblGraf5 sit inside the chart area at x 440, stacked 28 pixels apart
		/// starting at y 24.
		/// </summary>
		private Label lblGraf1;

		private Label lblGraf2;

		private Label lblGraf4;

		private Label lblGraf3;

		private Label lblGraf5;

		private Label lblTempoDinamico4;

		private Label lblForzaFinale4;

		private Label lblForzaStatica4;

		private Label lblForzaDinamica4;

		private Label lblTempoDinamico5;

		private Label lblForzaFinale5;

		private Label lblForzaStatica5;

		private Label lblForzaDinamica5;

		private Label lblMedia;

		private MenuItem menuItem1;

		private MenuItem menuItem6;

		private PrintDialog printDialog1;

		private PrintDocument printGrafico;

		private Label lblRiga1;

		private Label lblRiga2;

		private Label lblRiga3;

		private Label lblRiga4;

		private Label lblRiga5;

		private Label lblColonnaFd;

		private Label lblColonnaTd;

		private Label lblColonnaFs;

		private Label lblColonnaFe;

		private Label lblEsitoM;

		private Label lblEsito;

		private Label textMessaggio;

		private MenuItem menuItem7;

		private MenuItem menuItem8;

		private SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Table rows lie at y 440, 464, 488, 512 and 536, 24 pixels apart, with columns Fd, Td,
		/// Fs, Fe at x 176, 264, 352, 440 and the mean row at y 560.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resourceManager = new ResourceManager(typeof(frmGrafico));
			this.pcbGrafico = new System.Windows.Forms.PictureBox();
			this.contextMenuGrf1 = new System.Windows.Forms.ContextMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.lbl1 = new System.Windows.Forms.Label();
			this.lblForzaDinamica = new System.Windows.Forms.Label();
			this.lbl3 = new System.Windows.Forms.Label();
			this.lblForzaStatica = new System.Windows.Forms.Label();
			this.lblForzaFinale = new System.Windows.Forms.Label();
			this.lbl5 = new System.Windows.Forms.Label();
			this.lblTempoDinamico = new System.Windows.Forms.Label();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lblTitoloColonne = new System.Windows.Forms.Label();
			this.lblForzaDinamica2 = new System.Windows.Forms.Label();
			this.lblForzaDinamica3 = new System.Windows.Forms.Label();
			this.lblForzaStatica2 = new System.Windows.Forms.Label();
			this.lblForzaStatica3 = new System.Windows.Forms.Label();
			this.lblForzaFinale2 = new System.Windows.Forms.Label();
			this.lblForzaFinale3 = new System.Windows.Forms.Label();
			this.lblTempoDinamico2 = new System.Windows.Forms.Label();
			this.lblTempoDinamico3 = new System.Windows.Forms.Label();
			this.lblForzaDinamicaM = new System.Windows.Forms.Label();
			this.lblForzaStaticaM = new System.Windows.Forms.Label();
			this.lblForzaFinaleM = new System.Windows.Forms.Label();
			this.lblTempoDinamicoM = new System.Windows.Forms.Label();
			this.lblGraf1 = new System.Windows.Forms.Label();
			this.lblGraf2 = new System.Windows.Forms.Label();
			this.lblGraf4 = new System.Windows.Forms.Label();
			this.lblGraf3 = new System.Windows.Forms.Label();
			this.lblGraf5 = new System.Windows.Forms.Label();
			this.lblTempoDinamico4 = new System.Windows.Forms.Label();
			this.lblForzaFinale4 = new System.Windows.Forms.Label();
			this.lblForzaStatica4 = new System.Windows.Forms.Label();
			this.lblForzaDinamica4 = new System.Windows.Forms.Label();
			this.lblTempoDinamico5 = new System.Windows.Forms.Label();
			this.lblForzaFinale5 = new System.Windows.Forms.Label();
			this.lblForzaStatica5 = new System.Windows.Forms.Label();
			this.lblForzaDinamica5 = new System.Windows.Forms.Label();
			this.lblMedia = new System.Windows.Forms.Label();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printGrafico = new System.Drawing.Printing.PrintDocument();
			this.lblRiga1 = new System.Windows.Forms.Label();
			this.lblRiga2 = new System.Windows.Forms.Label();
			this.lblRiga3 = new System.Windows.Forms.Label();
			this.lblRiga4 = new System.Windows.Forms.Label();
			this.lblRiga5 = new System.Windows.Forms.Label();
			this.lblColonnaFd = new System.Windows.Forms.Label();
			this.lblColonnaTd = new System.Windows.Forms.Label();
			this.lblColonnaFs = new System.Windows.Forms.Label();
			this.lblColonnaFe = new System.Windows.Forms.Label();
			this.lblEsitoM = new System.Windows.Forms.Label();
			this.lblEsito = new System.Windows.Forms.Label();
			this.textMessaggio = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			this.pcbGrafico.BackColor = System.Drawing.Color.White;
			this.pcbGrafico.ContextMenu = this.contextMenuGrf1;
			this.pcbGrafico.Location = new System.Drawing.Point(8, 8);
			this.pcbGrafico.Name = "pcbGrafico";
			this.pcbGrafico.Size = new System.Drawing.Size(608, 576);
			this.pcbGrafico.TabIndex = 0;
			this.pcbGrafico.TabStop = false;
			this.pcbGrafico.Paint += new System.Windows.Forms.PaintEventHandler(this.pcbGrafico_Paint);
			System.Windows.Forms.Menu.MenuItemCollection menuItems = this.contextMenuGrf1.MenuItems;
			System.Windows.Forms.MenuItem[] items = new System.Windows.Forms.MenuItem[]
			{
				this.menuItem2,
				this.menuItem3,
				this.menuItem6,
				this.menuItem4,
				this.menuItem5,
				this.menuItem7,
				this.menuItem8
			};
			menuItems.AddRange(items);
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Stampa";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "Esporta bitmap";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			this.menuItem6.Enabled = false;
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "Zoom t x 1";
			this.menuItem6.Visible = false;
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "Zoom t x 5";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			this.menuItem5.Checked = true;
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "Maschera";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "Griglia";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "Stampa PDF";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			this.lbl1.BackColor = System.Drawing.Color.White;
			this.lbl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl1.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lbl1.Location = new System.Drawing.Point(168, 408);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(72, 24);
			this.lbl1.TabIndex = 1;
			this.lbl1.Text = "Fd [N]";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamica.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamica.Location = new System.Drawing.Point(176, 440);
			this.lblForzaDinamica.Name = "lblForzaDinamica";
			this.lblForzaDinamica.Size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica.TabIndex = 3;
			this.lblForzaDinamica.Text = "0";
			this.lblForzaDinamica.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl3.BackColor = System.Drawing.Color.White;
			this.lbl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lbl3.Location = new System.Drawing.Point(344, 408);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(72, 24);
			this.lbl3.TabIndex = 4;
			this.lbl3.Text = "Fs [N]";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica.BackColor = System.Drawing.Color.White;
			this.lblForzaStatica.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStatica.Location = new System.Drawing.Point(352, 440);
			this.lblForzaStatica.Name = "lblForzaStatica";
			this.lblForzaStatica.Size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica.TabIndex = 6;
			this.lblForzaStatica.Text = "0";
			this.lblForzaStatica.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale.BackColor = System.Drawing.Color.White;
			this.lblForzaFinale.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinale.Location = new System.Drawing.Point(440, 440);
			this.lblForzaFinale.Name = "lblForzaFinale";
			this.lblForzaFinale.Size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale.TabIndex = 7;
			this.lblForzaFinale.Text = "0";
			this.lblForzaFinale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl5.BackColor = System.Drawing.Color.White;
			this.lbl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl5.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lbl5.Location = new System.Drawing.Point(432, 408);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(72, 24);
			this.lbl5.TabIndex = 8;
			this.lbl5.Text = "Fe [N]";
			this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamico.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamico.Location = new System.Drawing.Point(264, 440);
			this.lblTempoDinamico.Name = "lblTempoDinamico";
			this.lblTempoDinamico.Size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico.TabIndex = 9;
			this.lblTempoDinamico.Text = "0";
			this.lblTempoDinamico.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl6.BackColor = System.Drawing.Color.White;
			this.lbl6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl6.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lbl6.Location = new System.Drawing.Point(256, 408);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(72, 24);
			this.lbl6.TabIndex = 10;
			this.lbl6.Text = "Td [s]";
			this.lbl6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitoloColonne.BackColor = System.Drawing.Color.White;
			this.lblTitoloColonne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTitoloColonne.Location = new System.Drawing.Point(8, 408);
			this.lblTitoloColonne.Name = "lblTitoloColonne";
			this.lblTitoloColonne.Size = new System.Drawing.Size(152, 24);
			this.lblTitoloColonne.TabIndex = 11;
			this.lblTitoloColonne.Text = "Riferimento";
			this.lblTitoloColonne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica2.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamica2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamica2.Location = new System.Drawing.Point(176, 464);
			this.lblForzaDinamica2.Name = "lblForzaDinamica2";
			this.lblForzaDinamica2.Size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica2.TabIndex = 12;
			this.lblForzaDinamica2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica3.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamica3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamica3.Location = new System.Drawing.Point(176, 488);
			this.lblForzaDinamica3.Name = "lblForzaDinamica3";
			this.lblForzaDinamica3.Size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica3.TabIndex = 13;
			this.lblForzaDinamica3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica2.BackColor = System.Drawing.Color.White;
			this.lblForzaStatica2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStatica2.Location = new System.Drawing.Point(352, 464);
			this.lblForzaStatica2.Name = "lblForzaStatica2";
			this.lblForzaStatica2.Size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica2.TabIndex = 14;
			this.lblForzaStatica2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica3.BackColor = System.Drawing.Color.White;
			this.lblForzaStatica3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStatica3.Location = new System.Drawing.Point(352, 488);
			this.lblForzaStatica3.Name = "lblForzaStatica3";
			this.lblForzaStatica3.Size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica3.TabIndex = 15;
			this.lblForzaStatica3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale2.BackColor = System.Drawing.Color.White;
			this.lblForzaFinale2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinale2.Location = new System.Drawing.Point(440, 464);
			this.lblForzaFinale2.Name = "lblForzaFinale2";
			this.lblForzaFinale2.Size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale2.TabIndex = 16;
			this.lblForzaFinale2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale3.BackColor = System.Drawing.Color.White;
			this.lblForzaFinale3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinale3.Location = new System.Drawing.Point(440, 488);
			this.lblForzaFinale3.Name = "lblForzaFinale3";
			this.lblForzaFinale3.Size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale3.TabIndex = 17;
			this.lblForzaFinale3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico2.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamico2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamico2.Location = new System.Drawing.Point(264, 464);
			this.lblTempoDinamico2.Name = "lblTempoDinamico2";
			this.lblTempoDinamico2.Size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico2.TabIndex = 18;
			this.lblTempoDinamico2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico3.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamico3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamico3.Location = new System.Drawing.Point(264, 488);
			this.lblTempoDinamico3.Name = "lblTempoDinamico3";
			this.lblTempoDinamico3.Size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico3.TabIndex = 19;
			this.lblTempoDinamico3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamicaM.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamicaM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamicaM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamicaM.Location = new System.Drawing.Point(176, 560);
			this.lblForzaDinamicaM.Name = "lblForzaDinamicaM";
			this.lblForzaDinamicaM.Size = new System.Drawing.Size(56, 24);
			this.lblForzaDinamicaM.TabIndex = 20;
			this.lblForzaDinamicaM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStaticaM.BackColor = System.Drawing.Color.White;
			this.lblForzaStaticaM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStaticaM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStaticaM.Location = new System.Drawing.Point(352, 560);
			this.lblForzaStaticaM.Name = "lblForzaStaticaM";
			this.lblForzaStaticaM.Size = new System.Drawing.Size(56, 24);
			this.lblForzaStaticaM.TabIndex = 21;
			this.lblForzaStaticaM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinaleM.BackColor = System.Drawing.Color.White;
			this.lblForzaFinaleM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinaleM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinaleM.Location = new System.Drawing.Point(440, 560);
			this.lblForzaFinaleM.Name = "lblForzaFinaleM";
			this.lblForzaFinaleM.Size = new System.Drawing.Size(56, 24);
			this.lblForzaFinaleM.TabIndex = 22;
			this.lblForzaFinaleM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamicoM.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamicoM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamicoM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamicoM.Location = new System.Drawing.Point(264, 560);
			this.lblTempoDinamicoM.Name = "lblTempoDinamicoM";
			this.lblTempoDinamicoM.Size = new System.Drawing.Size(56, 24);
			this.lblTempoDinamicoM.TabIndex = 23;
			this.lblTempoDinamicoM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblGraf1.BackColor = System.Drawing.Color.White;
			this.lblGraf1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf1.ForeColor = System.Drawing.Color.Black;
			this.lblGraf1.Location = new System.Drawing.Point(440, 24);
			this.lblGraf1.Name = "lblGraf1";
			this.lblGraf1.Size = new System.Drawing.Size(160, 16);
			this.lblGraf1.TabIndex = 24;
			this.lblGraf1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf2.BackColor = System.Drawing.Color.White;
			this.lblGraf2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf2.ForeColor = System.Drawing.Color.Black;
			this.lblGraf2.Location = new System.Drawing.Point(440, 52);
			this.lblGraf2.Name = "lblGraf2";
			this.lblGraf2.Size = new System.Drawing.Size(160, 16);
			this.lblGraf2.TabIndex = 25;
			this.lblGraf2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf4.BackColor = System.Drawing.Color.White;
			this.lblGraf4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf4.ForeColor = System.Drawing.Color.Black;
			this.lblGraf4.Location = new System.Drawing.Point(440, 108);
			this.lblGraf4.Name = "lblGraf4";
			this.lblGraf4.Size = new System.Drawing.Size(160, 16);
			this.lblGraf4.TabIndex = 27;
			this.lblGraf4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf3.BackColor = System.Drawing.Color.White;
			this.lblGraf3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf3.ForeColor = System.Drawing.Color.Black;
			this.lblGraf3.Location = new System.Drawing.Point(440, 80);
			this.lblGraf3.Name = "lblGraf3";
			this.lblGraf3.Size = new System.Drawing.Size(160, 16);
			this.lblGraf3.TabIndex = 26;
			this.lblGraf3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf5.BackColor = System.Drawing.Color.White;
			this.lblGraf5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf5.ForeColor = System.Drawing.Color.Black;
			this.lblGraf5.Location = new System.Drawing.Point(440, 136);
			this.lblGraf5.Name = "lblGraf5";
			this.lblGraf5.Size = new System.Drawing.Size(160, 16);
			this.lblGraf5.TabIndex = 28;
			this.lblGraf5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTempoDinamico4.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamico4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamico4.Location = new System.Drawing.Point(264, 512);
			this.lblTempoDinamico4.Name = "lblTempoDinamico4";
			this.lblTempoDinamico4.Size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico4.TabIndex = 32;
			this.lblTempoDinamico4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale4.BackColor = System.Drawing.Color.White;
			this.lblForzaFinale4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinale4.Location = new System.Drawing.Point(440, 512);
			this.lblForzaFinale4.Name = "lblForzaFinale4";
			this.lblForzaFinale4.Size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale4.TabIndex = 31;
			this.lblForzaFinale4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica4.BackColor = System.Drawing.Color.White;
			this.lblForzaStatica4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStatica4.Location = new System.Drawing.Point(352, 512);
			this.lblForzaStatica4.Name = "lblForzaStatica4";
			this.lblForzaStatica4.Size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica4.TabIndex = 30;
			this.lblForzaStatica4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica4.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamica4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamica4.Location = new System.Drawing.Point(176, 512);
			this.lblForzaDinamica4.Name = "lblForzaDinamica4";
			this.lblForzaDinamica4.Size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica4.TabIndex = 29;
			this.lblForzaDinamica4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico5.BackColor = System.Drawing.Color.White;
			this.lblTempoDinamico5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTempoDinamico5.Location = new System.Drawing.Point(264, 536);
			this.lblTempoDinamico5.Name = "lblTempoDinamico5";
			this.lblTempoDinamico5.Size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico5.TabIndex = 36;
			this.lblTempoDinamico5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale5.BackColor = System.Drawing.Color.White;
			this.lblForzaFinale5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaFinale5.Location = new System.Drawing.Point(440, 536);
			this.lblForzaFinale5.Name = "lblForzaFinale5";
			this.lblForzaFinale5.Size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale5.TabIndex = 35;
			this.lblForzaFinale5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica5.BackColor = System.Drawing.Color.White;
			this.lblForzaStatica5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaStatica5.Location = new System.Drawing.Point(352, 536);
			this.lblForzaStatica5.Name = "lblForzaStatica5";
			this.lblForzaStatica5.Size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica5.TabIndex = 34;
			this.lblForzaStatica5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica5.BackColor = System.Drawing.Color.White;
			this.lblForzaDinamica5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblForzaDinamica5.Location = new System.Drawing.Point(176, 536);
			this.lblForzaDinamica5.Name = "lblForzaDinamica5";
			this.lblForzaDinamica5.Size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica5.TabIndex = 33;
			this.lblForzaDinamica5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMedia.BackColor = System.Drawing.Color.White;
			this.lblMedia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMedia.Location = new System.Drawing.Point(8, 560);
			this.lblMedia.Name = "lblMedia";
			this.lblMedia.Size = new System.Drawing.Size(152, 24);
			this.lblMedia.TabIndex = 37;
			this.lblMedia.Text = "Valore medio";
			this.lblMedia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.menuItem1.Index = -1;
			this.menuItem1.Text = "";
			this.printGrafico.DocumentName = "grafico";
			this.printGrafico.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printGrafico_PrintPage);
			this.lblRiga1.BackColor = System.Drawing.Color.White;
			this.lblRiga1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga1.ForeColor = System.Drawing.Color.Blue;
			this.lblRiga1.Location = new System.Drawing.Point(8, 440);
			this.lblRiga1.Name = "lblRiga1";
			this.lblRiga1.Size = new System.Drawing.Size(152, 20);
			this.lblRiga1.TabIndex = 38;
			this.lblRiga1.Text = "Riferimento";
			this.lblRiga1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga2.BackColor = System.Drawing.Color.White;
			this.lblRiga2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga2.ForeColor = System.Drawing.Color.Maroon;
			this.lblRiga2.Location = new System.Drawing.Point(8, 464);
			this.lblRiga2.Name = "lblRiga2";
			this.lblRiga2.Size = new System.Drawing.Size(152, 20);
			this.lblRiga2.TabIndex = 39;
			this.lblRiga2.Text = "Riferimento";
			this.lblRiga2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga3.BackColor = System.Drawing.Color.White;
			this.lblRiga3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga3.ForeColor = System.Drawing.Color.Green;
			this.lblRiga3.Location = new System.Drawing.Point(8, 488);
			this.lblRiga3.Name = "lblRiga3";
			this.lblRiga3.Size = new System.Drawing.Size(152, 20);
			this.lblRiga3.TabIndex = 40;
			this.lblRiga3.Text = "Riferimento";
			this.lblRiga3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga4.BackColor = System.Drawing.Color.White;
			this.lblRiga4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga4.ForeColor = System.Drawing.Color.Coral;
			this.lblRiga4.Location = new System.Drawing.Point(8, 512);
			this.lblRiga4.Name = "lblRiga4";
			this.lblRiga4.Size = new System.Drawing.Size(152, 20);
			this.lblRiga4.TabIndex = 41;
			this.lblRiga4.Text = "Riferimento";
			this.lblRiga4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga5.BackColor = System.Drawing.Color.White;
			this.lblRiga5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga5.ForeColor = System.Drawing.Color.Cyan;
			this.lblRiga5.Location = new System.Drawing.Point(8, 536);
			this.lblRiga5.Name = "lblRiga5";
			this.lblRiga5.Size = new System.Drawing.Size(152, 20);
			this.lblRiga5.TabIndex = 42;
			this.lblRiga5.Text = "Riferimento";
			this.lblRiga5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblColonnaFd.BackColor = System.Drawing.Color.White;
			this.lblColonnaFd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFd.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblColonnaFd.Location = new System.Drawing.Point(160, 392);
			this.lblColonnaFd.Name = "lblColonnaFd";
			this.lblColonnaFd.Size = new System.Drawing.Size(96, 20);
			this.lblColonnaFd.TabIndex = 43;
			this.lblColonnaFd.Text = "Forza dinamica";
			this.lblColonnaFd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaTd.BackColor = System.Drawing.Color.White;
			this.lblColonnaTd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaTd.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblColonnaTd.Location = new System.Drawing.Point(256, 392);
			this.lblColonnaTd.Name = "lblColonnaTd";
			this.lblColonnaTd.Size = new System.Drawing.Size(104, 20);
			this.lblColonnaTd.TabIndex = 44;
			this.lblColonnaTd.Text = "Tempo dinamico";
			this.lblColonnaTd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaFs.BackColor = System.Drawing.Color.White;
			this.lblColonnaFs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFs.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblColonnaFs.Location = new System.Drawing.Point(360, 392);
			this.lblColonnaFs.Name = "lblColonnaFs";
			this.lblColonnaFs.Size = new System.Drawing.Size(88, 20);
			this.lblColonnaFs.TabIndex = 45;
			this.lblColonnaFs.Text = "Forza statica";
			this.lblColonnaFs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaFe.BackColor = System.Drawing.Color.White;
			this.lblColonnaFe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFe.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblColonnaFe.Location = new System.Drawing.Point(448, 392);
			this.lblColonnaFe.Name = "lblColonnaFe";
			this.lblColonnaFe.Size = new System.Drawing.Size(80, 20);
			this.lblColonnaFe.TabIndex = 46;
			this.lblColonnaFe.Text = "Forza finale";
			this.lblColonnaFe.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEsitoM.BackColor = System.Drawing.Color.White;
			this.lblEsitoM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblEsitoM.Location = new System.Drawing.Point(544, 536);
			this.lblEsitoM.Name = "lblEsitoM";
			this.lblEsitoM.Size = new System.Drawing.Size(64, 24);
			this.lblEsitoM.TabIndex = 47;
			this.lblEsitoM.Text = "Esito";
			this.lblEsitoM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblEsito.BackColor = System.Drawing.Color.White;
			this.lblEsito.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblEsito.Location = new System.Drawing.Point(544, 408);
			this.lblEsito.Name = "lblEsito";
			this.lblEsito.Size = new System.Drawing.Size(64, 24);
			this.lblEsito.TabIndex = 48;
			this.lblEsito.Text = "Esito";
			this.lblEsito.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.textMessaggio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.textMessaggio.Location = new System.Drawing.Point(8, 592);
			this.textMessaggio.Name = "textMessaggio";
			this.textMessaggio.Size = new System.Drawing.Size(608, 80);
			this.textMessaggio.TabIndex = 49;
			this.textMessaggio.Text = "label1";
			this.saveFileDialog1.FileName = "doc1";
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.AutoScroll = true;
			base.ClientSize = new System.Drawing.Size(626, 677);
			System.Windows.Forms.Control.ControlCollection controls = base.Controls;
			System.Windows.Forms.Control[] array = new System.Windows.Forms.Control[]
			{
				this.textMessaggio,
				this.lblEsito,
				this.lblEsitoM,
				this.lblColonnaFe,
				this.lblColonnaFs,
				this.lblColonnaTd,
				this.lblColonnaFd,
				this.lblRiga5,
				this.lblRiga4,
				this.lblRiga3,
				this.lblRiga2,
				this.lblRiga1,
				this.lblMedia,
				this.lblTempoDinamico5,
				this.lblForzaFinale5,
				this.lblForzaStatica5,
				this.lblForzaDinamica5,
				this.lblTempoDinamico4,
				this.lblForzaFinale4,
				this.lblForzaStatica4,
				this.lblForzaDinamica4,
				this.lblTempoDinamicoM,
				this.lblForzaFinaleM,
				this.lblForzaStaticaM,
				this.lblForzaDinamicaM,
				this.lblTempoDinamico3,
				this.lblTempoDinamico2,
				this.lblForzaFinale3,
				this.lblForzaFinale2,
				this.lblForzaStatica3,
				this.lblForzaStatica2,
				this.lblForzaDinamica3,
				this.lblForzaDinamica2,
				this.lblTitoloColonne,
				this.lbl6,
				this.lblTempoDinamico,
				this.lbl5,
				this.lblForzaFinale,
				this.lbl3,
				this.lblForzaStatica,
				this.lbl1,
				this.lblForzaDinamica,
				this.pcbGrafico,
				this.lblGraf5,
				this.lblGraf4,
				this.lblGraf3,
				this.lblGraf2,
				this.lblGraf1
			};
			controls.AddRange(array);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)resourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "frmGrafico";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Grafico";
			base.Load += new System.EventHandler(this.frmGrafico_Load);
			base.Deactivate += new System.EventHandler(this.frmGrafico_Deactivate);
			base.ResumeLayout(false);
		}
	}
}
