/*
 * Draws a phase graph for the wave of the current data item held by a CAntController, with a left
 * strip that marks the zero line, the graph itself, a bottom strip with a scaled X axis, and a
 * right strip that only shows background. Reset binds the control to a controller, caches its
 * CurAntxData and subscribes to its events. Each event handler updates the guide lines, the fill
 * mode or the binding, then repaints the strips that depend on it. The graph and bottom paint
 * handlers read the wave's data on every repaint, and the bottom strip's tick spacing is
 * recomputed by calArgs each time it paints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxteRel
{
    public partial class ALTALINPhase : UserControl
    {
        /// <summary>
        /// Source of the observer events; null until Reset succeeds, and every paint or event
        /// handler that needs data returns early while it is null.
        /// </summary>
        CAntController _controller = null;
        /// <summary>
        /// Snapshot of the controller's CurAntxData taken in Reset; it is replaced only by another
        /// Reset, including the one triggered by UnredoEvent.
        /// </summary>
        CAntxData _curAntxData = null;
        //坐标轴边线的颜色, 默认为黑色
        Color _coordinateLineColor = Color.FromArgb(0, 0, 0);
        //坐标轴刻度字符的大小, 默认为10
        int _coordinateStringSize = 10;
        //坐标轴刻度的颜色, 默认为黑色
        Color _coordinateStringColor = Color.FromArgb(0, 0, 0);
        //背景色开始色, 默认为浅蓝色
        Color _backColorStart = Color.FromArgb(219, 234, 255);
        //背景渐变结束色, 默认为深蓝
        Color _backColorEnd = Color.FromArgb(179, 213, 255);
        //控件背景色, 默认浅蓝
        Color _ctrlBackColor = Color.FromArgb(219, 234, 255);

        //信号领域
        float _dbPerPixel = 0;
        /// <summary>
        /// Samples per horizontal pixel: the count of phase samples divided by the graph width.
        /// </summary>
        float _usPerPixel = 0;

        /// <summary>
        /// Chooses which part of the area between the curve and the centre line is painted blue;
        /// FillTypeChanged replaces it.
        /// </summary>
        EFillType _fillType = EFillType.TwoWayFill;
        //判读线的颜色, 默认为红色
        Color _JudgeLineColor = Color.Red;
        //基线的横坐标, 未赋值-1
        float _baseLineX = -1;
        //鼠标经过线的横坐标, 未赋值-1
        float _curLineX = -1;

        /// <summary>
        /// Axis value added per tick, set by calArgs as a power of two.
        /// </summary>
        float _range=1.0f;
        /// <summary>
        /// Pixel distance between neighbouring ticks, kept between 15 and 30 by calArgs.
        /// </summary>
        float _minXInterval = 0;
        /// <summary>
        /// Number of ticks between labelled ticks; calArgs never leaves it below 3, so the modulo
        /// in the bottom paint handler never divides by zero.
        /// </summary>
        int _intervalCount = 0;

       


        /// <summary>
        /// No controller is bound here, so the graph and bottom strips draw no data until Reset is
        /// called.
        /// </summary>
        public ALTALINPhase()
        {                     
            this.InitializeComponent();
        }

        /// <summary>
        /// 加载数据并初始化
        /// </summary>
        /// <param name="ctrl">控制器</param>
        public void Reset(object ctrl)
        {
            try
            {
                // The paint handlers read the wave through _curAntxData on every repaint, so it is
                // taken once here.
                // The handlers leave the previous controller, so a later Reset does not add them twice.
                this.unregisterObserverEvent();
                // A controller of any other type makes this cast throw; the empty catch below then
                // swallows it, leaving the fields as they were when the throw happened.
                _controller = (CAntController)ctrl;
                _curAntxData = _controller.CurAntxData;
                this.registerObserverEvent();
             
                // All four strips are repainted so the new wave, axis and background appear
                // together.
                pictureBoxGraph.Refresh();
                pictureBoxLeft.Refresh();
                pictureBoxRight.Refresh();
                pictureBoxBottom.Refresh();
            }
            catch(Exception)
            {                
            }
        }

        #region 绘图事件
        /// <summary>
        /// Fills the left strip and marks the graph's centre, which is where the graph paint
        /// handler puts phase zero.
        /// </summary>
        private void pictureBoxLeft_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxLeft.Width;
            int height = pictureBoxLeft.Height;

            Graphics g = e.Graphics;

            using (SolidBrush sbBackColor = new SolidBrush(_ctrlBackColor))
            using (Pen pCoodinatePen = new Pen(_coordinateLineColor, 1.0f))
            using (SolidBrush sbStringPen = new SolidBrush(_coordinateStringColor))
            using (StringFormat sfString = new StringFormat())
            using (Font font = new Font("宋体", _coordinateStringSize))            
            {
                g.FillRectangle(sbBackColor, e.ClipRectangle);
                // The border sits on the last visible column, width - 1, touching the graph strip.
                g.DrawLine(pCoodinatePen, width - 1, 0, width - 1, height);
                int labelWidth = 6;

                //Y相位图中间刻度线
                float midY = height / 2;
                g.DrawLine(pCoodinatePen, width - labelWidth, midY, width, midY);
                // With the default size of 10, (10 + 1) / 2 is 5 in integer division, so the top
                // of the "0" label sits 5 pixels above the tick.
                g.DrawString("0", font, sbStringPen, 5.0f, midY - (_coordinateStringSize + 1) / 2, sfString);
            }
        }

        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            // Returning here leaves the graph with only its white BackColor.
            if (_controller == null || !Visible )
            {
                return;
            }
            int width = pictureBoxGraph.Width;
            int height = pictureBoxGraph.Height;

            Graphics g = e.Graphics;



            using (Pen pCoodinatePen = new Pen(_coordinateLineColor, 1.0f))
            using (SolidBrush sbStringPen = new SolidBrush(_coordinateStringColor))
            using (StringFormat sfString = new StringFormat())
            {

                //画图计算
                CAntWaveData waveObj = _curAntxData.GetCurWaveData();
                float baseHeight = (float)height / 2;
                // Half the height maps to π/2, so with a height of 120 the scale is 60 / 1.5708 ≈
                // 38.2 pixels per unit and a value of π/2 reaches the top edge.
                _dbPerPixel = baseHeight / ((float)Math.PI / 2);
                float dataYInterval = waveObj.Interval;//波点间距


                pCoodinatePen.DashStyle = DashStyle.Dot;
                g.DrawLine(pCoodinatePen, 0, baseHeight, width, baseHeight);
                try
                {
                    pCoodinatePen.Color = Color.Blue;
                    List<float> dataList = new List<float>();

                    //转数据为list

                    int count = _curAntxData.GetCurWaveData().CurDataY.Count / (1 << _curAntxData.GetCurWaveData().ExpandMultiple);
                    List<float> temp= new List<float>();
                    for (int i = 0; i < count; i++)
                    {
                        temp.Add(_curAntxData.GetCurWaveData().CurDataY[i]);
                    }
                    // The loop below reads dataList at the same positions as temp, so it relies on
                    // GetPhaseData filling at least temp.Count entries.
                    CAntAlogrithm.GetPhaseData(temp,ref dataList);
                    // Each sample then advances x by 1 / _usPerPixel pixels; for 256 samples on a
                    // 480-pixel graph that is 480 / 256 = 1.875 pixels.
                    _usPerPixel = (float)temp.Count / width;
                  



                    float x = 0;
                    float y = baseHeight;
                    List<PointF> pointList = new List<PointF>();
                    
                    for (int i = 0, n=temp.Count; i < n; i++)
                    {
                        // Points 0 to AnchorTopPos stay on the zero line and point i shows
                        // dataList[i].
                        if (i > waveObj.AnchorTopPos)
                        {
                            // y keeps its last value between iterations, so up to AnchorTopPos it
                            // stays at baseHeight, the centre line.
                            y = baseHeight - (dataList[i] * _dbPerPixel);
                        }
                        pointList.Add(new PointF(x, y));
                        x += 1.0f / _usPerPixel;
                    }

                    pCoodinatePen.DashStyle = DashStyle.Solid;
                    // The same blue pen is reused later for the black guide lines, so its colour
                    // and dash style are reset before each of those.
                    g.DrawLines(pCoodinatePen, pointList.ToArray());

                    //填充波的轨迹, 并根据填充类型选择填充位置
                    //搭建画布, 转填充轨迹线到画布中, 然后画布截取工作区所在区域填充
                    GraphicsPath gp = new GraphicsPath(FillMode.Alternate);
                    // The copy gets end points on the centre line at x = 0 and x = width, so the
                    // closed outline runs along the centre line and the filled area lies between
                    // the curve and zero.
                    List<PointF> pointListFill = new List<PointF>(pointList);
                    pointListFill.Insert(0, new PointF(0, (height-1) / 2f));
                    pointListFill.Add(new PointF(width, (height - 1) / 2f));

                    // A tension of 0 gives straight segments, so the filled outline matches the
                    // polyline drawn above.
                    gp.AddCurve(pointListFill.ToArray(),0.0f);
                    Region round = new Region(gp);
                    // Upper half of the graph, kept by ForwardFill; clipunder below is the lower
                    // half, kept by ReverseFill.
                    Region clipwork = new Region(new RectangleF(0, 0, width, height / 2f));
                    Region clipunder = new Region(new RectangleF(0, height/2f, width, height / 2f));

                    switch (this._fillType)
                    {
                        case EFillType.ForwardFill://正向填充
                            round.Intersect(clipwork);
                            g.FillRegion(Brushes.Blue, round);
                            break;
                        case EFillType.ReverseFill://反向填充
                            round.Intersect(clipunder);
                            g.FillRegion(Brushes.Blue, round);
                            break;
                        case EFillType.TwoWayFill://双向填充
                            g.FillRegion(Brushes.Blue, round);
                            break;
                        case EFillType.NoFill://不填充
                            break;
                    }
                    gp.Dispose();
                    round.Dispose();
                    clipwork.Dispose();
                    clipunder.Dispose();



                    //绘制基线
                    pCoodinatePen.Color = Color.Black;
                    
                    // The base line is solid black at the position set by a mouse click or
                    // BaseLinePosChanged; while _baseLineX is still -1 it lies outside the visible
                    // area.
                    g.DrawLine(pCoodinatePen, _baseLineX, 0, _baseLineX, height);

                    //绘制经过的线
                    
                    pCoodinatePen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pCoodinatePen, _curLineX, 0, _curLineX, height);
                    // Every graph repaint, including each one caused by mouse movement, also
                    // repaints the bottom axis strip.
                    pictureBoxBottom.Refresh();
                }
                catch (Exception ee)
                {
                    // Any exception while building or drawing the curve is reported in a message
                    // box instead of leaving the paint handler.
                    MessageBox.Show(ee.Message);
                }
            }
        }

        /// <summary>
        /// The right strip shows only the control background; nothing else is drawn on it.
        /// </summary>
        private void pictureBoxRight_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxRight.Width;
            int height = pictureBoxRight.Height;

            Graphics g = e.Graphics;

            using (SolidBrush sbBackColor = new SolidBrush(_ctrlBackColor))
            using (SolidBrush sbStringPen = new SolidBrush(_coordinateStringColor))
            using (Font font = new Font("宋体", 10))
            using (StringFormat sfString = new StringFormat())
            {
                g.FillRectangle(sbBackColor, e.ClipRectangle);
            }
        }

        /// <summary>
        /// Draws the X axis under the graph: ticks step left and right from the wave's TopPointX,
        /// and labels are placed on the right-hand side only.
        /// </summary>
        private void pictureBoxBottom_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxBottom.Width;
            int height = pictureBoxBottom.Height;

            int rightWidth = pictureBoxRight.Width;//右边控件宽度

            Graphics g = e.Graphics;

            using (LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(0, 0, width, height), _backColorStart, _backColorEnd, 90.0f))
            using (Pen pCoodinateBoundPen = new Pen(_coordinateLineColor, 1.0f))
            using (SolidBrush sbStringPen = new SolidBrush(_coordinateStringColor))
            using (StringFormat sfString = new StringFormat())
            using (Font font = new Font("宋体", 9))
            {
                // The gradient is painted before the controller check, so the strip has a
                // background even with no data bound.
                g.FillRectangle(lgb, e.ClipRectangle);

                if (_controller == null || !Visible)
                {
                    return;
                }

                // Must run before the tick loops, which read _minXInterval, _range and
                // _intervalCount from it.
                calArgs();

                //坐标中间线
                int labelHeight = 5;//坐标轴刻度线长度

                //从中间向左画线直到隐藏   画刻度
                float startPosX = _curAntxData.GetCurWaveData().TopPointX + pictureBoxLeft.Width;
                // Leftward ticks stop at the left strip's width, so none are drawn beside the left
                // strip, and they carry no labels.
                while (startPosX > pictureBoxLeft.Width)
                {
                    g.DrawLine(Pens.Black, startPosX, 0, startPosX, labelHeight);
                    startPosX -= _minXInterval;
                }

                //从中间向右画
                float posX = _curAntxData.GetCurWaveData().TopPointX + pictureBoxLeft.Width;
                int i = 0;
                sfString.Alignment = StringAlignment.Center;
                // Rightward ticks stop where the right strip begins; tick i stands for _range * i,
                // and every _intervalCount-th tick is longer and labelled, so with _range 0.5 and
                // _intervalCount 4 the labels read 0.0, 2.0, 4.0.
                while (posX < pictureBoxBottom.Width - pictureBoxRight.Width)
                {
                    g.DrawLine(Pens.Black, posX, 0, posX, labelHeight);
                   
                    if (i % _intervalCount == 0)
                    {
                        g.DrawLine(Pens.Black, posX, 0, posX, labelHeight + 2);
                        g.DrawString((_range * i).ToString("F1"), font, sbStringPen, posX, labelHeight + 2, sfString);
                    }
                    ++i;
                    posX += _minXInterval;
                }
                string strUnit = "ms";
                // An XAxisUnit of 1 selects metres; any other value keeps milliseconds.
                if (_curAntxData.GetCurWaveData().XAxisUnit == 1)
                {
                    strUnit = "m";
                }

                sfString.Alignment = StringAlignment.Near;
                // The unit label is placed where the right strip begins, at 15 pixels down.
                g.DrawString(strUnit, font, sbStringPen, width - rightWidth, 15, sfString);
            }
        }
        #endregion

        #region 界面入口
        /// <summary>
        /// Moving over the graph moves the dotted line; clicking in MouseDown sets the solid base
        /// line instead.
        /// </summary>
        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            _curLineX = e.X;
            pictureBoxGraph.Refresh();
        }

        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            _baseLineX = e.X;
            pictureBoxGraph.Refresh();
        }
        #endregion

        /// <summary>
        /// Derives tick spacing from the X data; for example with firstX 0, lastX 10 and strips of
        /// 600, 20 and 100 pixels, allDistance is 479, so 47.9 pixels per unit halves to 23.95 with
        /// _range 0.5, and (int)(1 / 0.5) = 2 is raised to 4.
        /// </summary>
        void calArgs()
        {            
            //波长时间计算
            List<float> dataXList = new List<float>(_curAntxData.GetCurWaveData().CurDataX);
            // Same reduced count as in the graph paint handler; dataXList[0] and dataXList[count -
            // 1] are read, so count must be at least 1.
            int count = dataXList.Count / (1 << _curAntxData.GetCurWaveData().ExpandMultiple);
            float firstX = dataXList[0];
            float lastX = dataXList[count - 1];
            float waveLen = lastX - firstX;
            // Graph pixels per X unit, used only to place the X origin.
            float altPerPixel = (pictureBoxGraph.Width - 1) / waveLen;

            //X原点坐标计算
            float baseX = (0 - firstX) * altPerPixel;
            // Pixels from the X origin to the graph's right edge: the bottom strip less the left
            // and right strips, so a tick step matches the curve's pixels per X unit.
            float allDistance = pictureBoxBottom.Width - 1 - baseX-pictureBoxRight.Width - pictureBoxLeft.Width; //X轴可表达的距离
            _minXInterval = allDistance / lastX; //原点到最右端的距离single长宽表示时间

            //刻度间距限定在15到30之间, 刻度值随之成倍调整
            
            _range = 1;
            while (_minXInterval > 30)
            {
                _minXInterval /= 2;
                _range /= 2;                
            }
            while (_minXInterval < 15)
            {
                _minXInterval *= 2;
                _range *= 2;
            }
            // A _range of 1 or more gives 0 or 1 here, and 2 comes from 0.5; all three become 4,
            // so labels never crowd onto adjacent ticks.
            _intervalCount = (int)(1 / _range);
            if (_intervalCount <= 2)
            {
                _intervalCount = 4;                
            }
        }

        /// <summary>
        /// Each call adds one more handler per event, which is why Reset unsubscribes before it
        /// subscribes.
        /// </summary>
        private void registerObserverEvent()
        {
            if (_controller == null)
            {
                return;
            }

            _controller.BaseLinePosChangedEvent += new CAntController.BaseLinePosChangedEventHandler(BaseLinePosChanged);
            _controller.MouseMovingEvent += new CAntController.MouseMovingEventHandler(MouseMoving);
            _controller.FillTypeChangedEvent += new CAntController.FillTypeChangedEventHandler(FillTypeChanged);
            _controller.XAxisUnitChangedEvent += new CAntController.XAxisUnitChangedEventHandler(XAxisUnitChanged);
            _controller.ExpandMultipleChangedEvent += new CAntController.ExpandMultipleChangedEventHandler(ExpandMultipleChanged);
            _controller.WaveRefreshEvent += new CAntController.WaveRefreshEventHandler(WaveRefresh);
            _controller.UnredoEvent += new CAntController.UnredoEventEventHandler(UnredoEvent);
        }

        /// <summary>
        /// Removes the handlers from the controller that is still stored, before Reset replaces it.
        /// </summary>
        private void unregisterObserverEvent()
        {
            if (_controller == null)
            {
                return;
            }

            _controller.BaseLinePosChangedEvent -= BaseLinePosChanged;
            _controller.MouseMovingEvent -= MouseMoving;
            _controller.FillTypeChangedEvent -= FillTypeChanged;
            _controller.XAxisUnitChangedEvent -= XAxisUnitChanged;
            _controller.ExpandMultipleChangedEvent -= ExpandMultipleChanged;
            _controller.WaveRefreshEvent -= WaveRefresh;
            _controller.UnredoEvent -= UnredoEvent;
        }

        #region 观察者函数实现
        /// <summary>
        /// The base line position comes from the controller's event, so it can change without a
        /// click on this control.
        /// </summary>
        private void BaseLinePosChanged(object sender, CAntController.BaseLinePosChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            _baseLineX = e.X;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        private void MouseMoving(object sender, CAntController.MouseMovingEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            _curLineX = e.X;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        private void FillTypeChanged(object sender, CAntController.FillTypeChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // The event's value is cast straight to EFillType; a value outside the four handled
            // cases fills nothing.
            _fillType = (EFillType)e.FillType;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        private void XAxisUnitChanged(object sender, CAntController.XAxisUnitChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // Only the axis strip repaints, since the unit shows only in its label.
            pictureBoxBottom.Refresh();
        }

        /// <summary>
        /// The expand multiple changes how many samples both the curve and the axis use, so both
        /// strips repaint.
        /// </summary>
        private void ExpandMultipleChanged(object sender, CAntController.ExpandMultipleChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            pictureBoxGraph.Refresh();
            pictureBoxBottom.Refresh();
        }

        private void WaveRefresh(object sender, CAntController.WaveRefreshEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }

            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
            pictureBoxBottom.Refresh();
        }

        private void UnredoEvent(object sender, CAntController.UnredoEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // Re-binds through Reset, which can switch to a different controller and always
            // re-reads its current data.
            Reset(e.Controller);
        }
        #endregion


     
    }
}
