/*
 * Shows one list filling the whole window, in list view with one item selectable at a time; the
 * list is public, and this form adds no items itself.
 */
using System.Windows.Forms;

namespace Pinch_1_windows
{
	/// <summary>
	/// The pocket window: lists the pocket test, Prove\Temp\grafico.dat.
	/// </summary>
	public class frmPocket : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView listProve;

		public frmPocket()
		{
			this.listProve = new System.Windows.Forms.ListView();
			this.listProve.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listProve.View = System.Windows.Forms.View.List;
			this.listProve.MultiSelect = false;
			this.Controls.Add(this.listProve);
			this.ClientSize = new System.Drawing.Size(240, 160);
			this.Text = "Pocket";
		}
	}
}
