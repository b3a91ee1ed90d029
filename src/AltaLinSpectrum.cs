/*
 * Plots the spectrum of a controller's current wave data and shows readouts for the point under
 * the mouse. Reset binds the control to a controller: it takes that controller's data and sampling
 * interval, sets the refine factor back to 1, hooks six controller events and repaints all four
 * picture boxes. Each graph paint recomputes _specData and draws the first half of it. The mouse
 * and baseline handlers turn an x pixel into a spectrum index and a frequency using that same
 * _specData, so their readouts follow the most recent paint. Mouse-down or a baseline event fixes
 * a reference point, and later mouse moves report the frequency difference and derived length
 * relative to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;

namespace IxteRel
{
   public partial class AltaLinSpectrum : UserControl
    {
        /// <summary>
        /// Background of the left, right and bottom panels; the graph panel keeps its designer
        /// White because its paint handler does not fill a background.
        /// </summary>
        private readonly Color _backColor = Color.FromArgb(219, 234, 255);
        private readonly Color _titleColor = Color.FromArgb(22, 65, 139);
        /// <summary>
        /// Stays null until Reset succeeds; every paint and event handler that needs data returns
        /// early while it is null.
        /// </summary>
        CAntController _controller = null;
        CAntxData _curAntxData = null;
        /// <summary>
        /// Sampling interval taken from the wave data in Reset; it divides every frequency computed
        /// for the bottom axis and the mouse readout.
        /// </summary>
        float _cycle = 1;
        /// <summary>
        /// Refine factor passed to GetSpectrumData; it also divides the frequency span, so doubling
        /// it halves the span shown.
        /// </summary>
        int _refineIndex = 1;

        /// <summary>
        /// Replaced on each graph paint and then read by getCurMousePointInfo to map pixels to
        /// values.
        /// </summary>
        private List<float> _specData = null;                     //频谱数据
        private List<PointF> _pointfs = new List<PointF>();       //频谱点数据
        private CAntPointInfo _mousePointInfo = null;              //鼠标悬停点信息
        private CAntPointInfo _judgePointInfo = null;              //判断点信息

        /// <summary>
        /// X of the dotted cursor line; MouseLeave sets it back to 0.
        /// </summary>
        private Point _curMouseLocation;
        /// <summary>
        /// X of the solid reference line; a value of 0 or less means no reference, which disables
        /// both the line and the difference readouts.
        /// </summary>
        private Point _lastMouseLocation;

        /// <summary>
        /// Holds the enum's default value until FillTypeChanged sets it; the curve is filled unless
        /// it equals NoFill.
        /// </summary>
        private EFillType _fillType;

        /// <summary>
        /// Unlike SetRefineIndex, setting this does not repaint anything.
        /// </summary>
        public int RefineIndex
        {
            get { return _refineIndex; }
            set { _refineIndex = value; }
        }

        public AltaLinSpectrum()
        {
            InitializeComponent();

            // Starting with an empty list lets mouse handlers run before the first paint: with
            // zero values the pixel-to-index step yields index 0, which fails the range check.
            _specData = new List<float>();

            _curMouseLocation = new Point(0, 0);
            _lastMouseLocation = new Point(0, 0);
            _mousePointInfo = new CAntPointInfo(0);
            _judgePointInfo = new CAntPointInfo(0);
        }

        public void Reset(Object ctrl)
        {
            try
            {
                // Any exception here, including a wrong controller type, is swallowed. Fields keep
                // whatever had been assigned before the failure.
                // The handlers leave the previous controller, so a later Reset does not add them twice.
                unregisterObserverEvent();
                _controller = (CAntController)ctrl;
                _curAntxData = _controller.CurAntxData;

                // Once assigned, _cycle drives both the axis span and the mouse readout.
                _cycle = _curAntxData.GetCurWaveData().Interval;
                // Each rebinding goes back to factor 1, discarding any value set earlier through
                // SetRefineIndex.
                _refineIndex = 1;

                //注册观察者事件
                registerObserverEvent();

                //刷新
                this.pictureBoxGraph.Refresh();
                this.pictureBoxLeft.Refresh();
                this.pictureBoxRight.Refresh();
                this.pictureBoxBottom.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repainting the graph recomputes the spectrum at the new factor; the axis and readout
        /// panels change with it.
        /// </summary>
        public void SetRefineIndex(int refineIndex)
        {
            _refineIndex = refineIndex;

            this.pictureBoxLeft.Refresh();
            this.pictureBoxRight.Refresh();
            this.pictureBoxBottom.Refresh();
            this.pictureBoxGraph.Refresh();
        }

        /// <summary>
        /// The left strip only paints background, leaving a 20 px gutter that lines up with the
        /// axis's left margin.
        /// </summary>
        private void pictureBoxLeft_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            using (var brush = new SolidBrush(_backColor))
            {
                g.FillRectangle(brush, e.ClipRectangle);
            }
        }

        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            if (_controller == null || _curAntxData == null || !this.Visible)
                return;

            int width = pictureBoxGraph.Width;
            int height = pictureBoxGraph.Height;
            Graphics g = e.Graphics;

            // Only the leading part of CurDataY is transformed, divided by 2 to the power
            // ExpandMultiple; e.g. 4096 values with ExpandMultiple 2 give 1024 samples.
            int count = _curAntxData.GetCurWaveData().CurDataY.Count / (1 << _curAntxData.GetCurWaveData().ExpandMultiple);

            List<float> yValues = new List<float>();

            for (int index = 0; index < count; index++)
            {
                yValues.Add(_curAntxData.GetCurWaveData().CurDataY[index]);
            }

            // 取频谱数据
            CAntAlogrithm.GetSpectrumData(yValues, ref _specData, _cycle, _refineIndex, 1);

            // Only the first half of the spectrum is plotted, so specCount/2 points span the
            // width; e.g. width 480 and 1024 values give 0.9375 px per point, and the largest
            // value is drawn 5 px below the top.
            int specCount = _specData.Count;

            //横坐标的单位长度
            float xunitLen = width / (specCount / 2.0f);

            //纵坐标上单位长度
            float yunitLen = (height - 5) / _specData.Max();

            using (var pen = new Pen(Color.Black, 1.0f))
            {
                //上下翻转
                g.TranslateTransform(0, height - 1);
                // After the translate and flip, y grows upward from the bottom row, so values plot
                // as heights; the cursor lines below are drawn in this flipped space as well.
                g.ScaleTransform(1, -1);

                //绘制曲线
                pen.Color = Color.Blue;
                _pointfs = new List<PointF>();
                for (int i = 0; i < specCount / 2; i++)
                {
                    _pointfs.Add(new PointF(i * xunitLen, (float)(_specData[i] * yunitLen)));
                }
                g.DrawLines(pen, _pointfs.ToArray());

                //填充曲线
                GraphicsPath path = new GraphicsPath(FillMode.Winding);       //winding模式
                // Prepending the origin closes the outline along the baseline; AddClosedCurve with
                // tension 0 joins the points with straight segments and returns to the origin.
                List<PointF> ts = new List<PointF>(_pointfs);
                ts.Insert(0, new PointF(0, 0));
                path.AddClosedCurve(ts.ToArray(), 0);

                Region r = new Region(path);
                if (_fillType != EFillType.NoFill)
                    g.FillRegion(Brushes.Blue, r);
                r.Dispose();
                path.Dispose();

                //画鼠标所在的位置
                pen.Color = Color.Black;
                pen.DashStyle = DashStyle.Dot;
                // After MouseLeave this is 0, so the dotted line sits at the left edge.
                float lineMouseLocation = _curMouseLocation.X;
                g.DrawLine(pen, lineMouseLocation, 1, lineMouseLocation, height - 1);

                //判断点位置
                lineMouseLocation = _lastMouseLocation.X;
                // A reference at x 0 is treated as absent and draws no solid line.
                if (lineMouseLocation > 0)
                {
                    pen.DashStyle = DashStyle.Solid;
                    g.DrawLine(pen, lineMouseLocation, 1, lineMouseLocation, height - 1);
                }
            }
        }

        private void pictureBoxRight_Paint(object sender, PaintEventArgs e)
        {
            int width = pictureBoxRight.Width;
            int height = pictureBoxRight.Height;
            Graphics g = e.Graphics;
            using (var brush = new SolidBrush(_backColor))
            {
                using (StringFormat stringFormat = new StringFormat())
                using (Font font = new Font("宋体", 9))
                using (Font fontTitle = new Font("宋体", 11, FontStyle.Bold))
                {
                    // The background is filled before the guard below, so the panel is painted
                    // even when no controller is bound.
                    g.FillRectangle(brush, e.ClipRectangle);

                    RectangleF rect = new RectangleF(2, 0, width - 2, 20);

                    //调节半透明时不能是下面的值
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;

                    brush.Color = _titleColor;
                    string s = "";

                    if (_controller == null || _curAntxData == null || _mousePointInfo == null || !this.Visible)
                        return;

                    //细化倍数
                    rect.Y = 5;
                    // Five readout rows, each 25 px below the previous one, starting at y 5.
                    s = $"频谱细化倍数：{_refineIndex}";
                    g.DrawString(s, font, brush, rect, stringFormat);
                    rect.Y += 25;

                    //采样时间
                    s = $"频谱主频（Hz）：{_mousePointInfo.SampleTime}";
                    g.DrawString(s, font, brush, rect, stringFormat);
                    rect.Y += 25;

                    //振幅
                    s = $"时域幅值：{_mousePointInfo.Amp}";
                    g.DrawString(s, font, brush, rect, stringFormat);
                    rect.Y += 25;

                    //频率差距
                    s = $"频率差值（Hz）：{_mousePointInfo.FreqDiff}";
                    g.DrawString(s, font, brush, rect, stringFormat);
                    rect.Y += 25;

                    //长度差距
                    s = $"计算长度（m）：{_mousePointInfo.LenDiff}";
                    g.DrawString(s, font, brush, rect, stringFormat);
                }
            }
        }

        private void pictureBoxBottom_Paint(object sender, PaintEventArgs e)
        {
            if (!this.Visible)
                return;

            int width = pictureBoxBottom.Width;
            int height = pictureBoxBottom.Height;
            Graphics g = e.Graphics;

            //计算时间频域总长
            const double OneMillion = 1000000.0;
            // Full axis span as labelled in Hz; e.g. _cycle 1 and refine 1 give 1e6/1/4/2 =
            // 125000, which selects kHz. getCurMousePointInfo computes the same value as
            // sampleStep.
            float dataLen = (float)(OneMillion / _cycle / 4 / (2 * _refineIndex));

            //单位
            float unit;
            string unitFormat;
            if (dataLen >= OneMillion)
            {
                unit = 1000000.0f;
                unitFormat = "MHz";
            }
            else if (dataLen >= 1000.0)
            {
                unit = 1000.0f;
                unitFormat = "kHz";
            }
            else
            {
                unit = 1;
                unitFormat = "Hz";
            }

            //将刻度分成5等分
            int[] units = { 10, 20, 25, 50, 100, 200, 250, 300, 400, 500, 600, 750, 800, 1000, 2000, 5000, 10000, 15000, 20000, 25000, 30000, 50000, 
                75000, 100000, 125000, 150000, 175000, 200000, 250000, 300000, 350000, 400000, 500000, 750000, 1000000 };

            // Searching starts from the last and largest step.
            int index = units.Count() - 1;
            // This walks down from the largest step and stops at the first one that still gives at
            // least five intervals. For example, dataLen 12500: 5000 gives 2.5, so it moves on;
            // 2500 gives exactly 5, so it stops there. Below 50 it stops at the smallest step.
            while (index > 0 && dataLen / units[index] < 5)
            { index--; }

            // Number of major steps, rounded; e.g. 125000 with step 25000 gives 5.
            int count = Convert.ToInt32(dataLen / units[index]);
            float unitValue = units[index];

            int left = 20;
            int right = 100;
            // The plot width excludes 20 px on the left and 100 px on the right, matching the
            // graph's offset and the readout panel's width.
            int length = width - left - right;

            using (StringFormat stringFormat = new StringFormat())
            using (Font font = new Font("宋体", 9))
            using (Pen pen = new Pen(Color.Black, 1.0f))
            using (var brush = new SolidBrush(_backColor))
            {
                g.FillRectangle(brush, e.ClipRectangle);

                // The unit label sits inside the right margin, 10 px past the plot's end.
                RectangleF rect = new RectangleF(width - right + 10, 0, 40, 15);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;
                brush.Color = Color.Black;

                g.DrawString(unitFormat, font, brush, rect);

                int start = 0;
                int num = 0;
                int i = 0;
                int j = 0;
                for (i = 0; i < count; i++)
                {
                    // Major tick position; e.g. width 600 (length 480), step 25000, span 125000, i
                    // 1: 480*25000/125000 = 96, plus 20 gives 116.
                    start = Convert.ToInt32(length * unitValue * i / dataLen) + left;
                    g.DrawLine(pen, start, 0, start, 8);

                    // Minor spacing is a tenth of a major step, rounded; 96/10 gives 10 px.
                    num = Convert.ToInt32(length * unitValue / dataLen / 10);
                    for (j = 1; j < 10; j++)
                    {
                        // Minor ticks stop at the plot's right edge; leaving this loop early keeps
                        // j below 10.
                        if (start + num * j > width - right)
                            break;

                        g.DrawLine(pen, start + num * j, 0, start + num * j, 3);
                    }

                    //频率_单位
                    if (unitValue * (count - 1) / unit > 5)
                    {
                        unitFormat = string.Format("{0:F0}", unitValue * i / unit);
                    }
                    else
                    {
                        unitFormat = string.Format("{0:F1}", unitValue * i / unit);
                    }

                    rect.X = Convert.ToSingle(start - 5);
                    rect.Y = 8;
                    g.DrawString(unitFormat, font, brush, rect);
                }

                // j equals 10 only when the final major step fitted all nine minor ticks; then a
                // closing tick is drawn at the plot edge and labelled for i == count. In the
                // example, i 4 starts at 404, ticks reach 494, and 125 is written at the end. With
                // count 0, j stays 0 and nothing is added.
                if (j == 10)
                {
                    g.DrawLine(pen, width - right, 0, width - right, 8);

                    //频率_单位
                    if (unitValue * (count - 1) / unit > 5)
                    {
                        unitFormat = string.Format("{0:F0}", unitValue * i / unit);
                    }
                    else
                    {
                        unitFormat = string.Format("{0:F1}", unitValue * i / unit);
                    }

                    start = Convert.ToInt32(length * unitValue * i / dataLen) + left;
                    rect.X = Convert.ToSingle(start - 5);
                    rect.Y = 8;
                    g.DrawString(unitFormat, font, brush, rect);
                }
            }
        }

        //鼠标在频谱图上移动时
        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            //获得当前鼠标指向点的各项信息
            getCurMousePointInfo(e.Location.X);

            //鼠标所在位置
            _curMouseLocation = e.Location;

            //鼠标位置的信息
            pictureBoxGraph.Refresh();
            // The readout is computed from this x before the cursor is stored; both panels then
            // repaint.
            pictureBoxRight.Refresh();
        }

        //鼠标按下
        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button sets a reference point.
            if (e.Button != MouseButtons.Left)
                return;

            // The reference copies whatever the last mouse move computed, so its values belong to
            // the pointer position before this click was handled.
            _lastMouseLocation = e.Location;
            _judgePointInfo = new CAntPointInfo(e.X);
            _judgePointInfo.Amp = _mousePointInfo.Amp;
            _judgePointInfo.PosIndex = _mousePointInfo.PosIndex;
            _judgePointInfo.SampleTime = _mousePointInfo.SampleTime;
            // The reference point's own differences are zero.
            _judgePointInfo.FreqDiff = 0;
            _judgePointInfo.LenDiff = 0;
        }

        private void pictureBoxGraph_MouseLeave(object sender, EventArgs e)
        {
            // _mousePointInfo is kept, so the right panel still shows the last values after the
            // cursor leaves.
            _curMouseLocation = new Point(0, 0);

            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        //获得当前鼠标指向点的各项信息
        private void getCurMousePointInfo(float xVal)
        {
            // A fresh object on each call means an out-of-range index leaves only xVal and the
            // default values in the readout.
            _mousePointInfo = new CAntPointInfo(xVal);

            //横坐标的单位长度
            float xunitLen = pictureBoxGraph.Width / (_specData.Count / 2.0f);

            // Rounded to the nearest spectrum index; e.g. 0.9375 px per point and x 100 give
            // 106.67, which rounds to 107.
            int xIndex = Convert.ToInt32(xVal / xunitLen);
            if (xIndex < 0 || xIndex >= _specData.Count)
                return;

            _mousePointInfo.PosIndex = xIndex;
            _mousePointInfo.Amp = _specData[xIndex];

            const double OneMillion = 1000000.0;
            // Equals the axis span computed in pictureBoxBottom_Paint, so the readout agrees with
            // the axis labels.
            float sampleStep = (float)(OneMillion / _cycle / (2 * _refineIndex) / 4);

            // Index 512 of 1024 maps to the full span of 125000; index 107 gives 107*125000*2/1024
            // ≈ 26123.05.
            _mousePointInfo.SampleTime = xIndex * sampleStep / _specData.Count() * 2.0f;

            // Differences are computed only when a reference exists, measured against
            // _judgePointInfo.
            if (_lastMouseLocation.X > 0)
            {
                _mousePointInfo.FreqDiff = Math.Abs(_mousePointInfo.SampleTime - _judgePointInfo.SampleTime);

                // A zero difference skips the division, so LenDiff keeps its default; e.g.
                // FreqDiff 500 gives AnchorSpeed/1000.
                if (_mousePointInfo.FreqDiff > 0)
                {
                    _mousePointInfo.LenDiff = _curAntxData.GetCurWaveData().AnchorSpeed / (2 * _mousePointInfo.FreqDiff);
                }
            }
        }

        private void registerObserverEvent()
        {
            if (_controller == null)
                return;

            //基线改变事件
            _controller.BaseLinePosChangedEvent += new CAntController.BaseLinePosChangedEventHandler(BaseLinePosChanged);

            //鼠标正在移动事件
            _controller.MouseMovingEvent += new CAntController.MouseMovingEventHandler(MouseMoving);

            //填充类型改变事件
            _controller.FillTypeChangedEvent += new CAntController.FillTypeChangedEventHandler(FillTypeChanged);

            //扩大倍数改变事件
            _controller.ExpandMultipleChangedEvent += new CAntController.ExpandMultipleChangedEventHandler(ExpandMultipleChanged);

            //波形刷新事件
            _controller.WaveRefreshEvent += new CAntController.WaveRefreshEventHandler(WaveRefresh);

            //撤销与恢复
            _controller.UnredoEvent += UnredoEvent;
        }

        private void unregisterObserverEvent()
        {
            if (_controller == null)
                return;

            // Removing method-group delegates matches those added in registerObserverEvent,
            // because delegates for the same method and target compare equal.
            _controller.BaseLinePosChangedEvent -= BaseLinePosChanged;
            _controller.MouseMovingEvent -= MouseMoving;
            _controller.FillTypeChangedEvent -= FillTypeChanged;
            _controller.ExpandMultipleChangedEvent -= ExpandMultipleChanged;
            _controller.WaveRefreshEvent -= WaveRefresh;
            _controller.UnredoEvent -= UnredoEvent;
        }

        //撤销与恢复
        private void UnredoEvent(object sender, CAntController.UnredoEventArgs e)
        {
            if (_controller == null)
                return;

            // Reset unhooks this control from the current controller and hooks it to the one
            // carried by the event.
            Reset(e.Controller);
        }

        //波形刷新事件
        private void WaveRefresh(Object sender, CAntController.WaveRefreshEventArgs e)
        {
            if (_controller == null)
                return;

            // The left strip is static and is not repainted.
            this.pictureBoxGraph.Refresh();
            this.pictureBoxRight.Refresh();
            this.pictureBoxBottom.Refresh();
        }

        //基线改变事件
        private void BaseLinePosChanged(Object sender, CAntController.BaseLinePosChangedEventArgs e)
        {
            if (_controller == null)
                return;
            
            //获得当前鼠标指向点的各项信息
            getCurMousePointInfo(e.X);

            //鼠标所在位置
            _lastMouseLocation = new Point((int)e.X, 0);
            
            // getCurMousePointInfo above ran against the previous reference, so the readout shows
            // the baseline point's difference from the old reference; this line then replaces the
            // reference with the baseline point.
            _judgePointInfo = new CAntPointInfo(e.X);
            _judgePointInfo.Amp = _mousePointInfo.Amp;
            _judgePointInfo.PosIndex = _mousePointInfo.PosIndex;
            _judgePointInfo.SampleTime = _mousePointInfo.SampleTime;
            _judgePointInfo.FreqDiff = 0;
            _judgePointInfo.LenDiff = 0;

            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        //鼠标正在移动事件
        private void MouseMoving(Object sender, CAntController.MouseMovingEventArgs e)
        {
            if (_controller == null)
                return;
        }

        //填充类型改变事件
        private void FillTypeChanged(Object sender, CAntController.FillTypeChangedEventArgs e)
        {
            if (_controller == null)
                return;

            // The new fill type takes effect on the graph repaint that follows.
            _fillType = (EFillType)e.FillType;
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }

        //扩大倍数改变事件
        private void ExpandMultipleChanged(Object sender, CAntController.ExpandMultipleChangedEventArgs e)
        {
            if (_controller == null)
                return;

            // The graph repaint recomputes the sample count with the new ExpandMultiple; the axis
            // does not depend on it, so the bottom panel is not repainted.
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }
    }
}
