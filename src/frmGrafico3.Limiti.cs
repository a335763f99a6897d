/*
 * Draws the limit zones and reference grid of a chart onto a GDI+ Graphics surface for this form.
 * The single method first picks which selected curve's start offset anchors the zones, then
 * derives a horizontal pixel scale from the picture box width, and finally paints filled bands,
 * outlines, level lines and grid lines. It reads and writes form-level state (graficoCorrente,
 * graficoRiferimento, SCALE) and reads the ZOOM, MASCHERA and GRIGLIA flags, so callers must set
 * those flags before painting.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using dbAutoTrack.PDFWriter;

namespace Pinch_1_windows
{
    public partial class frmGrafico3 : Form
    {

        //Funzione con cui disegno i limiti di ognuno dei grafici
        private void disegnaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {

            // With more than one selected item, the loop leaves graficoCorrente on the index whose
            // superoLim value is smallest; the strict comparison keeps the first index on ties.
            // For example, superoLim {0.4, 0.1, 0.1} gives index 1. superoLim needs at least as
            // many entries as there are selected items.
            int k;
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                graficoCorrente = 0;
                for (k = 0; k < formP.lstPrincipale.SelectedItems.Count; k++)
                {
                    if (superoLim[graficoCorrente] > superoLim[k])
                    {
                        graficoCorrente = k;
                    }
                }
            }
            else
            {
                graficoCorrente = 0;
            }

            // The chosen index is copied to graficoRiferimento, because graficoCorrente is reset
            // to 0 when the method ends and would not keep it.
            graficoRiferimento = graficoCorrente;

            // The incoming pixMax argument is overwritten, so the vertical pixel span always
            // follows the current layout: the distance from the picture box top to the Fd column
            // label, minus the MXY margin.
            pixMax = lblColonnaFd.Top - pcbGrafico.Top - MXY;
            // Units per pixel are computed over the plot width less a 65-pixel margin: 6000 units
            // normally, 2000 when zoomed. Rounding down and adding 1 makes SCALE an integer
            // strictly greater than scUnit. With a width of 665, scUnit is 10.0, SCALE is 11 and
            // P1 is 6000/11 = 545. Zoomed, scUnit is 3.33, SCALE is 4 and P1 is 500. The integer
            // division keeps P1 below the 600 usable pixels.
            double scUnit = 6000.0 / (pcbGrafico.Width - 65);
            if (ZOOM)
            {
                scUnit = 2000.0 / (pcbGrafico.Width - 65);
            }
            SCALE = (int)scUnit + 1;
            int P1 = 6000 / SCALE;
            if (ZOOM)
            {
                P1 = 2000 / SCALE;
            }

            // When zoomed, every X conversion uses a range of 2, and the 41 grid lines at 0.05
            // spacing cover 0 to 2. The unzoomed path uses a range of 6, and 61 lines at 0.1
            // spacing cover 0 to 6.
            if (ZOOM)
            {
                if (MASCHERA)
                {
                    // The hatch brush uses the same colour for foreground and background, so the
                    // cross pattern fills as a solid colour. The band starts at the chosen curve's
                    // superoLim and spans Td. Its width is convertToPixelX(Td) less the same
                    // 65-pixel margin used for the scale. Its height is positive only when FdMax1
                    // maps to a higher pixel row than FdMax2.
                    grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2)), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); // maschera
                    // The outline is drawn after the fill on the same rectangle, so the fill does
                    // not cover the border.
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); // contorno

                    // The level line runs from the band's left edge to slightly left of zero
                    // (-0.02 units), so it reaches into the axis margin.
                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.02, 2, P1), convertToPixelY(FdMax1, max, pixMax)); // linea FdMax1

                    // The second band lies directly below the first, from the FdMax2 row down to
                    // the zero row, over the same horizontal span.
                    grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156)), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); // maschera
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); // contorno

                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.02, 2, P1), convertToPixelY(FdMax2, max, pixMax)); // linea FdMax2                  

                    // The short marks at the start and end of the Td span appear only when there
                    // is no grid. The +10 moves them 10 pixels further down the screen below the
                    // zero row, since GDI+ Y grows downward.
                    if (!GRIGLIA)
                    {
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax) + 10);
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax) + 10);
                    }

                    // The FsMax band starts where the Td span ends (superoLim + Td) and runs to
                    // the right end of the zoomed axis at 2. Its width is the pixel difference of
                    // the two converted positions.
                    grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20)), convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(2, 2, P1) - convertToPixelX(Td + superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(2, 2, P1) - convertToPixelX(Td + superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));

                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.02, 2, P1), convertToPixelY(FsMax, max, pixMax));

                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax)); // linea Td                   
                }

                //Griglia
                for (int j = 0; j < 41; j++)
                {
                    // In zoom mode the grid is drawn after the bands regardless of GRIGLIA, so it
                    // overlays them. Every fifth line (each 0.25 units, skipping the origin) is
                    // drawn a second time in a darker pen.
                    grap.DrawLine(Pens.LightGray, convertToPixelX(0.05 * j, 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(0.05 * j, 2, P1), convertToPixelY(max, max, pixMax)); // Linee verticali X1
                    if (j != 0 && j % 5 == 0)
                    {
                        grap.DrawLine(Pens.Gray, convertToPixelX(0.05 * j, 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(0.05 * j, 2, P1), convertToPixelY(max, max, pixMax)); // Linee verticali X5
                    }
                }
                // Horizontal spacing depends on the value range: every 50 units above 500,
                // otherwise every 25. The loop bound is a double, so max = 600 draws rows 0 to
                // 550, and max = 510 draws rows 0 to 500.
                if (max > 500)
                {
                    for (int i = 0; i < max / 50; i++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX(0, 2, P1), convertToPixelY(i * 50, max, pixMax), convertToPixelX(2, 2, P1), convertToPixelY(i * 50, max, pixMax)); // Linee orizzontali
                    }
                }
                else
                {
                    for (int i = 0; i < max / 25; i++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX(0, 6, P1), convertToPixelY(i * 25, max, pixMax), convertToPixelX(2, 2, P1), convertToPixelY(i * 25, max, pixMax)); // Linee orizzontali
                    }
                }

                // The four level lines are redrawn across the full zoomed width, from 2 to just
                // left of zero, so they stay visible above the grid. The FEnd line starts one
                // pixel left of the right end.
                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.01, 2, P1), convertToPixelY(FdMax1, max, pixMax)); // linea FdMax1

                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.01, 2, P1), convertToPixelY(FdMax2, max, pixMax)); // linea FdMax2

                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.01, 2, P1), convertToPixelY(FsMax, max, pixMax)); // linea FsMax

                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2, P1) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.01, 2, P1), convertToPixelY(FEnd, max, pixMax)); // linea FEnd
            }
            else
            {
                // Without zoom, the zones are drawn only when MASCHERA is set. The grid and level
                // lines depend only on GRIGLIA.
                if (MASCHERA)
                {
                    if (!ZOOM)
                    {
                        // These are the same two stacked bands as in zoom mode, converted with the
                        // 6-unit range. Their level lines extend to -0.05 units.
                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2)), convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); // maschera
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); // contorno

                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.05, 6, P1), convertToPixelY(FdMax1, max, pixMax)); // linea FdMax1


                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156)), convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); // maschera
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); // contorno

                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.05, 6, P1), convertToPixelY(FdMax2, max, pixMax)); // linea FdMax2

                        // The start and end marks for the Td span are again drawn only when no
                        // grid will be painted.
                        if (!GRIGLIA)
                        {
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(0, max, pixMax) + 10);
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 6, P1), convertToPixelY(0, max, pixMax) + 10);
                        }

                        // Unlike the zoomed case, the FsMax band ends at Tt instead of the axis
                        // end. It spans from superoLim + Td to Tt, so its width becomes negative
                        // if Tt lies left of that point.
                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20)), convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, P1) - convertToPixelX(Td + superoLim[graficoCorrente], 6, P1), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, P1) - convertToPixelX(Td + superoLim[graficoCorrente], 6, P1), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));

                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.05, 6, P1), convertToPixelY(FsMax, max, pixMax));

                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 6, P1), convertToPixelY(0, max, pixMax)); // linea Td

                        // The FEnd band covers the remainder of the axis, from Tt to 6. Its width
                        // is the converted 6 - Tt less the 65-pixel margin. With Tt = 4, the width
                        // comes from converting 2 units.
                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(251, 232, 155), Color.FromArgb(251, 232, 155)), convertToPixelX(Tt, 6, P1), convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(Tt, 6, P1), convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));

                        // The FEnd level line starts one pixel left of Tt and extends to -0.05
                        // units.
                        grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6, P1) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.05, 6, P1), convertToPixelY(FEnd, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(Tt, 6, P1), convertToPixelY(0, max, pixMax));
                    }
                    else
                    {
                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2)), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); //maschera
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax)); //contorno
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.05, 2, P1), convertToPixelY(FdMax1, max, pixMax)); //linea      FdMax1                                        

                        grap.FillRectangle(new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156)), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); //maschera
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2, P1) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax)); //contorno
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.05, 2, P1), convertToPixelY(FdMax2, max, pixMax)); //linea      FdMax2

                        if (!GRIGLIA)
                        {
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2, P1), convertToPixelY(0, max, pixMax) + 10);
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 2, P1), convertToPixelY(0, max, pixMax) + 10);
                        }

                    }
                }
                if (GRIGLIA)
                {
                    // The unzoomed grid has 61 vertical lines at 0.1 spacing. Each fifth line
                    // (every 0.5 units) is darkened by drawing it again in gray.
                    for (int i = 0; i < 61; i++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX(0.1 * i, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(0.1 * i, 6, P1), convertToPixelY(max, max, pixMax)); //Linee verticali X1
                        if (i != 0 && i % 5 == 0)
                        {
                            grap.DrawLine(Pens.Gray, convertToPixelX(0.1 * i, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(0.1 * i, 6, P1), convertToPixelY(max, max, pixMax)); //Linee verticali X5
                        }
                    }
                    // The same 50-or-25 horizontal spacing rule as the zoomed grid applies, here
                    // spanning the full 0 to 6 width.
                    if (max > 500)
                    {
                        for (int i = 0; i < max / 50; i++)
                        {
                            grap.DrawLine(Pens.LightGray, convertToPixelX(0, 6, P1), convertToPixelY(i * 50, max, pixMax), convertToPixelX(6, 6, P1), convertToPixelY(i * 50, max, pixMax)); //Linee orizzontali
                        }
                    }
                    else
                    {
                        for (int i = 0; i < max / 25; i++)
                        {
                            grap.DrawLine(Pens.LightGray, convertToPixelX(0, 6, P1), convertToPixelY(i * 25, max, pixMax), convertToPixelX(6, 6, P1), convertToPixelY(i * 25, max, pixMax)); //Linee orizzontali
                        }
                    }

                    // The level lines are drawn after the grid lines so they sit on top of them.
                    // They extend to -0.1 units, past the left edge of the grid.
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6, P1), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.1, 6, P1), convertToPixelY(FdMax1, max, pixMax)); //linea FdMax1   
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6, P1), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.1, 6, P1), convertToPixelY(FdMax2, max, pixMax)); //linea FdMax2 

                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6, P1), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.1, 6, P1), convertToPixelY(FsMax, max, pixMax)); //linea FsMax

                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6, P1) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.1, 6, P1), convertToPixelY(FEnd, max, pixMax)); //linea FEnd


                    // The mark at Tt runs from the zero level down to -5 in data units, so its
                    // pixel length scales with max and pixMax rather than being a fixed 10 pixels.
                    grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6, P1), convertToPixelY(0, max, pixMax), convertToPixelX(Tt, 6, P1), convertToPixelY(-5, max, pixMax)); //linea Tt

                }
            }
            // graficoCorrente is reset so that later code starts from the first curve. The chosen
            // anchor stays in graficoRiferimento.
            graficoCorrente = 0;
        }

        
    }
}
