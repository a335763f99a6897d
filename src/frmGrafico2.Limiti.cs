/*
 * Draws the coloured limit zones, grid and reference lines of the frmGrafico2 chart onto a
 * Graphics surface supplied by the caller. The one method first picks which selected curve's
 * superoLim value places the zones. It then works out the shared SCALE and a plotting width from
 * the picture box size. Two layouts follow: a zoomed one whose horizontal axis spans 0 to 2.0 and
 * a normal one spanning 0 to 6.0. Every position goes through convertToPixelX and convertToPixelY,
 * so those helpers and the fields ZOOM, MASCHERA, GRIGLIA, SCALE, superoLim, graficoCorrente and
 * graficoRiferimento tie this code to the rest of the form.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Pinch_1_windows
{
    public partial class frmGrafico2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills zones whose horizontal start is superoLim of the chosen curve. Td gives their
        /// length and Tt the end of the FsMax zone in normal view. FdMax1, FdMax2, FsMax and FEnd
        /// are the vertical levels of the zones and reference lines, and max is the top of the
        /// vertical axis. The incoming pixMax value is ignored and recomputed from the layout
        /// before use.
        /// </summary>
        private void disegnaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
        {
            // With several list items selected, the chosen curve is the one with the smallest
            // superoLim. The strict comparison keeps the first on a tie. For example, values {0.8,
            // 0.5, 0.5} give index 1. superoLim is indexed by selection position and must hold at
            // least SelectedItems.Count entries.
            if (formP.lstPrincipale.SelectedItems.Count > 1)
            {
                graficoCorrente = 0;
                for (int contatore = 0; contatore < formP.lstPrincipale.SelectedItems.Count; contatore++)
                {
                    if (superoLim[graficoCorrente] > superoLim[contatore])
                        graficoCorrente = contatore;
                }
            }
            else
                graficoCorrente = 0;
            // graficoRiferimento keeps the chosen index after this method returns, because
            // graficoCorrente is set back to 0 at the end.
            graficoRiferimento = graficoCorrente;

            // The vertical pixel span is the distance from the picture box top down to the
            // lblColonnaFd label, less the MXY margin.
            pixMax = lblColonnaFd.Top - pcbGrafico.Top - MXY;

            // SCALE is how many horizontal axis units (6000 normal, 2000 zoomed) fall on one
            // pixel, with 65 pixels of the box width left out. Adding 1 after truncation rounds
            // up, so width = 6000 / SCALE never exceeds the usable pixels. For example, a 665 px
            // box gives scale 10.0, SCALE 11 and width 545. Zoomed, 2000 / 600 = 3.33 gives SCALE
            // 4 and width 500. SCALE is a field, so other code sees the value set here.
            double scale = 6000.0 / ((double)(pcbGrafico.Width - 65));
            if (ZOOM)
                scale = 2000.0 / ((double)(pcbGrafico.Width - 65));
            SCALE = ((int)scale) + 1;
            int width = 6000 / SCALE;
            if (ZOOM)
                width = 2000 / SCALE;

            // Zoomed view passes 2.0 as the axis range to convertToPixelX, while the normal view
            // passes 6.0. This matches the grids running from 0 to 2 and from 0 to 6.
            if (ZOOM)
            {
                if (MASCHERA)
                {
                    // A Cross hatch whose fore and back colours are the same paints as a solid
                    // fill. The same holds for every brush in this method.
                    HatchBrush brush1 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
                    // First band: it starts at superoLim and covers the levels between FdMax1 and
                    // FdMax2. Its pixel width is convertToPixelX(Td) minus 65, and its height is
                    // the pixel gap between the two levels.
                    grap.FillRectangle(brush1, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2.0, width) - 65 , convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2.0, width) - 65 , convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.02, 2.0, width), convertToPixelY(FdMax1, max, pixMax));
                    HatchBrush brush2 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));
                    // Second band: same horizontal extent as the first, from the FdMax2 level down
                    // to zero.
                    grap.FillRectangle(brush2, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.02, 2.0, width), convertToPixelY(FdMax2, max, pixMax));
                    // Without the grid, two 10-pixel ticks below the zero line mark where the Td
                    // interval starts and ends, since no vertical grid lines show those positions.
                    if (!GRIGLIA)
                    {
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax) + 10);
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax) + 10);
                    }
                    HatchBrush brush3 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20));
                    // Third band: it starts where the Td interval ends and reaches the right end
                    // of the zoomed axis (2.0), from FsMax down to zero.
                    grap.FillRectangle(brush3, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(2.0, 2.0, width) - convertToPixelX(Td + superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(2.0, 2.0, width) - convertToPixelX(Td + superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.02, 2.0, width), convertToPixelY(FsMax, max, pixMax));

                    grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax));
                }

                for (int contatore2 = 0; contatore2 < 41; contatore2++)
                {
                    grap.DrawLine(Pens.LightGray, convertToPixelX((0.05 * contatore2), 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX((0.05 * contatore2), 2.0, width), convertToPixelY(max, max, pixMax));//linee verticali
                    if (contatore2 != 0)
                        if (contatore2 % 5 == 0)
                            grap.DrawLine(Pens.Gray, convertToPixelX((0.05 * contatore2), 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX((0.05 * contatore2), 2.0, width), convertToPixelY(max, max, pixMax));//linee verticali in grassetto
                }
                // Horizontal lines are spaced every 50 units above max 500 and every 25 otherwise.
                // The loop runs while the index is below max / step. For example, max 620 gives
                // 620/50 = 12.4, so indices 0 to 12 draw lines from 0 to 600.
                if (max > 500)
                {
                    for (int contatore3 = 0; contatore3 < (max / 50.0); contatore3++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX((0), 2.0, width), convertToPixelY((contatore3 * 50), max, pixMax), convertToPixelX((2), 2.0, width), convertToPixelY((contatore3 * 50), max, pixMax));//linee orizzontali
                    }
                }
                else
                {
                    for (int contatore4 = 0; contatore4 < (max / 25.0); contatore4++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX((0), 6.0, width), convertToPixelY((contatore4 * 25), max, pixMax), convertToPixelX((2), 2.0, width), convertToPixelY((contatore4 * 25), max, pixMax));//linee orizzontali
                    }
                }
                // The four reference levels are drawn across the full zoomed width, from 2 to just
                // left of zero, last so they sit on top of the grid and bands. The FEnd line ends
                // one pixel short on the right.
                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.01, 2.0, width), convertToPixelY(FdMax1, max, pixMax));//linee assi	
                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.01, 2.0, width), convertToPixelY(FdMax2, max, pixMax));//linee assi
                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.01, 2.0, width), convertToPixelY(FsMax, max, pixMax));//linee assi
                grap.DrawLine(Pens.Gray, convertToPixelX(2, 2.0, width) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.01, 2.0, width), convertToPixelY(FEnd, max, pixMax));//linee assi

            }
            else
            {
                // Normal view draws the zones only when MASCHERA is set, using the 6.0 axis range
                // and -0.05 as the left end of the leader lines.
                if (MASCHERA)
                {
                    if (!ZOOM)
                    {
                        HatchBrush brush1 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
                        // Same first band as in zoom, starting at superoLim with width
                        // convertToPixelX(Td) minus 65, between the FdMax1 and FdMax2 levels.
                        grap.FillRectangle(brush1, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6.0, width) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6.0, width) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.05, 6.0, width), convertToPixelY(FdMax1, max, pixMax));
                        HatchBrush brush2 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));
                        grap.FillRectangle(brush2, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.05, 6.0, width), convertToPixelY(FdMax2, max, pixMax));

                        if (!GRIGLIA)
                        {
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(0, max, pixMax) + 10);
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 6.0, width), convertToPixelY(0, max, pixMax) + 10);
                        }
                        HatchBrush brush3 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20));
                        // In normal view the third band stops at Tt rather than at the axis end.
                        // Its width is the pixel gap between Tt and superoLim + Td.
                        grap.FillRectangle(brush3, convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6.0, width) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, width), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6.0, width) - convertToPixelX(Td + superoLim[graficoCorrente], 6.0, width), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.05, 6.0, width), convertToPixelY(FsMax, max, pixMax));

                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 6.0, width), convertToPixelY(0, max, pixMax));

                        HatchBrush brush4 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(251, 232, 155), Color.FromArgb(251, 232, 155));
                        // Fourth band: it starts at Tt and covers FEnd down to zero. Its pixel
                        // width is convertToPixelX(6.0 - Tt) minus 65.
                        grap.FillRectangle(brush4, convertToPixelX(Tt, 6.0, width), convertToPixelY(FEnd, max, pixMax), convertToPixelX(6.0 - Tt, 6.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(Tt, 6.0, width), convertToPixelY(FEnd, max, pixMax), convertToPixelX(6.0 - Tt, 6.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
                        // The FEnd leader starts one pixel left of the band's edge at Tt.
                        grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6.0, width) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.05, 6.0, width), convertToPixelY(FEnd, max, pixMax));

                        grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(Tt, 6.0, width), convertToPixelY(0, max, pixMax));
                    }
                    else
                    {
                        HatchBrush brush1 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
                        grap.FillRectangle(brush1, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.05, 2.0, width), convertToPixelY(FdMax1, max, pixMax));
                        HatchBrush brush2 = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));
                        grap.FillRectangle(brush2, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                        grap.DrawRectangle(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 2.0, width) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                        grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.05, 2.0, width), convertToPixelY(FdMax2, max, pixMax));

                        if (!GRIGLIA)
                        {
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente] + Td, 2.0, width), convertToPixelY(0, max, pixMax) + 10);
                            grap.DrawLine(Pens.Gray, convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(superoLim[graficoCorrente], 2.0, width), convertToPixelY(0, max, pixMax) + 10);
                        }

                    }
                }
                if (GRIGLIA)
                {
                    for (int contatore2 = 0; contatore2 < 61; contatore2++)
                    {
                        grap.DrawLine(Pens.LightGray, convertToPixelX((0.1 * contatore2), 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX((0.1 * contatore2), 6.0, width), convertToPixelY(max, max, pixMax));//linee verticali
                        if (contatore2 != 0)
                            if (contatore2 % 5 == 0)
                                grap.DrawLine(Pens.Gray, convertToPixelX((0.1 * contatore2), 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX((0.1 * contatore2), 6.0, width), convertToPixelY(max, max, pixMax));//linee verticali in grassetto

                    }
                    // Same spacing rule as the zoomed grid: lines every 50 units when max exceeds
                    // 500, otherwise every 25.
                    if (max > 500)
                    {
                        for (int contatore3 = 0; contatore3 < (max / 50.0); contatore3++)
                        {
                            grap.DrawLine(Pens.LightGray, convertToPixelX((0), 6.0, width), convertToPixelY((contatore3 * 50), max, pixMax), convertToPixelX((6), 6.0, width), convertToPixelY((contatore3 * 50), max, pixMax));//linee orizzontali
                        }
                    }
                    else
                    {
                        for (int contatore4 = 0; contatore4 < (max / 25.0); contatore4++)
                        {
                            grap.DrawLine(Pens.LightGray, convertToPixelX((0), 6.0, width), convertToPixelY((contatore4 * 25), max, pixMax), convertToPixelX((6), 6.0, width), convertToPixelY((contatore4 * 25), max, pixMax));//linee orizzontali
                        }
                    }
                    // The reference levels are redrawn across the whole 0 to 6 axis, extending to
                    // -0.1 on the left.
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6.0, width), convertToPixelY(FdMax1, max, pixMax), convertToPixelX(-0.1, 6.0, width), convertToPixelY(FdMax1, max, pixMax));//linee assi	
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6.0, width), convertToPixelY(FdMax2, max, pixMax), convertToPixelX(-0.1, 6.0, width), convertToPixelY(FdMax2, max, pixMax));//linee assi
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6.0, width), convertToPixelY(FsMax, max, pixMax), convertToPixelX(-0.1, 6.0, width), convertToPixelY(FsMax, max, pixMax));//linee assi
                    grap.DrawLine(Pens.Gray, convertToPixelX(6, 6.0, width) - 1, convertToPixelY(FEnd, max, pixMax), convertToPixelX(-0.1, 6.0, width), convertToPixelY(FEnd, max, pixMax));//linee assi
                    // A short vertical mark at Tt runs from the zero line down to the value -5.
                    grap.DrawLine(Pens.Gray, convertToPixelX(Tt, 6.0, width), convertToPixelY(0, max, pixMax), convertToPixelX(Tt, 6.0, width), convertToPixelY(-5, max, pixMax));//linee assi
                }
            }
            // Resetting graficoCorrente leaves index 0 for any later drawing that reads it. The
            // chosen curve remains in graficoRiferimento.
            graficoCorrente = 0;

        }



    }
}
