/*
 * Draws a chart's background grid and its horizontal limit levels FdMax1, FdMax2, FsMax and FEnd,
 * with the layout chosen by SCALE. At SCALE 3 a grid and full-width limit lines are always drawn.
 * At SCALE 15, coloured zones are drawn when MASCHERA is set and the grid when GRIGLIA is set.
 * When several entries are selected in the owner's list, the zones start at the smallest superoLim
 * value. That index stays in graficoRiferimento, and graficoCorrente is reset to 0 on exit.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	public partial class frmGrafico : System.Windows.Forms.Form
	{
		private void disegnaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
		{
			// Owner must be a frmPrincipale for the cast to succeed, and superoLim needs at least
			// as many entries as there are selected items.
			if(((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count>1)
			{
				graficoCorrente=0;
				for(int a=0;a<((frmPrincipale)Owner).lstPrincipale.SelectedItems.Count;a++)
				{
					// Only a strictly smaller value moves the choice, so ties keep the earlier
					// index: superoLim {3, 1, 1} picks index 1.
					if(superoLim[graficoCorrente]>superoLim[a])
					{
						graficoCorrente=a;
					}
				}

			}
			else
			{
				graficoCorrente=0;
			}
			// graficoRiferimento keeps the chosen index after graficoCorrente is reset to 0 at the
			// end of the method.
			graficoRiferimento=graficoCorrente;
			// At this scale the grid is drawn unconditionally; GRIGLIA is not consulted.
			if(SCALE==3)
			{
				for(int a=0;a<31;a++)
				{
					// x = 0.05*a*15/3 = 0.25*a, so the 31 lines run from 0 to 7.5 in steps of
					// 0.25; a=5 gives 1.25.
					grap.DrawLine(Pens.LightGray, convertToPixelX(0.05*a * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(0.05*a * 15 / SCALE, 6, 400), convertToPixelY(max, max, pixMax));
					// Every fifth line except the axis is redrawn in darker gray over the light
					// one, giving heavier lines at 1.25, 2.5 and so on.
					if(a!=0 && a%5==0)
						grap.DrawLine(Pens.Gray, convertToPixelX(0.05 * a * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(0.05*a * 15 / SCALE, 6, 400), convertToPixelY(max, max, pixMax));

				}
				// Large ranges use a coarser step: max=600 gives lines at 0 to 550 every 50, and
				// max=400 gives 0 to 375 every 25.
				if(max>500)
				{
					// The bound is compared as a double, so max=620 lets a reach 12 and draws a
					// line at 600.
					for(int a=0;a<max/50;a++)
					{
						// 22.5/SCALE is 7.5, which matches the last vertical grid line.
						grap.DrawLine(Pens.LightGray,convertToPixelX(0,6,400),convertToPixelY(a*50,max,pixMax),convertToPixelX(22.5/SCALE,6,400),convertToPixelY(a*50,max,pixMax));
					}
				}
				else
				{
					for(int a=0;a<max/25;a++)
					{
						grap.DrawLine(Pens.LightGray,convertToPixelX(0,6,400),convertToPixelY(a*25,max,pixMax),convertToPixelX(22.5/SCALE,6,400),convertToPixelY(a*25,max,pixMax));
					}
				}
				// Each limit line runs from the grid's right edge to -0.15, slightly past the y
				// axis.
				grap.DrawLine(Pens.Gray,convertToPixelX(22.5/SCALE, 6, 400), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax1, max, pixMax));
				grap.DrawLine(Pens.Gray,convertToPixelX(22.5/SCALE, 6, 400), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax2, max, pixMax));
				grap.DrawLine(Pens.Gray,convertToPixelX(22.5/SCALE, 6, 400), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FsMax, max, pixMax));

				// The FEnd line starts one pixel further left than the other three.
				grap.DrawLine(Pens.Gray,convertToPixelX(22.5/SCALE, 6, 400)-1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FEnd, max, pixMax));
				// A short tick from 0 to -10, below the x axis, marks Tt.
				grap.DrawLine(Pens.Gray,convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(-10, max, pixMax));
			}
			if(SCALE==15)
			{
				// Each zone is filled and then outlined in gray. Fore and back colours are equal,
				// so the hatch shows as a solid fill.
				if (MASCHERA==true)
				{
					// fd1
					grap.FillRectangle(new HatchBrush(HatchStyle.Cross,Color.FromArgb(255, 14, 2),Color.FromArgb(255, 14, 2)), convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td*15/SCALE,6, 400)-65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
					// The fd1 band lies between FdMax1 and FdMax2, starting at
					// superoLim[graficoCorrente]; its width is Td's converted x minus 65 pixels.
					grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td*15/SCALE,6, 400)-65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
					
					// The level line runs from the zone's left edge back past the axis.
					grap.DrawLine(Pens.Gray,convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax1, max, pixMax));
					// fd2
					grap.FillRectangle(new HatchBrush(HatchStyle.Cross,Color.FromArgb(249, 178, 156),Color.FromArgb(249, 178, 156)), convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax2,max, pixMax), convertToPixelX(Td*15/SCALE,6, 400)-65, (convertToPixelY(0, max, pixMax)-convertToPixelY(FdMax2,max, pixMax)));
					grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax2,max, pixMax), convertToPixelX(Td*15/SCALE,6, 400)-65, (convertToPixelY(0, max, pixMax)-convertToPixelY(FdMax2,max, pixMax)));
					
					grap.DrawLine(Pens.Gray,convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(FdMax2,max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax2,max, pixMax));
					// A tick below the axis marks where the fd zones begin.
					grap.DrawLine(Pens.Gray,convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] * 15 / SCALE, 6, 400), convertToPixelY(-10, max, pixMax));
					// fs
					grap.FillRectangle(new HatchBrush(HatchStyle.Cross,Color.FromArgb(247, 211, 20),Color.FromArgb(247, 211, 20)), convertToPixelX((superoLim[graficoCorrente] + Td) * 15 / SCALE, 6, 400), convertToPixelY(FsMax,max, pixMax), convertToPixelX(Tt * 15 / SCALE, 6, 400) - convertToPixelX((Td+superoLim[graficoCorrente]) * 15 / SCALE, 6, 400), (convertToPixelY(0,max, pixMax)-convertToPixelY(FsMax,max, pixMax)));
					// The fs zone starts where the fd zones end (superoLim + Td) and ends at Tt.
					// Its width is the difference of the two converted x values.
					grap.DrawRectangle(Pens.Gray, convertToPixelX((superoLim[graficoCorrente] + Td) * 15 / SCALE, 6, 400), convertToPixelY(FsMax,max, pixMax), convertToPixelX(Tt * 15 / SCALE, 6, 400) - convertToPixelX((Td+superoLim[graficoCorrente]) * 15 / SCALE, 6, 400), (convertToPixelY(0,max, pixMax)-convertToPixelY(FsMax,max, pixMax)));
					
					grap.DrawLine(Pens.Gray,convertToPixelX((superoLim[graficoCorrente] + Td) * 15 / SCALE, 6, 400), convertToPixelY(FsMax,max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FsMax,max, pixMax));
					grap.DrawLine(Pens.Gray,convertToPixelX((superoLim[graficoCorrente] + Td) * 15 / SCALE, 6, 400), convertToPixelY(0,max, pixMax), convertToPixelX((superoLim[graficoCorrente] + Td) * 15 / SCALE, 6, 400), convertToPixelY(-10,max, pixMax));
					// fend
					grap.FillRectangle(new HatchBrush(HatchStyle.Cross,Color.FromArgb(251, 232, 155),Color.FromArgb(251, 232, 155)), convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(FEnd,max, pixMax), convertToPixelX(6-Tt * 15 / SCALE, 6, 400)-65, (convertToPixelY(0,max, pixMax)-convertToPixelY(FEnd,max, pixMax)));
					// The fend zone starts at Tt; its width comes from converting 6 - Tt and
					// subtracting 65 pixels.
					grap.DrawRectangle(Pens.Gray, convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(FEnd,max, pixMax), convertToPixelX(6-Tt * 15 / SCALE, 6, 400)-65, (convertToPixelY(0,max, pixMax)-convertToPixelY(FEnd,max, pixMax)));
					
					grap.DrawLine(Pens.Gray,convertToPixelX(Tt * 15 / SCALE, 6, 400)-1, convertToPixelY(FEnd,max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FEnd,max, pixMax));
					grap.DrawLine(Pens.Gray,convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(0,max, pixMax), convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(-10,max, pixMax));

				}
				// The grid is drawn after the zones, so its lines lie on top of the fills.
				if(GRIGLIA==true)
				{
					for(int a=0;a<61;a++)
					{
						// x = 0.1*a here, so the 61 lines cover 0 to 6, with heavier lines every
						// 0.5.
						grap.DrawLine(Pens.LightGray, convertToPixelX(0.1*a * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(0.1*a * 15 / SCALE, 6, 400), convertToPixelY(max, max, pixMax));
						if(a!=0 && a%5==0)
							grap.DrawLine(Pens.Gray, convertToPixelX(0.1 * a * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(0.1*a * 15 / SCALE, 6, 400), convertToPixelY(max, max, pixMax));

					}
					if(max>500)
					{
						for(int a=0;a<max/50;a++)
						{
							// 90/SCALE is 6, which matches the last vertical grid line.
							grap.DrawLine(Pens.LightGray,convertToPixelX(0,6,400),convertToPixelY(a*50,max,pixMax),convertToPixelX(90/SCALE,6,400),convertToPixelY(a*50,max,pixMax));
						}
					}
					else
					{
						for(int a=0;a<max/25;a++)
						{
							grap.DrawLine(Pens.LightGray,convertToPixelX(0,6,400),convertToPixelY(a*25,max,pixMax),convertToPixelX(90/SCALE,6,400),convertToPixelY(a*25,max,pixMax));
						}
					}
					grap.DrawLine(Pens.Gray,convertToPixelX(90/SCALE, 6, 400), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax1, max, pixMax));
					grap.DrawLine(Pens.Gray,convertToPixelX(90/SCALE, 6, 400), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FdMax2, max, pixMax));
					grap.DrawLine(Pens.Gray,convertToPixelX(90/SCALE, 6, 400), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FsMax, max, pixMax));

					grap.DrawLine(Pens.Gray,convertToPixelX(90/SCALE, 6, 400)-1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.15, 6, 400), convertToPixelY(FEnd, max, pixMax));
					grap.DrawLine(Pens.Gray,convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(0, max, pixMax), convertToPixelX(Tt * 15 / SCALE, 6, 400), convertToPixelY(-10, max, pixMax));
				}
			}
			// Only graficoCorrente is cleared; the selected index survives in graficoRiferimento.
			graficoCorrente=0;
		}
	}
}
