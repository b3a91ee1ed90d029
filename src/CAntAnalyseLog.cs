/*
 * Aligns the loaded waveform channels on their AnchorTopPos indices and lists the current
 * channel's fields by name. It renders that channel as up to three stacked bands (wave plot,
 * ticked x axis, rod diagram) into an EMF file at EMFPath, a returned bitmap, or a caller's
 * Graphics. changeToDrawPoints fills one shared List<PointF>; the wave band draws it, and the axis
 * and diagram bands index it for marker positions, so the wave band goes first. Pixel-based
 * Graphics helpers pass the origin from band to band, Bitmap helpers draw isolated bands, and
 * RectangleF helpers place each band by its rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace IxteRel
{
    // 锚杆桩日志文件，由 CAntxData 派生
    [Serializable]
    public class CAntAnalyseLog : CAntxData
    {
        /// <summary>
        /// Index into WaveList of the channel used by GetCurChanelData(), GetProperties() and every
        /// export helper. It starts at 0, and the setter does not check it against WaveList.Count,
        /// so a bad value shows up later as an exception from GetCurChanelData().
        /// </summary>
        private int _curChnNum;
        /// <summary>
        /// Filled only by GetProperties(), which replaces the whole dictionary on each call; it is
        /// null until then.
        /// </summary>
        public Dictionary<string, string> Properties;  //当前通道的属性列表
        /// <summary>
        /// Output path for the EMF exports. It is derived from FileName only when FileType is ANTR,
        /// so for any other file type the caller must set it before calling ExportEmf or the void
        /// ExportBitmap.
        /// </summary>
        public string EMFPath;    // EMF 全路径名称，和ANTR文件同路径同名
        
        /// <summary>
        /// Loads through the base constructor, then aligns channels while _curChnNum is still 0, so
        /// channel 0's AnchorTopPos is the reference all other channels are shifted to.
        /// </summary>
        public CAntAnalyseLog(string fileName)
            : base(fileName, 0)
        {
            AlignChanelToTopPos();    // 按通道对标 桩头位置=》 时间零点
        }

        /// <summary>
        /// Builds a log from existing data. Name and type are taken as they are, while FileInf,
        /// ProjInf and WaveList go through CAntAlogrithm.Clone. A null argument leaves every field
        /// at its default, and unlike the file constructor no channel alignment runs here.
        /// </summary>
        public CAntAnalyseLog(CAntxData anttData)
        {
            if (anttData != null)
            {
                this.FileName = anttData.FileName;
                this.FileType = anttData.FileType;
                this.FileInf = CAntAlogrithm.Clone<CAntFileInfo>(anttData.FileInf);
                this.ProjInf = CAntAlogrithm.Clone<CAntProjInfo>(anttData.ProjInf);

                this.WaveList = CAntAlogrithm.Clone<List<CAntWaveData>>(anttData.WaveList);
            }
        }
        
        /// <summary>
        /// Changing the current channel does not re-run AlignChanelToTopPos; call it afterwards if
        /// the channels should line up on the new reference.
        /// </summary>
        public int CurChnNum { get => _curChnNum; set => _curChnNum = value; }
        
        #region 获取当前通道
        /// <summary>
        /// Uses the List indexer directly, so a CurChnNum outside 0..Count-1 throws
        /// ArgumentOutOfRangeException instead of returning null.
        /// </summary>
        public CAntWaveData GetCurChanelData()
        {
            return WaveList[_curChnNum];
        }

        //获取当前通道
        public CAntWaveData GetCurChanelData(int index)
        {
            // Out-of-range indices, negatives included, yield null rather than an exception, so
            // callers must null-check the result.
            if (index < WaveList.Count && index >= 0)
            {
                return WaveList[index];
            }

            return null;
        }
        #endregion

        #region 功能：按通道对标 桩头位置=》 时间零点
        /// <summary>
        /// 功能：按通道对标 桩头位置=》 时间零点
        /// </summary>
        public void AlignChanelToTopPos()
        {
            // An empty list has no reference channel, so nothing is shifted.
            if (WaveList.Count == 0) return;

            int offset = 0;
            // The current channel's top position is the reference. That channel's own offset comes
            // out as 0, so it stays where it is.
            int standard = WaveList[CurChnNum].AnchorTopPos;
            for (int i = 0; i < WaveList.Count; i++)
            {
                // Example: a reference AnchorTopPos of 120 and a channel AnchorTopPos of 150 give
                // an offset of 30, which is passed to MoveLeftOrRight; a channel at 100 gets -20.
                offset = WaveList[i].AnchorTopPos - standard;
                WaveList[i].MoveLeftOrRight(offset);
            }

        }
        #endregion

        //获取通道属性
        public void GetProperties()
        {
            // A new dictionary on each call, so keys from a previously selected channel never
            // linger.
            Properties = new Dictionary<string, string>();
            // Project fields are added before channel fields, and the helper skips existing keys,
            // so on a name clash the ProjInf value wins.
            GetProperties<CAntProjInfo>(ProjInf, ref Properties);
            GetProperties<CAntWaveData>(GetCurChanelData(), ref Properties);

            // These two keys are assigned through the indexer, so they overwrite whatever
            // reflection added. F0 rounds, so an AnchorSpeed of 3512.6 becomes "3513".
            Properties["RealPileSpeed"] = GetCurChanelData().AnchorSpeed.ToString("F0");
            // -1 means no grade and maps to an empty string. Any other value indexes
            // CAntGlobal.AnchoringGradeDesc, so it must lie within that array.
            if (GetCurChanelData().AnchoringGrade != -1)
            {
                Properties["IntegrityType"] = CAntGlobal.AnchoringGradeDesc[GetCurChanelData().AnchoringGrade];
            }
            else
            {
                Properties["IntegrityType"] = "";
            }
        }
        /// <summary>
        /// Copies each public field of the runtime type of t into ret, as the field name mapped to
        /// its ToString() text. GetFields returns fields only, not properties. A null t adds
        /// nothing.
        /// </summary>
        private void GetProperties<T>(T t, ref Dictionary<string, string> ret)
        {
            if (t == null) return;

            System.Reflection.FieldInfo[] fields = t.GetType().GetFields();
            for(int i = 0; i < fields.Length; i++)
            {
                string name= fields[i].Name;
                string value = fields[i].GetValue(t).ToString();
                // Keys already present are kept, so the first source to supply a name decides its
                // value.
                if(!ret.ContainsKey(name))
                {
                    ret.Add(name, value);
                }
            }
        }

        // 导出emf
        public void ExportEmf(int imageWidth, int imageHeight, int showAll
            , bool showSimpile, bool showTop, bool showBottom)
        {
            // Any exception from path handling, metafile creation or drawing is caught and
            // discarded, and the method returns normally either way.
            try
            {
                // Path.ChangeExtension swaps only the extension, so a.antr becomes a.emf in the
                // same folder.
                if (FileType == EFileType.ANTR) EMFPath = Path.ChangeExtension(FileName, ".emf");
                
                List<PointF> listDrawPoints = new List<PointF>();
                // The bitmap and its Graphics only supply a reference device context for the
                // metafile; nothing is drawn on the bitmap itself.
                Bitmap bmpWave = new Bitmap(imageWidth, imageHeight, PixelFormat.Format24bppRgb);
                Graphics gs = Graphics.FromImage(bmpWave);

                // The metafile records to EMFPath with the bitmap's HDC as reference. The HDC is
                // released at once because a Graphics cannot be drawn on while its HDC is held.
                Metafile mf = new Metafile(EMFPath, gs.GetHdc());
                gs.ReleaseHdc();
                Graphics metaGraphics = Graphics.FromImage(mf);
                metaGraphics.Clear(Color.White);

                // Band heights for an imageHeight of 600: with the diagram, wave (int)470, axis 50
                // and diagram 80; without it, wave 540 and axis 60.
                if (showSimpile)
                {
                    // Order matters here. exportWave leaves the origin at the bottom of the wave
                    // band, and exportXAxis moves it down again, so each helper starts drawing at
                    // the previous band's lower edge.
                    exportWave(metaGraphics, imageWidth, (int)(imageHeight * 9.4f /12.0f)
                        , showAll, showTop, showBottom, listDrawPoints);
                    exportXAxis(metaGraphics, imageWidth, (int)(imageHeight * 1 / 12.0f),listDrawPoints);
                    exportSimpile(metaGraphics, imageWidth, (int)(imageHeight * 1.6f / 12.0f),listDrawPoints);
                }
                else
                {
                    exportWave(metaGraphics, imageWidth, (int)(imageHeight * 9 / 10.0f)
                        , showAll, showTop, showBottom, listDrawPoints);
                    exportXAxis(metaGraphics, imageWidth, (int)(imageHeight * 1 / 10.0f),listDrawPoints);
                }

                // The recording Graphics is disposed before the Metafile so all drawing is in the
                // file when it is closed; the reference Graphics and bitmap go last.
                metaGraphics.Save();
                metaGraphics.Dispose();
                mf.Dispose();
                gs.Dispose();
                bmpWave.Dispose();
                return;

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws the baseline, the waveform and optional top and bottom marker lines in a band of
        /// the given height, starting at the current origin. It flips the y axis so larger data
        /// values appear higher. On return it leaves the origin translated down by height, which
        /// exportXAxis relies on.
        /// </summary>
        private void exportWave(Graphics grap, int width, int height
              , int showAll, bool showTop, bool showBottom, List<PointF> listDrawPoints)
        {
            CAntWaveData curChanel = GetCurChanelData();

            // Moves the origin to the band's bottom edge and inverts y, so a point (x, y) lands at
            // device row height - y and y = 0 is the bottom.
            grap.TranslateTransform(0, height);
            grap.ScaleTransform(1, -1);
            using (Pen pen = new Pen(Color.Black, 1))
            {
                try
                {
                    // The y range built by changeToDrawPoints is symmetric about zero, so this
                    // middle line is where a data value of 0 is plotted.
                    grap.DrawLine(pen, 0, height / 2f, width, height / 2f);
                    // If no usable points come back (flat range or all NaN), only the baseline is
                    // drawn. Any drawing exception is swallowed so the markers below are still
                    // attempted.
                    if (changeToDrawPoints(curChanel, listDrawPoints, showAll, width, height))
                    {
                        grap.DrawLines(pen, listDrawPoints.ToArray());
                    }
                }
                catch (Exception ex)
                {
                }

                float x = 0;
                // A marker is drawn only when its sample index falls inside the point list; with
                // showAll other than 1 the list can be shorter than the channel.
                if (showTop && curChanel.AnchorTopPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorTopPos].X;
                    grap.DrawLine(pen, x, 0, x, height);
                }
                if (showBottom && curChanel.AnchorBtmPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorBtmPos].X;
                    grap.DrawLine(pen, x, 0, x, height);
                }
            }
            // Undoes the flip but keeps the translation, leaving the origin at the bottom of the
            // wave band for the axis band.
            grap.ScaleTransform(1, -1);

            return;
        }

        //设置x坐标轴
        private void exportXAxis(Graphics grap, int width, int height, List<PointF> listDrawPoints)
        {
            // Draws the axis line at the current origin, ticks spaced to fit, numeric labels
            // counted from the top marker and a unit label, then moves the origin down for the
            // diagram band. It needs a non-empty listDrawPoints with AnchorTopPos inside it.
            CAntWaveData cntData = GetCurChanelData();
            using (Pen pen = new Pen(Color.Black, 1))
            {
                using (SolidBrush brushs = new SolidBrush(Color.Black))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        Font font = new Font("Times New Roman", 8);
                        grap.DrawLine(pen, 0, 0, width, 0);//绘制x坐标轴
                        
                        float xMin = cntData.CurDataX[0];
                        // xMax is the data x value at the index of the last drawn point; it serves
                        // as the span that has to fit between the top marker and the right edge.
                        float xMax = cntData.CurDataX[listDrawPoints.Count() - 1];
                        float xTop = (listDrawPoints[cntData.AnchorTopPos]).X;
                        
                        // Example: a width of 800, the top marker at pixel 100 and an xMax of 20
                        // give 700 / 20 = 35 pixels per unit.
                        float pixelDistance = (width - xTop) / xMax;//桩尾到坐标轴右边像素距离
                        float timeCoe = 1.0f;                       //时间和像素距离系数
                        // The two loops keep the tick spacing between 15 and 30 pixels by halving
                        // or doubling it, with timeCoe tracking data units per tick; in the
                        // example, 35 halves to 17.5 with timeCoe 0.5. Both loops rely on
                        // pixelDistance being positive and finite, which needs xMax greater than
                        // 0.
                        while (pixelDistance > 30)
                        {
                            pixelDistance = pixelDistance / 2;      //控制桩尾到坐标轴右面的距离不会太大
                            timeCoe /= 2;
                        }
                        while (pixelDistance < 15)
                        {
                            pixelDistance *= 2;                     //控制桩尾到坐标轴右面的距离不会太小
                            timeCoe *= 2;
                        }
                        // Labels go on every unitCountMod-th tick. With timeCoe 0.5, 1 / 0.5 = 2,
                        // which the check lifts to 4, so the labels read 0.0, 2.0, 4.0. When
                        // timeCoe exceeds 1 the cast truncates to 0, and the same replacement
                        // keeps the modulo divisor from being zero.
                        float unitCountMod = (int)(1.0f / timeCoe);//控制文字个数
                        if (unitCountMod <= 2)                   //保证timeCoe不会为0
                        {
                            unitCountMod = 4;
                        }

                        int heightTicketBegin = 3;          //刻度线起始高度
                        float xleft = xTop;         //刻度线水平位置
                        // Unlabelled ticks walk left from the top marker to the band's left edge.
                        while (xleft > 0)
                        {
                            grap.DrawLine(Pens.Black, xleft, 0, xleft, heightTicketBegin);
                            xleft -= pixelDistance;
                        }

                        float xright = xTop;
                        float xLastPos = 0;
                        int i = 0;
                        sf.Alignment = StringAlignment.Center;
                        // Ticks walk right from the top marker. i = 0 is always labelled, so the
                        // top marker reads 0.0 and xLastPos ends on the rightmost label.
                        while (xright < width)
                        {
                            grap.DrawLine(Pens.Black, xright, 0, xright, heightTicketBegin);
                            if (i % unitCountMod == 0)
                            {
                                grap.DrawLine(Pens.Black, xright, 0, xright, heightTicketBegin + 2);
                                grap.DrawString((timeCoe * i).ToString("F1"), font, brushs, xright, heightTicketBegin, sf);
                                xLastPos = xright;
                            }
                            i++;
                            xright += pixelDistance;
                        }

                        // The unit is read from the configuration at CAntGlobal.ConfigPath on
                        // every call: a time axis shows ms, and any other setting shows m.
                        CAntArgs cfg_sys_agr = new CAntArgs();
                        CAntConfig _cfg = new CAntConfig(CAntGlobal.ConfigPath);
                        _cfg.ReadSysArgs(ref cfg_sys_agr);
                        String xUnit = "ms";

                        if (cfg_sys_agr.XAxisUnit == EAxisUnit.Time)
                        {
                            xUnit = "ms";
                        }
                        else
                        {
                            xUnit = "m";
                        }

                        sf.Alignment = StringAlignment.Near;
                        grap.DrawString(xUnit, font, brushs, xLastPos + 12, heightTicketBegin, sf);
                    }
                }
            }
            // Shifts the origin to one pixel above the bottom of the axis band, where
            // exportSimpile draws the diagram.
            grap.TranslateTransform(0, height - 1);
        }
        
        /// <summary>
        /// Draws the rod diagram at the current origin: an outline from the top marker to the
        /// bottom marker, an end cap for small diameters, an exponential curve when ExpMultiple
        /// exceeds 1, and L/E text to the right of the bottom marker. Both AnchorTopPos and
        /// AnchorBtmPos must index into listDrawPoints.
        /// </summary>
        private void exportSimpile(Graphics grap, int width, int height, List<PointF> listDrawPoints)
        {
            CAntWaveData curChanel = GetCurChanelData();
            
            float ImageOffsetX = 1.0f; // 锚杆指示器的坐标 
            float xTopPos = listDrawPoints[curChanel.AnchorTopPos].X;
            float xBtmPos = listDrawPoints[curChanel.AnchorBtmPos].X;
            int top = 0;
            // ImageOffsetX is 1, so the outline is 15 pixels tall and the curve region is 20.
            int height15 = (int)(15 * ImageOffsetX);

            int height20 = (int)(20 * ImageOffsetX);
            using (Pen p1 = new Pen(Color.Black, 1))
            {
                using (Font font = new Font("Times New Roman", 8))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        using (SolidBrush brushs = new SolidBrush(Color.Blue))
                        {
                            //画指示器
                            grap.DrawRectangle(p1, xTopPos, top, xBtmPos - xTopPos, height15);

                            // An end cap is added only when AnchorDiameter converts to an integer
                            // below 10.
                            if (10 > Convert.ToInt32(ProjInf.AnchorDiameter))
                            {
                                int y = 3;
                                int x = 5;
                                // The cap is 5 wide and ends exactly at the bottom marker. It
                                // reaches 3 past the outline at top and bottom, and its white fill
                                // hides the outline lines inside it.
                                grap.FillRectangle(Brushes.White, xBtmPos - x, top - y, x, height15 +2* y);
                                grap.DrawRectangle(p1, xBtmPos - x, top - y, x, height15 + 2 * y);

                                // This 3-wide white strip, from 6 to 3 left of the marker, erases
                                // the middle of the cap's left edge at xBtmPos - 5, leaving only
                                // its top and bottom ends.
                                grap.FillRectangle(Brushes.White, xBtmPos-(x+1), top + 1, 3, height15 - 2);
                            }


                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Center;

                            RectangleF rf = new RectangleF(0, 0, 60, 15);

                            p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            p1.Color = Color.Black;

                            //画突变区域
                            if (curChanel.ExpMultiple > 1 && curChanel.AnchorTopPos > 0)
                            {
                                // Re-reads the top position, which is unchanged since the start,
                                // and moves below the 15-high outline for the curve region.
                                xTopPos = listDrawPoints[curChanel.AnchorTopPos].X;
                                top += height15;
                                int unitHeight = 1;

                                grap.DrawLine(p1, xTopPos, top, xTopPos, top + unitHeight);
                                grap.DrawLine(p1, xBtmPos, top, xBtmPos, top + height20);
                                float p = 5;
                                // The curve is a normalised exp(p·x / xBtmPos): ex1 is its value
                                // at the top marker and ex2 its value at the bottom marker. The
                                // fraction therefore runs from 0 to 1, and y rises from top + 1 to
                                // top + 20.
                                double ex1 = Math.Exp(xTopPos * p / (xBtmPos));
                                double ex2 = Math.Exp(p);
                                for (int i = (int)xTopPos; i < (int)xBtmPos; i++)
                                {
                                    // Example: xTopPos 100, xBtmPos 500 and i = 300 give (e^3 -
                                    // e^1) / (e^5 - e^1) = 17.37 / 145.69 ≈ 0.119, so y ≈ top + 1
                                    // + 0.119·19 ≈ top + 3.3. The curve stays flat near the top
                                    // marker and steepens toward the bottom one.
                                    float y1 = (float)(((Math.Exp(i * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    float y2 = (float)(((Math.Exp((i + 1) * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    // One segment per whole pixel column between the two markers.
                                    grap.DrawLine(p1, i, y1, i + 1, y2);
                                }
                            }
                            //画文字
                            brushs.Color = Color.Black;
                            rf.Width = 200;
                            rf.Height = 15;
                            top = 0;
                            rf.X = xBtmPos + 5;
                            rf.Y = top;
                            String outputString;
                            // Lengths below 0.0001 count as unset and suppress both text lines.
                            // top was reset to 0 above, so the text starts level with the outline.
                            if (curChanel.AnchorLength >= 0.0001f)//L文本
                            {
                                outputString = String.Format("L:{0:F2}m", curChanel.AnchorLength);
                                grap.DrawString(outputString, font, brushs, rf);
                                rf.Y += rf.Height;
                                
                                outputString = String.Format("E:×{0}", curChanel.ExpMultiple); //E文本
                                grap.DrawString(outputString, font, brushs, rf);
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renders the given channel into a new 24-bit bitmap by drawing each band on its own
        /// bitmap and pasting the bands top to bottom. The Bitmap helpers create their own
        /// Graphics, so no transform state passes between bands. This log's ProjInf still decides
        /// the end cap. The caller owns and must dispose the returned bitmap.
        /// </summary>
        public Bitmap ExportBitmap(CAntWaveData chanel, int imageWidth, int imageHeight, int showAll
             , bool showSimpile, bool showTop, bool showBottom)
        {            
            List<PointF> listDrawPoints = new List<PointF>();
            Bitmap bmpWave = new Bitmap(imageWidth, imageHeight, PixelFormat.Format24bppRgb);
            Graphics grap = Graphics.FromImage(bmpWave);
            grap.Clear(Color.White);

            if (showSimpile)
            {                                
                // For an imageHeight of 600 the bands are 480, 50 and (int)70 pixels, which sum to
                // the full height.
                Bitmap bmpWave1 = new Bitmap(imageWidth, (int)(imageHeight*9.6/12.0), PixelFormat.Format24bppRgb);
                // The wave must come first: it fills listDrawPoints, which the axis and diagram
                // bitmaps read.
                exportWave(bmpWave1, chanel, showAll, showTop, showBottom, listDrawPoints);
                Bitmap bmpXAxis = new Bitmap(imageWidth, (int)(imageHeight * 1 / 12.0f), PixelFormat.Format24bppRgb);
                exportXAxis(bmpXAxis, chanel, listDrawPoints);
                Bitmap bmpSimpile = new Bitmap(imageWidth, (int)(imageHeight * 1.4 / 12.0), PixelFormat.Format24bppRgb);
                exportSimpile(bmpSimpile, chanel, listDrawPoints);

                grap.DrawImage(bmpWave1, new Point(0,0));
                grap.DrawImage(bmpXAxis, new Point(0, bmpWave1.Height));
                grap.DrawImage(bmpSimpile, new Point(0, bmpWave1.Height + bmpXAxis.Height));
                bmpWave1.Dispose();
                bmpXAxis.Dispose();
                bmpSimpile.Dispose();
            }
            else
            {
                // Without the diagram the wave uses the whole image and no axis band is drawn;
                // Bitmap(int, int) uses the default 32bpp ARGB format.
                Bitmap bmpWave1 = new Bitmap(imageWidth, imageHeight);
                exportWave(bmpWave1, chanel, showAll, showTop, showBottom, listDrawPoints);
                grap.DrawImage(bmpWave1, new Point(0, 0));
                bmpWave1.Dispose();
            }

            grap.Dispose();
            return bmpWave;
        }

        // 导出位图
        public void ExportBitmap(int imageWidth, int imageHeight, int showAll
              , bool showSimpile, bool showTop, bool showBottom)
        {
            // Despite its name, this writes an EMF file at EMFPath in which the bands are rendered
            // as raster bitmaps and embedded.
            if (FileType == EFileType.ANTR) EMFPath = Path.ChangeExtension(FileName, ".emf");
            // Removes any earlier export first. File.Delete does nothing if the file is absent but
            // throws when EMFPath is null.
            File.Delete(EMFPath); // 删除旧文件

            List<PointF> listDrawPoints = new List<PointF>();

            Bitmap bmpWave = new Bitmap(imageWidth, imageHeight, PixelFormat.Format24bppRgb);
            Graphics g1 = Graphics.FromImage(bmpWave);

            Metafile mf = new Metafile(EMFPath, g1.GetHdc());
            g1.ReleaseHdc();
            Graphics grap = Graphics.FromImage(mf);
            grap.Clear(Color.White);
            // These settings are recorded with the metafile and govern how the pasted band images
            // and any text are smoothed and scaled.
            grap.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            grap.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            grap.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            if (showSimpile)
            {
                // Same layout as the bitmap-returning overload; each call re-reads the current
                // channel.
                Bitmap bmpWave1 = new Bitmap(imageWidth, (int)(imageHeight * 9.6 / 12.0), PixelFormat.Format24bppRgb);
                exportWave(bmpWave1, GetCurChanelData(), showAll, showTop, showBottom, listDrawPoints);
                Bitmap bmpXAxis = new Bitmap(imageWidth, (int)(imageHeight * 1 / 12.0f), PixelFormat.Format24bppRgb);
                exportXAxis(bmpXAxis, GetCurChanelData(), listDrawPoints);
                Bitmap bmpSimpile = new Bitmap(imageWidth, (int)(imageHeight * 1.4 / 12.0), PixelFormat.Format24bppRgb);
                exportSimpile(bmpSimpile, GetCurChanelData(), listDrawPoints);

                grap.DrawImage(bmpWave1, new Point(0, 0));
                grap.DrawImage(bmpXAxis, new Point(0, bmpWave1.Height));
                grap.DrawImage(bmpSimpile, new Point(0, bmpWave1.Height + bmpXAxis.Height));
                bmpWave1.Dispose();
                bmpXAxis.Dispose();
                bmpSimpile.Dispose();
            }
            else
            {
                // Without the diagram, wave and axis get 9/10 and 1/10 of the height, for example
                // 540 and 60 for a height of 600.
                Bitmap bmpWave1 = new Bitmap(imageWidth, (int)(imageHeight * 9 / 10.0f));
                exportWave(bmpWave1, GetCurChanelData(), showAll, showTop, showBottom, listDrawPoints);
                Bitmap bmpXAxis = new Bitmap(imageWidth, (int)(imageHeight * 1 / 10.0f));
                exportXAxis(bmpXAxis, GetCurChanelData(), listDrawPoints);

                grap.DrawImage(bmpWave1, new Point(0, 0));
                grap.DrawImage(bmpXAxis, new Point(0, bmpWave1.Height));
                bmpWave1.Dispose();
                bmpXAxis.Dispose();
            }

            // Disposal order matches ExportEmf: recording Graphics, then metafile, then the
            // reference context.
            grap.Save();
            grap.Dispose();
            mf.Dispose();
            g1.Dispose();
            bmpWave.Dispose();
        }

        //导出波形图片
        private void exportWave(Bitmap bmp, CAntWaveData curChanel, int showAll, bool showTop, bool showBottom, List<PointF> listDrawPoints)
        {
            // Draws one isolated band on its own Graphics, cleared to white, so nothing depends on
            // earlier drawing. It also refills listDrawPoints for the later bands.
            int width = bmp.Width;
            int height = bmp.Height;
            Graphics grap = Graphics.FromImage(bmp);
            grap.Clear(Color.White);

            // Translating by height - 1 rather than height puts y = 0 on the last pixel row inside
            // the bitmap.
            grap.TranslateTransform(0, height - 1);
            grap.ScaleTransform(1, -1);
            using (Pen pen = new Pen(Color.Black, 1))
            {
                try
                {
                    grap.DrawLine(pen, 0, height / 2f, width, height / 2f);
                    if (changeToDrawPoints(curChanel, listDrawPoints, showAll, width, height))
                    {
                        grap.DrawLines(pen, listDrawPoints.ToArray());
                    }
                }
                catch (Exception ex)
                {
                }

                float x = 0;
                if (showTop && curChanel.AnchorTopPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorTopPos].X;
                    // Marker lines start at y = 2, two rows above the bottom row, and run to the
                    // top row.
                    grap.DrawLine(pen, x, 2, x, height - 1);
                }
                if (showBottom && curChanel.AnchorBtmPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorBtmPos].X;
                    grap.DrawLine(pen, x, 2, x, height - 1);
                }
                // The Graphics is disposed here, inside the pen's using block.
                grap.Dispose();
            }
        }
        //设置x坐标轴
        private void exportXAxis(Bitmap bmp, CAntWaveData curChanel, List<PointF> listDrawPoints)
        {
            // Bitmap version of the axis band. It uses the same tick spacing rules as the pixel
            // Graphics version, with the axis line along the bitmap's top row.
            int width = bmp.Width;
            int height = bmp.Height;
            Graphics grap = Graphics.FromImage(bmp);
            grap.Clear(Color.White);
            // A flat channel gives no draw points, so its band stays blank.
            if (listDrawPoints.Count == 0)
            {
                grap.Dispose();
                return;
            }

            using (Pen pen = new Pen(Color.Black, 1))
            {
                using (SolidBrush brushs = new SolidBrush(Color.Black))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        Font font = new Font("Times New Roman", 8);
                        grap.DrawLine(pen, 0, 0, width, 0);//绘制x坐标轴

                        float xMin = curChanel.CurDataX[0];
                        float xMax = curChanel.CurDataX[listDrawPoints.Count() - 1];
                        float xTop = (listDrawPoints[curChanel.AnchorTopPos]).X;

                        float pixelDistance = (width - xTop) / xMax;//桩尾到坐标轴右边像素距离
                        float timeCoe = 1.0f;                       //时间和像素距离系数
                        while (pixelDistance > 30)
                        {
                            pixelDistance = pixelDistance / 2;      //控制桩尾到坐标轴右面的距离不会太大
                            timeCoe /= 2;
                        }
                        while (pixelDistance < 15)
                        {
                            pixelDistance *= 2;                     //控制桩尾到坐标轴右面的距离不会太小
                            timeCoe *= 2;
                        }
                        float unitCountMod = (int)(1.0f / timeCoe);//控制文字个数
                        if (unitCountMod <= 2)                   //保证timeCoe不会为0
                        {
                            unitCountMod = 4;
                        }

                        int heightTicketBegin = 3;          //刻度线起始高度
                        float xleft = xTop;         //刻度线水平位置
                        while (xleft > 0)
                        {
                            grap.DrawLine(Pens.Black, xleft, 0, xleft, heightTicketBegin);
                            xleft -= pixelDistance;
                        }

                        float xright = xTop;
                        int i = 0;
                        sf.Alignment = StringAlignment.Center;
                        while (xright < width)
                        {
                            grap.DrawLine(Pens.Black, xright, 0, xright, heightTicketBegin);
                            if (i % unitCountMod == 0)
                            {
                                grap.DrawLine(Pens.Black, xright, 0, xright, heightTicketBegin + 2);
                                grap.DrawString((timeCoe * i).ToString("F1"), font, brushs, xright, heightTicketBegin, sf);
                            }
                            i++;
                            xright += pixelDistance;
                        }
                        // This version does not read the configuration. It always labels ms, at a
                        // fixed spot 15 pixels from the right and 15 down.
                        String xUnit = "ms";
                        sf.Alignment = StringAlignment.Near;
                        grap.DrawString(xUnit, font, brushs, width - 15, 15, sf);
                        grap.Dispose();
                        return;
                    }
                }
            }
        }
        //设置简状图
        private void exportSimpile(Bitmap bmp, CAntWaveData curChanel, List<PointF> listDrawPoints)
        {
            // Bitmap version of the diagram band, with fixed heights of 15 and 20 pixels; it
            // returns a blank band when there are no points.
            int width = bmp.Width;
            int height = bmp.Height;
            Graphics grap = Graphics.FromImage(bmp);
            grap.Clear(Color.White);
            if (listDrawPoints.Count == 0)
            {
                grap.Dispose();
                return;
            }

            float xTopPos = (listDrawPoints[curChanel.AnchorTopPos]).X;
            float xBtmPos = (listDrawPoints[curChanel.AnchorBtmPos]).X;
            int top = 0;
            int height15 = 15;
            int height20 = 20;
            using (Pen p1 = new Pen(Color.Black, 1))
            {
                using (Font font = new Font("Times New Roman", 8))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        using (SolidBrush brushs = new SolidBrush(Color.Blue))
                        {
                            //画指示器
                            grap.DrawRectangle(p1, xTopPos, top, xBtmPos - xTopPos, height15);

                            if (10 > Convert.ToInt32(ProjInf.AnchorDiameter))
                            {
                                int y = 3;
                                int x = 5;
                                grap.FillRectangle(Brushes.White, xBtmPos - x, top - y, x, height15 + 2 * y);
                                grap.DrawRectangle(p1, xBtmPos - x, top - y, x, height15 + 2 * y);

                                grap.FillRectangle(Brushes.White, xBtmPos - 6, top + 1, 3, height15 - 2);
                            }

                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Center;

                            RectangleF rf = new RectangleF(0, 0, 60, 15);

                            p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            p1.Color = Color.Black;

                            //画突变区域
                            if (curChanel.ExpMultiple > 1 && curChanel.AnchorTopPos > 0)
                            {
                                xTopPos = (listDrawPoints[curChanel.AnchorTopPos]).X;
                                top += height15;
                                int unitHeight = 1;

                                grap.DrawLine(p1, xTopPos, top, xTopPos, top + unitHeight);
                                grap.DrawLine(p1, xBtmPos, top, xBtmPos, top + height20);
                                float p = 5;
                                double ex1 = Math.Exp(xTopPos * p / (xBtmPos));
                                double ex2 = Math.Exp(p);
                                for (int i = (int)xTopPos; i < (int)xBtmPos; i++)
                                {
                                    float y1 = (float)(((Math.Exp(i * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    float y2 = (float)(((Math.Exp((i + 1) * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    grap.DrawLine(p1, i, y1, i + 1, y2);
                                }
                            }
                            //画文字
                            brushs.Color = Color.Black;
                            rf.Width = 200;
                            rf.Height = 15;
                            top = 0;
                            rf.X = xBtmPos + 5;
                            rf.Y =  top;
                            String outputString;
                            if (curChanel.AnchorLength >= 0.0001f)//L文本
                            {
                                // The text formats come from the project resources String1 and
                                // String2 rather than the literal L/E formats used by the Graphics
                                // versions. The first receives AnchorLength and the second
                                // ExpMultiple.
                                outputString = String.Format(IxteRel.Properties.Resources.String1, curChanel.AnchorLength);
                                grap.DrawString(outputString, font, brushs, rf);
                                rf.Y += rf.Height;
                                outputString = String.Format(IxteRel.Properties.Resources.String2, curChanel.ExpMultiple);//E文本
                                grap.DrawString(outputString, font, brushs, rf);
                            }
                            grap.Dispose();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a channel's samples to points in a width × height box, stores them in
        /// listDrawPoints and returns false when nothing can be drawn. showAll == 1 uses every
        /// sample; any other value uses the first half, extended past the bottom marker when
        /// needed. The list is always cleared first, so a false result leaves it empty.
        /// </summary>
        private bool changeToDrawPoints(CAntWaveData data, List<PointF> listDrawPoints
            , int showAll, float width, float height)
        {
            listDrawPoints.Clear();
            float Paddle = 0.000001f;  //防止分母出现结果为0的情况
            int length = data.CurDataX.Count;
            PointF pf = new PointF(0, 0);
            // The default window is the first half of the samples, for example 512 of 1024.
            int indexMax = length / 2;
            if (showAll == 1)
            {
                indexMax = length;
            }
            else
            {
                // Keeps at least 100 samples after the bottom marker. With 1024 samples and
                // AnchorBtmPos 450, 512 - 450 = 62, so the window grows to 550; with AnchorBtmPos
                // 950 it would be 1050 and is capped at Count - 1 = 1023.
                if (indexMax - data.AnchorBtmPos < 100)
                {
                    indexMax = data.AnchorBtmPos + 100;
                    indexMax = indexMax < data.CurDataX.Count ? indexMax : data.CurDataX.Count - 1;
                }
            }
            float xMin = data.CurDataX[0];
            // The window covers indices 0..indexMax-1, so xMax is the x value of the last sample
            // drawn.
            float xMax = data.CurDataX[indexMax - 1];
            // The y range is ±1.2 times BakMaxY, symmetric so that 0 maps to the middle. A value
            // equal to BakMaxY lands at 2.2 / 2.4 ≈ 92% of the height, leaving headroom.
            float yMin = -data.BakMaxY * 1.2f;
            float yMax = data.BakMaxY * 1.2f;
            // A zero, negative or tiny x span or y range, for example a BakMaxY of 0, would break
            // the divisions below, so the channel is reported as not drawable.
            if ((xMax - xMin) < Paddle || (yMax - yMin) < Paddle)
            {
                return false;
            }

            for (int i = 0; i < indexMax; i++)
            {
                // Samples with a NaN coordinate are left out of the list.
                if (float.IsNaN(data.CurDataX[i]) || float.IsNaN(data.CurDataY[i]))
                {
                    continue;
                }
                // The mapping is linear. With xMin 0, xMax 40 and width 800, x = 10 goes to 200.
                // With BakMaxY 10 the y range is -12..12, so y = 6 on a height of 100 goes to (6 +
                // 12)·100 / 24 = 75.
                pf.X = (data.CurDataX[i] - xMin) * width / (xMax - xMin);
                pf.Y = (data.CurDataY[i] - yMin) * height / (yMax - yMin);
                // PointF is a struct, so Add stores a copy, and reusing pf does not change points
                // already added.
                listDrawPoints.Add(pf);
            }
            if (listDrawPoints.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the EMF in millimetre page units. The float sizes are scaled by CAntGlobal.Factor
        /// into layout sizes, while CAntGlobal.Factor7 only sizes the reference bitmap. Bands are
        /// drawn by the RectangleF helpers, which restore or leave the transform untouched, so each
        /// band is placed by its own rectangle. Unlike the int overload, this method catches
        /// nothing and does not delete an older file.
        /// </summary>
        public void ExportEmf(float imageWidth, float imageHeight, int showAll
            , bool showSimpile, bool showTop, bool showBottom)
        {
            
            float dpi = CAntGlobal.Factor7;
            float t = CAntGlobal.Factor;
            float width = imageWidth * t;
            float height = imageHeight * t;
            
            if (FileType == EFileType.ANTR) EMFPath = Path.ChangeExtension(FileName, ".emf");
           
            List<PointF> listDrawPoints = new List<PointF>();
          
            Bitmap bmpWave = new Bitmap((int)(imageWidth * dpi), (int)(imageHeight * dpi), PixelFormat.Format24bppRgb);
            Graphics g1 = Graphics.FromImage(bmpWave);
            Metafile mf = new Metafile(EMFPath, g1.GetHdc());
            g1.ReleaseHdc();
            Graphics metaGraphics = Graphics.FromImage(mf);
            // From here on, coordinates, band sizes and the 0.01 pen widths are all in
            // millimetres.
            metaGraphics.PageUnit = GraphicsUnit.Millimeter;
            metaGraphics.Clear(Color.White);

            if (showSimpile)
            {
                // Small images split 9:1:2 in twelfths, so a height of 48 gives 36, 4 and 8.
                // Taller ones give the wave all but 15, with a fixed 5 for the axis and 10 for the
                // diagram, so 100 gives 85, 5 and 10.
                if (height <= 60)
                {
                    RectangleF rect = new RectangleF(0, 0,
                    width, height * 9f / 12f);
                    exportWave(metaGraphics, rect, showAll, showTop, showBottom, ref listDrawPoints);
                    RectangleF rect1 = new RectangleF(0, rect.Y + rect.Height
                    , width, height  * 1f / 12.0f);
                    exportXAxis(metaGraphics, rect1, listDrawPoints);
                    RectangleF rect2 = new RectangleF(0, rect1.Y + rect1.Height    
                    , width, height * 2f / 12.0f);
                    exportSimpile(metaGraphics, rect2, listDrawPoints);
                }
                else
                {
                    RectangleF rect = new RectangleF(0, 0,
                    width, height - 15);
                    exportWave(metaGraphics, rect, showAll, showTop, showBottom, ref listDrawPoints);
                    RectangleF rect1 = new RectangleF(0, rect.Y + rect.Height, 
                    width, 5);
                    exportXAxis(metaGraphics, rect1, listDrawPoints);
                    RectangleF rect2 = new RectangleF(0, rect1.Y + rect1.Height, 
                    width, 10);
                    exportSimpile(metaGraphics, rect2, listDrawPoints);
                }
            }
            else
            {
                // Without the diagram the split is 9:1 in tenths.
                RectangleF rect = new RectangleF(0, 0,
                width, height * 9f / 10f);
                exportWave(metaGraphics, rect, showAll, showTop, showBottom, ref listDrawPoints);
                RectangleF rect1 = new RectangleF(0, rect.Y + rect.Height,
                width, height * 1f / 10f);
                exportXAxis(metaGraphics, rect1, listDrawPoints);
            }

            // Same disposal order as the other metafile exports.
            metaGraphics.Save();
            metaGraphics.Dispose();
            mf.Dispose();
            g1.Dispose();
            bmpWave.Dispose();

            return;
        }

        /// <summary>
        /// Draws the same bands straight into the caller's Graphics inside rect. It uses the layout
        /// rules of the float ExportEmf, offset by rect.X and rect.Y. The caller's page unit
        /// decides what the fixed 15, 5 and 10 sizes and the 60 threshold mean. Exceptions are
        /// caught and discarded.
        /// </summary>
        public void ExportImage(Graphics gs, RectangleF rect, int showAll
               , bool showSimpile, bool showTop, bool showBottom)
        {
            try
            {
                List<PointF> listDrawPoints = new List<PointF>();
                float height = rect.Height;
                float width = rect.Width;

                if (showSimpile)
                {
                    if (rect.Height <= 60)
                    {
                        RectangleF rf = new RectangleF(rect.X, rect.Y,
                           rect.Width, rect.Height * 9f / 12f);
                        exportWave(gs, rf, showAll, showTop, showBottom, ref listDrawPoints);
                        RectangleF rf1 = new RectangleF(rect.X, rf.Y + rf.Height,
                        rect.Width, rect.Height * 1f / 12.0f);
                        exportXAxis(gs, rf1, listDrawPoints);
                        RectangleF rf2 = new RectangleF(rect.X, rf1.Y + rf1.Height,
                        rect.Width, rect.Height * 2f / 12.0f);
                        exportSimpile(gs, rf2, listDrawPoints);
                    }
                    else
                    {
                        RectangleF rf = new RectangleF(rect.X, rect.Y,
                         rect.Width, rect.Height - 15);
                        exportWave(gs, rf, showAll, showTop, showBottom, ref listDrawPoints);
                        RectangleF rf1 = new RectangleF(rect.X, rf.Y + rf.Height,
                        rect.Width, 5);
                        exportXAxis(gs, rf1, listDrawPoints);
                        RectangleF rf2 = new RectangleF(rect.X, rf1.Y + rf1.Height,
                        rect.Width, 10);
                        exportSimpile(gs, rf2, listDrawPoints);
                    }
                }
                    else
                {
                    RectangleF rf = new RectangleF(rect.X, rect.Y,
                        rect.Width, rect.Height * 9f / 10f);
                    exportWave(gs, rf, showAll, showTop, showBottom, ref listDrawPoints);
                    RectangleF rf1 = new RectangleF(rect.X, rf.Y + rf.Height,
                    rect.Width, rect.Height * 1f / 10f);
                    exportXAxis(gs, rf1, listDrawPoints);
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Rectangle version of the wave band. It flips y about a band of rect.Height at the
        /// current origin, compensates for rect.Y in each coordinate, and undoes both transforms at
        /// the end so the caller's Graphics is left as it was.
        /// </summary>
        private void exportWave(Graphics grap, RectangleF rect
             , int showAll, bool showTop, bool showBottom,ref List<PointF> listDrawPoints)
        {
            CAntWaveData curChanel = GetCurChanelData();
            grap.TranslateTransform(0, rect.Height);
            grap.ScaleTransform(1, -1);
            using (Pen pen = new Pen(Color.Black, 0.01f))
            {
                try
                {
                    // After the flip a y value becomes rect.Height - y, so -rect.Y + rect.Height /
                    // 2 lands at rect.Y + rect.Height / 2, the middle of the band.
                    grap.DrawLine(pen, 0 + rect.X, -rect.Y + rect.Height / 2,
                        rect.X + rect.Width, -rect.Y + rect.Height / 2);
                    if (changeToDrawPoints(curChanel, listDrawPoints, showAll, rect.Width, rect.Height))
                    {
                        // Shifting every point in place by rect.X and -rect.Y moves the wave into
                        // the rectangle. Because the list itself is updated, the axis and diagram
                        // bands read these absolute positions too.
                        for (int i = 0; i < listDrawPoints.Count; i++)
                            listDrawPoints[i] = new PointF(listDrawPoints[i].X + rect.X
                                , listDrawPoints[i].Y - rect.Y);
                        grap.DrawLines(pen, listDrawPoints.ToArray());
                    }
                }
                catch (Exception ex)
                {
                }

                float x = 0;
                // Marker lines span -rect.Y to -rect.Y + rect.Height, which after the flip is the
                // band's full height.
                if (showTop && curChanel.AnchorTopPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorTopPos].X;
                    grap.DrawLine(pen, x, -rect.Y,
                        x, -rect.Y + rect.Height);
                }
                if (showBottom && curChanel.AnchorBtmPos < listDrawPoints.Count)
                {
                    x = listDrawPoints[curChanel.AnchorBtmPos].X;
                    grap.DrawLine(pen, x,-rect.Y ,
                        x, -rect.Y + rect.Height);
                }
            }
            // Reverses the setup order: first undo the flip, then the translation.
            grap.ScaleTransform(1, -1);
            grap.TranslateTransform(0, -rect.Height);
                return;
        }

        //设置x坐标轴
        private void exportXAxis(Graphics grap, RectangleF rect, List<PointF> listDrawPoints)
        {
            // Rectangle version of the axis band. Positions include rect.X and rect.Y, and tick
            // spacing is held between 4 and 8 units instead of 15 and 30 pixels.
            CAntWaveData cntData = GetCurChanelData();
            using (Pen pen = new Pen(Color.Black, 0.01f))
            {
                using (SolidBrush brushs = new SolidBrush(Color.Black))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        Font font = new Font("Times New Roman", 7f);
                        grap.DrawLine(pen, 0 + rect.X, rect.Y
                            , rect.X + rect.Width, rect.Y);      //绘制x坐标轴

                        float xMin = cntData.CurDataX[0];
                        float xMax = cntData.CurDataX[listDrawPoints.Count() - 1];
                        float xTop = (listDrawPoints[cntData.AnchorTopPos]).X;

                        // Example in millimetres: rect.X 0, a width of 180, the top marker at 20
                        // and an xMax of 40 give 160 / 40 = 4, which passes both loops unchanged
                        // with timeCoe 1. 1 / 1 = 1 is then lifted to 4, so labels read 0.0, 4.0,
                        // 8.0 every 16 mm.
                        float pixelDistance =( rect.Width + rect.X -xTop) / xMax;//桩尾到坐标轴右边像素距离
                        float timeCoe = 1.0f;                       //时间和像素距离系数
                        while (pixelDistance > 8)
                        {
                            pixelDistance = pixelDistance / 2;      //控制桩尾到坐标轴右面的距离不会太大
                            timeCoe /= 2;
                        }
                        while (pixelDistance < 4)
                        {
                            pixelDistance *= 2;                     //控制桩尾到坐标轴右面的距离不会太小
                            timeCoe *= 2;
                        }
                        float unitCountMod = (int)(1.0f / timeCoe);//控制文字个数
                        if (unitCountMod <= 2)                   //保证timeCoe不会为0
                        {
                            unitCountMod = 4;
                        }

                        // Ticks are 0.5 high and labelled ones 1.0, with the label text starting
                        // 0.3 below the axis line.
                        float heightTicketBegin = 0.5f;          //刻度线起始高度
                        float xleft = xTop;         //刻度线水平位置
                        while (xleft > rect.X)
                        {
                            grap.DrawLine(pen, xleft, rect.Y + 0, xleft, rect.Y + heightTicketBegin);
                            xleft -= pixelDistance;
                        }

                        float xright = xTop;
                        // x tracks the last labelled tick for the unit text. It starts at the top
                        // marker, so it has a value even when the marker lies past the right edge.
                        float x = xright;
                        int i = 0;
                        sf.Alignment = StringAlignment.Center;
                        while (xright < rect.Width+rect.X)
                        {
                            grap.DrawLine(pen, xright, rect.Y + 0, xright, rect.Y + heightTicketBegin);
                            if (i % unitCountMod == 0)
                            {
                                grap.DrawLine(pen, xright, rect.Y + 0, xright, rect.Y+ heightTicketBegin + 0.5f);
                                grap.DrawString((timeCoe * i).ToString("F1"), font,
                                    brushs, xright, rect.Y+0.3f, sf);
                                x = xright;
                            }
                            i++;
                            xright += pixelDistance;
                        }

                        CAntArgs cfg_sys_agr = new CAntArgs();
                        CAntConfig _cfg = new CAntConfig(CAntGlobal.ConfigPath);
                        _cfg.ReadSysArgs(ref cfg_sys_agr);
                        String xUnit = "ms";

                        if (cfg_sys_agr.XAxisUnit == EAxisUnit.Time)
                        {
                            xUnit = "ms";
                        }
                        else
                        {
                            xUnit = "m";
                        }

                        sf.Alignment = StringAlignment.Near;
                        // The unit text sits 2.5 to the right of the last label.
                        grap.DrawString(xUnit, font, brushs, x+2.5f, rect.Y + 0.3f, sf);
                        return;
                    }
                }
            }
        }
        //设置简状图
        private void exportSimpile(Graphics grap, RectangleF rect, List<PointF> listDrawPoints)
        {
            
            // Rectangle version of the diagram. The outline and the curve region each take 3/7 of
            // rect.Height, about 4.29 of a 10-unit band, and the cap size scales with them.
            CAntWaveData curChanel = GetCurChanelData();
            float xTopPos = (listDrawPoints[curChanel.AnchorTopPos]).X;
            float xBtmPos = (listDrawPoints[curChanel.AnchorBtmPos]).X;
            float top = rect.Y + 0;
            float height15 =rect.Height*3/7;
            float height20 = rect.Height*3/7;
            using (Pen p1 = new Pen(Color.Black, 0.01f))
            {
                using (Font font = new Font("Times New Roman", 7.5f))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        using (SolidBrush brushs = new SolidBrush(Color.Blue))
                        {
                            //画指示器
                            grap.DrawRectangle(p1, xTopPos, top, xBtmPos - xTopPos, height15);
                      
                            // For small diameters the cap extends y = height15 / 4 beyond the
                            // outline at top and bottom and is twice that wide; with height15 at
                            // 4.29 that is about 1.07 and 2.14.
                            if (10 > Convert.ToInt32(ProjInf.AnchorDiameter))
                            {
                                float y = height15/4;
                                float x = y*2;
                                grap.FillRectangle(Brushes.White, xBtmPos - x, top - y, x, height15 + 2 *y);
                                grap.DrawRectangle(p1, xBtmPos - x, top - y, x, height15 + 2 * y);

                                // A 1-wide white strip starting 0.2 left of the cap erases part of
                                // the cap's left edge.
                                grap.FillRectangle(Brushes.White, xBtmPos - (x + 0.2f), top + 0.2f, 1, height15 - 0.2f);
                            }

                            sf.LineAlignment = StringAlignment.Center;
                            sf.Alignment = StringAlignment.Center;

                            RectangleF  rf= new RectangleF(0, 0, 60, 15);

                            p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            p1.Color = Color.Black;

                            //画突变区域
                            if (curChanel.ExpMultiple > 1 && curChanel.AnchorTopPos > 0)
                            {
                                // The curve region sits below the outline, and its end line at the
                                // bottom marker has the same 3/7 height.
                                xTopPos = (listDrawPoints[curChanel.AnchorTopPos]).X;
                                top += height15;
                                float unitHeight = 0.2f;

                                grap.DrawLine(p1, xTopPos, top, xTopPos, top + unitHeight);
                                grap.DrawLine(p1, xBtmPos, top, xBtmPos, top + height20);
                                float p =5;
                                double ex1 = Math.Exp(xTopPos * p / (xBtmPos));
                                double ex2 = Math.Exp(p);
                                float y1, y2;
                                // Instead of one segment per unit as in the pixel versions, the
                                // span between the markers is cut into exactly 20 equal segments,
                                // so smoothness does not depend on the unit size.
                                float width = (xBtmPos - xTopPos)/20;
                                for (int i = 0; i < 20; i++)
                                {
                                    float x1 = i * width + xTopPos;
                                    float x2 = (i + 1) * width + xTopPos;
                                    // Same normalised exponential as the pixel versions: x1 at i =
                                    // 0 is the top marker, giving a fraction of 0, and x2 at i =
                                    // 19 is the bottom marker, giving 1.
                                    y1 = (float)(((Math.Exp(x1 * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    y2 = (float)(((Math.Exp(x2 * p / xBtmPos) - ex1) / (ex2 - ex1)) * (height20 - unitHeight) + top + unitHeight);               //exp(5x/5)
                                    grap.DrawLine(p1, x1, y1, x2, y2);
                                }
                            }
                            //产生成像字符串
                            brushs.Color = Color.Black;
                            // Text boxes are 20 wide and half the band tall, placed 1 unit right
                            // of the bottom marker, so the L and E lines fill the band's two
                            // halves.
                            rf.Width = 20;
                            rf.Height = rect.Height/2;
                            top =0;
                            rf.X = xBtmPos + 1;
                            rf.Y = rect.Y + top;
                            String outputString;
                            if (curChanel.AnchorLength >= 0.0001f)
                            {
                                outputString = String.Format("L:{0:F2}m", curChanel.AnchorLength);//L文本
                                grap.DrawString(outputString, font, brushs, rf);
                                rf.Y += rf.Height;
                                outputString = String.Format("E:×{0}", curChanel.ExpMultiple);//E文本
                                grap.DrawString(outputString, font, brushs, rf);
                            }
                            return;
                        }
                    }
                }
            }
        }
    }
}
