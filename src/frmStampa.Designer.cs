namespace Pinch_1_windows
{
    public partial class frmStampa : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLaboratorio;
        private System.Windows.Forms.Label lblPorta;
        private System.Windows.Forms.Label lblRapporto;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblEseguito;
        private System.Windows.Forms.Label lblApprovato;
        private System.Windows.Forms.Label lblAnnotazioni;
        private System.Windows.Forms.TextBox txtLaboratorio;
        private System.Windows.Forms.TextBox txtPorta;
        private System.Windows.Forms.TextBox txtRapporto;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.TextBox txtEseguito;
        private System.Windows.Forms.TextBox txtApprovato;
        private System.Windows.Forms.TextBox txtAnnotazioni;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Timer timer1;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblLaboratorio = new System.Windows.Forms.Label();
            this.lblPorta = new System.Windows.Forms.Label();
            this.lblRapporto = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblEseguito = new System.Windows.Forms.Label();
            this.lblApprovato = new System.Windows.Forms.Label();
            this.lblAnnotazioni = new System.Windows.Forms.Label();
            this.txtLaboratorio = new System.Windows.Forms.TextBox();
            this.txtPorta = new System.Windows.Forms.TextBox();
            this.txtRapporto = new System.Windows.Forms.TextBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.txtEseguito = new System.Windows.Forms.TextBox();
            this.txtApprovato = new System.Windows.Forms.TextBox();
            this.txtAnnotazioni = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // captions (texts from frasi in frmStampa_Load)
            // 
            this.lblLaboratorio.Location = new System.Drawing.Point(8, 11);
            this.lblLaboratorio.Size = new System.Drawing.Size(120, 20);
            this.lblPorta.Location = new System.Drawing.Point(8, 39);
            this.lblPorta.Size = new System.Drawing.Size(120, 20);
            this.lblRapporto.Location = new System.Drawing.Point(8, 67);
            this.lblRapporto.Size = new System.Drawing.Size(120, 20);
            this.lblData.Location = new System.Drawing.Point(8, 95);
            this.lblData.Size = new System.Drawing.Size(120, 20);
            this.lblEseguito.Location = new System.Drawing.Point(8, 123);
            this.lblEseguito.Size = new System.Drawing.Size(120, 20);
            this.lblApprovato.Location = new System.Drawing.Point(8, 151);
            this.lblApprovato.Size = new System.Drawing.Size(120, 20);
            this.lblAnnotazioni.Location = new System.Drawing.Point(8, 179);
            this.lblAnnotazioni.Size = new System.Drawing.Size(120, 20);
            // 
            // text boxes
            // 
            this.txtLaboratorio.Location = new System.Drawing.Point(136, 8);
            this.txtLaboratorio.Name = "txtLaboratorio";
            this.txtLaboratorio.Size = new System.Drawing.Size(296, 20);
            this.txtLaboratorio.TabIndex = 0;
            this.txtPorta.Location = new System.Drawing.Point(136, 36);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(296, 20);
            this.txtPorta.TabIndex = 1;
            this.txtRapporto.Location = new System.Drawing.Point(136, 64);
            this.txtRapporto.Name = "txtRapporto";
            this.txtRapporto.Size = new System.Drawing.Size(296, 20);
            this.txtRapporto.TabIndex = 2;
            this.txtData.Location = new System.Drawing.Point(136, 92);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(296, 20);
            this.txtData.TabIndex = 3;
            this.txtEseguito.Location = new System.Drawing.Point(136, 120);
            this.txtEseguito.Name = "txtEseguito";
            this.txtEseguito.Size = new System.Drawing.Size(296, 20);
            this.txtEseguito.TabIndex = 4;
            this.txtApprovato.Location = new System.Drawing.Point(136, 148);
            this.txtApprovato.Name = "txtApprovato";
            this.txtApprovato.Size = new System.Drawing.Size(296, 20);
            this.txtApprovato.TabIndex = 5;
            this.txtAnnotazioni.Location = new System.Drawing.Point(136, 176);
            this.txtAnnotazioni.Multiline = true;
            this.txtAnnotazioni.Name = "txtAnnotazioni";
            this.txtAnnotazioni.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAnnotazioni.Size = new System.Drawing.Size(296, 84);
            this.txtAnnotazioni.TabIndex = 6;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(136, 268);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(296, 24);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "Allega grafici";
            // 
            // button1 (PDF)
            // 
            this.button1.Location = new System.Drawing.Point(240, 300);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(92, 28);
            this.button1.TabIndex = 8;
            this.button1.Text = "PDF";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2 (paper)
            // 
            this.button2.Location = new System.Drawing.Point(340, 300);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(92, 28);
            this.button2.TabIndex = 9;
            this.button2.Text = "Stampa";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmStampa
            // 
            this.ClientSize = new System.Drawing.Size(440, 336);
            this.Controls.Add(this.lblLaboratorio);
            this.Controls.Add(this.txtLaboratorio);
            this.Controls.Add(this.lblPorta);
            this.Controls.Add(this.txtPorta);
            this.Controls.Add(this.lblRapporto);
            this.Controls.Add(this.txtRapporto);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.lblEseguito);
            this.Controls.Add(this.txtEseguito);
            this.Controls.Add(this.lblApprovato);
            this.Controls.Add(this.txtApprovato);
            this.Controls.Add(this.lblAnnotazioni);
            this.Controls.Add(this.txtAnnotazioni);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStampa";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rapporto";
            this.Load += new System.EventHandler(this.frmStampa_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
