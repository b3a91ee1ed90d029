/*
 * A user control that draws one wave from the controller's CurAntxData as a filled curve with pile
 * markers, a time or depth scale, a zero label and a readout panel, and turns mouse and menu
 * actions into calls on a CAntController. ResetWave must be called first: it stores the
 * controller, caches the wave for the given index, subscribes to the controller's events and
 * repaints, and until then every handler that checks _controller does nothing. Each graph repaint
 * runs calArgs, which rebuilds _listDrawPoints and the tick spacing that the bottom strip, grid,
 * mouse lookup and menu handlers then reuse. A left drag records start and end point indexes and
 * offers a menu to mark a defect, smooth the span or set energy positions, while the right-click
 * menu sets pile markers, expands, compresses or reverses the wave. Most controller events simply
 * call RefreshAll to repaint all four picture boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;
using System.Drawing.Imaging;
using IxteRel.Properties;

namespace IxteRel
{
    public partial class ALTALINWave : UserControl
    {
        #region 属性变量

        /// <summary>
        /// Controller this view reads data from and sends every edit to; it stays null until
        /// ResetWave, and most handlers return early while it is null.
        /// </summary>
        private CAntController _controller;
        /// <summary>
        /// Wave object cached by ResetWave; changing CurWaveIndex does not refetch it, although
        /// calArgs rereads the sample arrays by index on every graph paint.
        /// </summary>
        private CAntWaveData _curWaveData;
        /// <summary>
        /// Screen point for every sample of the wave, in pictureBoxGraph coordinates with y
        /// measured upward from the bottom edge; rebuilt by calArgs on each graph paint and indexed
        /// by the wave's position fields such as AnchorTopPos or BaseLinePos.
        /// </summary>
        private List<PointF> _listDrawPoints;
        /// <summary>
        /// Pixels per x data unit, despite the comment: a graph 501 pixels wide showing x from 0 to
        /// 10 gives 500 / 10 = 50.
        /// </summary>
        private float _xPerPixel;                // 每单位像素
        private float _yPerPixel;                // 每单位像素
        private bool _showGrid;                 // 是否显示网格?
        private bool _pressedLeftBtn;           // 鼠标左键按下?
        /// <summary>
        /// Index into _listDrawPoints where the last left drag began; set to -1 by WavePartRefresh
        /// so the zoom markers are not drawn.
        /// </summary>
        private int _startXIndex;                // 区域开始位置的数据点索引
        private int _endXIndex;                  // 区域截止位置的数据点索引
        private EFillType _fillType;            // 填充方式
        private bool _isPartZoom;                // 是否区域缩放状态?
        /// <summary>
        /// Pixel gap between neighbouring scale ticks, brought into the 15 to 30 range by calArgs;
        /// the grid reuses it for both x and y spacing.
        /// </summary>
        private float _minXInterval;            // 最小显示间距
        /// <summary>
        /// Ticks per label on the time scale: 4 when (int)(1 / _range) is 2 or less, otherwise that
        /// quotient, so labels fall on whole multiples of a data unit.
        /// </summary>
        private int _intervalCount;              // 分隔个数

        // 其他颜色和默认值
        private Color _titleColor = Color.FromArgb(22, 65, 139);
        private Color _backColorStart = Color.FromArgb(219, 234, 255);
        private Color _backColorEnd = Color.FromArgb(179, 213, 255);
        private Color _backColorEnd1 = Color.FromArgb(249, 209, 115);
        private Color _coordinateLineColor = Color.FromArgb(0, 0, 0);
        private Color _coordinateStringColor = Color.FromArgb(0, 0, 0);
        private Color _coordinateStringTitleColor = Color.FromArgb(0, 0, 0);
        private Color _waveLineColor = Color.Blue;
        private Color _pilePosLineColor = Color.Olive;
        private Color _pileDefectLineColor = Color.Black;
        private Color _pileBaseLineColor = Color.Green;
        private int _curWaveIndex = -1;

        #endregion
        /// <summary>
        /// Readout point under the mouse; GetPointInfo on the wave fills its index and the
        /// amplitude, time, length and speed shown in the right box.
        /// </summary>
        private CAntPointInfo _mousePointInfo = new CAntPointInfo(-1);

        /// <summary>
        /// Data units between neighbouring ticks, a power of two that calArgs halves or doubles in
        /// step with _minXInterval.
        /// </summary>
        private float _range = 1;

        #region 属性封装
        /// <summary>
        /// Index of the wave this control shows; compared with the controller's CurWaveIndex in
        /// RefreshAll to decide whether this view is the selected one.
        /// </summary>
        public int CurWaveIndex
        {
            get
            {
                return _curWaveIndex;
            }
            set
            {
                // Only the index changes here; _curWaveData keeps the object fetched in the last
                // ResetWave.
                _curWaveIndex = value;
            }
        }
        public bool IsPartZoom
        {
            get { return _isPartZoom; }
            set { _isPartZoom = value; }
        }
        #endregion

        #region 构造方法

        public ALTALINWave()
        {
            InitializeComponent();

            // The wheel handler is attached to the user control itself rather than to
            // pictureBoxGraph.
            this.MouseWheel += new MouseEventHandler(pictureBoxGraph_MouseWheel);
            // Both popup menus take the same light blue as the right and left panels.
            MenuRightClick.BackColor = _backColorStart;
            contextMenuStrip1.BackColor = _backColorStart;
        }



        #endregion

        #region 公共方法
        /// <summary>
        /// 重置界面
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="curwaveIndex"></param>
        public void ResetWave( object ctrl,int curwaveIndex)
        {
            // The cast throws if ctrl is not a CAntController.
            _controller = (CAntController)ctrl;
            _curWaveIndex = curwaveIndex;
            _curWaveData = _controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex);
            // Nothing here removes these subscriptions, so each ResetWave call adds one more
            // handler per controller event.
            registerObserverEvent();
            RefreshAll();
        }

        #endregion



        #region 绘图事件
        /// <summary>
        /// 绘制波形
        /// </summary>
        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            // Without a controller there is no data to scale, and calArgs below would fail.
            if (this._controller == null || !this.Visible)
                return;
            int wid = this.pictureBoxGraph.Width;
            int hei = this.pictureBoxGraph.Height;
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(30, Color.Blue)))
            using (Pen pen = new Pen(Color.Black, 1))
            {
                // Moving the origin to the bottom row and flipping y makes larger sample values
                // draw higher, matching how calArgs maps values upward from minY.
                g.TranslateTransform(0, hei - 1);
                g.ScaleTransform(1, -1);

                // 1.计算每单位数所占像素
                calArgs();
                // calArgs runs just above, so _listDrawPoints and the tick spacing are current for
                // this paint and for the later bottom paint.
                System.Drawing.Drawing2D.GraphicsPath pg = new System.Drawing.Drawing2D.GraphicsPath();
                List<PointF> temporaryListDrawPoints = new List<PointF>(_listDrawPoints);
                // Adding points on the middle line at both ends closes the curve against the zero
                // axis, so the path encloses the area between wave and axis.
                temporaryListDrawPoints.Insert(0, new PointF(0, (hei - 1) / 2f));
                temporaryListDrawPoints.Add(new PointF(wid, (hei - 1) / 2f));
                pg.AddCurve(temporaryListDrawPoints.ToArray(), 0);
                Region 区域 = new Region(pg);
                Region 正区域 = new Region(new RectangleF(0, 0, wid, hei / 2f));
                Region 负区域 = new Region(new RectangleF(0, hei / 2f, wid, hei / 2f));
                // After the y flip, 负区域 (logical y from hei/2 to hei) is the upper half of the
                // screen where values above zero lie, so ForwardFill fills the positive lobes and
                // ReverseFill, using 正区域, fills the negative ones.
                switch (_fillType)
                {
                    case EFillType.ForwardFill:
                        区域.Intersect(负区域);
                        g.FillRegion(Brushes.Blue, 区域);
                        break;
                    case EFillType.ReverseFill:
                        区域.Intersect(正区域);
                        g.FillRegion(Brushes.Blue, 区域);
                        break;
                    case EFillType.TwoWayFill:
                        g.FillRegion(Brushes.Blue, 区域);
                        break;
                    case EFillType.NoFill:
                        break;
                    default:
                        break;
                }
                pg.Dispose();
                区域.Dispose();
                正区域.Dispose();
                负区域.Dispose();
                // 2.绘制坐标
                g.DrawLine(pen, 0, (hei - 1) / 2f, wid, (hei - 1) / 2f);
                // 3.绘制波形
                pen.Color = _waveLineColor;
                // The curve is drawn over the fill so the blue line stays visible on top of it.
                g.DrawLines(pen, _listDrawPoints.ToArray());
                // 3.绘制网格（如果需要，x轴间隔和y轴间隔分开）
                if (_showGrid)
                {
                    Pen p = new Pen(Color.LightGray);
                    p.Color = Color.FromArgb(150, Color.LightGray);
                    // Vertical grid lines start at the pile top and step left and right by
                    // _minXInterval, so a line always falls on the top marker; horizontal lines
                    // step outward from the middle.
                    float x = _listDrawPoints[_curWaveData.AnchorTopPos].X;
                    while (x > 0)
                    {
                        g.DrawLine(p, x, 0, x, hei);
                        x -= _minXInterval;
                    }
                    x = _listDrawPoints[_curWaveData.AnchorTopPos].X;
                    while (x < pictureBoxBottom.Width - pictureBoxRight.Width)
                    {
                        g.DrawLine(p, x, 0, x, hei);
                        x += _minXInterval;
                    }
                    float y = hei / 2f;
                    while (y > 0)
                    {
                        g.DrawLine(p, 0, y, wid, y);
                        y -= _minXInterval;

                    }
                    y = hei / 2f;
                    while (y < hei)
                    {
                        g.DrawLine(p, 0, y, wid, y);
                        y += _minXInterval;
                    }
                    p.Dispose();
                }
                g.SmoothingMode = SmoothingMode.None;
                if (_curWaveData != null)
                {
                    // While the left button is held, a translucent band runs from the drag start
                    // point to the mouse, showing the span that will be offered in the selection
                    // menu.
                    if (_pressedLeftBtn)
                    {
                        float defectStartX = _listDrawPoints[_startXIndex].X;
                        RectangleF defectRect = new RectangleF(defectStartX, 0, _mousePointInfo.X - defectStartX, hei);
                        g.FillRectangle(brush, defectRect.X, defectRect.Y, defectRect.Width, defectRect.Height);
                    }

                    float x = 0;
                    pen.Width = 1;
                    // 4.绘制鼠标位置竖线
                    pen.Color = _pilePosLineColor;
                    pen.DashStyle = DashStyle.DashDot;
                    x = _mousePointInfo.X;
                    // Dash-dot line at the mouse x, which MouseLeave moves to the baseline when
                    // the pointer leaves.
                    g.DrawLine(pen, x, 2, x, hei - 1);
                    // 5.绘制基线--调节基线时
                    pen.Color = _pileBaseLineColor;
                    x = _listDrawPoints[_curWaveData.BaseLinePos].X;
                    g.DrawLine(pen, x, 2, x, hei - 1);
                    // 3.绘制当前截取位置
                    x = _listDrawPoints[_curWaveData.ExpStartPoint].X;
                    g.DrawLine(Pens.LightGray, x, 2, x, hei - 1);
                    // 6.绘制桩的位置
                    pen.Color = _pilePosLineColor;
                    pen.DashStyle = DashStyle.Solid;
                    pen.Width = 2;
                    // 6.1绘制桩顶
                    x = _listDrawPoints[_curWaveData.AnchorTopPos].X;
                    g.DrawLine(pen, x, 0, x, hei);
                    // The painted x of each pile marker is written back to the wave, so code
                    // reading TopPointX, BtmPointX, ExpPointX or FreePointX sees the positions
                    // from the latest paint.
                    _curWaveData.TopPointX = x;
                    // 6.2绘制桩底
                    x = _listDrawPoints[_curWaveData.AnchorBtmPos].X;
                    g.DrawLine(pen, x, 0, x, hei);
                    _curWaveData.BtmPointX = x;
                    // 6.3绘制延长线
                    pen.DashStyle = DashStyle.DashDot;
                    x = _listDrawPoints[_curWaveData.AnchorEpdPos].X;
                    g.DrawLine(pen, x, 0, x, hei);
                    _curWaveData.ExpPointX = x;
                    // 6.4绘制自由段位置
                    pen.DashStyle = DashStyle.DashDot;
                    x = _listDrawPoints[_curWaveData.AnchorFreePos].X;
                    g.DrawLine(pen, x, 0, x, hei);
                    _curWaveData.FreePointX = x;
                    // 7.绘制打能数
                    if (_curWaveData.Eneray0StartPos > 0 && _curWaveData.Eneray0EndPos > _curWaveData.Eneray0StartPos)
                    {
                        float stratX = _listDrawPoints[_curWaveData.Eneray0StartPos].X;
                        float endX = _listDrawPoints[_curWaveData.Eneray0EndPos].X;
                        float y = 10f;
                        g.DrawLine(Pens.Black, stratX, y, endX, y);
                    }
                    // 打能数 -- 摩擦桩
                    if (_curWaveData.EneraySStartPos > 0 && _curWaveData.EneraySEndPos > _curWaveData.EneraySStartPos)
                    {
                        float stratX = _listDrawPoints[_curWaveData.EneraySStartPos].X;
                        float endX = _listDrawPoints[_curWaveData.EneraySEndPos].X;
                        // The friction pile bar sits at 5 pixels above the bottom edge, below the
                        // bar at 10 used for the pile body energy.
                        float y = 5;
                        g.DrawLine(Pens.Black, stratX, y, endX, y);
                    }
                }
                if (_isPartZoom && !_pressedLeftBtn)
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Color = Color.Red;
                    pen.Width = 1;
                    // WavePartRefresh sets both indexes to -1, which hides the red zoom limits
                    // until a new drag is made.
                    if (_startXIndex == -1 || _endXIndex == -1)
                        return;
                    g.DrawLine(pen, _listDrawPoints[_startXIndex].X, 1, _listDrawPoints[_startXIndex].X, hei - 1);
                    g.DrawLine(pen, _listDrawPoints[_endXIndex].X, 1, _listDrawPoints[_endXIndex].X, hei - 1);
                }
            }
        }

        /// <summary> 
        /// bottom 绘制时间刻度和相应参数---时域波和扩展波时不一样
        /// 1--当前波个数/波总个数
        /// 2--扩展倍数
        /// 3--采样间距
        /// </summary>
        private void pictureBoxBottom_Paint(object sender, PaintEventArgs e)
        {
            // Any exception while painting ends this strip quietly, leaving whatever was already
            // drawn.
            try
            {
                int wid = this.pictureBoxBottom.Width;
                int hei = this.pictureBoxBottom.Height;
                Graphics g = e.Graphics;
                // 1. 填充长方形背景
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, wid, hei),
                                                   _backColorStart, _backColorEnd, 90, false))
                // 2. 定义画笔
                using (Pen pen = new Pen(_coordinateLineColor, 1))
                using (SolidBrush strPenBrush = new SolidBrush(_coordinateStringColor))
                using (StringFormat strFormat = new StringFormat())
                using (Font font = new Font("宋体", 9))
                {
                    // The background is painted before the null check, so an empty control still
                    // shows the gradient.
                    g.FillRectangle(brush, e.ClipRectangle);// 填充背景
                                                            // 3.判断当前数据是否已加载，未加载则不再绘制坐标轴信息
                    if (this._curWaveData == null)
                        return;
                    int len = 5;
                    // XAxisUnit 0 selects the time scale in ms; any other value selects the depth
                    // scale in m, toggled by clicking this strip.
                    if (_curWaveData.XAxisUnit == 0)
                    {
                        // 4.绘制桩顶之前刻度,先绘制无时间标注
                        float x = _listDrawPoints[_curWaveData.AnchorTopPos].X + pictureBoxLeft.Width;
                        // The strip also spans the width of the left box, so graph x values are
                        // shifted by pictureBoxLeft.Width; ticks left of the pile top are drawn
                        // unlabelled.
                        while (x > pictureBoxLeft.Width)
                        {
                            g.DrawLine(Pens.Black, x, 0, x, len);
                            x -= _minXInterval;
                        }
                        // 5.绘制桩顶之后时间
                        x = _listDrawPoints[_curWaveData.AnchorTopPos].X + pictureBoxLeft.Width;
                        // Counting from the pile top, tick i stands for _range * i; with _range
                        // 0.5 and 4 ticks per label, labels read 0.0, 2.0, 4.0 and so on.
                        int i = 0;
                        strFormat.Alignment = StringAlignment.Center;
                        while (x < pictureBoxBottom.Width - pictureBoxRight.Width)
                        {
                            g.DrawLine(Pens.Black, x, 0, x, len);
                            if (i % _intervalCount == 0)
                            {
                                g.DrawLine(Pens.Black, x, 0, x, len + 2);
                                g.DrawString((_range * i).ToString("F1"), font, strPenBrush, x, len + 2, strFormat);
                            }
                            i += 1;
                            x += _minXInterval;
                        }
                        // 6.1绘制坐标标识
                        strPenBrush.Color = _coordinateStringTitleColor;
                        strFormat.Alignment = StringAlignment.Near;
                        g.DrawString("ms", font, strPenBrush, wid - pictureBoxRight.Width, 15, strFormat);
                    }
                    else
                    {
                        // 1. 绘制桩顶前的方块
                        int anchorBtmPos =
                            CAntAlogrithm.GetPointIndex(_controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).CurDataX, CAxis.AxisType.AT_Depth,
                                _controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).AnchorSpeed,
                                _controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).AnchorLength);
                        // idx is the signed gap in samples between the wave's AnchorBtmPos and the
                        // index GetPointIndex returns; because point 0 is at x 0,
                        // _listDrawPoints[idx].X is that gap in pixels.
                        int idx = _controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).AnchorBtmPos - anchorBtmPos;
                        int flag = 1;
                        if (idx < 0)
                        {
                            flag = -1;
                            idx = -idx;
                        }
                        // flag restores the sign, so a negative gap starts the depth scale left of
                        // the graph's first sample.
                        float x = flag * _listDrawPoints[idx].X + pictureBoxLeft.Width;
                        while (x > pictureBoxLeft.Width)
                        {
                            g.DrawLine(Pens.Black, x, 0, x, len);
                            x -= _minXInterval;
                        }
                        x = flag * _listDrawPoints[idx].X + pictureBoxLeft.Width;
                        int i = 0;
                        strFormat.Alignment = StringAlignment.Center;
                        while (x < pictureBoxBottom.Width - pictureBoxRight.Width)
                        {
                            g.DrawLine(Pens.Black, x, 0, x, len);
                            if (i % _intervalCount == 0)
                            {
                                // Depth labels inside the exposed plus free length are skipped
                                // here because the pile body scale below labels that part.
                                g.DrawLine(Pens.Black, x, 0, x, len + 2);
                                // 长度大于桩长+0.5之后才显示
                                if (_range * i > _curWaveData.ExposedLength + _curWaveData.FreeLength + 0.5)
                                    g.DrawString((_range * i).ToString("F1"), font, strPenBrush, x, len + 2, strFormat);
                            }
                            i += 1;
                            x += _minXInterval;
                        }
                        // 2. 绘制桩身部分
                        float endX = _listDrawPoints[_curWaveData.AnchorFreePos].X + pictureBoxLeft.Width;
                        // The pile body part of the strip turns orange at its end only when this
                        // control shows the controller's current wave.
                        if (_controller.CurAntxData.GetCurWaveData() == _curWaveData)
                        {
                            LinearGradientBrush brush1 = new LinearGradientBrush(new Rectangle(0, 0, wid, hei),
                                                               _backColorStart, _backColorEnd1, 90, false);
                            g.FillRectangle(brush1, new RectangleF(0, 0, endX, hei));// 填充背景
                            brush1.Dispose();
                        }
                        else
                            g.FillRectangle(brush, new RectangleF(0, 0, endX, hei));
                        float length = _curWaveData.ExposedLength + _curWaveData.FreeLength;
                        // Pixels per metre along the pile: top at x 100, free point at x 400 and
                        // length 3 give 100, halved twice to 25 with tmpRange 0.25, so one tick is
                        // 0.25 m.
                        float factor = (_listDrawPoints[_curWaveData.AnchorFreePos].X - _listDrawPoints[_curWaveData.AnchorTopPos].X) / length;
                        float tmpRange = 1;
                        // A span of no length, or a free point not right of the top point, leaves
                        // the factor as it is, since halving or doubling cannot bring it into range.
                        while (factor > 30 && !float.IsInfinity(factor))
                        {
                            factor /= 2;
                            tmpRange /= 2;
                        }
                        while (factor > 0 && factor < 15)
                        {
                            factor *= 2;
                            tmpRange *= 2;
                        }
                        // Same rule as calArgs: with tmpRange 0.25, (int)(1 / 0.25) is 4 and a
                        // label appears every metre; ranges of 0.5 or more also give 4.
                        float tmpIntervalCount = (int)(1 / tmpRange);
                        if (tmpIntervalCount <= 2)
                        {
                            tmpIntervalCount = 4;
                        }
                        x = _listDrawPoints[_curWaveData.AnchorTopPos].X + pictureBoxLeft.Width;
                        float endx = _listDrawPoints[_curWaveData.AnchorFreePos].X + pictureBoxLeft.Width;
                        i = 0;
                        strFormat.Alignment = StringAlignment.Center;
                        while (x < endx)
                        {
                            g.DrawLine(Pens.Black, x, 0, x, len);
                            if (i % tmpIntervalCount == 0)
                            {
                                g.DrawLine(Pens.Black, x, 0, x, len + 2);
                                // 长度大于桩长-0.5之后不再显示
                                if (tmpRange * i < length - 0.5)
                                    g.DrawString((tmpRange * i).ToString("F1"), font, strPenBrush, x, len + 2, strFormat);
                            }
                            i += 1;
                            x += factor;
                        }
                        // 3.绘制桩长标识
                        float lineX1 = 0;
                        // The pile end mark shows the exposed plus free length with two decimals
                        // at the free point.
                        lineX1 = _listDrawPoints[_curWaveData.AnchorFreePos].X + pictureBoxLeft.Width;
                        g.DrawLine(pen, lineX1, 0, lineX1, len + 2);
                        g.DrawString((_curWaveData.ExposedLength + _curWaveData.FreeLength).ToString("F2"), font, strPenBrush, lineX1, len + 2, strFormat);
                        // 6.1绘制坐标标识
                        strFormat.Alignment = StringAlignment.Near;
                        strPenBrush.Color = _coordinateStringTitleColor;
                        g.DrawString("m", font, strPenBrush, wid - pictureBoxRight.Width, 15, strFormat);
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary> 绘制右侧--索引 参数
        /// 波个数 / 波总个数
        /// 扩展倍数
        /// 采样间距
        /// 时间
        /// 幅值
        /// 长度
        /// 波速
        /// </summary>
        private void pictureBoxRight_Paint(object sender, PaintEventArgs e)
        {
            int wid = this.pictureBoxRight.Width;
            int hei = this.pictureBoxRight.Height;
            Graphics g = e.Graphics;
            using (var brush = new SolidBrush(_backColorStart))
            using (StringFormat strFormat = new StringFormat())
            using (Font font = new Font("宋体", 9))
            using (Font font1 = new Font("宋体", 9, FontStyle.Bold))
            {
                g.FillRectangle(brush, e.ClipRectangle);// 填充背景

                if (_curWaveData == null)
                    return;
                RectangleF rect = new RectangleF(2, 0, wid - 2, 20);
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Alignment = StringAlignment.Near;
                string s = "AVG";
                // Index 0 is labelled AVG; other indexes show index / (wave count - 1), so the
                // first entry in WaveList is not counted.
                if (_curWaveIndex > 0)
                {
                    s = string.Format("{0}/{1}", _curWaveIndex, _controller.CurAntxData.WaveList.Count - 1);
                }
                brush.Color = _titleColor;
                rect.Y = 5;
                g.DrawString(s, font1, brush, rect, strFormat);
                // 扩展倍数
                rect.Y = (hei / 2 - 45) / 2 + 15;
                // ExpandMultiple is stored as a power of two: 2 shows as 1 << 2 = 4.
                s = String.Format(Resources.String107, 1 << _curWaveData.ExpandMultiple);
                g.DrawString(s, font, brush, rect, strFormat);
                // 增益系数
                rect.Y += 15;
                s = String.Format(Resources.String108, _curWaveData.ExpMultiple);
                g.DrawString(s, font, brush, rect, strFormat);
                // 采样间隔
                if (hei > 150)
                {
                    // Reached only when the box is taller than 150 pixels, so short boxes skip the
                    // sample interval line.
                    rect.Y += 15;
                    s = String.Format(Resources.String109, _controller.CurAntxData.ProjInf.SampleInterval);
                    g.DrawString(s, font, brush, rect, strFormat);
                }

                // 幅值、时间、长度、波速
                rect.Y += 15;
                // This assignment replaces the step above, placing the four mouse readout lines in
                // the lower half of the box.
                rect.Y = (hei / 2 - 60) / 2 + hei / 2;
                s = String.Format(Resources.String102, Math.Round(_mousePointInfo.Amp, 3));
                g.DrawString(s, font, brush, rect, strFormat);
                rect.Y += 15;
                s = String.Format(Resources.String105, _mousePointInfo.SampleTime);
                g.DrawString(s, font, brush, rect, strFormat);
                rect.Y += 15;
                s = String.Format(Resources.String106, _mousePointInfo.Length);
                g.DrawString(s, font, brush, rect, strFormat);
                rect.Y += 15;
                s = String.Format(Resources.String98, _mousePointInfo.Speed);
                g.DrawString(s, font, brush, rect, strFormat);
            }
        }

        private void pictureBoxLeft_Paint(object sender, PaintEventArgs e)
        {
            int wid = this.pictureBoxLeft.Width;
            int hei = this.pictureBoxLeft.Height;
            Graphics g = e.Graphics;
            using (var brush = new SolidBrush(_backColorStart))
            using (var strPenBrush = new SolidBrush(_coordinateStringColor))
            using (StringFormat strFormat = new StringFormat())
            using (Font font = new Font("宋体", 9))
            {
                g.FillRectangle(brush, e.ClipRectangle);// 填充背景
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;
                float y = hei / 2f;
                // Only a 0 label is drawn, centred on the middle line and next to the graph.
                g.DrawString("0", font, strPenBrush, wid - 10, y, strFormat);
            }
        }

        #endregion

        #region 鼠标事件


        #region pictureBoxGraph的操作
        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._controller == null)
                return;
            // The first click on an unfocused graph only makes this wave current and takes focus;
            // a second click is needed to start a drag or set the baseline.
            if (!pictureBoxGraph.Focused)
            {
                _controller.SetCurWaveIndex(_curWaveIndex);
                pictureBoxGraph.Focus();
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                _pressedLeftBtn = true;
                // The drag start is the point index found by the last mouse move, not recomputed
                // from e.X.
                _startXIndex = _mousePointInfo.PosIndex;

                // Every left press also moves the baseline to the point under the mouse.
                _controller.SetCurWaveBaseLinePos(_mousePointInfo.PosIndex, e.X);

            }
        }
        /// <summary> 鼠标移动事件
        /// 1.显示鼠标移动位置信息
        /// 2.区域缩放定位开始和结束位置
        /// </summary>
        private void pictureBoxGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (_controller == null)
                return;
            // 1.刷新mousePointInfo变量
            getMovingMousePointInfo(e.X);
            // The mouse info is refreshed first so the controller call and any repaint it triggers
            // see the new position.
            _controller.MouseMoving(e.X);
        }
        /// <summary> 鼠标弹起
        /// 0.保存截取位置，保存点击当前波，防止右键造成无法定位问题
        /// 1.右键调出右键菜单
        /// 2.左键区域缩放定位
        /// 
        /// </summary>
        private void pictureBoxGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (_controller == null)
                return;
            Point pt = pictureBoxGraph.PointToScreen(e.Location);
            // The menu opens 20 pixels right of the pointer.
            pt.X += 20;
            if (e.Button == MouseButtons.Right)
            {
                // While zoomed, a right click leaves zoom instead of opening the menu.
                if (!_isPartZoom)
                {
                    MenuRightClick.Show(pt);
                }
                else
                {
                    _isPartZoom = false;
                    _controller.SetPartZoom(false);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // With points at x 0, 2.5 and 5, releasing at x 3 gives end index 2, the first
                // point right of the pointer.
                _endXIndex = getMovingMousePointInfo(e.X);
                if (_pressedLeftBtn && !_isPartZoom)
                {
                    // 区域缩放开始位置和结尾位置不能相邻
                    if (_endXIndex - _startXIndex >= 2)
                    {
                        this.contextMenuStrip1.Show(pt);
                    }

                }
                // Refresh paints at once while _pressedLeftBtn is still true, so the selected band
                // stays shaded while the menu is open; clearing the flag first would erase it.
                pictureBoxGraph.Refresh();
                _pressedLeftBtn = false;
            }
        }
        private void pictureBoxGraph_MouseEnter(object sender, EventArgs e)
        {
            RefreshAll();
        }
        private void pictureBoxGraph_MouseLeave(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // Opening the popup moves the pointer off the graph; keeping the x the user clicked
            // lets the energy items, which search by _mousePointInfo.X, use that spot. Otherwise
            // the readout snaps to the baseline.
            if (this.contextMenuStrip1.Visible)
            {
                _mousePointInfo = new CAntPointInfo(_mousePointInfo.X);
            }
            else
            {
                _mousePointInfo = new CAntPointInfo(_listDrawPoints[_curWaveData.BaseLinePos].X);
            }
            // In both cases the readout values come from the baseline point, not the mouse
            // position.
            _mousePointInfo.PosIndex = _curWaveData.BaseLinePos;
            _curWaveData.GetPointInfo(ref _mousePointInfo);
            pictureBoxGraph.Refresh();
            pictureBoxRight.Refresh();
        }
        private void pictureBoxGraph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_controller == null)
                return;
            _controller.DoubleClickWave(_curWaveIndex);
        }
        #endregion


        private void pictureBoxBottom_MouseClick(object sender, MouseEventArgs e)
        {
            if (_controller == null)
                return;
            // Clicking the bottom strip toggles the axis between time (0) and depth (1) through
            // the controller.
            if (_curWaveData.XAxisUnit == 0)
            {
                _controller.SetXAxisUnit(1);
            }
            else
            {
                _controller.SetXAxisUnit(0);
            }
        }

        /// <summary> 缩放
        /// </summary>
        private void pictureBoxGraph_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel zooms only in part zoom mode and only for spans of three or more points; a
            // positive delta passes 1, otherwise -1.
            if (_controller == null || !_isPartZoom ||
                _endXIndex - _startXIndex < 3)
                return;
            if (e.Delta > 0)
                _controller.PartZoom(_startXIndex, _endXIndex, 1);
            else
                _controller.PartZoom(_startXIndex, _endXIndex, -1);
        }
        #endregion

        #region 事件相应
        private void registerObserverEvent()
        {
            if (_controller == null)
                return;
            // All handlers repaint through RefreshAll; FillTypeChanged and GridVisibleChanged
            // first copy their new setting into this control.
            _controller.CurWaveChangedEvent += CurWaveChanged;
            _controller.BaseLinePosChangedEvent += BaseLinePosChanged;
            _controller.DoubleClickWaveEvent += DoubleClickWave;
            _controller.AnchorTopChangedEvent += AnchorTopChanged;
            _controller.EnerayChangedEvent += EnerayChanged;
            _controller.MouseMovingEvent += MouseMoving;
            _controller.FillTypeChangedEvent += FillTypeChanged;
            _controller.XAxisUnitChangedEvent += XAxisUnitChanged;
            _controller.GridVisibleChangedEvent += GridVisibleChanged;
            _controller.ExpandMultipleChangedEvent += ExpandMultipleChanged;
            _controller.WaveRefreshEvent += WaveRefresh;
            _controller.WavePartRefreshEvent += WavePartRefresh;
            _controller.UnredoEvent += UnredoEvent;
        }

        private void CurWaveChanged(object sender, CAntController.CurWaveChangedEventArgs e)
        {
            RefreshAll();
        }

        private void BaseLinePosChanged(object sender, CAntController.BaseLinePosChangedEventArgs e)
        {
            RefreshAll();
        }

        private void DoubleClickWave(object sender, CAntController.DoubleClickWaveEventArgs e)
        {

            RefreshAll();
        }

        private void AnchorTopChanged(object sender, CAntController.AnchorTopChangedEventArgs e)
        {
            RefreshAll();
        }

        private void EnerayChanged(object sender, CAntController.EnerayChangedEventArgs e)
        {
            RefreshAll();
        }

        private void MouseMoving(object sender, CAntController.MouseMovingEventArgs e)
        {
            RefreshAll();
        }

        private void FillTypeChanged(object sender, CAntController.FillTypeChangedEventArgs e)
        {
            this._fillType = (EFillType)e.FillType;
            RefreshAll();
        }

        private void XAxisUnitChanged(object sender, CAntController.XAxisUnitChangedEventArgs e)
        {
            RefreshAll();
        }
        private void GridVisibleChanged(object sender, CAntController.GridVisibleChangedEventArgs e)
        {
            this._showGrid = e.ShowGrid;
            RefreshAll();
        }
        private void ExpandMultipleChanged(object sender, CAntController.ExpandMultipleChangedEventArgs e)
        {
            // Refresh paints synchronously and the graph paint rebuilds _listDrawPoints for the
            // new expansion, so the defects are placed on the new points; reversing these two
            // calls would use the old ones.
            RefreshAll();
            _curWaveData.ResetDefectXY(_listDrawPoints);
        }
        private void WaveRefresh(object sender, CAntController.WaveRefreshEventArgs e)
        {
            RefreshAll();
        }
        private void WavePartRefresh(object sender, CAntController.WavePartRefreshEventArgs e)
        {
            // -1 marks the drag span as cleared, which the graph paint checks before drawing zoom
            // limits.
            this._startXIndex = _endXIndex = -1;
            RefreshAll();
        }
        private void UnredoEvent(object sender, CAntController.UnredoEventArgs e)
        {
        }
        #endregion

        #region 私有方法
        /// <summary> 计算当前视图参数，用于绘图和鼠标测量
        /// </summary>
        private void calArgs()
        {
            // Copies are taken so NaN values can be replaced without changing the wave's own
            // lists.
            List<float> listAllDataX = new List<float>(this._controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).CurDataX);
            List<float> listAllDataY = new List<float>(this._controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).CurDataY);
            // Only the first count / 2^ExpandMultiple samples fit the width: 1000 samples at
            // ExpandMultiple 2 give 250, and later samples map past the right edge.
            int step = listAllDataX.Count / (1 << _curWaveData.ExpandMultiple);
            float minX = listAllDataX[0];
            float maxX = listAllDataX[step - 1];
            // The y range is symmetric around zero with 10% headroom: BakMaxY 100 gives -110 to
            // 110, so zero sits on the middle row.
            float minY = -this._controller.CurAntxData.GetWaveDataByIndex(_curWaveIndex).BakMaxY * 1.1f;
            float maxY = minY * -1;

            // For x from 0 to 10 on a 501-pixel graph, 500 / 10 = 50 pixels per unit; a step of 1
            // or equal first and last x divides by zero here.
            _xPerPixel = (this.pictureBoxGraph.Width - 1) / (maxX - minX);
            _yPerPixel = (this.pictureBoxGraph.Height - 1) / (maxY - minY);
            // x1 is where data x 0 lands in the bottom strip, which includes the left box width.
            float x1 = (0 - minX) * _xPerPixel + pictureBoxLeft.Width;
            float x2 = this.pictureBoxBottom.Width - x1 - pictureBoxRight.Width;
            // Pixels from that zero to the right edge, divided by maxX, give pixels per unit: 500
            // pixels for maxX 10 start at 50.
            _minXInterval = (x2) / maxX;
            _range = 1;
            // 50 is halved to 25 with _range 0.5; 10 would be doubled to 20 with _range 2, so
            // ticks always sit 15 to 30 pixels apart.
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
            // _range 0.5 gives 2, raised to 4; _range 0.125 gives 8, so labels land every whole
            // unit.
            _intervalCount = (int)(1 / _range);
            if (_intervalCount <= 2)
            {
                _intervalCount = 4;
            }
            _listDrawPoints = new List<PointF>();
            for (int i = 0; i < listAllDataX.Count; i++)
            {
                // A NaN sample is drawn as zero, which with the symmetric range falls on the
                // middle line.
                if (float.IsNaN(listAllDataY[i]))
                    listAllDataY[i] = 0;

                PointF pointToDraw = new PointF(0, 0);
                // Subtracting minX puts sample 0 at x 0; y rises with value from minY at the
                // bottom.
                pointToDraw.X = (listAllDataX[i] - minX) * _xPerPixel;
                pointToDraw.Y = (listAllDataY[i] - minY) * _yPerPixel;
                _listDrawPoints.Add(pointToDraw);
            }
        }
        /// <summary> 改变时间轴的背景颜色---选中和未选中
        /// </summary>
        private void changeXBackColorEnd(bool selected)
        {
            // The orange end marks the bottom strip of the selected wave; the strip is repainted
            // at once to show it.
            if (selected)
            {
                _backColorEnd = Color.FromArgb(251, 150, 65);
            }
            else
            {
                _backColorEnd = Color.FromArgb(179, 213, 255);
            }
            this.pictureBoxBottom.Refresh();
        }
        /// <summary> 根据鼠标移动位置刷新参数区
        /// </summary>
        /// <param name="xVal">鼠标当前位置坐标</param>
        private int getMovingMousePointInfo(float xVal)
        {
            if (_controller == null)
                return -1;
            int pos = -1;
            // Negative x, as when the pointer is left of the graph, leaves the readout unchanged
            // and returns -1.
            if (xVal < 0)
                return pos;

            _mousePointInfo = new CAntPointInfo(xVal);
            for (int i = 0; i < _listDrawPoints.Count; i++)
            {
                // The loop takes the first point right of xVal, not the nearest one; point 0, at x
                // 0, is skipped.
                if (_listDrawPoints[i].X > xVal)
                {
                    if (i - 1 >= 0)
                    {
                        _mousePointInfo.PosIndex = i;
                        break;
                    }
                }
            }
            // If no point lies right of xVal, PosIndex keeps the value set by the CAntPointInfo
            // constructor before GetPointInfo fills the readout.
            _curWaveData.GetPointInfo(ref _mousePointInfo);
            return _mousePointInfo.PosIndex;
        }

        public void RefreshAll()
        {
            if (_controller == null)
                return;
            // The graph is painted first because its paint runs calArgs, which the bottom strip
            // and the mouse lookup depend on.
            pictureBoxGraph.Refresh();
            pictureBoxBottom.Refresh();
            pictureBoxRight.Refresh();
            pictureBoxLeft.Refresh();
            // Only the control showing the controller's current wave takes focus, so a later first
            // click on another view selects that view instead.
            if (_curWaveIndex == _controller.CurAntxData.CurWaveIndex)
            {
                changeXBackColorEnd(true);
                pictureBoxGraph.Focus();
            }
            else
            {
                changeXBackColorEnd(false);
            }
        }
        #endregion

        #region  [DllImport("User32.dll")]
        /// <summary>    
        /// 移动鼠标    
        /// </summary>    
        [DllImport("User32")]
        public static extern void SetCursorPos(int x, int y);
        #endregion  

        #region 右键菜单事件

        private void MenuRISetAnchorTop_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            int pos = _curWaveIndex;
            // The position codes passed are 1 top, 2 bottom, 3 extension and 4 free; the argument
            // is this view's wave index, not a sample index.
            _controller.SetAnchorTopOrBtmOrEpd(pos, 1);
        }

        private void MenuRISetAnchorBtm_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            int pos = _curWaveIndex;
            _controller.SetAnchorTopOrBtmOrEpd(pos, 2);
        }

        private void MenuRISetAnchorEpd_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            int pos = _curWaveIndex;
            _controller.SetAnchorTopOrBtmOrEpd(pos, 3);
        }
        private void MenuRISetAnchorFree_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            int pos = _curWaveIndex;
            _controller.SetAnchorTopOrBtmOrEpd(pos, 4);
        }

        private void MenuRISetExpStart_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // The extension start is set by the controller without a position from this control.
            _controller.SetExpStartPoint();
        }
        /// <summary> 点击取消单个缺陷
        /// </summary>
        private void MenuRICancelSingleDefect_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // false removes a single defect and true removes all of them, through the same
            // controller call.
            _controller.DeleteDefect(false);
        }

        /// <summary> 点击取消所有缺陷
        /// </summary>
        private void MenuRICancelAllDefect_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _controller.DeleteDefect(true);
        }

        private void MenuRIExpand_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            // Expand passes 1 and compress -1; the controller's ExpandMultipleChangedEvent leads
            // back to ExpandMultipleChanged here.
            _controller.SetExpandMultiple(1);
        }

        private void MenuRICompress_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _controller.SetExpandMultiple(-1);
        }

        private void MenuRIReverse_Click(object sender, EventArgs e)
        {
            if (_controller == null) return;
            _controller.WaveReverse();
        }


        #endregion

        #region ContextMenuStrip -- 相减，叠加等
        /// <summary> 点击设置缺陷
        /// </summary>
        private void menuSetDefect_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // The defect gets its span from the last drag only after the dialog closes with OK;
            // cancelling leaves nothing changed.
            var defectForm = new AltaLinFrmAddDefect();
            if (defectForm.ShowDialog() == DialogResult.OK)
            {
                CAntDefect defect = defectForm.Defect;
                defect.StartPos = _startXIndex;
                defect.EndPos = _endXIndex;
                _controller.SetDefect(defect);
            }
        }

        private void tsmiRemoveCrest_Click(object sender, EventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            // Smoothing uses the same drag span as the defect item.
            _controller.PartSmooth(_startXIndex, _endXIndex);
        }

        /// <summary> 桩身能量数---柱身
        /// </summary>
        private void menuSetEnergyO_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // idx stays 0 when no point lies right of the stored mouse x; the loop picks the first
            // point right of it, as in getMovingMousePointInfo.
            int idx = 0;
            for (int i = 0; i < _listDrawPoints.Count; i++)
            {
                if (_listDrawPoints[i].X > _mousePointInfo.X)
                {
                    if (i - 1 >= 0)
                    {
                        idx = i;
                        break;
                    }
                }
            }
            // Kind 1 is sent for this item, 0 for menuSetEnergy and 2 for the friction pile item.
            _controller.SetEnerayPos(1, idx);
        }

        /// <summary> 桩身能量数
        /// </summary>
        private void menuSetEnergy_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            int idx = 0;
            for (int i = 0; i < _listDrawPoints.Count; i++)
            {
                if (_listDrawPoints[i].X > _mousePointInfo.X)
                {
                    if (i - 1 >= 0)
                    {
                        idx = i;
                        break;
                    }
                }
            }
            _controller.SetEnerayPos(0, idx);
        }

        /// <summary> 摩擦桩能量数--摩擦桩
        /// </summary>
        private void menuSetEnergyS_Click(object sender, EventArgs e)
        {
            int idx = 0;
            for (int i = 0; i < _listDrawPoints.Count; i++)
            {
                if (_listDrawPoints[i].X > _mousePointInfo.X)
                {
                    if (i - 1 >= 0)
                    {
                        idx = i;
                        break;
                    }
                }
            }
            _controller.SetEnerayPos(2, idx);
        }

        private void contextMenuStrip1_MouseLeave(object sender, EventArgs e)
        {
            // Both popup menus share this handler, so leaving either hides both.
            contextMenuStrip1.Visible = false;
            MenuRightClick.Visible = false;
        }
        #endregion
        private void ALTALINWave_SizeChanged(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // The points passed are those from the last graph paint, computed for the size before
            // this change.
            _controller.ResetDefectX(_listDrawPoints);
        }
    }
}
