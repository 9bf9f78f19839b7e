/*
 * Builds the GDI+ images shown while flow-chart steps are dragged: a compact box for a step type,
 * a fuller step card with number, labels and a time column, and a helper that pads an image and
 * overlays a drag icon at its top-left. For branch (If, IfDbc, IfSmbus) and loop (cycle) types, a
 * three-segment connector path is built first, and its last point then anchors a filled arrowhead.
 * Colors come from resource brushes, are converted to System.Drawing colors, and are drawn through
 * brushes and pens that both rendering methods dispose before returning. The caller owns every
 * returned bitmap. Static dictionaries and flags at the end hold drag cursors and drag state that
 * the rest of the UI shares.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static Common.SysConfigParam;
using Common.Resource;
using WpfCommon.Helpers;
using WpfControl.Global;
using WpfStep.Converter;
using WpfStep.ViewModel;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Pen = System.Drawing.Pen;

namespace WpfStep.Helpers
{

    /// <summary>
    /// Stateless drawing helpers plus shared static drag state; all members are static, so the
    /// dictionaries and flags are visible to every caller in the process.
    /// </summary>
    public static class FlowCursorHelper
    {
        /// <summary>
        /// 鼠标左上角显示拖动图片的光标
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static Bitmap DragBmpAddMouse(Bitmap bitmap)
        {
            // The canvas is 5 px larger in each direction so the source image drawn at (5,5) fits
            // completely; a 100x30 source gives a 105x35 result.
            Bitmap dragImg = new Bitmap(bitmap.Width + 5, bitmap.Height + 5);
            using (Graphics dragG = Graphics.FromImage(dragImg))
            {
                dragG.DrawImage(bitmap, 5, 5);
                // The icon is drawn after the source image, so where the two overlap in the
                // top-left corner the icon stays on top.
                dragG.DrawImage(WpfStep.Properties.Resources.icon_Drag_grey, new System.Drawing.PointF());
            }

            // The input bitmap is left untouched and undisposed; the new padded image belongs to
            // the caller.
            return dragImg;
        }

        /// <summary>
        /// 生成流程框的图像
        /// </summary>
        /// <param name="item"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static Bitmap CreateStepModelBmpG(StepTypeBoxData item, double width)
        {
            string text = item.Text;
            // The text color comes from the same converter the step views use, applied to the
            // whole item; the cast requires that converter to return a SolidColorBrush.
            SolidColorBrush fontColorPi = (SolidColorBrush)new FlowChartStepTypeToForegroundConverter().Convert(item, typeof(Brush), null, CultureInfo.CurrentCulture);
            // Every box from this method is 30 px tall; only the width comes from the caller.
            float height = 30;

            // The orange resource brush becomes the outline pen and the arrowhead fill, and the
            // dark orange one fills the box, despite the blue and pink variable names.
            SolidColorBrush blurbrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowBoxBrush_Orange, Brushes.Black.Color);
            SolidColorBrush pinkBrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowBoxBrush_DarkOrange, Brushes.Black.Color);
            System.Drawing.Color SolidFourClor = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(fontColorPi.Color);
            System.Drawing.Color SolidColor = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(blurbrush.Color);
            System.Drawing.Color SolidColorPi = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(pinkBrush.Color);
            SolidBrush solidFont = new SolidBrush(SolidFourClor);
            SolidBrush solidBlue = new SolidBrush(SolidColor);
            SolidBrush SolidPink = new SolidBrush(SolidColorPi);
            // A 1 px outline pen built from the orange brush, so outlines, connector lines and the
            // filled arrowheads all share one color.
            Pen pen = new Pen(solidBlue, 1);//给边线进行着色


            RectangleF rect = new RectangleF(0, 0, (float)width, height);


            // The float width is truncated to whole pixels, so 120.7 becomes 120; a width below 1
            // makes the Bitmap constructor throw ArgumentException.
            Bitmap bitmap = new Bitmap((int)rect.Width, (int)rect.Height);
            // Uses the first family name of the main window's font at 9 pt, so
            // Application.Current.MainWindow must already exist when this runs.
            Font myFont = new Font(Application.Current.MainWindow.FontFamily.FamilyNames.Values.First(), 9);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Branch types shift the box right to leave a left margin for the connector. The
                // margin is a quarter of the width, at least 30: width 200 gives a box from x=50
                // to 200, while width 80 gives 20, clamped to 30.
                if (item.FlowType == FlowChartStepType.If || item.FlowType == FlowChartStepType.IfDbc || item.FlowType==FlowChartStepType.IfSmbus)
                {
                    float inLeft = rect.Width / 4;
                    if (inLeft < 30)
                        inLeft = 30;
                    RectangleF rf = new RectangleF(inLeft, 0, rect.Width - inLeft, rect.Height);
                    GraphicsPath path = WinFormDrawingHelper.CreatePath(rf, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, path);
                    g.DrawPath(pen, path);
                    g.DrawString(text, myFont, solidFont, rf, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });

                    //左边线条
                    GraphicsPath pathScrow = GetArrowLinePathTopLeft(rect);
                    // The connector helper gets the same rect, so it computes the same margin. For
                    // width 200 the path runs from (50,15) left to (0,15), up to (0,4), then right
                    // to (17,4).
                    g.DrawPath(pen, pathScrow);
                    // The path's last point is the end of its third segment, and the
                    // right-pointing arrowhead starts there.
                    PointF pointTopRight = pathScrow.GetLastPoint();
                    GraphicsPath pathArrowRight = GetArrowPathRight(pointTopRight.X, pointTopRight.Y, 8);
                    // Antialiasing is switched on only after the box and text are drawn, so it
                    // smooths just the arrowhead.
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(solidBlue, pathArrowRight);
                }
                else if (item.FlowType == FlowChartStepType.cycle)
                {
                    // The loop type mirrors the branch layout: the box keeps the left part and the
                    // right margin holds the connector.
                    float inLeft = rect.Width / 4;
                    if (inLeft < 30)
                        inLeft = 30;
                    RectangleF rf = new RectangleF(0, 0, rect.Width - inLeft, rect.Height);
                    GraphicsPath path = WinFormDrawingHelper.CreatePath(rf, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, path);
                    g.DrawPath(pen, path);
                    g.DrawString(text, myFont, solidFont, rf, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    //右边线条
                    GraphicsPath pathScrow = GetArrowLinePathTopRight(rect);
                    // For width 200 the margin is 50, so the path runs (150,15) to (199,15), up to
                    // (199,4), then left to (183,4), where the left arrowhead is attached.
                    g.DrawPath(pen, pathScrow);
                    PointF pointTopLeft = pathScrow.GetLastPoint();
                    GraphicsPath pathArrowLeft = GetArrowPathLeft(pointTopLeft.X, pointTopLeft.Y);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(solidBlue, pathArrowLeft);
                }
                else
                {
                    // All other types fill the full rect with one rounded box and centered text,
                    // with no connector.
                    GraphicsPath path = WinFormDrawingHelper.CreatePath(rect, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, path);
                    g.DrawPath(pen, path);
                    g.DrawString(text, myFont, solidFont, rect, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });//文字
                }
            }

            // The Graphics object is already released by the using block; the brushes and pen go
            // next, and the bitmap is returned to the caller.
            solidFont.Dispose();
            solidBlue.Dispose();
            SolidPink.Dispose();
            pen.Dispose();
            return bitmap;
        }

        /// <summary>
        ///  生成insert光标图片
        /// </summary>
        /// <param name="item"></param>
        /// <param name="stepID"></param>
        /// <returns></returns>
        public static Bitmap CreateStepItemModelBmpG(StepTypeBoxData item, int stepID)
        {
            string text = item.Text;
            // The step number as text, drawn centered in the 30 px circle cell at the top-left of
            // the card.
            string step = stepID.ToString();
            string cutof = Resource.cutofff;
            // Unlike the localized resource strings around it, the time label and the "goto" word
            // are fixed literals.
            string cuttime = "30 s";
            string start = Resource.startt;
            string cycletimes = Resource.timess;
            string gotomean = "goto";
            string nextstep = Resource.nextStep;
            string rang = Resource.range;
            string autoo = Resource.Automatic;

            SolidColorBrush fontColorPi = (SolidColorBrush)new FlowChartStepTypeToForegroundConverter().Convert(item, typeof(Brush), null, CultureInfo.CurrentCulture);

            SolidColorBrush blurbrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowBoxBrush_Orange, Brushes.Black.Color);
            SolidColorBrush pinkBrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowBoxBrush_DarkOrange, Brushes.Black.Color);
            SolidColorBrush lightPinkBrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowStepBrush_LightGrey, Brushes.Black.Color);
            SolidColorBrush darkBrush = ResourcesEnums.GetSolidColorBrush(ResourcesEnums.Type.FlowStepBrush_Grey, Brushes.Black.Color);//标题底色
            System.Drawing.Color SolidFourClor = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(fontColorPi.Color);
            System.Drawing.Color SolidColor = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(blurbrush.Color);
            System.Drawing.Color SolidColorPi = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(pinkBrush.Color);
            System.Drawing.Color lightColorPi = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(lightPinkBrush.Color);
            System.Drawing.Color darkColorPi = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(darkBrush.Color);
            // Alpha 127 makes the grey about half transparent; this brush draws the secondary
            // labels, and its pen draws the divider line.
            darkColorPi = System.Drawing.Color.FromArgb(127, darkColorPi);
            SolidBrush solidFont = new SolidBrush(SolidFourClor);
            SolidBrush solidBlue = new SolidBrush(SolidColor);
            SolidBrush SolidPink = new SolidBrush(SolidColorPi);
            SolidBrush lightSolidPink = new SolidBrush(lightColorPi);
            SolidBrush grayBrush = new SolidBrush(darkColorPi);



            Pen pen = new Pen(solidBlue, 1);
            Font myFont = new Font(Application.Current.MainWindow.FontFamily.FamilyNames.Values.First(), 9);
            // The 10.5 pt font is for the step name, and its measured size places the labels that
            // follow the name; the other texts are measured with the 9 pt font.
            Font myFontCompare = new Font(Application.Current.MainWindow.FontFamily.FamilyNames.Values.First(), 10.5F);
            SizeF textSizeCutMethod = WinFormDrawingHelper.GetTextSize(text, myFontCompare);
            SizeF textSizeCutof = WinFormDrawingHelper.GetTextSize(cutof, myFont);
            SizeF texttime = WinFormDrawingHelper.GetTextSize(cuttime, myFont);
            SizeF textstart = WinFormDrawingHelper.GetTextSize(start, myFont);
            SizeF textcycles = WinFormDrawingHelper.GetTextSize(cycletimes, myFont);
            SizeF textgoto = WinFormDrawingHelper.GetTextSize(gotomean, myFont);
            SizeF nextstepp = WinFormDrawingHelper.GetTextSize(nextstep, myFont);
            SizeF ranges = WinFormDrawingHelper.GetTextSize(rang, myFont);
            SizeF aut = WinFormDrawingHelper.GetTextSize(autoo, myFont);

            Rectangle cmdRect = new Rectangle();
            // The default card width is 345 px; Portuguese, French and Spanish get 439, 378 and
            // 550 px. Only these full-width card types use it, while loop and branch types use
            // fixed widths.
            int width = 345;
            if (WpfCommon.RuntimeData.SysConfig.Language == Language_Tpye.Portuguese)
                width = 439;
            else if (WpfCommon.RuntimeData.SysConfig.Language == Language_Tpye.French)
                width = 378;
            else if (WpfCommon.RuntimeData.SysConfig.Language == Language_Tpye.Spanish)
                width = 550;
            //步骤类型的长条框，不同指令的框大小不同
            if (item.FlowType == FlowChartStepType.Slope ||
                item.FlowType == FlowChartStepType.pulse ||
                item.FlowType == FlowChartStepType.SubStep ||
                item.FlowType == FlowChartStepType.ctrl ||
                item.FlowType == FlowChartStepType.sim)
            {
                // These five types get a two-row card 50 px tall, the same size as the final else
                // branch.
                cmdRect = new Rectangle(0, 0, width, 50);
            }
            else if (item.FlowType == FlowChartStepType.pause)
            {
                // A pause step gets a single row 32 px tall.
                cmdRect = new Rectangle(0, 0, width, 32);
            }
            else if (item.FlowType == FlowChartStepType.cycle)
            {
                // The loop card is a fixed 200x30, whatever the language.
                cmdRect = new Rectangle(0, 0, 200, 30);
            }
            else if (item.FlowType == FlowChartStepType.If)
            {
                // The three branch variants share a height of 28 px and differ only in width: 250,
                // 280 and 310.
                cmdRect = new Rectangle(0, 0, 250, 28);
            }
            else if (item.FlowType == FlowChartStepType.IfDbc)
            {
                cmdRect = new Rectangle(0, 0, 280, 28);
            }
            else if (item.FlowType == FlowChartStepType.IfSmbus)
            {
                cmdRect = new Rectangle(0, 0, 310, 28);
            }
            else
            {
                cmdRect = new Rectangle(0, 0, width, 50);
            }

            // The bitmap takes the chosen size exactly. The drawing chain below tests the same
            // types again, so both chains must be changed together.
            Bitmap bitmap = new Bitmap(cmdRect.Width, cmdRect.Height);
            if (item.FlowType == FlowChartStepType.Slope ||
                item.FlowType == FlowChartStepType.pulse ||
                item.FlowType == FlowChartStepType.SubStep ||
                item.FlowType == FlowChartStepType.ctrl ||
                item.FlowType == FlowChartStepType.sim)
            {
                
                // A 22 px circle at (4,4) sits centered in the 30x30 cell where the step number is
                // centered.
                RectangleF pt = new RectangleF(4, 4, 22, 22);
                
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    GraphicsPath pathlr = WinFormDrawingHelper.CreatePath(cmdRect, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, pathlr);
                    g.DrawPath(pen, pathlr);
                    g.DrawEllipse(pen, pt);
                    // With no trimming, a multi-digit step number is not shortened with an
                    // ellipsis when it is wider than the cell.
                    g.DrawString(step, myFont, lightSolidPink, new RectangleF(0, 0, 30, 30), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.None });//步骤的序号
                    g.SmoothingMode = SmoothingMode.Default;
                    // The name is vertically centered in the top 30 px row: (30 - textHeight) / 2.
                    g.DrawString(text, myFontCompare, solidFont, new PointF(30, (30 - textSizeCutMethod.Height) / 2));
                    
                    // SubStep cards leave out the range and automatic labels in the second row.
                    if (item.FlowType != FlowChartStepType.SubStep)
                    {
                        // The label is centered in the bottom half. With height 50 and a 14 px
                        // tall text, y is 25 + (25 - 14) / 2 = 30.5; x is 10 px past the end of
                        // the name.
                        g.DrawString(rang, myFont, grayBrush, new PointF(30 + textSizeCutMethod.Width + 10, cmdRect.Height / 2 + (cmdRect.Height / 2 - ranges.Height) / 2));
                        // The automatic value starts exactly where the range label ends, so the
                        // two read as one phrase.
                        g.DrawString(autoo, myFont, lightSolidPink, new PointF(30 + textSizeCutMethod.Width + 10 + ranges.Width, cmdRect.Height / 2 + (cmdRect.Height / 2 - aut.Height) / 2));
                    }

                    Pen pen1 = new Pen(grayBrush, 1);
                    // The divider sits 38 px from the right edge and runs from y=10 to 10 px above
                    // the bottom. At width 345 it lies at x=307, and the time text starts at
                    // x=312, y=5.
                    g.DrawLine(pen1, cmdRect.Right - 38, 10, cmdRect.Right - 38, cmdRect.Bottom - 10);
                    g.DrawString(cuttime, myFont, grayBrush, new PointF(cmdRect.Right - 38 + 5, 5));
                    pen1.Dispose();
                }
                
            }
            else if (item.FlowType == FlowChartStepType.pause)
            {
                RectangleF pt = new RectangleF(4, 4, 22, 22);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    GraphicsPath pathlr = WinFormDrawingHelper.CreatePath(cmdRect, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, pathlr);
                    g.DrawPath(pen, pathlr);
                    g.DrawEllipse(pen, pt);
                    // Unlike the other card types, pause draws its step number with the 10.5 pt
                    // font.
                    g.DrawString(step, myFontCompare, lightSolidPink, new RectangleF(0, 0, 30, 30), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    g.SmoothingMode = SmoothingMode.Default;
                    // The name is centered across the whole 32 px height instead of a 30 px top
                    // row.
                    g.DrawString(text, myFont, solidFont, new PointF(30, (cmdRect.Height - textSizeCutMethod.Height) / 2));
                }
            }
            else if (item.FlowType == FlowChartStepType.cycle)
            {
                // The loop box leaves a 30 px strip on the right for the connector: on the 200 px
                // card the box spans x=0 to 170.
                RectangleF bpath = new RectangleF(cmdRect.Left, cmdRect.Top, cmdRect.Width - 30, cmdRect.Height);
                RectangleF pt = new RectangleF(4, 4, 22, 22);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    GraphicsPath pathlr = WinFormDrawingHelper.CreatePath(bpath, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, pathlr);
                    g.DrawPath(pen, pathlr);
                    g.DrawEllipse(pen, pt);
                    g.DrawString(step, myFont, lightSolidPink, new RectangleF(0, 0, 30, 30), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    g.SmoothingMode = SmoothingMode.Default;
                    PointF pointCutMethod = new PointF(30, (cmdRect.Height - textSizeCutMethod.Height) / 2);
                    g.DrawString(text, myFontCompare, solidFont, pointCutMethod);
                    // The labels are chained left to right, each starting at the previous label's
                    // x plus its width plus a gap (4 px, then 8 px); the "1" count follows the
                    // times label with no gap.
                    PointF poTimes = new PointF(pointCutMethod.X + textSizeCutMethod.Width + 4, (cmdRect.Height - textstart.Height) / 2);
                    g.DrawString(start, myFont, grayBrush, poTimes);
                    PointF poCycle = new PointF(poTimes.X + textstart.Width + 8, (cmdRect.Height - textcycles.Height) / 2);
                    g.DrawString(cycletimes, myFont, grayBrush, poCycle);
                    g.DrawString("1", myFont, lightSolidPink, new PointF(poCycle.X + textcycles.Width, (cmdRect.Height - textcycles.Height) / 2));
                    // Passing true fixes the margin at 30. On the 200x30 card the path runs
                    // (170,15) to (199,15), up to (199,4), then left to (193,4), and the arrow tip
                    // lands at x=186.
                    GraphicsPath pathScrow = GetArrowLinePathTopRight(cmdRect, true);
                    g.DrawPath(pen, pathScrow);
                    PointF pointTopLeft = pathScrow.GetLastPoint();
                    GraphicsPath pathArrowLeft = GetArrowPathLeft(pointTopLeft.X, pointTopLeft.Y);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(solidBlue, pathArrowLeft);
                    // Each path here is created inside the using block and released before the
                    // Graphics object is.
                    pathlr.Dispose();
                    pathScrow.Dispose();
                    pathArrowLeft.Dispose();
                }
            }
            else if (item.FlowType == FlowChartStepType.If || item.FlowType == FlowChartStepType.IfDbc || item.FlowType == FlowChartStepType.IfSmbus) //If比较语句
            {
                // The branch box starts 30 px from the left and loses 30 px of width, which leaves
                // room for the connector on the left.
                RectangleF bpath = new RectangleF(cmdRect.Left + 30, cmdRect.Top, cmdRect.Width - 30, cmdRect.Height);
                RectangleF pt = new RectangleF(4, 4, 22, 22);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    GraphicsPath pathlr = WinFormDrawingHelper.CreatePath(bpath, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, pathlr);
                    g.DrawPath(pen, pathlr);
                    g.SmoothingMode = SmoothingMode.Default;
                   
                  
                    // The name starts 9 px inside the box's left edge.
                    PointF pointCutMethod = new PointF(bpath.Left + 9, (cmdRect.Height - textSizeCutMethod.Height) / 2);
                    g.DrawString(text, myFontCompare, solidFont, pointCutMethod);//cutMethod
                    
                    // These labels are laid out from the right: the next-step text ends 6 px
                    // before the right edge, and "goto" ends 6 px before that text.
                    PointF poThen = new PointF(cmdRect.Right - 6 - nextstepp.Width, (cmdRect.Height - nextstepp.Height) / 2);
                    g.DrawString(nextstep, myFont, solidFont, poThen);
                    PointF poGoto = new PointF(poThen.X - 6 - textgoto.Width, (cmdRect.Height - textgoto.Height) / 2);
                    g.DrawString(gotomean, myFont, grayBrush, poGoto);
                    // With the margin fixed at 30 on a 28 px card, the path runs (30,14) to
                    // (0,14), up to (0,4), then right to (7,4); the arrow tip lands at x=14.
                    GraphicsPath pathScrow = GetArrowLinePathTopLeft(cmdRect, true);
                    g.DrawPath(pen, pathScrow);
                    PointF pointTopRight = pathScrow.GetLastPoint();
                    GraphicsPath pathArrowRight = GetArrowPathRight(pointTopRight.X, pointTopRight.Y, 8);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(solidBlue, pathArrowRight);
                    pathlr.Dispose();
                    pathScrow.Dispose();
                    pathArrowRight.Dispose();
                }
            }
            else
            {
                // The default card matches the five-type layout and also draws the cutoff label in
                // the bottom row at x=32.
                RectangleF pt = new RectangleF(4, 4, 22, 22);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    GraphicsPath pathlr = WinFormDrawingHelper.CreatePath(cmdRect, radius: 6, style: WinFormDrawingHelper.RoundStyle.All);
                    g.FillPath(SolidPink, pathlr);
                    g.DrawPath(pen, pathlr);
                    g.DrawEllipse(pen, pt);
                    g.DrawString(step, myFont, lightSolidPink, new RectangleF(0, 0, 30, 30), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    g.SmoothingMode = SmoothingMode.Default;
                    g.DrawString(text, myFontCompare, solidFont, new PointF(30, (30 - textSizeCutMethod.Height) / 2));
                    
                    // The cutoff label and the range label share the bottom-row centering formula;
                    // the range label's x still depends on the measured name width above.
                    g.DrawString(cutof, myFont, grayBrush, new PointF(32, cmdRect.Height / 2 + (cmdRect.Height / 2 - textSizeCutof.Height) / 2));//截止条件
                    g.DrawString(rang, myFont, grayBrush, new PointF(30 + textSizeCutMethod.Width + 10, cmdRect.Height / 2 + (cmdRect.Height / 2 - ranges.Height) / 2));
                    g.DrawString(autoo, myFont, lightSolidPink, new PointF(30 + textSizeCutMethod.Width + 10 + ranges.Width, cmdRect.Height / 2 + (cmdRect.Height / 2 - aut.Height) / 2));
                    Pen pen1 = new Pen(grayBrush, 1);
                    g.DrawLine(pen1, cmdRect.Right - 38, 10, cmdRect.Right - 38, cmdRect.Bottom - 10);//分割线
                    g.DrawString(cuttime, myFont, grayBrush, new PointF(cmdRect.Right - 38 + 5, 5));

                    pen1.Dispose();
                }
            }

            solidFont.Dispose();
            solidBlue.Dispose();
            SolidPink.Dispose();
            lightSolidPink.Dispose();
            grayBrush.Dispose();
            pen.Dispose();
            return bitmap;
        }

        /// <summary>
        /// 生成向左的iii形状曲线图和小箭头
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="isStepItem"></param>
        /// <returns></returns>
        private static GraphicsPath GetArrowLinePathTopRight(RectangleF rect, bool isStepItem = false, float arrowSize = 8)
        {
            // The margin is a quarter of the width, at least 30, and exactly 30 for step cards.
            // The path ends at Right - inLeft/2 + arrowSize, so the arrowhead, whose tip is
            // arrowSize - 1 px left of its anchor, points to one pixel right of the margin's
            // midpoint.
            float inLeft = rect.Width / 4;
            if (inLeft < 30 || isStepItem)
                inLeft = 30;
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(rect.Right - inLeft, rect.Height / 2, rect.Right - 1, rect.Height / 2);
            graphicsPath.AddLine(rect.Right - 1, rect.Height / 2, rect.Right - 1, arrowSize / 2);
            // The top run is at y = arrowSize / 2, which is 4 for the default size.
            graphicsPath.AddLine(rect.Right - 1, arrowSize / 2, rect.Right - inLeft / 2 + arrowSize, arrowSize / 2);
            return graphicsPath;
        }
        /// <summary>
        /// 生成向右的iii形状曲线图和小箭头
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="isStepItem"></param>
        /// <returns></returns>
        private static GraphicsPath GetArrowLinePathTopLeft(RectangleF rect, bool isStepItem = false,float arrowSize = 8)
        {
            // This is the left-side mirror: the path ends at inLeft/2 - arrowSize, so the
            // right-pointing arrowhead's tip lands at inLeft/2 - 1, one pixel left of the margin's
            // midpoint.
            float inLeft = rect.Width / 4;
            if (inLeft < 30 || isStepItem)
                inLeft = 30;
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(inLeft, rect.Height / 2, 0, rect.Height / 2);
            graphicsPath.AddLine(0, rect.Height / 2, 0, arrowSize / 2);
            graphicsPath.AddLine(0, arrowSize / 2, inLeft / 2 - arrowSize, arrowSize / 2);
            return graphicsPath;
        }

        /// <summary>
        /// 返回向右的箭头
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="arrowSize"></param>
        /// <returns></returns>
        private static GraphicsPath GetArrowPathRight(float x, float y,float arrowSize = 8)
        {
            // Four points make a notched arrowhead: the tip at (x+size-1, y), the back corners at
            // (x-1, y ± (size/2+1)), and a notch at (x+1, y). For x=7, y=4 and size 8 these are
            // (14,4), (6,-1), (8,4) and (6,9).
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(x + arrowSize - 1, y, x - 1, y - arrowSize / 2 - 1);
            graphicsPath.AddLine(x - 1, y - arrowSize / 2 - 1, x + 2- 1, y);
            graphicsPath.AddLine(x + 2- 1, y, x - 1, y + arrowSize / 2 + 1);
            graphicsPath.AddLine(x - 1, y + arrowSize / 2 + 1, x + arrowSize - 1, y);
            // Closing the figure joins the last point to the first so FillPath fills a solid
            // shape.
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// 返回向左的箭头
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="arrowSize"></param>
        /// <returns></returns>
        private static GraphicsPath GetArrowPathLeft(float x, float y, float arrowSize = 8)
        {
            // This mirrors GetArrowPathRight: the tip is at (x-size+1, y), the back corners at
            // (x+1, y ± (size/2+1)), and the notch at (x-1, y), so the arrow points left.
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine(x - arrowSize + 1, y, x + 1, y - arrowSize / 2 - 1);
            graphicsPath.AddLine(x + 1, y - arrowSize / 2 - 1, x - 2 + 1, y);
            graphicsPath.AddLine(x - 2 + 1, y, x + 1, y + arrowSize / 2 + 1);
            graphicsPath.AddLine(x + 1, y + arrowSize / 2 + 1, x - arrowSize + 1, y);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }



        /// <summary>
        /// 流程图库中拖动标签时显示的光标线条
        /// </summary>
        public static Dictionary<FlowChartStepType, Cursor> DicDragBoxCursor = new Dictionary<FlowChartStepType, Cursor>();

        /// <summary>
        /// 流程图中拖动标签时显示的光标线条
        /// </summary>
        public static Dictionary<(FlowChartStepType, int), Cursor> DicDragStepCursor = new Dictionary<(FlowChartStepType, int), Cursor>();

        /// <summary>
        /// Shared drag state with a starting value of 1; any caller can read or change it, since it
        /// is a public static field.
        /// </summary>
        public static int DragStepId = 1;

        /// <summary>
        /// 光标是否可以插入步骤
        /// </summary>
        public static bool CanInsertStep = false;
    }
}
