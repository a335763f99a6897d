/*
 * Draws recorded test curves and coloured limit zones onto a Graphics, checks a recording against
 * force and time limits, loads the form's captions and two coefficients, and handles a few menu
 * commands. The drawing and checking methods read the same recording under
 * Application.StartupPath\Prove\<dove>\<nomeFile>, in one of two layouts chosen by file size.
 * stampaGrafico stores that choice in the shared TipoFile field, and CercaPicchi reads TipoFile
 * without setting it, so the layout must already be known for that file. caricaSetting fills the
 * frasi array from a language file and then calls InizializzaFrasi, which copies entries of frasi
 * into control captions by fixed index.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using Pinch_1_windows;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Pinch_1_windows
{
    public partial class frmGrafico3 : System.Windows.Forms.Form
    {
                #region prove

               

           

                /// <summary>
                /// Plots one recording as 400 pixel columns starting at x = 165. Each column shows
                /// the largest raw sample among the samples assigned to it. Raw values go through
                /// convertToNewton and then convertToPixelY(…, max, pixMax), and are offset down by
                /// fest + MXY. The pen and Graphics belong to the caller.
                /// </summary>
                private void stampaGrafico(string nomeFile, double max, int pixMax, Pen colore, Graphics grap)
                {
                    // Sized for the larger layout (400 columns × 30 bytes = 12000), so the smaller
                    // 1210-byte read also fits.
                    byte[] buffer = new byte[12000];
                    int According, memo;
                    double precU = 0;
                    double prec;
                    double di = 0;
                    // Vertical offset added, together with MXY, to every y drawn here;
                    // stampaLimiti uses the same 350, so the curve and the zones share one
                    // baseline.
                    int fest = 350;
                    //controllo il più grande
                    TipoFile = IndividuaTipoFile(Application.StartupPath + @"\Prove\" + dove + "\\" + nomeFile);

                    // TipoFile was set just above from the file's length. The file is opened, read
                    // once into buffer, and closed before any drawing.
                    FileStream ff = System.IO.File.Open(Application.StartupPath + @"\Prove\" + dove + "\\" + nomeFile, FileMode.Open);
                    ff.Seek(0, SeekOrigin.Begin);
                    // Small layout: a 10-byte header followed by 600 two-byte samples. This adds
                    // up to the 1210 bytes read below.
                    if (TipoFile == 1)
                    {
                        According = 1;
                        ff.Read(buffer, 0, 1210);
                        ff.Close();
                        // The selection count picks the branch, but both branches group samples
                        // and draw in the same way.
                        if (formP.lstPrincipale.SelectedItems.Count > 1)
                        {
                            According = 1;
                            memo = 0;
                            // 400 columns must cover 600 samples, so columns alternately take one
                            // sample and two samples. That gives 3 samples per pair of columns.
                            for (int h = 0; h < 400; h++)
                            {

                                prec = 0;
                                for (int l = 0; l < According; l++)
                                {
                                    // A sample is its first byte times 128 plus its second byte.
                                    // For example, bytes 3 and 20 give 3·128 + 20 = 404. prec
                                    // keeps the largest sample in this column.
                                    di = (buffer[10 + memo * 2 + l * 2] * 128) + (buffer[10 + memo * 2 + (l * 2) + 1]);
                                    if (di > prec)
                                        prec = di;
                                }


                                // How memo advances: after a one-sample column it moves by 1, and
                                // after a two-sample column by 2. Trace: h=0 reads sample 0, h=1
                                // reads samples 1–2, h=2 reads sample 3, h=3 reads samples 4–5.
                                // Column 399 therefore ends at sample 599, which is bytes
                                // 1208–1209.
                                if (According == 1)
                                    According = 2;
                                else

                                {
                                    According = 1;
                                    memo++;
                                }

                                memo++;




                               

                                // Each column joins the previous column's pixel row to its own
                                // row, so steep changes stay connected. When both rows are equal,
                                // the else below draws a two-point line from that row to the next
                                // at x only.
                                if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) != convertToPixelY(convertToNewton(((int)prec)), max, pixMax))
                                {
                                    // If the previous row is exactly one greater than the current
                                    // row (for example 120 then 119), the stroke ends on the
                                    // current row. It is drawn at x and at x+1, which makes it two
                                    // pixels wide.
                                    if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) == convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1)
                                    {

                                        grap.DrawLine(colore, 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));
                                        grap.DrawLine(colore, 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));


                                    }
                                    else
                                    {
                                        // For any other change the stroke runs one row past the
                                        // current row. For example, previous row 100 and current
                                        // row 110 gives lines from 100 to 111 at x and at x+1.
                                        grap.DrawLine(colore, 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                        grap.DrawLine(colore, 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                    }

                                }
                                else
                                    grap.DrawLine(colore, 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);




                                // The next column starts from this column's level. precU starts at
                                // 0, so column 0 is drawn up from the pixel row for value 0.
                                precU = prec;

                            }
                        }
                        else
                        {
                            // Same one/two-sample grouping and drawing as the branch above.
                            According = 1;
                            memo = 0;
                            for (int h = 0; h < 400; h++)
                            {

                                prec = 0;
                                for (int l = 0; l < According; l++)
                                {
                                    di = (buffer[10 + memo * 2 + l * 2] * 128) + (buffer[10 + memo * 2 + (l * 2) + 1]);
                                    if (di > prec)
                                        prec = di;
                                }

                                if (According == 1)
                                    According = 2;
                                else
                                {
                                    According = 1;
                                    memo++;
                                }

                                memo++;


                                if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) != convertToPixelY(convertToNewton(((int)prec)), max, pixMax))
                                {
                                    if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) == convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1)
                                    {

                                        grap.DrawLine(colore, 165 + h, 350 + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, 350 + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));
                                        grap.DrawLine(colore, 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));


                                    }
                                    else
                                    {
                                        grap.DrawLine(colore, 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                        grap.DrawLine(colore, 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                    }

                                }
                                else
                                    grap.DrawLine(colore, 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + h, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);




                                precU = prec;
                            }


                        }


                    }
                    else
                    {
                        // Large layout: no header, 6000 two-byte samples. Each of the 400 columns
                        // takes 15 consecutive samples, which is 30 bytes.
                        ff.Read(buffer, 0, 12000);
                        ff.Close();
                        if (formP.lstPrincipale.SelectedItems.Count > 1)
                        {
                            for (int i = 0; i < 400; i++)
                            {

                                prec = 0;
                                for (int j = 0; j < 15; j++)
                                {
                                    // Column i covers bytes i·30 to i·30+29. For example, column 2
                                    // covers samples 30 to 44, which are bytes 60 to 89.
                                    di = (buffer[i * 30 + j * 2] * 128) + (buffer[i * 30 + j * 2 + 1]);
                                    if (di > prec)
                                        prec = di;


                                }
                                if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) != convertToPixelY(convertToNewton(((int)prec)), max, pixMax))
                                {
                                    if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) == convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1)
                                    {

                                        grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));
                                        grap.DrawLine(colore, 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));


                                    }
                                    else
                                    {
                                        grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                        grap.DrawLine(colore, 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                    }

                                }
                                else
                                    grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);




                                precU = prec;
                            }
                        }
                        else
                        {

                            // Same 15-sample grouping and drawing as the branch above.
                            for (int i = 0; i < 400; i++)
                            {

                                prec = 0;
                                for (int j = 0; j < 15; j++)
                                {
                                    di = (buffer[i * 30 + j * 2] * 128) + (buffer[i * 30 + j * 2 + 1]);
                                    if (di > prec)
                                        prec = di;


                                }
                                if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) != convertToPixelY(convertToNewton(((int)prec)), max, pixMax))
                                {
                                    if (convertToPixelY(convertToNewton(((int)precU)), max, pixMax) == convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1)
                                    {

                                        grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));
                                        grap.DrawLine(colore, 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax));


                                    }
                                    else
                                    {
                                        grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                        grap.DrawLine(colore, 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i + 1, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);
                                    }

                                }
                                else
                                    grap.DrawLine(colore, 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)precU)), max, pixMax), 165 + i, fest + MXY + convertToPixelY(convertToNewton(((int)prec)), max, pixMax) + 1);




                                precU = prec;
                            }
                        }

                    }
                }

                /// <summary>
                /// Fills four cross-hatched rectangles and draws grey guide lines for the limits
                /// FdMax1, FdMax2, FsMax and FEnd along the time points Td and Tt. The time values
                /// go through convertToPixelX(…, 6, 400), and the forces through the same
                /// convertToPixelY(…, max, pixMax) mapping that the curve uses. A HatchBrush whose
                /// foreground and background colours are the same paints a solid colour.
                /// </summary>
                private void stampaLimiti(double max, int pixMax, Graphics grap, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
                {
                    //disegno le aree pericolo

                    HatchBrush oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(255, 14, 2), Color.FromArgb(255, 14, 2));
                    // Must match the offset used in stampaGrafico so the zones line up under the
                    // curve.
                    int fest = 350;
                    // With several recordings selected, the zones start from the smallest
                    // superoLim among them. superoLim needs at least as many entries as there are
                    // selected items.
                    if (formP.lstPrincipale.SelectedItems.Count > 1)
                    {
                        graficoCorrente = 0;
                        for (int h = 0; h < formP.lstPrincipale.SelectedItems.Count; h++)
                        {
                            // The comparison is strict, so on equal values the earlier index stays
                            // selected.
                            if (superoLim[graficoCorrente] > superoLim[h])
                                graficoCorrente = h;
                        }


                    }
                    else
                        graficoCorrente = 0;

                    // graficoRiferimento keeps the chosen index after graficoCorrente is set back
                    // to 0 at the end.
                    graficoRiferimento = graficoCorrente;
                    // First zone: between forces FdMax1 and FdMax2, starting at time superoLim.
                    // Its width is the pixel width for Td less 65, so it does not include the
                    // superoLim offset.
                    grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax1, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(FdMax2, max, pixMax) - convertToPixelY(FdMax1, max, pixMax));

                    // Horizontal guide line at the FdMax1 level, running from the zone's left edge
                    // to the x for time -0.15.
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400),
                                     fest + MXY + convertToPixelY(FdMax1, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400),
                                     fest + MXY + convertToPixelY(FdMax1, max, pixMax));

                    // Second zone: from FdMax2 down to force 0, with the same start and width as
                    // the first zone.
                    oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(249, 178, 156), Color.FromArgb(249, 178, 156));

                    grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), convertToPixelX(Td, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FdMax2, max, pixMax));
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FdMax2, max, pixMax));
                    // Short vertical tick at the zone's start, from force 0 to force -10.
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente], 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

                    // Third zone: from FsMax down to 0, beginning at time superoLim + Td.
                    oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(247, 211, 20), Color.FromArgb(247, 211, 20));
                    // Its width is the difference of two converted x values, so its right edge
                    // falls exactly on the x for Tt.
                    grap.FillRectangle(oBrush, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), convertToPixelX(Tt, 6, 400) - convertToPixelX(Td + superoLim[graficoCorrente], 6, 400), convertToPixelY(0, max, pixMax) - convertToPixelY(FsMax, max, pixMax));
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(FsMax, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), (fest + MXY + convertToPixelY(FsMax, max, pixMax)));
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(superoLim[graficoCorrente] + Td, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));

                    // Fourth zone: from FEnd down to 0, from Tt onward. Its width comes from 6 -
                    // Tt less 65.
                    oBrush = new HatchBrush(HatchStyle.Cross, Color.FromArgb(251, 232, 155), Color.FromArgb(251, 232, 155));
                    grap.FillRectangle(oBrush, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
                    grap.DrawRectangle(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax), convertToPixelX(6 - Tt, 6, 400) - 65, convertToPixelY(0, max, pixMax) - convertToPixelY(FEnd, max, pixMax));
                    // This guide line starts one pixel left of the Tt edge.
                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400) - 1, fest + MXY + convertToPixelY(FEnd, max, pixMax), MXY + convertToPixelX(-0.15, 6, 400), fest + MXY + convertToPixelY(FEnd, max, pixMax));

                    grap.DrawLine(Pens.Gray, MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(0, max, pixMax), MXY + convertToPixelX(Tt, 6, 400), fest + MXY + convertToPixelY(-10, max, pixMax));
                    // Puts graficoCorrente back to 0 for later code; the choice survives in
                    // graficoRiferimento.
                    graficoCorrente = 0;
                }
                /// <summary>
                /// Returns false as soon as a rule fails and true when the whole recording has been
                /// scanned. Samples are compared after convertToNewton. It does not call
                /// IndividuaTipoFile; it branches on the TipoFile value left by an earlier call.
                /// </summary>
                public bool CercaPicchi(string nomeFile, int FdMax1, int FdMax2, int FsMax, int FEnd, double Td, double Tt)
                {
                    //controllo il più grande
                    int i = 0;
                    byte[] buffer = new byte[12000];
                    int prec = 0;
                    int precU = 0;
                    int ki;
                    // Same path as stampaGrafico, so the shared field dove must still point to the
                    // same folder.
                    FileStream ff = System.IO.File.Open(Application.StartupPath + @"\Prove\" + dove + "\\" + nomeFile, FileMode.Open);

                    // Small layout: sample k is at bytes 10 + 2k and 11 + 2k, and the loops run up
                    // to NUMERO_PUNTI.
                    if (TipoFile == 1)
                    {
                        ff.Seek(0, SeekOrigin.Begin);
                        ff.Read(buffer, 0, 1210);
                        ff.Close();

                        bool trovatoCampana, superoFEnd, precMax;
                        int memo, tutto = 0;
                        i = 0;
                        memo = i;
                        while (i < NUMERO_PUNTI && (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])) < FsMax) i++;
                        // memo is the last sample below FsMax before the first one that reaches
                        // it. It stays 0 if sample 0 already reaches FsMax.
                        if (i > 0)
                            memo = i - 1;



                        // From the first sample at or above FsMax to the end, any sample above
                        // FdMax1 fails the check at once.
                        while (i < NUMERO_PUNTI)
                        {
                            if (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]) > FdMax1)
                                return false;
                            i++;
                        }


                        // Header bytes 2–3 give the starting reference for peaks. Bytes 4–5,
                        // divided by 10 with integer division, give how far past memo the peak
                        // search starts.
                        int finestrat = buffer[2] * 128 + buffer[3];

                        prec = finestrat;
                        // For example, memo = 40 and header bytes 4–5 of 1 and 72 give (128 + 72)
                        // / 10 = 20, so i = 60.
                        i = memo + (buffer[4] * 128 + buffer[5]) / 10;
                        trovatoCampana = false;
 

                        ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));
                        tutto = ki;
                        superoFEnd = false;
                        bool minPostMax = false;
                        precMax = superoFEnd;
                        // Walks the rest of the recording one peak at a time. tutto holds the
                        // running maximum, and prec holds the last accepted peak.
                        while (i < NUMERO_PUNTI)
                        {

                            // Skips samples below FsMax. ki follows the sample at the new i.
                            while (i < NUMERO_PUNTI && (convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]) < FsMax))
                            {
                                i++;
                                ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));
                            }

                            // Inside a stretch at or above FsMax, superoFEnd records whether this
                            // sample raised the maximum. precMax records whether the previous
                            // sample did.
                            while ((i < NUMERO_PUNTI) && (convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])) >= FsMax) && (!minPostMax))
                            {
                                precMax = superoFEnd;

                                if (tutto < convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11])))
                                {
                                    
                                     
                                        tutto = ((int)(convertToNewton((buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]))));
                                        superoFEnd = true;    
                                }
                                else
                                    superoFEnd = false;



                                // The first sample that does not raise the maximum right after one
                                // that did marks a peak, and ends this inner loop.
                                if (precMax && (!superoFEnd))
                                       minPostMax = true;



                                i++;
                                ki = (int)(convertToNewton(buffer[i * 2 + 10] * 128 + buffer[i * 2 + 11]));

                            }


                             // Example with FsMax = 100 and prec = 80: samples 120, 150, 140 raise
                             // tutto to 150 and then stop at 140. Since 150 > 80 and 150 > 100 the
                             // check fails. With prec = 200 instead, prec simply becomes 150.
                             if (minPostMax)
                            {
                                if((tutto>prec) && (tutto > FsMax))
                                  trovatoCampana = true;


                                  prec = tutto;
                             }

                            // The next peak search restarts from the sample after the one that
                            // ended the loop. A stretch that only rises and ends without a dip
                            // leaves prec unchanged.
                            tutto = ki;
                            minPostMax = false;

                            if (trovatoCampana)          
                                return false;


                        


                        }

                        
                        // Reached only when no peak rose above the previous one.
                        return true;
                    }
                    else
                    {



                        // Large layout: sample k is at bytes 2k and 2k+1, for k < 6000.
                        ff.Seek(0, SeekOrigin.Begin);
                        ff.Read(buffer, 0, 12000);
                        ff.Close();



                        i = 0;

                        // prec starts at sample 0 and keeps the highest value seen before the end
                        // of the Td window.
                        prec = ((int)convertToNewton(buffer[i * 2] * 128 + buffer[i * 2 + 1]));
                        // This loop and the one at 432 follow samples below FsMax until the first
                        // crossing. The i++ between them steps past the crossing sample, so a
                        // single sample at or above FsMax followed by lower samples does not count
                        // as the crossing.
                        while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
                        {

                           
                            if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
                            {
                                prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                            }


                            i++;
                        }

                        // The stepped-over sample is not included in prec.
                        i++;


                        while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
                        {
                            if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
                            {
                                prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                            }
                            i++;
                        }


                        // memo marks the crossing; the Td window below is counted from here.
                        int memo = i;


                        //lo spartiacque FSMax

                        i++;

                        // Above-FsMax stretch, written as two loops joined by an i++, so one
                        // sample that drops below FsMax inside it does not end the stretch.
                        while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
                        {
                            if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
                            {
                                prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                            }
                            i++;
                        }
                        // Like at 429, the sample stepped over here is not included in the
                        // maximum.
                        i++;

                        while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
                        {
                            if (prec < convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))
                            {
                                prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                            }
                            i++;
                        }
                        i++;


                        // Window length in samples: Td = 0.2 gives 200, so samples up to memo +
                        // 200 still count toward prec. If i is already past that, the loop does
                        // nothing.
                        int ciclo = ((int)(1000 * Td));

                        while (((i - memo) <= ciclo) && (i < 6000))
                        {

                            if (prec < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
                            {
                                prec = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                            }

                            i++;
                        }

                        // Each pass takes one segment: a below-FsMax stretch followed by an
                        // above-FsMax stretch. Each stretch tolerates one stepped-over sample.
                        // precU collects the segment's maximum.
                        while (i < 6000)
                        {
                            while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
                            {

                           
                                if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
                                {
                                    precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                                }
                                i++;
                            }

                            // Each i++ between loops steps past one sample without including it in
                            // precU.
                            i++;


                            while (i < 6000 && (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])) < FsMax))
                            {
                                if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
                                {
                                    precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                                }
                                i++;
                            }

                            i++;


                            while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
                            {
                                if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
                                {
                                    precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                                }
                                i++;
                            }

                            i++;


                            while (i < 6000 && (((convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1])))) >= FsMax))
                            {
                                if (precU < (convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))))
                                {
                                    precU = ((int)(convertToNewton((buffer[i * 2] * 128 + buffer[i * 2 + 1]))));
                                }
                                i++;
                            }

                            i++;

                            // Each segment is compared with the one before it, not with the first
                            // peak. With FsMax = 100, peaks of 300, then 250, then 260 fail on
                            // 260, because 260 > 250 and 260 > 100.
                            if ((precU > prec) && (precU > FsMax))
                                return false;
                            else
                            {
                                // The segment's peak becomes the new reference even when it is
                                // lower. precU is cleared for the next segment.
                                prec = precU;
                                precU = 0;

                            }
                        }

                    }


                    // The small layout always returns inside its own branch, so only the large
                    // layout reaches this point.
                    return true;
                }
                #endregion


                /// <summary>
                /// Loads a1 and a2 from the configuration row with ID 1 in Database\db.mdb under
                /// the application folder, using the Jet 4.0 OLE DB provider.
                /// </summary>
                private void LeggiCoefficenti()
                {
                    OleDbConnection objConn = new OleDbConnection();
                    OleDbCommand cmd;
                    OleDbDataReader reader;
                    string stmtSQL;


                    objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Application.StartupPath + "\\Database\\db.mdb";

                    try
                    {
                        // A failed open shows a message, and the coefficients are left as they are.
                        objConn.Open();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        return;
                    }


                    // Only columns 2 and 3 (a1, a2) are read from the reader below.
                    stmtSQL = " SELECT NumeroDiSerie,         Data,         a1,         a2,         Modello,         Costruttore    FROM TBL_Configurazione   WHERE ID = 1";
                    cmd = new OleDbCommand(stmtSQL, objConn);
                    reader = cmd.ExecuteReader();
                    // With no row for ID 1, the GetValue calls below throw instead of reading
                    // values.
                    reader.Read();


                    // The stored values are parsed as 16-bit integers and scaled: 25 gives a1 =
                    // 0.0025, and 300 gives a2 = 0.003. Text that is not an integer within the
                    // Int16 range makes Convert.ToInt16 throw.
                    a1 = 0.0001D * (System.Convert.ToInt16(reader.GetValue(2).ToString()));
                    a2 = 0.00001D * (System.Convert.ToInt16(reader.GetValue(3).ToString()));





                    reader.Close();
                    objConn.Close();
                    objConn.Dispose();

                }

                /// <summary>
                /// Returns 1 for an existing file shorter than 10000 bytes, and 0 for a longer file
                /// or a missing one. So a missing file is treated as the large layout.
                /// </summary>
                public int IndividuaTipoFile(string nomefile)
                {
                    if (System.IO.File.Exists(nomefile))
                    {
                        FileStream ff = System.IO.File.Open(nomefile, FileMode.Open);
                        long lunghezza = ff.Length;
                        ff.Close();
                        // 10000 lies between the two layouts' sizes, 1210 and 12000 bytes, so a
                        // file of either size falls on its own side.
                        if (lunghezza < 10000)
                            return 1;
                        else
                            return 0;
                    }
                    else
                        return 0;

                }
        /// <summary>
        /// Reads the language name from setting.ini, loads that language's phrases into frasi, and
        /// applies them with InizializzaFrasi. If setting.ini is missing, nothing is loaded and
        /// frasi[99] is shown as it already stands.
        /// </summary>
        public void caricaSetting()
        {


            //devo leggere le impostazioni dal file setting.ini
            if (System.IO.File.Exists(Application.StartupPath + @"\setting.ini"))
            {
                int z = 0;
                string fileIni;
                fileIni = Application.StartupPath + @"\setting.ini";

                StreamReader ff = System.IO.File.OpenText(fileIni);
                string tipo;
                // Default language file, used when the first line of setting.ini is not exactly
                // "[lingua]".
                string chi = Application.StartupPath + @"\italiano.txt";
                tipo = ff.ReadLine();



                // The second line of setting.ini names the language file without its extension.
                // For example, "english" gives StartupPath\english.txt.
                if (tipo == "[lingua]")
                    chi = Application.StartupPath + "\\" + ff.ReadLine() + ".txt";
                ff.Close();


                // The language file is decoded as UTF-7, so it must be saved in that encoding for
                // accented characters to come through.
                System.IO.StreamReader file = new System.IO.StreamReader(System.IO.File.OpenRead(chi), System.Text.Encoding.UTF7);

                // Lines are taken in pairs: the first of each pair is discarded into tipo, and the
                // second goes into frasi in order. Pair n therefore fills frasi[n]. An odd final
                // line stores null.
                while ((tipo = file.ReadLine()) != null)
                {
                    frasi[z++] = file.ReadLine();

                }
                file.Close();

                // Runs only after frasi is filled, because the captions index into it.
                InizializzaFrasi();



            }
            else
                MessageBox.Show(frasi[99]);


        }
                /// <summary>
                /// Copies fixed frasi indexes into captions and resets the result labels to "0".
                /// Some indexes are shared: 29 for menuItem2, button1 and the PDF menu item; 177 to
                /// 180 for both the side labels and the column headers.
                /// </summary>
                private void InizializzaFrasi()
                {
                    menuItem2.Text = frasi[29];
                    lbl1.Text = frasi[177];
                    lblForzaDinamica.Text = ("0");
                    lbl3.Text = frasi[178];
                    lblForzaStatica.Text = ("0");
                    lblForzaFinale.Text = ("0");
                    lbl5.Text = (frasi[179]);
                    lblTempoDinamico.Text = ("0");
                    lbl6.Text = (frasi[180]);
                    lblTitoloColonne.Text = (frasi[181]);
                    lblMedia.Text = (frasi[182]);
                    // The print job name and the window title both use phrase 183.
                    printGrafico.DocumentName = frasi[183];
                    this.Text = frasi[183];
                    lblColonnaFd.Text = frasi[177];
                    // Two phrases joined by a newline into one message box text.
                    textMessaggio.Text = (frasi[248] + "\n" + frasi[259]);
                    lblColonnaFs.Text = frasi[178];
                    lblColonnaFe.Text = frasi[179];
                    lblColonnaTd.Text = frasi[180];
                    lblEsitoM.Text = frasi[188];
                    lblEsito.Text = frasi[188];
                    menuItem3.Text = (frasi[255]) + " bitmap";
                    menuItem7.Text = (frasi[256]);
                    menuItem5.Text = (frasi[257]);
                    button1.Text = (frasi[29]);
                    boxGriglia.Text = (frasi[256]);
                    boxMaschera.Text = (frasi[257]);
                    menuItem8.Text = (frasi[109]);
                    menuItem9.Text = frasi[29] + " PDF";
                }


        /// <summary>
        /// Saves what the graph currently shows on screen as a BMP file. The pixels are copied from
        /// the control's device context, not redrawn, so anything covering the control on screen is
        /// copied too.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            Graphics mygraphics = pcbGrafico.CreateGraphics();

            // The bitmap takes the control's full size, but only the client area is copied into it
            // below.
            Image memImage = new Bitmap(pcbGrafico.Width, pcbGrafico.Height, mygraphics);
            Graphics memGraphics = Graphics.FromImage(memImage);
            IntPtr dc1 = mygraphics.GetHdc();
            IntPtr dc2 = memGraphics.GetHdc();
            // Copies the client area from screen to bitmap at the same origin. Both device
            // contexts are released right after, before the bitmap is saved.
            BitBlt(dc2, 0, 0, pcbGrafico.ClientRectangle.Width, pcbGrafico.ClientRectangle.Height, dc1, 0, 0, 13369376);
            mygraphics.ReleaseHdc(dc1);
            memGraphics.ReleaseHdc(dc2);

            // Creates a file dialog.
            System.IO.Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "BMP files (*.bmp)|*.bmp|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            // If the dialog is cancelled, the captured bitmap is discarded and nothing is written.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The dialog's stream receives the BMP data and is closed right after.
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    memImage.Save(myStream, System.Drawing.Imaging.ImageFormat.Bmp);
                    myStream.Close();

                }
            }
        }

        /// <summary>
        /// Inverts the zoom checkbox relative to the ZOOM flag. Here the flag is only read; the
        /// checkbox is what changes.
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)
        {

            if (ZOOM == false)
                boxZoom.Checked = true;
            else
                boxZoom.Checked = false;







        }

        /// <summary>
        /// Sets SCALE to 15 and repaints the graph so the new value takes effect.
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)
        {
            SCALE = 15;
            pcbGrafico.Refresh();

        }

        /// <summary>
        /// Inverts the mask checkbox relative to MASCHERA, which is only read here.
        /// </summary>
        private void menuItem5_Click(object sender, EventArgs e)
        {
            if (MASCHERA)
                boxMaschera.Checked = false;
            else
                boxMaschera.Checked = true;
        }

        /// <summary>
        /// Inverts the grid checkbox relative to GRIGLIA, which is only read here.
        /// </summary>
        private void menuItem7_Click(object sender, EventArgs e)
        {
            if (GRIGLIA)
                boxGriglia.Checked = false;
            else
                boxGriglia.Checked = true;
        }
    }
}
