/*
 * Writes per-file values and their mean onto a PDF page, one column per quantity: dynamic force,
 * final force and dynamic time. Each of the three drawing methods runs the same steps. It computes
 * one value per selected file through a helper, keeps the values in an array and adds them to a
 * running sum. It then uses the number of selected items in formP.lstPrincipale to pick a fixed
 * layout of rows. The mean is drawn in black or red depending on a per-quantity flag held by the
 * form. The file also reads a gate type's norm from the local Access database and pins the form to
 * a stored position and size.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Pinch_1_windows
{
	/// <summary>
	/// Descrizione di riepilogo per frmGrafico.
	///
	/// ATTENZIONE: se si modifica il nome di questa classe, sar… necessario modificare la propriet… 'Nome file di risorse' dello strumento di compilazione
	///          di risorse gestite (ResX) con cui viene eseguito questo codice C#.
	///          A tale scopo, scegliere la voce 'Propriet…', menu 'Progetto', oppure fare clic con il pulsante destro del mouse sul
	///          nome del progetto in Esplora soluzioni e scegliere 'Propriet…'.
	/// </summary>
	/// 	GRAFICO FORZA DINAMICA
	/// 
	public partial class frmGrafico3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the dynamic force column at x offset 150. The threshold and time arguments are
		/// passed unchanged to ForzaDinamicaMax for every file. nomeFile must have at least as many
		/// entries as there are selected items in formP.lstPrincipale, because that count drives
		/// both the array size and the loop.
		/// </summary>
		void PDFstampaForzaDinamicaMaxMedia(dbAutoTrack.PDFWriter.Graphics.PDFGraphics e, string[] nomeFile,  int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// An unsigned 64-bit sum, so adding many force values cannot overflow before the mean
			// is taken.
			ulong somma = 0;
			// Holds one value per selected item, so each row of the table can be drawn after the
			// loop ends.
			int[] Fd = new int[formP.lstPrincipale.SelectedItems.Count];
			int i; 

			// Every coordinate on the page is multiplied by this factor, so the table's layout
			// scales as a whole.
			float scala = 0.725f;
			int CurrX = (int)(scala * 100);
			// With scala at 0.725, CurrX is 72 (72.5 truncated) and CurrY is 253. Most rows are
			// placed at CurrY + CurrX + scala * offset, so offset 385 gives about 604.1 and column
			// offset 150 gives x of about 180.75.
			int CurrY = (int)(scala * 350); // inizializzo la posizione di partenza delle variabili str

			dbAutoTrack.PDFWriter.Graphics.PDFColor nero = dbAutoTrack.PDFWriter.Graphics.PDFColor.Black;
			dbAutoTrack.PDFWriter.Graphics.PDFColor rosso = dbAutoTrack.PDFWriter.Graphics.PDFColor.Red;
			dbAutoTrack.PDFWriter.PDFFont lineFont = new dbAutoTrack.PDFWriter.PDFFont( dbAutoTrack.PDFWriter.StandardFonts.Helvetica, System.Drawing.FontStyle.Regular );

			// After this loop i equals the number of selected items, and the branches below use it
			// to choose a layout.
			for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
			{
				// ForzaDinamicaMax is evaluated once to store the value for its row and again to
				// add it to the sum, so the helper runs twice for each file.
				Fd[i] = ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
				somma += (ulong)ForzaDinamicaMax(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
			}
			// The header text from frasi and the unit label go in the same column at every count,
			// including a single selected item, for which no branch below draws any rows.
			e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 385, this.frasi[ (int) parolaID.Forzadinamica ], nero, lineFont, 8);
			e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 400, "Fd [N]", nero, lineFont, 8);
			// Two files: the values go at offsets 425 and 440, 15 units apart, and the mean goes
			// 20 units below the last row. The mean's label sits at the left margin on the same
			// line.
			if (i == 2)
			{
				e.DrawString((float)CurrX, CurrY + CurrX + scala * 460, this.frasi[ (int) parolaID.fd1_fd2_mean], nero, lineFont, 8);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 425, Fd[0].ToString(), nero, lineFont, 8);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 440, Fd[1].ToString(), nero, lineFont, 8);
				// The sum is cast to int before the division, so the mean uses integer division
				// and drops any fraction. For example, 1201 + 1300 = 2501, and 2501 / 2 prints
				// 1250. When esitoFd is false the mean is drawn in red.
				if(esitoFd)
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 460, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, 8);
				else
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 460, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, 8);
			}
			// Three files: the row pattern extends to offset 455, and the mean and its label move
			// to 475.
			if (i == 3)
			{
				e.DrawString((float)CurrX, CurrY + CurrX + scala * 475, this.frasi[ (int) parolaID.fd1_fd2_mean], nero, lineFont, 8);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 425, Fd[0].ToString(), nero, lineFont, 8);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 440, Fd[1].ToString(), nero, lineFont, 8);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 455, Fd[2].ToString(), nero, lineFont, 8);
				if(esitoFd)
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 475, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 475, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Four files: rows run up to offset 470, with the mean at 490.
			if (i == 4)
			{
				e.DrawString((float)CurrX, CurrY + CurrX + scala * 490, this.frasi[ (int) parolaID.fd1_fd2_mean], nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 425, Fd[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 440, Fd[1].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 455, Fd[2].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 470, Fd[3].ToString(), nero, lineFont, (float)8.0);
				if(esitoFd)
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 490, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 490, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Five files: rows run up to offset 485, with the mean at 505.
			if (i == 5)
			{
                e.DrawString((float)CurrX, CurrY + CurrX + scala * 505, this.frasi[(int)parolaID.fd1_fd2_mean], nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 425, Fd[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 440, Fd[1].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 455, Fd[2].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 470, Fd[3].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 485, Fd[4].ToString(), nero, lineFont, (float)8.0);
				if(esitoFd)
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 505, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 150, CurrY +  CurrX + scala * 505, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// More than five files: no per-file rows are drawn, only the mean, always in black,
			// whatever esitoFd is. The label's y is CurrX + scala * 600 without CurrY, so it lands
			// at about 507. The mean is drawn at x offset 176.
			if (i>5)
			{
				e.DrawString((float)CurrX, CurrX + scala * 600, this.frasi[ (int) parolaID.fd1_fd2_mean], nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 176, CurrY +  CurrX + scala * 424, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
			}
		}

		/// <summary>
		/// Fills the final force column at x offset 450, using ForzaFinale with the same
		/// pass-through arguments. The layout rules match the dynamic force method. This method
		/// draws no mean label of its own for two to five files, so it relies on the label drawn at
		/// the left margin by the dynamic force method.
		/// </summary>
		void PDFstampaForzaFinaleMedia(dbAutoTrack.PDFWriter.Graphics.PDFGraphics e, string[] nomeFile,  int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// An unsigned 64-bit sum, as in the dynamic force column.
			ulong somma = 0;
			int[] Fe = new int[formP.lstPrincipale.SelectedItems.Count];
			int i; 

			float scala = 0.725f;
			int CurrX = (int)(scala * 100);
			int CurrY = (int)(scala * 350); // inizializzo la posizione di partenza delle variabili str

			dbAutoTrack.PDFWriter.Graphics.PDFColor nero = dbAutoTrack.PDFWriter.Graphics.PDFColor.Black;
			dbAutoTrack.PDFWriter.Graphics.PDFColor rosso = dbAutoTrack.PDFWriter.Graphics.PDFColor.Red;
			dbAutoTrack.PDFWriter.PDFFont lineFont = new dbAutoTrack.PDFWriter.PDFFont( dbAutoTrack.PDFWriter.StandardFonts.Helvetica, System.Drawing.FontStyle.Regular );

			// When the loop ends, i equals the selected count. ForzaFinale runs twice per file:
			// once for the row and once for the sum.
			for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
			{
				Fe[i] = ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
				somma += (ulong)ForzaFinale(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
			}

			e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 385, this.frasi[ (int) parolaID.F_finale], nero, lineFont, (float)8.0);
			e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 400, "Fe [N]", nero, lineFont, (float)8.0);
			// The three-file branch comes before the two-file one. Only one branch can match, so
			// the order does not change the output.
			if (i == 3)
			{
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 425, Fe[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 440, Fe[1].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 455, Fe[2].ToString(), nero, lineFont, (float)8.0);
				// Integer mean, as in the dynamic force column. It is red when esitoFe is false.
				if (esitoFe)
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 475, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 475, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Two files: rows at offsets 425 and 440, with the mean at 460.
			if (i == 2)
			{
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 425, Fe[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 440, Fe[1].ToString(), nero, lineFont, (float)8.0);
				if (esitoFe)
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 460, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 460, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Four files: rows up to offset 470, with the mean at 490.
			if (i == 4)
			{
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 425, Fe[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 440, Fe[1].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 455, Fe[2].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 470, Fe[3].ToString(), nero, lineFont, (float)8.0);
				if (esitoFe)
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 490, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 490, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Five files: rows up to offset 485, with the mean at 505.
			if (i == 5)
			{
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 425, Fe[0].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 440, Fe[1].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 455, Fe[2].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 470, Fe[3].ToString(), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 485, Fe[4].ToString(), nero, lineFont, (float)8.0);
				if (esitoFe)
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 505, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 505, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// More than five files: only the mean is drawn, always in black, at offset 600 in this
			// column. A caption made of the final force text plus " Fe [N]" is placed near the
			// left margin at offset 488.
			if (i>5)
			{
				e.DrawString((float)CurrX + scala * 450, CurrY +  CurrX + scala * 600, string.Format("{0}", (int) somma/ formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
                e.DrawString((float)CurrX + scala * 24, CurrY + CurrX + scala * 488, this.frasi[(int)parolaID.F_finale] + " Fe [N]", nero, lineFont, (float)8.0);
			}
		}

		/// <summary>
		/// Fills the dynamic time column at x offset 250, using TempoDinamico. Unlike the force
		/// columns, the values are doubles printed with two decimals.
		/// </summary>
		void PDFstampaTempoDinamicoMedia(dbAutoTrack.PDFWriter.Graphics.PDFGraphics e, string[] nomeFile,  int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// A double sum, so the mean keeps its fractional part.
			double somma = 0;
			double[] Td1 = new Double[formP.lstPrincipale.SelectedItems.Count];
			int i; 

			float scala = 0.725f;
			int CurrX = (int)(scala * 100);
			int CurrY = (int)(scala * 350); // inizializzo la posizione di partenza delle variabili str

			dbAutoTrack.PDFWriter.Graphics.PDFColor nero = dbAutoTrack.PDFWriter.Graphics.PDFColor.Black;
			dbAutoTrack.PDFWriter.Graphics.PDFColor rosso = dbAutoTrack.PDFWriter.Graphics.PDFColor.Red;
			dbAutoTrack.PDFWriter.PDFFont lineFont = new dbAutoTrack.PDFWriter.PDFFont( dbAutoTrack.PDFWriter.StandardFonts.Helvetica, System.Drawing.FontStyle.Regular );

			// i ends equal to the selected count. TempoDinamico runs twice per file, once for the
			// stored value and once for the sum.
			for (i = 0; i < formP.lstPrincipale.SelectedItems.Count; i++)
			{
				Td1[i] = TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
				somma += TempoDinamico(nomeFile[i], FdMax1, FdMax2, FsMax, FEnd, Td, Tt);
			}

			e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 385, this.frasi[ (int) parolaID.Tempodinamico], nero, lineFont, (float)8.0);
			e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 400,  "Td [s]", nero, lineFont, (float)8.0);
			// Two files: rows at offsets 425 and 440, with the mean at 460.
			if (i == 2)
			{
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 425, string.Format("{0:0.00}",Td1[0]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 440, string.Format("{0:0.00}",Td1[1]), nero, lineFont, (float)8.0);
				// The ulong count is converted to double, so this is a real division. For example,
				// 1.234 + 1.5 = 2.734, and 2.734 / 2 = 1.367, which prints as 1.37. The mean is
				// red when esitoTd is false.
				if (esitoTd)
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 460, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 460, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Three files: rows up to offset 455, with the mean at 475.
			if (i == 3)
			{
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 425, string.Format("{0:0.00}",Td1[0]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 440, string.Format("{0:0.00}",Td1[1]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 455, string.Format("{0:0.00}",Td1[2]), nero, lineFont, (float)8.0);
				if (esitoTd)
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 475, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 475, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Four files: rows up to offset 470, with the mean at 490.
			if (i == 4)
			{
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 425, string.Format("{0:0.00}",Td1[0]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 440, string.Format("{0:0.00}",Td1[1]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 455, string.Format("{0:0.00}",Td1[2]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 470, string.Format("{0:0.00}",Td1[3]), nero, lineFont, (float)8.0);
				if (esitoTd)
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 490, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 490, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// Five files: rows up to offset 485, with the mean at 505.
			if (i == 5)
			{
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 425, string.Format("{0:0.00}",Td1[0]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 440, string.Format("{0:0.00}",Td1[1]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 455, string.Format("{0:0.00}",Td1[2]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 470, string.Format("{0:0.00}",Td1[3]), nero, lineFont, (float)8.0);
				e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 485, string.Format("{0:0.00}",Td1[4]), nero, lineFont, (float)8.0);
				if (esitoTd)
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 505, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
				else
					e.DrawString((float)CurrX + scala * 250, CurrY +  CurrX + scala * 505, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), rosso, lineFont, (float)8.0);
			}
			// More than five files: the mean is drawn in black at x offset 176 and y offset 500.
			// The dynamic time caption goes below it at offset 520, near the left margin.
			if (i>5)
			{
				e.DrawString((float)CurrX + scala * 176, CurrY +  CurrX + scala * 500, string.Format("{0:0.00}", (somma)/(ulong)formP.lstPrincipale.SelectedItems.Count), nero, lineFont, (float)8.0);
                e.DrawString((float)CurrX + scala * 24, CurrY + CurrX + scala * 520, this.frasi[(int)parolaID.Tempodinamico], nero, lineFont, (float)8.0);
			}
		}



		/// <summary>
		/// Empty handler: nothing happens when it runs.
		/// </summary>
		private void frmGrafico3_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Empty handler: nothing happens when it runs.
		/// </summary>
		private void pcbGrafico_DoubleClick(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Returns true only when the Norma column of the TBL_TipoCancello row whose ID matches the
		/// argument contains the text "1125". It returns false if the connection cannot open, if no
		/// row matches, or if the norm text lacks "1125".
		/// </summary>
		private bool tipoEN1125(int IDtipocancello) 
		{
			string Strsql;
			System.Data.OleDb.OleDbConnection Con = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand Cmd;
			System.Data.OleDb.OleDbDataReader Dr;
			bool esitoEN1125 = false;

			// The database is a Jet 4.0 Access file found in a Database folder beside the
			// application's startup path.
			Con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + "\\Database\\db.mdb";
			try
			{
				Con.Open();
			}
			catch (Exception Ex)
			{
				// A failed open is reported to the user in a message box, and the method returns
				// false without running the query.
				MessageBox.Show(Ex.Message.ToString());
				return esitoEN1125;
			}
	
			// The ID is built into the SQL text directly. Because it is an int, only digits and a
			// possible minus sign can reach the statement.
			Strsql = " SELECT ID,         Norma    FROM TBL_TipoCancello  WHERE ID = " + IDtipocancello;

			Cmd = new System.Data.OleDb.OleDbCommand(Strsql, Con);
		
			Dr = Cmd.ExecuteReader();
			// Only the first returned row is checked. No row leaves the result false.
			if(Dr.Read())
			{	
				// Column index 1 is Norma in the select list. A DBNull value turns into an empty
				// string, which does not contain "1125".
				if(Dr.GetValue(1).ToString().Contains("1125"))
					esitoEN1125 = true;
			}
			// The reader is closed before the connection it uses.
			Dr.Close();
			Con.Close();
			
			return esitoEN1125;

		}

		
		/// <summary>
		/// Whenever the form's location changes, it is moved and resized back to the values stored
		/// in the X, Y, W and H fields for this graph. As a result, the user cannot move the form
		/// away from its set position.
		/// </summary>
		private void frmGrafico3_LocationChanged(object sender, System.EventArgs e)
		{
			this.Top = Y_grafico3;
			this.Left = X_grafico3;
			this.Width = W_grafico3;
			this.Height = H_grafico3;
			// Repaints the form at the restored bounds.
			this.Refresh();
		}

		
		/// <summary>
		/// Empty handler: scrolling does nothing here.
		/// </summary>
		private void frmGrafico3_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
		}

	}
}
