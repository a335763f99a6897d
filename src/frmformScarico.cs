/*
 * Builds a fixed dialog in code, without a control box, and reports its end through esci, which
 * the last tick or FormClosed sets. Nothing here starts timer1, so the caller must start it. At
 * WinForms' default interval of 100 ms and a Maximum of 100, the bar fills in ten ticks, about one
 * second.
 */
using System;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// The wait dialog shown while a chart is redrawn: its timer advances the bar and, when the bar
	/// is full, stops and sets esci, which the caller waits for.
	/// </summary>
	public class frmformScarico : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.ProgressBar progressBar1;
		public System.Windows.Forms.Label label1;
		public bool esci = false;

		public frmformScarico()
		{
			this.timer1 = new System.Windows.Forms.Timer();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.progressBar1.Location = new System.Drawing.Point(12, 40);
			this.progressBar1.Size = new System.Drawing.Size(280, 20);
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Size = new System.Drawing.Size(280, 20);
			this.ClientSize = new System.Drawing.Size(304, 72);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmformScarico_FormClosed);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// ProgressBar throws on a Value above Maximum, so Math.Min caps the step. With a
			// Maximum of 95, the tenth tick gives 95, not 100, and the equality test below still
			// stops the timer.
			progressBar1.Value = Math.Min(progressBar1.Value + 10, progressBar1.Maximum);
			if (progressBar1.Value == progressBar1.Maximum)
			{
				timer1.Stop();
				esci = true;
			}
		}

		private void frmformScarico_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			timer1.Stop();
			esci = true;
		}
	}
}
