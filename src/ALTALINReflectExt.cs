/*
 * A WinForms user control that draws a curve computed from a controller's current wave data, with
 * a tick axis below it and two vertical marker lines. Reset attaches a CAntController, reads its
 * CurAntxData, subscribes to seven of its events and repaints all four picture boxes. After that,
 * controller events move the markers or store the fill type and repaint some of the boxes. The
 * graph box's Paint handler takes the first CurDataY.Count >> ExpandMultiple samples, passes them
 * through CAntAlogrithm.GetReflectExtData, scales the result to the box height and draws it upward
 * from the bottom edge. The bottom box's Paint handler calls calArgs to compute tick spacing and
 * label step before it draws ticks outward from TopPointX.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace IxteRel
{
    /// <summary>
    /// 用户控件YLANTReflectExt
    /// </summary>
    public partial class ALTALINReflectExt : UserControl
    {
        /// <summary>
        /// Set only by Reset. Every paint and event handler that reads controller data returns
        /// early while this is null.
        /// </summary>
        private CAntController _controller;
        /// <summary>
        /// Read from the controller once, in Reset. It is re-read only when Reset runs again, for
        /// example from UnredoEvent.
        /// </summary>
        private CAntxData _curAntxData;
        /// <summary>
        /// Vertical scale, recomputed on every graph paint as box height divided by the largest
        /// computed value.
        /// </summary>
        private float _dbPerPixel;
        /// <summary>
        /// Samples per horizontal pixel of the graph box, also recomputed on every graph paint.
        /// </summary>
        private float _usPerPixel;
        private EFillType _fillType;
        /// <summary>
        /// Pixel distance between adjacent ticks on the bottom axis. calArgs brings it into the
        /// range 15 to 30.
        /// </summary>
        private float _minXInterval;
        /// <summary>
        /// Every _intervalCount-th tick, counting from the tick at TopPointX, gets a longer mark
        /// and a label.
        /// </summary>
        private int _intervalCount;

        /// <summary>
        /// Top and bottom colors of the vertical gradient behind the bottom axis strip.
        /// </summary>
        private Color _backColorStart = Color.FromArgb(0xDB, 0xEA, 0xFF);
        private Color _backColorEnd = Color.FromArgb(0xB3, 0xD5, 0xFF);
        private Color _ctrlBackColor = Color.FromArgb(0xDB, 0xEA, 0xFF);
        private Color _coordinateLineColor = Color.FromArgb(0, 0, 0);
        private int _coordinateStringSize = 10;
        private Color _coordinateStringColor = Color.FromArgb(0, 0, 0);
       
        private Color _JudgeLineColor = Color.Red;
        
        /// <summary>
        /// At -1 the marker lines fall just left of the drawable area until a mouse event or
        /// controller event sets them.
        /// </summary>
        private float _baseLineX = -1;
        private float _curLineX = -1; 

        

        /// <summary>
        /// Axis value per tick. It is halved or doubled in step with _minXInterval in calArgs, and
        /// tick k is labelled _range * k.
        /// </summary>
        private float _range = 1;

        /// <summary>
        /// AltalinReflectExt
        /// </summary>
        public ALTALINReflectExt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="ctrl"></param>
        public void Reset(object ctrl)
        {
            try
            {
                // A controller of another type throws here, and the catch leaves the earlier
                // controller and data in place.
                // The handlers leave the previous controller, so a later Reset does not add them twice.
                unregisterObserverEvent();
                _controller = (CAntController) ctrl;
                _curAntxData = _controller.CurAntxData;
                registerObserverEvent();
                // Repainting every box right after the swap shows the new controller's data
                // without waiting for an event.
                pictureBoxGraph.Refresh();
                pictureBoxLeft.Refresh();
                pictureBoxRight.Refresh();
                pictureBoxBottom.Refresh();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #region 界面绘制

     

        /// <summary>
        /// Only fills the clip area with the control background color. No axis text is drawn in
        /// this strip.
        /// </summary>
        private void pictureBoxLeft_Paint(object sender, PaintEventArgs e)
        {

            int width = pictureBoxLeft.Width;
            int height = pictureBoxLeft.Height;
            Graphics g = e.Graphics;
            using (var brush = new SolidBrush(_ctrlBackColor))
            {
                using (var pen = new Pen(_coordinateLineColor, 1))
                {
                    using (var brushCoor = new SolidBrush(_coordinateStringColor))
                    {
                        using (var drawFormat = new StringFormat())
                        {
                            using (var fnt = new Font("宋体", _coordinateStringSize))
                            {
                                g.FillRectangle(brush, e.ClipRectangle);
                            }
                        }
                    }
                }
            }
        }

        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            // With no controller the graph keeps its white BackColor.
            if (_controller == null)
            {
                return; //清空图
            }
            if (!Visible)
            {
                return;
            }
            int width = pictureBoxGraph.Width;
            int height = pictureBoxGraph.Height;
            Graphics g = e.Graphics;
            using (var pen = new Pen(_coordinateLineColor, 1))
            {
                using (var brush = new SolidBrush(_coordinateStringColor))
                {
                    using (var drawFormat = new StringFormat())
                    {
                        // These two transforms move the origin to the bottom pixel row and flip Y,
                        // so larger values draw higher. With height 120, y = 0 lands on row 119.
                        g.TranslateTransform(0.0F, height - 1.0F);
                        g.ScaleTransform(1.0f, -1.0f);

                        List<float> reflectExtDataFlat = new List<float>();
                        var curDataY = _curAntxData.GetCurWaveData().CurDataY;
                        int i;
                        // ExpandMultiple is a shift count. With 800 samples and ExpandMultiple 2,
                        // only the first 200 samples are used.
                        int dataCount = _curAntxData.GetCurWaveData().CurDataY.Count >>
                                           _curAntxData.GetCurWaveData().ExpandMultiple;

                        List<float> dataYSmoothed = new List<float>();
                        for (i = 0; i < dataCount; i++)
                        {
                            dataYSmoothed.Add(_curAntxData.GetCurWaveData().CurDataY[i]);
                        }

                        // The loop below indexes reflectExtDataFlat with dataYSmoothed's count, so
                        // this call has to produce at least that many values.
                        CAntAlogrithm.GetReflectExtData(dataYSmoothed, ref reflectExtDataFlat);

                        // Sets the scale so the largest value reaches the top edge. With height
                        // 120 and a maximum of 60, each unit is 2 pixels.
                        _dbPerPixel = height/reflectExtDataFlat.Max();

                        //一个点代表多少个数据点
                        _usPerPixel = dataYSmoothed.Count/(float) width;

                        float xCoor = 0;
                        float yCoor = 0;
                        List<PointF> pointList = new List<PointF>();
                        int dataYSmoothedCount = dataYSmoothed.Count;
                        for (i = 0; i < dataYSmoothedCount; i++)
                        {
                            // X advances before each point is added, so the first sample sits at
                            // 1/_usPerPixel and the last sits at exactly width. For example, 200
                            // samples across 480 pixels gives 2.4 pixels per step, ending at 480.
                            xCoor += 1/_usPerPixel;
                            yCoor = reflectExtDataFlat[i]*_dbPerPixel;
                            pointList.Add(new PointF(xCoor, yCoor));
                        }

                        pen.DashStyle = DashStyle.Solid;
                        // GDI+ DrawLines needs at least two points.
                        g.DrawLines(pen, pointList.ToArray());

                        // The markers are drawn in the flipped space, so 0 to height spans the
                        // full box. The base line is solid and the current line is dotted, both in
                        // black rather than _coordinateLineColor.
                        pen.Color = Color.Black;
                        g.DrawLine(pen, _baseLineX, 0, _baseLineX, height);

                        pen.DashStyle = DashStyle.Dot;
                        g.DrawLine(pen, _curLineX, 0, _curLineX, height);
                    }
                }
            }
        }

        /// <summary>
        /// Like the left strip, only fills its clip area with the control background color.
        /// </summary>
        private void pictureBoxRight_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxRight.Width;
            int height = pictureBoxRight.Height;

            Graphics g = e.Graphics;
            using (var brush = new SolidBrush(_ctrlBackColor))
            {
                using (var brushCoor = new SolidBrush(_coordinateStringColor))
                {
                    using (var fnt = new Font("宋体", 10))
                    {
                        using (var drawFormat = new StringFormat())
                        {
                            g.FillRectangle(brush, e.ClipRectangle);
                        }
                    }
                }
            }
        }

        private void pictureBoxBottom_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxBottom.Width;
            int height = pictureBoxBottom.Height;

            int widthRight = pictureBoxRight.Width;

            Graphics g = e.Graphics;
            // A 90-degree angle runs the gradient from _backColorStart at the top to _backColorEnd
            // at the bottom.
            using (var brushBg = new LinearGradientBrush(new Rectangle(0, 0, width, height),
                _backColorStart, _backColorEnd, 90, false))
            {
                using (var pen = new Pen(_coordinateLineColor, 1))
                {
                    using (var brushCoor = new SolidBrush(_coordinateStringColor))
                    {
                        using (var drawFormat = new StringFormat())
                        {
                            using (var fnt = new Font("宋体", 9))
                            {
                                //绘制底下的背景色
                                g.FillRectangle(brushBg, e.ClipRectangle);

                                // The gradient is painted before this check, so the strip is
                                // filled even when no controller is attached.
                                if (_controller == null)
                                {
                                    return;
                                }
                                if (!Visible)
                                {
                                    return;
                                }
                                // Must run before the tick loops, which read the _minXInterval,
                                // _range and _intervalCount values it sets.
                                calArgs();
                            



                                #region 横坐标

                                int kedu;
                                float curXCoor;

                                //横坐标,从中间往左
                                kedu = 5;
                                // TopPointX is in graph-box pixels. Adding the left strip's width
                                // converts it to bottom-strip pixels, because the graph box starts
                                // at the left strip's right edge.
                                curXCoor = _curAntxData.GetCurWaveData().TopPointX + pictureBoxLeft.Width;
                                // Ticks to the left of TopPointX are short and unlabelled, and
                                // stop at the left strip's edge.
                                while (curXCoor > pictureBoxLeft.Width)
                                {
                                    g.DrawLine(Pens.Black, curXCoor, 0, curXCoor, kedu);
                                    curXCoor -= _minXInterval;
                                }

                                //横坐标,从中间往右
                                int k = 0;
                                curXCoor = _curAntxData.GetCurWaveData().TopPointX + pictureBoxLeft.Width;
                                drawFormat.Alignment = StringAlignment.Center;
                                // Ticks to the right stop where the right strip begins. With
                                // _range 0.25 and _intervalCount 4, ticks 0, 4 and 8 are labelled
                                // 0.0, 1.0 and 2.0.
                                while (curXCoor < pictureBoxBottom.Width - pictureBoxRight.Width)
                                {
                                    g.DrawLine(Pens.Black, curXCoor, 0, curXCoor, kedu);
                                    if (k%_intervalCount == 0)
                                    {
                                        g.DrawLine(Pens.Black, curXCoor, 0, curXCoor, kedu + 2);
                                        g.DrawString((_range*k).ToString("F1"), fnt, brushCoor, curXCoor, kedu + 2,
                                            drawFormat);
                                    }
                                    k++;
                                    curXCoor += _minXInterval;
                                }

                                // The unit text is "m" when XAxisUnit is 1 and "ms" for any other
                                // value. It is drawn at the right strip's left edge, 15 pixels
                                // down.
                                string xUnit = "ms";
                                if (_curAntxData.GetCurWaveData().XAxisUnit == 1)
                                {
                                    xUnit = "m";
                                }
                                drawFormat.Alignment = StringAlignment.Near;
                                g.DrawString(xUnit, fnt, brushCoor, width - widthRight, 15, drawFormat);

                                #endregion
                            }
                        }
                    }
                }
            }
        }

        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Sets the same field as the controller's MouseMovingEvent, so the most recent source
            // of either kind wins.
            _curLineX = e.X;
            pictureBoxGraph.Refresh();
        }

        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Sets the same field as BaseLinePosChangedEvent.
            _baseLineX = e.X;
            pictureBoxGraph.Refresh();
        }

        //计算波形的一些必要参数
        private void calArgs()
        {
            var curDataX = _curAntxData.GetCurWaveData().CurDataX;


            // The divisor is 2 raised to ExpandMultiple. An ExpandMultiple of 2 divides the X
            // values by 4.
            float expandMultiple = 1 << _curAntxData.GetCurWaveData().ExpandMultiple;

            float curXCoorStart = curDataX[0]/expandMultiple; //显示的波形的x终点坐标在原始数据中的坐标
            float curXCoorEnd = curDataX[curDataX.Count - 1]/expandMultiple;

            // Graph pixels per X unit. pointX is then the pixel where X = 0 would fall, which is 0
            // when the data starts at 0.
            float expPointsPerUs = ((float) pictureBoxGraph.Width - 1)/(curXCoorEnd - curXCoorStart); //当前波形数据扩大了多少倍之后
            float pointX = (0 - curXCoorStart)*expPointsPerUs;

            //获得顶部波形的左边坐标
            var xOffset = pictureBoxBottom.Width - 1 - pointX; //获得底部偏移量
            // The left and right strips are not part of the graph, whose scale the ticks follow.
            var xOffsetRight = xOffset - pictureBoxRight.Width - pictureBoxLeft.Width;

            //一个小刻度代表多少微秒
            _minXInterval = xOffsetRight/curXCoorEnd;
            // Worked example with bottom width 600, graph width 480, strips 20 and 100, and X
            // running from 0 to 100. xOffsetRight is 479 and the first interval is 4.79. Doubling
            // twice gives an interval of 19.16 with _range 4.
            _range = 1;

            // Halving or doubling both values together keeps the X units per pixel unchanged while
            // moving the tick spacing into the range 15 to 30.
            while (_minXInterval > 30.0)
            {
                _minXInterval /= 2;
                _range /= 2;
            }

            while (_minXInterval < 15.0)
            {
                _minXInterval *= 2;
                _range *= 2;
            }
            // When _range is below 0.5, each label spans one X unit; for example, _range 0.25
            // labels every 4th tick. When _range is 0.5 or more, (int)(1 / _range) is at most 2,
            // so the step becomes 4.
            _intervalCount = (int) (1/_range);
            if (_intervalCount <= 2)
            {
                _intervalCount = 4;
            }
        }

        #endregion

        #region 界面响应

        private void registerObserverEvent()
        {
            // Without a controller there is nothing to subscribe to. unregisterObserverEvent makes
            // the same check.
            if (_controller == null)
            {
                return;
            }

            // Must list the same seven events as unregisterObserverEvent, so a controller swap
            // removes exactly what was added.
            _controller.BaseLinePosChangedEvent += BaseLinePosChanged;
            _controller.MouseMovingEvent += MouseMoving;
            _controller.FillTypeChangedEvent += FillTypeChanged;
            _controller.XAxisUnitChangedEvent += XAxisUnitChanged;

            _controller.ExpandMultipleChangedEvent += ExpandMultipleChanged;
            _controller.WaveRefreshEvent += WaveRefresh;
            _controller.UnredoEvent += UnredoEvent;
        }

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

        //当基准线位置被改变
        private void BaseLinePosChanged(object sender, CAntController.BaseLinePosChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // e.X is used directly as a graph-box pixel, the same coordinate space the local mouse
            // handlers use.
            _baseLineX = e.X;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        /// <summary>
        /// 当鼠标移动时
        /// </summary>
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



        /// <summary>
        /// 当填充格式被改变
        /// </summary>
        private void FillTypeChanged(object sender, CAntController.FillTypeChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // The event's FillType is cast to EFillType, then the graph and right strip are
            // repainted.
            _fillType = (EFillType) e.FillType;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        /// <summary>
        /// 当X轴单位被改变
        /// </summary>
        private void XAxisUnitChanged(object sender, CAntController.XAxisUnitChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // Only the bottom strip draws the unit text, so only it is repainted.
            pictureBoxBottom.Refresh();
        }

        /// <summary>
        /// 当音波图放大倍数被改变
        /// </summary>
        private void ExpandMultipleChanged(object sender, CAntController.ExpandMultipleChangedEventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // ExpandMultiple changes both the number of samples drawn in the graph and the tick
            // spacing computed in calArgs, so both boxes are repainted.
            pictureBoxGraph.Refresh();
            pictureBoxBottom.Refresh();
        }

        /// <summary>
        /// 当音波图数据被刷新
        /// </summary>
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
            // Reset removes these handlers from the current controller before subscribing to the
            // one carried by the event, then reloads data from it.
            Reset(e.Controller);
        }

        #endregion
    }
}
