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
		/// <summary>
		/// ClientSize 626x677 leaves room below this box for textMessaggio at y 592.
		/// </summary>
		private PictureBox pcbGrafico;

		/// <summary>
		/// Each item's Index, 0 to 6, follows its position in the AddRange array, so the two must
		/// change together.
		/// </summary>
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

		/// <summary>
		/// Created disabled and hidden, so its zoom handler can run only if this item is enabled
		/// somewhere else.
		/// </summary>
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
		/// Control order in the final AddRange sets z-order: earlier entries draw above later ones.
		/// The table labels overlap pcbGrafico's 608x576 area and stay visible only because the
		/// picture box is listed after them, so reordering changes what gets covered.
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
			System.Drawing.Point point = new System.Drawing.Point(8, 8);
			this.pcbGrafico.Location = point;
			this.pcbGrafico.Name = "pcbGrafico";
			System.Drawing.Size size = new System.Drawing.Size(608, 576);
			this.pcbGrafico.Size = size;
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
			System.Drawing.Font font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl1.Font = font;
			this.lbl1.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point2 = new System.Drawing.Point(168, 408);
			this.lbl1.Location = point2;
			this.lbl1.Name = "lbl1";
			size = new System.Drawing.Size(72, 24);
			this.lbl1.Size = size;
			this.lbl1.TabIndex = 1;
			this.lbl1.Text = "Fd [N]";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font2 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica.Font = font2;
			this.lblForzaDinamica.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point3 = new System.Drawing.Point(176, 440);
			this.lblForzaDinamica.Location = point3;
			this.lblForzaDinamica.Name = "lblForzaDinamica";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica.Size = size;
			this.lblForzaDinamica.TabIndex = 3;
			this.lblForzaDinamica.Text = "0";
			this.lblForzaDinamica.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font3 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl3.Font = font3;
			this.lbl3.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point4 = new System.Drawing.Point(344, 408);
			this.lbl3.Location = point4;
			this.lbl3.Name = "lbl3";
			size = new System.Drawing.Size(72, 24);
			this.lbl3.Size = size;
			this.lbl3.TabIndex = 4;
			this.lbl3.Text = "Fs [N]";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font4 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica.Font = font4;
			this.lblForzaStatica.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point5 = new System.Drawing.Point(352, 440);
			this.lblForzaStatica.Location = point5;
			this.lblForzaStatica.Name = "lblForzaStatica";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica.Size = size;
			this.lblForzaStatica.TabIndex = 6;
			this.lblForzaStatica.Text = "0";
			this.lblForzaStatica.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font5 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale.Font = font5;
			this.lblForzaFinale.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point6 = new System.Drawing.Point(440, 440);
			this.lblForzaFinale.Location = point6;
			this.lblForzaFinale.Name = "lblForzaFinale";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale.Size = size;
			this.lblForzaFinale.TabIndex = 7;
			this.lblForzaFinale.Text = "0";
			this.lblForzaFinale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font6 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl5.Font = font6;
			this.lbl5.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point7 = new System.Drawing.Point(432, 408);
			this.lbl5.Location = point7;
			this.lbl5.Name = "lbl5";
			size = new System.Drawing.Size(72, 24);
			this.lbl5.Size = size;
			this.lbl5.TabIndex = 8;
			this.lbl5.Text = "Fe [N]";
			this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font7 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico.Font = font7;
			this.lblTempoDinamico.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point8 = new System.Drawing.Point(264, 440);
			this.lblTempoDinamico.Location = point8;
			this.lblTempoDinamico.Name = "lblTempoDinamico";
			size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico.Size = size;
			this.lblTempoDinamico.TabIndex = 9;
			this.lblTempoDinamico.Text = "0";
			this.lblTempoDinamico.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl6.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font8 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbl6.Font = font8;
			this.lbl6.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point9 = new System.Drawing.Point(256, 408);
			this.lbl6.Location = point9;
			this.lbl6.Name = "lbl6";
			size = new System.Drawing.Size(72, 24);
			this.lbl6.Size = size;
			this.lbl6.TabIndex = 10;
			this.lbl6.Text = "Td [s]";
			this.lbl6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitoloColonne.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font9 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTitoloColonne.Font = font9;
			System.Drawing.Point point10 = new System.Drawing.Point(8, 408);
			this.lblTitoloColonne.Location = point10;
			this.lblTitoloColonne.Name = "lblTitoloColonne";
			size = new System.Drawing.Size(152, 24);
			this.lblTitoloColonne.Size = size;
			this.lblTitoloColonne.TabIndex = 11;
			this.lblTitoloColonne.Text = "Riferimento";
			this.lblTitoloColonne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font10 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica2.Font = font10;
			this.lblForzaDinamica2.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point11 = new System.Drawing.Point(176, 464);
			this.lblForzaDinamica2.Location = point11;
			this.lblForzaDinamica2.Name = "lblForzaDinamica2";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica2.Size = size;
			this.lblForzaDinamica2.TabIndex = 12;
			this.lblForzaDinamica2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font11 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica3.Font = font11;
			this.lblForzaDinamica3.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point12 = new System.Drawing.Point(176, 488);
			this.lblForzaDinamica3.Location = point12;
			this.lblForzaDinamica3.Name = "lblForzaDinamica3";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica3.Size = size;
			this.lblForzaDinamica3.TabIndex = 13;
			this.lblForzaDinamica3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font12 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica2.Font = font12;
			this.lblForzaStatica2.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point13 = new System.Drawing.Point(352, 464);
			this.lblForzaStatica2.Location = point13;
			this.lblForzaStatica2.Name = "lblForzaStatica2";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica2.Size = size;
			this.lblForzaStatica2.TabIndex = 14;
			this.lblForzaStatica2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font13 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica3.Font = font13;
			this.lblForzaStatica3.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point14 = new System.Drawing.Point(352, 488);
			this.lblForzaStatica3.Location = point14;
			this.lblForzaStatica3.Name = "lblForzaStatica3";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica3.Size = size;
			this.lblForzaStatica3.TabIndex = 15;
			this.lblForzaStatica3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font14 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale2.Font = font14;
			this.lblForzaFinale2.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point15 = new System.Drawing.Point(440, 464);
			this.lblForzaFinale2.Location = point15;
			this.lblForzaFinale2.Name = "lblForzaFinale2";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale2.Size = size;
			this.lblForzaFinale2.TabIndex = 16;
			this.lblForzaFinale2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font15 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale3.Font = font15;
			this.lblForzaFinale3.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point16 = new System.Drawing.Point(440, 488);
			this.lblForzaFinale3.Location = point16;
			this.lblForzaFinale3.Name = "lblForzaFinale3";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale3.Size = size;
			this.lblForzaFinale3.TabIndex = 17;
			this.lblForzaFinale3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font16 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico2.Font = font16;
			this.lblTempoDinamico2.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point17 = new System.Drawing.Point(264, 464);
			this.lblTempoDinamico2.Location = point17;
			this.lblTempoDinamico2.Name = "lblTempoDinamico2";
			size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico2.Size = size;
			this.lblTempoDinamico2.TabIndex = 18;
			this.lblTempoDinamico2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font17 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico3.Font = font17;
			this.lblTempoDinamico3.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point18 = new System.Drawing.Point(264, 488);
			this.lblTempoDinamico3.Location = point18;
			this.lblTempoDinamico3.Name = "lblTempoDinamico3";
			size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico3.Size = size;
			this.lblTempoDinamico3.TabIndex = 19;
			this.lblTempoDinamico3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamicaM.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font18 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamicaM.Font = font18;
			this.lblForzaDinamicaM.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point19 = new System.Drawing.Point(176, 560);
			this.lblForzaDinamicaM.Location = point19;
			this.lblForzaDinamicaM.Name = "lblForzaDinamicaM";
			size = new System.Drawing.Size(56, 24);
			this.lblForzaDinamicaM.Size = size;
			this.lblForzaDinamicaM.TabIndex = 20;
			this.lblForzaDinamicaM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStaticaM.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font19 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStaticaM.Font = font19;
			this.lblForzaStaticaM.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point20 = new System.Drawing.Point(352, 560);
			this.lblForzaStaticaM.Location = point20;
			this.lblForzaStaticaM.Name = "lblForzaStaticaM";
			size = new System.Drawing.Size(56, 24);
			this.lblForzaStaticaM.Size = size;
			this.lblForzaStaticaM.TabIndex = 21;
			this.lblForzaStaticaM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinaleM.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font20 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinaleM.Font = font20;
			this.lblForzaFinaleM.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point21 = new System.Drawing.Point(440, 560);
			this.lblForzaFinaleM.Location = point21;
			this.lblForzaFinaleM.Name = "lblForzaFinaleM";
			size = new System.Drawing.Size(56, 24);
			this.lblForzaFinaleM.Size = size;
			this.lblForzaFinaleM.TabIndex = 22;
			this.lblForzaFinaleM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamicoM.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font21 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamicoM.Font = font21;
			this.lblTempoDinamicoM.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point22 = new System.Drawing.Point(264, 560);
			this.lblTempoDinamicoM.Location = point22;
			this.lblTempoDinamicoM.Name = "lblTempoDinamicoM";
			size = new System.Drawing.Size(56, 24);
			this.lblTempoDinamicoM.Size = size;
			this.lblTempoDinamicoM.TabIndex = 23;
			this.lblTempoDinamicoM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblGraf1.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font22 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf1.Font = font22;
			this.lblGraf1.ForeColor = System.Drawing.Color.Black;
			System.Drawing.Point point23 = new System.Drawing.Point(440, 24);
			this.lblGraf1.Location = point23;
			this.lblGraf1.Name = "lblGraf1";
			size = new System.Drawing.Size(160, 16);
			this.lblGraf1.Size = size;
			this.lblGraf1.TabIndex = 24;
			this.lblGraf1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font23 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf2.Font = font23;
			this.lblGraf2.ForeColor = System.Drawing.Color.Black;
			System.Drawing.Point point24 = new System.Drawing.Point(440, 52);
			this.lblGraf2.Location = point24;
			this.lblGraf2.Name = "lblGraf2";
			size = new System.Drawing.Size(160, 16);
			this.lblGraf2.Size = size;
			this.lblGraf2.TabIndex = 25;
			this.lblGraf2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font24 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf4.Font = font24;
			this.lblGraf4.ForeColor = System.Drawing.Color.Black;
			System.Drawing.Point point25 = new System.Drawing.Point(440, 108);
			this.lblGraf4.Location = point25;
			this.lblGraf4.Name = "lblGraf4";
			size = new System.Drawing.Size(160, 16);
			this.lblGraf4.Size = size;
			this.lblGraf4.TabIndex = 27;
			this.lblGraf4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font25 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf3.Font = font25;
			this.lblGraf3.ForeColor = System.Drawing.Color.Black;
			System.Drawing.Point point26 = new System.Drawing.Point(440, 80);
			this.lblGraf3.Location = point26;
			this.lblGraf3.Name = "lblGraf3";
			size = new System.Drawing.Size(160, 16);
			this.lblGraf3.Size = size;
			this.lblGraf3.TabIndex = 26;
			this.lblGraf3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGraf5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font26 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGraf5.Font = font26;
			this.lblGraf5.ForeColor = System.Drawing.Color.Black;
			System.Drawing.Point point27 = new System.Drawing.Point(440, 136);
			this.lblGraf5.Location = point27;
			this.lblGraf5.Name = "lblGraf5";
			size = new System.Drawing.Size(160, 16);
			this.lblGraf5.Size = size;
			this.lblGraf5.TabIndex = 28;
			this.lblGraf5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTempoDinamico4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font27 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico4.Font = font27;
			this.lblTempoDinamico4.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point28 = new System.Drawing.Point(264, 512);
			this.lblTempoDinamico4.Location = point28;
			this.lblTempoDinamico4.Name = "lblTempoDinamico4";
			size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico4.Size = size;
			this.lblTempoDinamico4.TabIndex = 32;
			this.lblTempoDinamico4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font28 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale4.Font = font28;
			this.lblForzaFinale4.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point29 = new System.Drawing.Point(440, 512);
			this.lblForzaFinale4.Location = point29;
			this.lblForzaFinale4.Name = "lblForzaFinale4";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale4.Size = size;
			this.lblForzaFinale4.TabIndex = 31;
			this.lblForzaFinale4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font29 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica4.Font = font29;
			this.lblForzaStatica4.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point30 = new System.Drawing.Point(352, 512);
			this.lblForzaStatica4.Location = point30;
			this.lblForzaStatica4.Name = "lblForzaStatica4";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica4.Size = size;
			this.lblForzaStatica4.TabIndex = 30;
			this.lblForzaStatica4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font30 = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica4.Font = font30;
			this.lblForzaDinamica4.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point31 = new System.Drawing.Point(176, 512);
			this.lblForzaDinamica4.Location = point31;
			this.lblForzaDinamica4.Name = "lblForzaDinamica4";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica4.Size = size;
			this.lblForzaDinamica4.TabIndex = 29;
			this.lblForzaDinamica4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTempoDinamico5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font31 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTempoDinamico5.Font = font31;
			this.lblTempoDinamico5.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point32 = new System.Drawing.Point(264, 536);
			this.lblTempoDinamico5.Location = point32;
			this.lblTempoDinamico5.Name = "lblTempoDinamico5";
			size = new System.Drawing.Size(56, 20);
			this.lblTempoDinamico5.Size = size;
			this.lblTempoDinamico5.TabIndex = 36;
			this.lblTempoDinamico5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaFinale5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font32 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaFinale5.Font = font32;
			this.lblForzaFinale5.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point33 = new System.Drawing.Point(440, 536);
			this.lblForzaFinale5.Location = point33;
			this.lblForzaFinale5.Name = "lblForzaFinale5";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaFinale5.Size = size;
			this.lblForzaFinale5.TabIndex = 35;
			this.lblForzaFinale5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaStatica5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font33 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaStatica5.Font = font33;
			this.lblForzaStatica5.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point34 = new System.Drawing.Point(352, 536);
			this.lblForzaStatica5.Location = point34;
			this.lblForzaStatica5.Name = "lblForzaStatica5";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaStatica5.Size = size;
			this.lblForzaStatica5.TabIndex = 34;
			this.lblForzaStatica5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForzaDinamica5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font34 = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblForzaDinamica5.Font = font34;
			this.lblForzaDinamica5.ForeColor = System.Drawing.SystemColors.ControlText;
			System.Drawing.Point point35 = new System.Drawing.Point(176, 536);
			this.lblForzaDinamica5.Location = point35;
			this.lblForzaDinamica5.Name = "lblForzaDinamica5";
			size = new System.Drawing.Size(56, 20);
			this.lblForzaDinamica5.Size = size;
			this.lblForzaDinamica5.TabIndex = 33;
			this.lblForzaDinamica5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMedia.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font35 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMedia.Font = font35;
			System.Drawing.Point point36 = new System.Drawing.Point(8, 560);
			this.lblMedia.Location = point36;
			this.lblMedia.Name = "lblMedia";
			size = new System.Drawing.Size(152, 24);
			this.lblMedia.Size = size;
			this.lblMedia.TabIndex = 37;
			this.lblMedia.Text = "Valore medio";
			this.lblMedia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.menuItem1.Index = -1;
			this.menuItem1.Text = "";
			this.printGrafico.DocumentName = "grafico";
			this.printGrafico.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printGrafico_PrintPage);
			this.lblRiga1.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font36 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga1.Font = font36;
			this.lblRiga1.ForeColor = System.Drawing.Color.Blue;
			System.Drawing.Point point37 = new System.Drawing.Point(8, 440);
			this.lblRiga1.Location = point37;
			this.lblRiga1.Name = "lblRiga1";
			size = new System.Drawing.Size(152, 20);
			this.lblRiga1.Size = size;
			this.lblRiga1.TabIndex = 38;
			this.lblRiga1.Text = "Riferimento";
			this.lblRiga1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga2.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font37 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga2.Font = font37;
			this.lblRiga2.ForeColor = System.Drawing.Color.Maroon;
			System.Drawing.Point point38 = new System.Drawing.Point(8, 464);
			this.lblRiga2.Location = point38;
			this.lblRiga2.Name = "lblRiga2";
			size = new System.Drawing.Size(152, 20);
			this.lblRiga2.Size = size;
			this.lblRiga2.TabIndex = 39;
			this.lblRiga2.Text = "Riferimento";
			this.lblRiga2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga3.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font38 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga3.Font = font38;
			this.lblRiga3.ForeColor = System.Drawing.Color.Green;
			System.Drawing.Point point39 = new System.Drawing.Point(8, 488);
			this.lblRiga3.Location = point39;
			this.lblRiga3.Name = "lblRiga3";
			size = new System.Drawing.Size(152, 20);
			this.lblRiga3.Size = size;
			this.lblRiga3.TabIndex = 40;
			this.lblRiga3.Text = "Riferimento";
			this.lblRiga3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga4.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font39 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga4.Font = font39;
			this.lblRiga4.ForeColor = System.Drawing.Color.Coral;
			System.Drawing.Point point40 = new System.Drawing.Point(8, 512);
			this.lblRiga4.Location = point40;
			this.lblRiga4.Name = "lblRiga4";
			size = new System.Drawing.Size(152, 20);
			this.lblRiga4.Size = size;
			this.lblRiga4.TabIndex = 41;
			this.lblRiga4.Text = "Riferimento";
			this.lblRiga4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRiga5.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font40 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRiga5.Font = font40;
			this.lblRiga5.ForeColor = System.Drawing.Color.Cyan;
			System.Drawing.Point point41 = new System.Drawing.Point(8, 536);
			this.lblRiga5.Location = point41;
			this.lblRiga5.Name = "lblRiga5";
			size = new System.Drawing.Size(152, 20);
			this.lblRiga5.Size = size;
			this.lblRiga5.TabIndex = 42;
			this.lblRiga5.Text = "Riferimento";
			this.lblRiga5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblColonnaFd.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font41 = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFd.Font = font41;
			this.lblColonnaFd.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point42 = new System.Drawing.Point(160, 392);
			this.lblColonnaFd.Location = point42;
			this.lblColonnaFd.Name = "lblColonnaFd";
			size = new System.Drawing.Size(96, 20);
			this.lblColonnaFd.Size = size;
			this.lblColonnaFd.TabIndex = 43;
			this.lblColonnaFd.Text = "Forza dinamica";
			this.lblColonnaFd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaTd.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font42 = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaTd.Font = font42;
			this.lblColonnaTd.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point43 = new System.Drawing.Point(256, 392);
			this.lblColonnaTd.Location = point43;
			this.lblColonnaTd.Name = "lblColonnaTd";
			size = new System.Drawing.Size(104, 20);
			this.lblColonnaTd.Size = size;
			this.lblColonnaTd.TabIndex = 44;
			this.lblColonnaTd.Text = "Tempo dinamico";
			this.lblColonnaTd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaFs.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font43 = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFs.Font = font43;
			this.lblColonnaFs.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point44 = new System.Drawing.Point(360, 392);
			this.lblColonnaFs.Location = point44;
			this.lblColonnaFs.Name = "lblColonnaFs";
			size = new System.Drawing.Size(88, 20);
			this.lblColonnaFs.Size = size;
			this.lblColonnaFs.TabIndex = 45;
			this.lblColonnaFs.Text = "Forza statica";
			this.lblColonnaFs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblColonnaFe.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font44 = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.lblColonnaFe.Font = font44;
			this.lblColonnaFe.ForeColor = System.Drawing.SystemColors.GrayText;
			System.Drawing.Point point45 = new System.Drawing.Point(448, 392);
			this.lblColonnaFe.Location = point45;
			this.lblColonnaFe.Name = "lblColonnaFe";
			size = new System.Drawing.Size(80, 20);
			this.lblColonnaFe.Size = size;
			this.lblColonnaFe.TabIndex = 46;
			this.lblColonnaFe.Text = "Forza finale";
			this.lblColonnaFe.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblEsitoM.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font45 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblEsitoM.Font = font45;
			System.Drawing.Point point46 = new System.Drawing.Point(544, 536);
			this.lblEsitoM.Location = point46;
			this.lblEsitoM.Name = "lblEsitoM";
			size = new System.Drawing.Size(64, 24);
			this.lblEsitoM.Size = size;
			this.lblEsitoM.TabIndex = 47;
			this.lblEsitoM.Text = "Esito";
			this.lblEsitoM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblEsito.BackColor = System.Drawing.Color.White;
			System.Drawing.Font font46 = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblEsito.Font = font46;
			System.Drawing.Point point47 = new System.Drawing.Point(544, 408);
			this.lblEsito.Location = point47;
			this.lblEsito.Name = "lblEsito";
			size = new System.Drawing.Size(64, 24);
			this.lblEsito.Size = size;
			this.lblEsito.TabIndex = 48;
			this.lblEsito.Text = "Esito";
			this.lblEsito.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			System.Drawing.Font font47 = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.textMessaggio.Font = font47;
			System.Drawing.Point point48 = new System.Drawing.Point(8, 592);
			this.textMessaggio.Location = point48;
			this.textMessaggio.Name = "textMessaggio";
			size = new System.Drawing.Size(608, 80);
			this.textMessaggio.Size = size;
			this.textMessaggio.TabIndex = 49;
			this.textMessaggio.Text = "label1";
			this.saveFileDialog1.FileName = "doc1";
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.AutoScroll = true;
			size = new System.Drawing.Size(626, 677);
			base.ClientSize = size;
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
