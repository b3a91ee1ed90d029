/*
 * Holds one recorded waveform as two parallel sample lists, a current curve for display and a
 * backup curve, along with sample-index markers for the top, exposed-end, free-end and bottom
 * points, a defect list, and the lengths, speeds, compactness and grades derived from them. Every
 * curve edit is applied to both lists, with current indices mapped into the backup through the net
 * horizontal shift held in MoveLRCounter. Marker and length setters each finish in
 * CalAnchorSpeedAndLength, which re-derives speed or length and then re-evaluates length, defect
 * distances and summary text, compactness and grades, and finally the X axis. The summary text in
 * IntegrityDetail is rebuilt whenever the detail list, the defects or the grades change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Drawing;
using CalculationLib;
using IxteRel.Properties;

namespace IxteRel
{
    /// <summary>
    /// Marked serializable so that a whole record, with its curves, markers, defects and settings,
    /// can be written and read as one object graph.
    /// </summary>
    [Serializable]
    public class CAntWaveData
    {
        /// <summary>
        /// 波形数据对象
        /// </summary>
        #region 属性
        //波形数据
        public List<Single> BakDataX = new List<float>();
        /// <summary>
        /// Backup Y samples that every edit mirrors; MoveLeftOrRight and backupDataMoveToCurData
        /// rebuild CurDataY from this list, so changes made only to CurDataY are lost on those
        /// calls.
        /// </summary>
        public List<Single> BakDataY = new List<float>();
        /// <summary>
        /// Display X values, rebuilt by ChangeXAxisUnit and re-zeroed at the top point by
        /// adjustXAxis; its Count is the bound used by most index checks in this class.
        /// </summary>
        public List<Single> CurDataX = new List<float>();
        /// <summary>
        /// Displayed Y samples; all marker fields below index into this list.
        /// </summary>
        public List<Single> CurDataY = new List<float>();
        //缺陷比例
        public float Beta = 1.0f;
        //能量计算起始和终止位置。
        public int Eneray0StartPos = -1;
        /// <summary>
        /// A value of -1 means the position is unset, and CalCompactness returns false for the
        /// attenuation method while either Eneray0 value is still negative.
        /// </summary>
        public int Eneray0EndPos = -1;
        public int EneraySStartPos = -1;
        public int EneraySEndPos = -1;
        /// <summary>
        /// Each defect holds sample positions (StartPos/EndPos) and distances (StartDis/EndDis);
        /// the distances are rewritten by getDefectStr from the positions.
        /// </summary>
        public List<CAntDefect> DefectList = new List<CAntDefect>();
        /// <summary>
        /// Set of summary items that getIntegrityDetailStr prints; the getter hands out the list
        /// itself, so callers can change it directly.
        /// </summary>
        private List<EPropertiesType> _integrityDetailList = new List<EPropertiesType>();
        /// <summary>
        /// 锚杆完整性详情列表
        /// </summary>
        public List<EPropertiesType> IntegrityDetailList
        {
            get
            {
                return this._integrityDetailList;
            }
        }
        //检测时间
        public string TestTime = "";
        /// <summary>
        /// Sample indices of the top, bottom, exposed-end and free-end points; the setters refuse
        /// moves that would put the free point at or past the bottom.
        /// </summary>
        public int AnchorTopPos;
        public int AnchorBtmPos;
        public int AnchorEpdPos;
        public int AnchorFreePos;
        /// <summary>
        /// Design length, compared with the measured AnchorLength in CalLengthEvaluation.
        /// </summary>
        public float PreAnchorLength;
        /// <summary>
        /// RodSpeed converts samples up to the free point into length, while AnchorSpeed is used
        /// for samples beyond it.
        /// </summary>
        public float RodSpeed;
        public float Compactness = 100;
        public float AnchorSpeed;
        public float AnchorLength;
        public float ExposedLength;
        public float FreeLength;
        public string IntegrityDetail = "";
        /// <summary>
        /// Sampling step; lengths are derived as speed * (index difference * Interval / 1000 /
        /// 1000) / 2 throughout this class.
        /// </summary>
        public float Interval;
        /// <summary>
        /// Selects which of AnchorLength or AnchorSpeed is held fixed when the other is derived in
        /// CalAnchorSpeedAndLength and GetPointInfo.
        /// </summary>
        public int AnalyseType = (int)EAnalyseType.AJustPileLength;
        public float SensorArg;//传感器系数
        public int CalCompactnessType = 0;//锚固密实度计算方式，0能量衰减法；1缺陷统计法
        public int CompactnessGrade;
        public int LengthEvaluation;
        public int AnchoringGrade;
        public int RockGrade;
        public int AnchorType; //锚杆类型
        /// <summary>
        /// The gain, start and end last applied by ExpAmplify are kept so the next call can undo
        /// exactly that gain before applying a new one.
        /// </summary>
        public int ExpMultiple = 1; //梯度放大倍数
        public int ExpStartPoint = 1; //梯度放大起始点位置
        public int LowPass = 20000; //低通滤波起始频率
        public int HighPass;//高通滤波起始频率
        /// <summary>
        /// Differentiate sets this to 1 and Integrate sets it to 0; it stays -1 until one of them
        /// runs.
        /// </summary>
        public int IntegralOrNot = -1; //-1表示默认状态不是积分，1表示积分，0表示 未积分
        public int ExpEndPoint = 1; ////梯度放大终止点位置
        /// <summary>
        /// Net horizontal shift in samples: when positive, current index i shows backup index i +
        /// MoveLRCounter, and calBackupPointIndex relies on it for every mirrored edit.
        /// </summary>
        public int MoveLRCounter; //左右移动计数器
        public float MoveUDCounter = 0; //上下移动计数器0.02Y的倍数
        public int SmoothPoints = 5;  //平滑点数
        public int ExpandMultiple = 0;//曲线纵向放大倍数曲线纵向放大倍数
        /// <summary>
        /// Vertical scale for MoveUpOrDown and Rotate steps; within this class only Differentiate
        /// and Integrate recompute it.
        /// </summary>
        public float BakMaxY = float.MinValue;   //备份复位时使用的最大值
        public int AnalyseMode = (int)EAnalyseMode.Ordinary; //默认为普通模式
        public int JudgeMethod = (int)EJudgeMethod.TopOrBtm;  //顶桩判定识别方法
        public int CalAvgOrNot = (int)EWeightedMethod.NewMothod; //计算平均值方式
        public float TopPointX;
        public float BtmPointX;
        public float ExpPointX;
        public float FreePointX;
        /// <summary>
        /// First samples saved by Differentiate and passed back to Integrate as its starting
        /// values.
        /// </summary>
        public float BakY0;
        public float CurY0;
        public int XAxisUnit;
        public int Index;
        public int GroutingMaterial;
        /// <summary>
        /// Cursor index; most setters read it as the target position rather than taking a
        /// parameter.
        /// </summary>
        public int BaseLinePos;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public CAntWaveData()
        {
            // A new instance always has an empty list, so this fills it with every enum value from
            // 0 up to but not including Max and then drops four items, giving the default summary
            // contents.
            if (this.IntegrityDetailList.Count == 0)
            {
                int totalType = (int)EPropertiesType.Max;
                for (int i = 0; i < totalType; i++)
                {
                    EPropertiesType type = (EPropertiesType)i;
                    this.IntegrityDetailList.Add(type);
                }
                this.IntegrityDetailList.Remove(EPropertiesType.AnchorType);
                this.IntegrityDetailList.Remove(EPropertiesType.RockGrade);
                this.IntegrityDetailList.Remove(EPropertiesType.FreeLength);
                this.IntegrityDetailList.Remove(EPropertiesType.GroutingMaterial);
            }
        }
        /// <summary>
        /// 波形曲线判向
        /// </summary>
        public void Reverse()
        {
            // Both curves are passed on so that the display and its backup stay in step; the
            // transformation itself is done in CAntAlogrithm.Reverse.
            CAntAlogrithm.Reverse(this.CurDataY);
            CAntAlogrithm.Reverse(this.BakDataY);
        }
        /// <summary>
        /// 波形曲线上下移动
        /// </summary>
        /// <param name="direction">1为向上</param>
        public void MoveUpOrDown(int direction)
        {
            // The step is 2% of BakMaxY in the sign of direction, e.g. BakMaxY 5 with direction -1
            // adds -0.1 to every sample of both curves; MoveUDCounter keeps the running total of
            // these offsets.
            float delta = this.BakMaxY * 0.02f * direction;
            this.MoveUDCounter += delta;
            CAntAlogrithm.AddValue(this.CurDataY, delta);
            CAntAlogrithm.AddValue(this.BakDataY, delta);


        }
        /// <summary>
        /// 波形曲线旋转
        /// </summary>
        /// <param name="direction">1为顺时针</param>
        public void Rotate(int direction)
        {
            int totalCount = this.BakDataX.Count;
            // The slope spreads 1% of BakMaxY over the samples from the baseline to the end, e.g.
            // BakMaxY 2, 1024 samples and BaseLinePos 24 give 0.02 / 1000 = 0.00002. The backup
            // pivots on the mapped index so that both curves turn about the same sample.
            float a = this.BakMaxY * 0.01f / (totalCount - this.BaseLinePos);

            CAntAlogrithm.Rotate(this.CurDataY, (ROTATE_DIRECTION)direction, a, this.BaseLinePos);

            int preBackupPointIndex = this.calBackupPointIndex(this.BaseLinePos);
            CAntAlogrithm.Rotate(this.BakDataY, (ROTATE_DIRECTION)direction, a, preBackupPointIndex);
        }
        /// <summary>
        /// 曲线局部放大/缩小
        /// </summary>
        /// <param name="startIndex">开始位置</param>
        /// <param name="endIndex">结束位置</param>
        /// <param name="zoomType">1为放大5%，-1为缩小5%</param>
        public void PartZoom(int startIndex, int endIndex, int zoomType)
        {
            // Out-of-range bounds make this a no-op; if startIndex is greater than endIndex the
            // loop simply does not run.
            if (startIndex < 0 || endIndex < 0 || startIndex >= this.CurDataX.Count || endIndex >= this.CurDataX.Count)
            {
                return;
            }
            // Only -1 shrinks; any other zoomType value scales by 1.05.
            float rate = 1.05f;
            if (zoomType == -1)
            {
                rate = 0.95f;
            }
            for (int i = startIndex; i <= endIndex; i++)
            {
                this.CurDataY[i] *= rate;

                // Each current index is mapped through the horizontal shift so that the backup
                // sample showing the same data is scaled too.
                int preBackupPointIndex = this.calBackupPointIndex(i);
                this.BakDataY[preBackupPointIndex] *= rate;

            }
        }
        /// <summary>
        /// 曲线局部平滑(参考原来的波形分析软件)
        /// </summary>
        /// <param name="startIndex">开始索引</param>
        /// <param name="endIndex">结束索引</param>
        public void PartSmooth(int startIndex, int endIndex)
        {
            // Rejects bounds outside the curve; both curves use the same SmoothPoints width, and
            // the backup range is mapped through the shift.
            if (startIndex < 0 || endIndex < 0 || startIndex >= this.CurDataX.Count || endIndex >= this.CurDataX.Count)
            {
                return;
            }
            CAntAlogrithm.CurveSmooth(this.CurDataY, startIndex, endIndex, this.SmoothPoints);

            int preBackupStart = this.calBackupPointIndex(startIndex);
            int preBackupEnd = this.calBackupPointIndex(endIndex);
            CAntAlogrithm.CurveSmooth(this.BakDataY, preBackupStart, preBackupEnd, this.SmoothPoints);
        }
        /// <summary>
        /// 梯度放大
        /// </summary>
        /// <param name="startPos">水平点起始索引</param>
        /// <param name="exp">放大倍数</param>
        public void ExpAmplify(int startPos, int exp)
        {
            // Rejects a start outside the curve or a gain outside 1 to 100, leaving the current
            // gain in place.
            if (startPos < 0 || startPos >= this.CurDataX.Count || exp > 100 || exp < 1)
            {
                return;
            }

            //恢复放大后的梯度
            CAntAlogrithm.ExpRecovery(this.CurDataY, this.ExpStartPoint, this.ExpEndPoint, this.ExpMultiple);

            // The previous gain has just been removed from CurDataY using the stored start, end
            // and multiple, and the backup gets the same removal here; the fields are overwritten
            // only afterwards because the removal has to read their old values.
            int preBackupStart = this.calBackupPointIndex(this.ExpStartPoint);
            int preBackupEnd = this.calBackupPointIndex(this.ExpEndPoint);
            CAntAlogrithm.ExpRecovery(this.BakDataY, preBackupStart, preBackupEnd, this.ExpMultiple);

            this.ExpStartPoint = startPos;
            // The end is always the current bottom marker, so the gain runs from the chosen start
            // to AnchorBtmPos; moving the bottom in SetAnchorTopOrBtmOrEpd calls this method again
            // for that reason.
            this.ExpEndPoint = this.AnchorBtmPos;
            this.ExpMultiple = exp;

            CAntAlogrithm.ExpAmplify(this.CurDataY, this.ExpStartPoint, this.ExpEndPoint, this.ExpMultiple);

            preBackupStart = this.calBackupPointIndex(this.ExpStartPoint);
            preBackupEnd = this.calBackupPointIndex(this.ExpEndPoint);
            CAntAlogrithm.ExpAmplify(this.BakDataY, preBackupStart, preBackupEnd, this.ExpMultiple);

        }
        /// <summary>
        /// 微分
        /// </summary>
        public void Differentiate()
        {
            // The step is Interval / 1000. The first samples are saved before differentiating so
            // that Integrate can restore them as starting values.
            float interval = this.Interval / 1000;
            this.CurY0 = this.CurDataY[0];
            CAntAlogrithm.Differentiate(this.CurDataY, interval);
            this.BakY0 = this.BakDataY[0];
            CAntAlogrithm.Differentiate(this.BakDataY, interval);

            this.IntegralOrNot = 1;
            // BakMaxY becomes the larger of the maximum and the absolute minimum of CurDataY, e.g.
            // min -3 and max 2 give 3, so later shift and rotate steps follow the new amplitude.
            float minVal = Math.Abs(this.CurDataY.Min());
            this.BakMaxY = this.CurDataY.Max();
            this.BakMaxY = this.BakMaxY < minVal ? minVal : this.BakMaxY;
        }
        /// <summary>
        /// 积分
        /// </summary>
        public void Integrate()
        {
            // Uses the first samples saved by the last Differentiate call as the starting values
            // for each curve.
            float interval = this.Interval / 1000;
            CAntAlogrithm.Integrate(this.CurDataY, interval, this.CurY0);
            CAntAlogrithm.Integrate(this.BakDataY, interval, this.BakY0);
            this.IntegralOrNot = 0;
            float minVal = Math.Abs(this.CurDataY.Min());
            this.BakMaxY = this.CurDataY.Max();
            this.BakMaxY = this.BakMaxY < minVal ? minVal : this.BakMaxY;
        }
        /// <summary>
        /// //低通滤波
        /// </summary>
        /// <param name="lpVal"></param>
        public void LowPassFilter(int lpVal)
        {
            // Cut-offs from 1 to 49999 are accepted; any other value returns with nothing changed.
            if (lpVal <= 0 || lpVal >= 50000)
            {
                return;
            }
            this.LowPass = lpVal;
            // CurDataY is rebuilt from the backup before filtering, so edits made only to the
            // current curve are dropped, and the X axis is re-zeroed.
            this.backupDataMoveToCurData();
            CAntAlogrithm.LHFilter(true, this.CurDataY, this.Interval, this.LowPass);
            CAntAlogrithm.LHFilter(true, this.BakDataY, this.Interval, this.LowPass);
        }
        /// <summary>
        /// 高通滤波
        /// </summary>
        /// <param name="hpVal"></param>
        public void HighPassFilter(int hpVal)
        {
            // Unlike the low-pass check, zero is accepted here; values up to 49999 pass.
            if (hpVal < 0 || hpVal >= 50000)
            {
                return;
            }
            this.HighPass = hpVal;
            this.backupDataMoveToCurData();
            CAntAlogrithm.LHFilter(false, this.CurDataY, this.Interval, this.HighPass);
            CAntAlogrithm.LHFilter(false, this.BakDataY, this.Interval, this.HighPass);
        }
        /// <summary>
        ///   曲线加权平滑
        /// </summary>
        public void CurveSmooth()
        {
            // Smooths both curves over their full length with the same SmoothPoints width.
            CAntAlogrithm.CurveSmooth(this.CurDataY, this.SmoothPoints);
            CAntAlogrithm.CurveSmooth(this.BakDataY, this.SmoothPoints);
        }
        /// <summary>
        /// 波形曲线左右移动
        /// </summary>
        /// <param name="direction">1左移</param>
        public void MoveLeftOrRight(int direction)
        {
            // A positive direction moves every marker to a lower index, so the curve moves left;
            // the shift is refused if the top would fall below 0 or the bottom would reach the
            // backup length.
            if (this.AnchorTopPos - direction < 0 || this.AnchorBtmPos - direction >= this.BakDataX.Count)
            {
                return;
            }
            // The counter is cumulative, because the current curve is rebuilt below from the
            // untouched backup using the total shift rather than by shifting the current list
            // again.
            this.MoveLRCounter += direction;

            this.AnchorFreePos -= direction;
            this.AnchorTopPos -= direction;
            this.AnchorBtmPos -= direction;
            this.AnchorEpdPos -= direction;

            // Defect positions move with the markers so that each defect stays on the same data
            // samples.
            for (int i = 0; i < this.DefectList.Count; i++)
            {
                this.DefectList[i].StartPos -= direction;
                this.DefectList[i].EndPos -= direction;
            }
            this.ExpStartPoint -= direction;
            this.ExpEndPoint -= direction;
            // Only the gain start is clamped, and clamping it also resets the cursor to index 0.
            if (this.ExpStartPoint < 0)
            {
                this.ExpStartPoint = 0;
                this.BaseLinePos = 0;
            }
            List<float> bakMoveList = CAntAlogrithm.Clone(this.BakDataY);
            // With backup [a,b,c,d,e] a counter of 2 yields [c,d,e,e,e] and a counter of -1 yields
            // [a,a,b,c,d]; the edge value fills the gap, so the length stays that of the backup.
            // CurDataX is not rebuilt here.
            if (this.MoveLRCounter > 0)
            {
                this.CurDataY.Clear();
                for (int i = this.MoveLRCounter; i < bakMoveList.Count; i++)
                {
                    this.CurDataY.Add(bakMoveList[i]);
                }
                for (int i = 0; i < this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(bakMoveList[bakMoveList.Count - 1]);
                }
            }
            else
            {
                this.CurDataY.Clear();
                for (int i = 0; i < -this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(bakMoveList[0]);
                }
                for (int i = 0; i < bakMoveList.Count + this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(bakMoveList[i]);
                }
            }
        }
        /// <summary>
        /// 添加完整性详细内容
        /// </summary>
        /// <param name="type"></param>
        public void addInterityDetail(EPropertiesType type)
        {
            // Duplicates are not added; the summary text is rebuilt whether or not the list
            // changed.
            if (!this.IntegrityDetailList.Contains(type))
            {
                this.IntegrityDetailList.Add(type);
            }
            this.IntegrityDetail = this.getIntegrityDetailStr();
            this.IntegrityDetail += this.getDefectStr();
        }
        /// <summary>
        /// 移除完整性详细内容
        /// </summary>
        /// <param name="type"></param>
        public void removeInterityDetail(EPropertiesType type)
        {
            // Removing an absent type changes nothing, but the summary text is still rebuilt.
            if (this.IntegrityDetailList.Contains(type))
            {
                this.IntegrityDetailList.Remove(type);
            }
            this.IntegrityDetail = this.getIntegrityDetailStr();
            this.IntegrityDetail += this.getDefectStr();
        }

        /// <summary>
        /// 设置基线位置
        /// </summary>
        /// <param name="index"></param>
        public void SetBaseLinePos(int index)
        {
            // -1 and -2 are single-step commands clamped to the curve; any other value is stored
            // as is, without a range check.
            if (index == -1)
            {
                this.BaseLinePos++;
                this.BaseLinePos = this.BaseLinePos >= this.CurDataX.Count ? this.CurDataX.Count - 1 : this.BaseLinePos;
            }
            else if (index == -2)
            {
                this.BaseLinePos--;
                this.BaseLinePos = this.BaseLinePos < 0 ? 0 : this.BaseLinePos;
            }
            else
            {
                this.BaseLinePos = index;
            }
        }
        /// <summary>
        /// 设置能量计算位置
        /// </summary>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool SetEnerayPos(int type, int index)
        {
            // Types 0 and 1 both set the Eneray0 pair and any other type sets the EneraySStart/End
            // pair; the start always comes from the cursor. The result is CalCompactness's result,
            // which is false while the attenuation method lacks its positions.
            if (type == 0)
            {
                this.Eneray0StartPos = this.BaseLinePos;
                this.Eneray0EndPos = index;
            }
            else if (type == 1)
            {
                this.Eneray0StartPos = this.BaseLinePos;
                this.Eneray0EndPos = index;
            }
            else
            {
                this.EneraySStartPos = this.BaseLinePos;
                this.EneraySEndPos = index;
            }
            return this.CalCompactness();
        }
        /// <summary>
        /// 设置锚杆顶点，底点
        /// </summary>
        /// <param name="type">1顶点，2底点，3外露点，4自由点</param>
        public void SetAnchorTopOrBtmOrEpd(int type)
        {
            // Type 1 moves the top to the cursor, but only when the cursor is before the bottom;
            // otherwise nothing changes before the recalculation at the end.
            if (type == 1)
            {
                if (this.BaseLinePos < this.AnchorBtmPos)
                {
                    // Free and exposed-end points move by the same amount as the top so the
                    // segment widths are kept, e.g. top 10 to cursor 15 moves a free point at 40
                    // to 45.
                    int moveCounter = this.BaseLinePos - this.AnchorTopPos;
                    for (int i = 0; i < this.DefectList.Count; i++)
                    {
                        // Any defect starting before the shifted free point blocks the whole move,
                        // as does a free point reaching the bottom.
                        if (this.DefectList[i].StartPos < this.AnchorFreePos + moveCounter)
                        {
                            return;
                        }
                    }
                    if (this.AnchorFreePos + moveCounter >= this.AnchorBtmPos)
                    {
                        return;
                    }
                    this.AnchorFreePos += moveCounter; 
                    this.AnchorEpdPos += moveCounter;
                    this.AnchorTopPos = this.BaseLinePos;
                    // Re-zeros the X axis at the new top index.
                    this.adjustXAxis();
                }
            }
            else if (type == 2)
            {
                // Type 2 moves the bottom to the cursor; any defect ending after the cursor blocks
                // it.
                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    if (this.DefectList[i].EndPos > this.BaseLinePos)
                    {
                        return;
                    }
                }
                if (this.BaseLinePos > this.AnchorFreePos && this.BaseLinePos >= this.ExpStartPoint)//空锚和1号锚需要
                {
                    this.AnchorBtmPos = this.BaseLinePos;
                    // Re-applies the current gain with the same start and multiple so that it now
                    // ends at the new bottom.
                    this.ExpAmplify(this.ExpStartPoint, this.ExpMultiple);
                }
            }
            else if (type == 3)
            {
                // Type 3 moves the exposed-end point to the cursor and shifts the free point by
                // the same amount, under the same defect and bottom checks as the top move.
                int moveCounter = this.BaseLinePos - this.AnchorEpdPos;

                if (this.BaseLinePos < this.AnchorTopPos)
                {
                    return;
                }

                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    if (this.DefectList[i].StartPos < this.AnchorFreePos + moveCounter)
                    {
                        return;
                    }
                }
                if (this.AnchorFreePos + moveCounter >= this.AnchorBtmPos)
                {
                    return;
                }
                this.AnchorFreePos += moveCounter;
                this.AnchorEpdPos = this.BaseLinePos;


                // With RodSpeed 5000, 20 samples from top to exposed end and Interval 10: 20 * 10
                // / 1000 / 1000 = 0.0002, then 5000 * 0.0002 / 2 = 0.5.
                this.ExposedLength = this.RodSpeed * ((this.AnchorEpdPos - this.AnchorTopPos) * this.Interval / 1000 / 1000) / 2;


            }
            else
            {
                // Any type other than 1 to 3 moves the free point; the cursor must lie at or after
                // the exposed end, before the bottom and before every defect start.
                if (this.BaseLinePos < this.AnchorEpdPos)
                {
                    return;
                }
                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    if (this.DefectList[i].StartPos < this.BaseLinePos)
                    {
                        return;
                    }
                }
                if (this.BaseLinePos >= this.AnchorBtmPos)
                {
                    return;
                }
                // Length from top to cursor at the rod speed; it must stay below AnchorLength, and
                // the exposed part is subtracted to give FreeLength.
                float preFreeLength = this.RodSpeed * ((this.BaseLinePos - this.AnchorTopPos) * this.Interval / 1000 / 1000) / 2;
                if (preFreeLength >= this.AnchorLength)
                {
                    return;
                }
                this.AnchorFreePos = this.BaseLinePos;
                this.FreeLength = preFreeLength - this.ExposedLength;
            }
            // Re-derives speed or length for the three analyse types; with any other AnalyseType
            // the derived values, grades and axis are left as they were.
            if (this.AnalyseType == (int)EAnalyseType.AJustLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorLength);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed, false);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed, false);
            }
        }
        /// <summary>
        /// 设置外露长度
        /// </summary>
        /// <param name="length"></param>
        /// <param name="type"></param>
        public void SetExposedLength(float length, int type)
        {
            // The BtmPos type sets the exposed length and any other type sets the free length;
            // either is refused when a defect's stored start distance lies inside the new exposed
            // plus free span or when that span reaches AnchorLength.
            if (type == (int)EAdjustSpeedType.BtmPos)
            {
                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    if (this.DefectList[i].StartDis < length + this.FreeLength)
                    {
                        return;
                    }
                }
                if (length + this.FreeLength >= this.AnchorLength)
                {
                    return;
                }
                this.ExposedLength = length;
                // Marker indices are recomputed from the new lengths by calPointIndex, so the
                // curve markers follow the typed-in value.
                this.AnchorEpdPos = this.calPointIndex(1);
                this.AnchorFreePos = this.calPointIndex(2);
            }
            else
            {
                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    if (this.DefectList[i].StartDis < length + this.ExposedLength)
                    {
                        return;
                    }
                }
                if (length + this.ExposedLength >= this.AnchorLength)
                {
                    return;
                }
                this.FreeLength = length;
                this.AnchorFreePos = this.calPointIndex(2);
            }
            // Same recalculation as in SetAnchorTopOrBtmOrEpd; for AJustSpeed the isPileLen flag
            // has no effect because that branch is checked first.
            if (this.AnalyseType == (int)EAnalyseType.AJustLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorLength);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed, false);
            }
        }       
        /// <summary>
        /// 设置杆件波速
        /// </summary>
        /// <param name="speed"></param>
        public void SetRodSpeed(float speed)
        {
            // Both lengths are re-derived from the current markers; FreeLength is the top-to-free
            // length minus the exposed part, e.g. 60 samples at Interval 10 and RodSpeed 5000 give
            // 1.5, minus 0.5 exposed gives 1.0.
            this.RodSpeed = speed;
            this.ExposedLength = this.RodSpeed * ((this.AnchorEpdPos - this.AnchorTopPos) * this.Interval / 1000 / 1000) / 2;
            this.FreeLength = this.RodSpeed * ((this.AnchorFreePos - this.AnchorTopPos) * this.Interval / 1000 / 1000) / 2 - this.ExposedLength;

            if (this.AnalyseType == (int)EAnalyseType.AJustLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorLength);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed);
            }
            else if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
            {
                this.CalAnchorSpeedAndLength(this.AnchorSpeed, false);
            }
        }
        /// <summary>
        /// 设置缺陷
        /// </summary>
        /// <param name="defect">缺陷对象</param>
        /// <returns></returns>
        public bool SetDefect(CAntDefect defect)
        {
            // Only defects lying wholly between the free point and the bottom are stored; null or
            // out-of-range defects return false and change nothing.
            if (defect != null && defect.StartPos >= this.AnchorFreePos && defect.EndPos <= this.AnchorBtmPos)
            {
                this.DefectList.Add(defect);
                // The text refresh runs first because getDefectStr writes the StartDis/EndDis
                // values that the defect-statistics compactness sums.
                this.calDefectToPiletopDistance();
                this.CalCompactness();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 重置缺陷的x坐标
        /// </summary>
        /// <param name="points"></param>
        public void ResetDefectX(List<PointF> points)
        {
            // The points list must reach every defect's EndPos index, since it is indexed
            // directly.
            for (int i = 0; i < this.DefectList.Count; i++)
            {
                this.DefectList[i].StartX = points[this.DefectList[i].StartPos].X;
                this.DefectList[i].EndX = points[this.DefectList[i].EndPos].X;
            }
        }
        /// <summary>
        /// 删除缺陷
        /// </summary>
        /// <param name="isAll">删除全部缺陷，为否表示只删除最后一个</param>
        public void DeleteDefect(bool isAll)
        {
            // An empty list returns at once; otherwise either all defects or only the last added
            // one are removed.
            if (this.DefectList.Count == 0)
            {
                return;
            }
            if (isAll)
            {
                this.DefectList.Clear();
            }
            else
            {
                this.DefectList.RemoveAt(this.DefectList.Count - 1);
            }
            // Only the summary text is refreshed; Compactness keeps its previous value until
            // CalCompactness runs again.
            this.calDefectToPiletopDistance();
        }
        /// <summary>
        /// 设置梯度放大起始点
        /// </summary>
        public void SetExpStartPoint()
        {
            // The new start must lie before the current gain end; the existing multiple is kept.
            if (this.BaseLinePos < this.ExpEndPoint)
            {
                this.ExpAmplify(this.BaseLinePos, this.ExpMultiple);
            }
        }
        /// <summary>
        /// 纵向放大/缩小
        /// </summary>
        /// <param name="multiple"></param>
        public void Expand(int multiple)
        {
            // The level accumulates and is clamped to 0 to 4, e.g. 3 plus 2 gives 4 and 1 minus 3
            // gives 0.
            this.ExpandMultiple += multiple;
            if (this.ExpandMultiple < 0)
            {
                this.ExpandMultiple = 0;
            }
            else if (this.ExpandMultiple > 4)
            {
                this.ExpandMultiple = 4;
            }
        }
        /// <summary>
        /// 改变横坐标单位
        /// </summary>
        /// <param name="axisUnit"></param>
        public void ChangeXAxisUnit(EAxisUnit axisUnit)
        {
            // The axis is rebuilt with one value per current Y sample.
            this.CurDataX.Clear();
            this.XAxisUnit = (int)axisUnit;
            float tempInterval = this.Interval;
            if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
            {
                // For AJustPileLength the step is chosen so that the anchored span fits the
                // samples from free point to bottom, e.g. anchored length 2, speed 4000 and 100
                // samples give 2 * 1000000 / 4000 / 100 * 2 = 10.
                tempInterval = (this.AnchorLength - this.ExposedLength - this.FreeLength) * 1000000 /this.AnchorSpeed/ (this.AnchorBtmPos - this.AnchorFreePos) * 2;
            }
            if (axisUnit == EAxisUnit.Time)
            {
                for (int i = 0; i < this.CurDataY.Count; i++)
                {
                    // Time values are step * i / 1000 and are then re-zeroed at the top point.
                    float pointTime = tempInterval * i / 1000;
                    this.CurDataX.Add(pointTime);
                }
                this.adjustXAxis();
            }
            else//EAxisUnit.Length
            {
                for (int i = 0; i < this.CurDataY.Count; i++)
                {
                    // Length values are step * i / 1000 / 1000 * AnchorSpeed / 2, e.g. step 10, i
                    // 100, speed 4000 give 2; unlike the time branch they are not re-zeroed at the
                    // top.
                    float pointLength = tempInterval * i / 1000 / 1000 * this.AnchorSpeed / 2;
                    this.CurDataX.Add(pointLength);
                }
            }
        }
        /// <summary>
        /// 基线步进
        /// </summary>
        /// <param name="step"></param>
        public void MoveBaseLine(int step)
        {
            // A step that would leave the curve is undone, so the cursor stays where it was.
            this.BaseLinePos += step;
            if (this.BaseLinePos < 0 || this.BaseLinePos >= this.CurDataX.Count)
            {
                this.BaseLinePos -= step;
            }
        }
        /// <summary>
        /// 获取位置缺陷对象
        /// </summary>
        /// <param name="pointInfo"></param>
        public void GetPointInfo(ref CAntPointInfo pointInfo)
        {
            // The caller's PosIndex must be a valid index into CurDataY.
            int pointIndex = pointInfo.PosIndex;
            float tempInterval = this.Interval;
            if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
            {
                // Same derived step as in ChangeXAxisUnit, so times shown for AJustPileLength
                // agree with the axis.
                tempInterval = (this.AnchorLength - this.ExposedLength - this.FreeLength) * 1000000 / this.AnchorSpeed / (this.AnchorBtmPos - this.AnchorFreePos) * 2;
            }
            pointInfo.ExpandMultiple = this.ExpandMultiple;
            pointInfo.ExpMultiple = this.ExpMultiple;
            pointInfo.SampleInterval = this.Interval;
            // Amplitude is scaled by 100, and time is measured from the top point, so points
            // before the top get negative times.
            pointInfo.Amp = this.CurDataY[pointIndex] * 100;
            pointInfo.SampleTime = (pointIndex - this.AnchorTopPos) * tempInterval / 1000;
            // Points after the free point use the anchored speed; the strict comparison keeps the
            // index difference at least 1 for the divisions below.
            if (pointIndex > this.AnchorFreePos)
            {
                if (this.AnalyseType == (int)EAnalyseType.AJustLength)
                {
                    pointInfo.Length = this.AnchorLength;
                    // E.g. anchored length 2, 100 samples past the free point and Interval 10 give
                    // 2 / (100 * 10 / 1000) * 2 * 1000 = 4000.
                    pointInfo.Speed = (this.AnchorLength - this.ExposedLength - this.FreeLength) / ((pointIndex - this.AnchorFreePos) * this.Interval / 1000) * 2 * 1000;
                    pointInfo.Speed = pointInfo.Speed > 10000 || pointInfo.Speed < 0 ? this.AnchorSpeed : pointInfo.Speed;
                }
                else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
                {
                    pointInfo.Speed = this.AnchorSpeed;
                    pointInfo.Length = this.AnchorSpeed * (pointIndex - this.AnchorFreePos) * this.Interval / 1000 / 2 / 1000 + this.ExposedLength + this.FreeLength;
                    // Lengths outside 0 to 100 fall back to AnchorLength, and speeds outside 0 to
                    // 10000 fall back to AnchorSpeed.
                    pointInfo.Length = pointInfo.Length > 100 || pointInfo.Length < 0 ? this.AnchorLength : pointInfo.Length;
                }
                else if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
                {
                    pointInfo.Speed = (this.AnchorLength - this.ExposedLength - this.FreeLength) / ((pointIndex - this.AnchorFreePos) * tempInterval / 1000) * 2 * 1000;
                    pointInfo.Speed = pointInfo.Speed > 10000 || pointInfo.Speed < 0 ? this.AnchorSpeed : pointInfo.Speed;

                    pointInfo.Length = this.AnchorSpeed * (pointIndex - this.AnchorFreePos) * tempInterval / 1000 / 2 / 1000 + this.ExposedLength + this.FreeLength;
                    pointInfo.Length = pointInfo.Length > 100 || pointInfo.Length < 0 ? this.AnchorLength : pointInfo.Length;
                }
            }
            else
            {
                if (this.AnalyseType == (int)EAnalyseType.AJustLength)
                {
                    pointInfo.Length = this.AnchorLength;
                    pointInfo.Speed = this.RodSpeed;
                    // At or before the free point the rod speed applies and lengths are measured
                    // from the top.
                    pointInfo.Speed = pointInfo.Speed > 10000 || pointInfo.Speed < 0 ? this.AnchorSpeed : pointInfo.Speed;
                }
                else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
                {
                    pointInfo.Speed = this.RodSpeed;
                    pointInfo.Length = this.RodSpeed * (pointIndex - this.AnchorTopPos) * this.Interval / 1000 / 2 / 1000;
                    pointInfo.Length = pointInfo.Length > 100 || pointInfo.Length < 0 ? this.AnchorLength : pointInfo.Length;
                }
                else if (this.AnalyseType == (int)EAnalyseType.AJustPileLength)
                {
                    pointInfo.Speed = this.RodSpeed;
                    pointInfo.Speed = pointInfo.Speed > 10000 || pointInfo.Speed < 0 ? this.AnchorSpeed : pointInfo.Speed;

                    pointInfo.Length = this.RodSpeed * (pointIndex - this.AnchorTopPos) * tempInterval / 1000 / 2 / 1000;
                    pointInfo.Length = pointInfo.Length > 100 || pointInfo.Length < 0 ? this.AnchorLength : pointInfo.Length;
                }
            }
        }
        /// <summary>
        /// 重新设置缺陷，波形修改后调用此方法X坐标点变化
        /// </summary>
        /// <param name="listDrawPoints"></param>
        public void ResetDefectXY(List<PointF> listDrawPoints)
        {
            // Same mapping as ResetDefectX: the list must reach every defect's EndPos index.
            for (int i = 0; i < this.DefectList.Count; i++)
            {
                int startIndex = this.DefectList[i].StartPos;
                int endIndex = this.DefectList[i].EndPos;
                this.DefectList[i].StartX = listDrawPoints[startIndex].X;
                this.DefectList[i].EndX = listDrawPoints[endIndex].X;
            }
        }
        /// <summary>
        /// 计算锚杆的顶底点，按照默认的波峰判定的方式
        /// </summary>
        /// <param name="judgeMethod">判定方法</param>
        public void CalTopAndBtmAndEpdPos(int judgeMethod = (int)EJudgeMethod.TopOrBtm)
        {
            // The chosen method is stored, and the top is taken from one of two CAntAlogrithm
            // searches on the current curve.
            this.JudgeMethod = judgeMethod;
            if (this.JudgeMethod == (int)EJudgeMethod.TopOrBtm)
            {
                this.AnchorTopPos = CAntAlogrithm.GetMaxPointIndex(this.CurDataY);
            }
            else
            {
                this.AnchorTopPos = CAntAlogrithm.GetJumpPointIndex(this.CurDataY);
            }
            this.adjustXAxis();

            this.AnchorEpdPos = this.calPointIndex(1);
            this.AnchorFreePos = this.calPointIndex(2);
            // calPointIndex(3) measures the anchored span from the top, so it is shifted to start
            // at the free point, e.g. top 10, free 40 and a result of 110 give 110 - 10 + 40 =
            // 140.
            this.AnchorBtmPos = this.calPointIndex(3) - this.AnchorTopPos + this.AnchorFreePos;
            // A bottom past the curve is pulled back to Count - 2.
            this.AnchorBtmPos = this.AnchorBtmPos >= this.CurDataX.Count ? this.CurDataX.Count - 2 : this.AnchorBtmPos;
            // The gain range is reset to top and bottom without re-running ExpAmplify.
            this.ExpStartPoint = this.AnchorTopPos;
            this.ExpEndPoint = this.AnchorBtmPos;

            //每次更新顶底点都要计算缺陷位置
            this.calDefectToPiletopDistance();
        }
        /// <summary>
        /// 计算波速和长度（或根据波速计算长度）
        /// </summary>
        public void CalAnchorSpeedAndLength(float baseVal = -1, bool isPileLen = true, bool changeBtmPos = false)
        {
            // A baseVal of -1 skips re-deriving speed or length and only runs the evaluations, the
            // text refresh and the axis rebuild.
            if (baseVal != -1)
            {
                if (this.AnalyseType == (int)EAnalyseType.AJustLength)
                {
                    //端头调整之后，锚固长度变化。
                    this.AnchorLength = baseVal;

                    // E.g. anchored length 2, bottom - free = 100 and Interval 10 give a time of
                    // 0.001 and a speed of 2 * 2 / 0.001 = 4000; negative results are clamped to
                    // 0.
                    this.AnchorSpeed = 2 * (this.AnchorLength - this.ExposedLength - this.FreeLength) / ((this.AnchorBtmPos - this.AnchorFreePos) * this.Interval / 1000 / 1000);
                    this.AnchorSpeed = this.AnchorSpeed < 0 ? 0 : this.AnchorSpeed;

                }
                else if (this.AnalyseType == (int)EAnalyseType.AJustSpeed)
                {
                    this.AnchorSpeed = baseVal;

                    this.AnchorLength = this.AnchorSpeed * ((this.AnchorBtmPos - this.AnchorFreePos) * this.Interval / 1000 / 1000) / 2 + this.ExposedLength + this.FreeLength;

                }
                else if (isPileLen)
                {
                    if (changeBtmPos)
                    {
                       float temp = this.Interval / 1000 / 1000;
                       // Here baseVal is a length and the bottom is solved for: free + anchored *
                       // 2 / speed / temp, e.g. anchored 2, speed 4000, temp 0.00001 and free 40
                       // give 40 + 100 = 140; the float-to-int cast truncates.
                       int btmPos = (int)(((baseVal - this.ExposedLength - this.FreeLength) * 2 / this.AnchorSpeed + this.AnchorFreePos * temp) / temp);
                       // The new bottom is accepted only when it lies strictly between the free
                       // point and the last sample; otherwise nothing changes.
                       if (btmPos > this.AnchorFreePos && btmPos < this.CurDataX.Count - 1)
                       {
                           this.AnchorLength = baseVal;
                           this.AnchorBtmPos = btmPos;
                       }
                    }
                    else
                    {
                        this.AnchorSpeed = baseVal;

                        this.AnchorLength = this.AnchorSpeed * ((this.AnchorBtmPos - this.AnchorFreePos) * this.Interval / 1000 / 1000) / 2 + this.ExposedLength + this.FreeLength;
                    }

                }
                else
                {
                    if (changeBtmPos)
                    {
                        float temp = this.Interval / 1000 / 1000;
                        // Here baseVal is a speed and the bottom is solved for from the current
                        // AnchorLength, under the same range check.
                        int btmPos =(int)(((this.AnchorLength - this.ExposedLength - this.FreeLength) * 2 / baseVal + this.AnchorFreePos * temp) / temp);
                        if (btmPos > this.AnchorFreePos && btmPos < this.CurDataX.Count - 1)
                        {
                            this.AnchorSpeed = baseVal;
                            this.AnchorBtmPos = btmPos;
                        }
                    }
                    else
                    {
                        this.AnchorSpeed = baseVal;

                        this.AnchorLength = this.AnchorSpeed * ((this.AnchorBtmPos - this.AnchorFreePos) * this.Interval / 1000 / 1000) / 2 + this.ExposedLength + this.FreeLength;
                    }

                }
            }
            //调整锚固长度之后截依据此值判定完整性
            this.CalLengthEvaluation();
            //每次更新顶底点都要计算缺陷位置
            this.calDefectToPiletopDistance();

            //锚固长度匹配之后重新计算所有锚杆的密实度
            this.CalCompactness();
            // Runs after the evaluations so the axis uses the updated speed and length; the
            // compactness step reads the defect distances that the text refresh just rewrote.
            this.ChangeXAxisUnit((EAxisUnit)this.XAxisUnit);
        }
        /// <summary>
        /// 计算锚杆长度评估结果
        /// </summary>
        public void CalLengthEvaluation()
        {
            // Conforming needs both ratio and shortfall, e.g. design 10 and measured 9.6 pass, but
            // design 20 and measured 19.4 fail on the 0.6 shortfall.
            if ((this.AnchorLength / this.PreAnchorLength >= 0.95f) && ((this.PreAnchorLength - this.AnchorLength) <= 0.5))
            {
                this.LengthEvaluation = (int)ELengthEvaluation.Conforming;
            }
            else
            {
                this.LengthEvaluation = (int)ELengthEvaluation.NotConforming;
            }
        }
        /// <summary>
        /// 计算锚固密实度
        /// </summary>
        public bool CalCompactness()
        {
            // The attenuation method reads the curve at the two Eneray0 positions and returns
            // false, changing nothing, while either is unset.
            if (this.CalCompactnessType == (int)ECompactnessType.Attenuation)
            {
                if (this.Eneray0StartPos < 0 || this.Eneray0EndPos < 0) return false;
                float knownVal = this.CurDataY[this.Eneray0StartPos];
                float measuredVal = this.CurDataY[this.Eneray0EndPos];
                // With r = measured / known the result is (1 - (0.3 + 0.4r) * r) * 100, e.g. r =
                // 0.5 gives 75.
                this.Compactness = (1 - (0.3f + 0.4f * measuredVal / knownVal) * measuredVal / knownVal) * 100;
            }
            else
            {
                float sumLength = 0;
                for (int i = 0; i < this.DefectList.Count; i++)
                {
                    // The other method sums defect lengths from the stored StartDis/EndDis values.
                    sumLength += this.DefectList[i].EndDis - this.DefectList[i].StartDis;
                }
                // E.g. anchored length 2 with 0.3 of defects gives 1.7 / 2 * 100 = 85.
                this.Compactness = (this.AnchorLength - this.ExposedLength - this.FreeLength - sumLength) / (this.AnchorLength - this.ExposedLength - this.FreeLength) * 100;
            }
            //依据密实度计算密实度评估结果
            this.CalCompactnessGrade();
            this.CalAnchoringGrade();
            return true;
        }
        /// <summary>
        /// 计算密实度评估结果
        /// </summary>
        /// <returns></returns>
        public void CalCompactnessGrade()
        {
            // Thresholds: below 75 gives Ⅲ, up to 80 Ⅱ, up to 90 Ⅰ, and up to 100 Good; a value
            // above 100 leaves the previous grade unchanged.
            if (this.Compactness < 75)
            {
                this.CompactnessGrade = (int)ECompactnessGrade.Ⅲ;
            }
            else if (this.Compactness <= 80)
            {
                this.CompactnessGrade = (int)ECompactnessGrade.Ⅱ;
            }
            else if (this.Compactness <= 90)
            {
                this.CompactnessGrade = (int)ECompactnessGrade.Ⅰ;
            }
            else if (this.Compactness <= 100)
            {
                this.CompactnessGrade = (int)ECompactnessGrade.Good;
            }
        }
        /// <summary>
        /// 计算锚固结果评估
        /// </summary>
        /// <returns></returns>
        public void CalAnchoringGrade()
        {
            //锚固评估，长度符合且评估结果为优及以上，则为1级；长度符合评估结果为Ⅰ级，为2级；长度符合评估结果为Ⅱ级，为3；其余均为4级[23/10]
            //锚固长度不符合，锚固评估为3级；长度符合，评估地1级。两种情况合成一类
            if (this.CompactnessGrade == (int)ECompactnessGrade.Ⅲ || this.LengthEvaluation == (int)ELengthEvaluation.NotConforming)
            {
                // Ⅲ wins whenever either input is bad; otherwise, with conforming length, the
                // anchoring grade mirrors the compactness grade.
                this.AnchoringGrade = (int)EAnchoringGrade.Ⅲ;
            }
            else if (this.CompactnessGrade == (int)ECompactnessGrade.Ⅱ && this.LengthEvaluation == (int)ELengthEvaluation.Conforming)
            {
                this.AnchoringGrade = (int)EAnchoringGrade.Ⅱ;
            }
            else if (this.CompactnessGrade == (int)ECompactnessGrade.Ⅰ && this.LengthEvaluation == (int)ELengthEvaluation.Conforming)
            {
                this.AnchoringGrade = (int)EAnchoringGrade.Ⅰ;
            }
            else if (this.CompactnessGrade == (int)ECompactnessGrade.Good && this.LengthEvaluation == (int)ELengthEvaluation.Conforming)
            {
                this.AnchoringGrade = (int)EAnchoringGrade.Good;
            }
            // The summary is rebuilt here so that the new grades appear in IntegrityDetail.
            this.calDefectToPiletopDistance();
        }
        /// <summary>
        /// 获取锚杆完成性的摘要详情字符串
        /// </summary>
        /// <returns></returns>
        public string getIntegrityDetailStr()
        {
            // Items are visited in enum order, not list order, so the text order is fixed whatever
            // order items were added.
            string retVal = "";
            int totalType = (int)EPropertiesType.Max;
            for (int i = 0; i < totalType; i++)
            {
                EPropertiesType type = (EPropertiesType)i;
                if (this.IntegrityDetailList.Contains(type))
                {
                    switch (type)
                    {
                        case EPropertiesType.PreAnchorLength:
                            retVal += Resources.String136 + this.PreAnchorLength.ToString("F2") + "m ,";
                            break;
                        case EPropertiesType.AnchorLength:
                            retVal += Resources.String137 + this.AnchorLength.ToString("F2") + "m ,";
                            break;
                        case EPropertiesType.ExposedLength:
                            retVal += Resources.String138 + this.ExposedLength.ToString("F2") + "m ,";
                            break;
                        case EPropertiesType.LengthEvaluation:
                            // An evaluation of 0 selects String7 and any other value String8.
                            retVal += Resources.String139 + (this.LengthEvaluation == 0 ? Resources.String7 + " ," : Resources.String8 + " ,");
                            break;
                        case EPropertiesType.Compactness:
                            retVal += Resources.String140 + this.Compactness.ToString("F2") + "% ,";
                            break;
                        case EPropertiesType.CompactnessGrade:
                            // Grade and type fields index the description tables directly, so they
                            // must hold valid indices.
                            retVal += Resources.String141 + CAntGlobal.CompactnessGradeDesc[this.CompactnessGrade] + Resources.String60 + "  ,";
                            break;
                        case EPropertiesType.AnchorType:
                            retVal += Resources.String142 + CAntGlobal.AnchorTypeDesc[this.AnchorType] + " ,";
                            break;
                        case EPropertiesType.AnchoringGrade:
                            retVal += Resources.String143 + CAntGlobal.AnchoringGradeDesc[this.AnchoringGrade] + " ,";
                            break;
                        case EPropertiesType.GroutingMaterial:
                            retVal += Resources.String144 + CAntGlobal.GroutingMaterialDesc[this.GroutingMaterial] + " ,";
                            break;
                        case EPropertiesType.RockGrade:
                            retVal += Resources.String145 + CAntGlobal.AnchoringGradeDesc[this.RockGrade] + " ,";
                            break;
                        case EPropertiesType.FreeLength:
                            retVal += Resources.String146 + this.FreeLength.ToString("F2") + "m ,";
                            break;
                    }
                }
            }
            // Every item ends in a comma, so dropping the last character removes the trailing one.
            if (retVal.Length > 0)
            {
                retVal = retVal.Substring(0, retVal.Length - 1);
            }
            return retVal;
        }
        /// <summary>
        /// 获取缺陷描述字符串
        /// </summary>
        /// <returns></returns>
        public string getDefectStr()
        {
            // Besides building text, this rewrites every defect's StartDis/EndDis, which
            // SetExposedLength and CalCompactness depend on.
            string retVal = "";
            if (this.DefectList.Count > 0)
            {
                retVal += "\r\n";
            }
            for (int i = 0; i < this.DefectList.Count; i++)
            {
                CAntDefect defect = this.DefectList[i];
                // Distance is measured from the free point at the anchored speed plus the exposed
                // and free lengths, e.g. 20 samples, Interval 10 and speed 4000 give 0.4, plus 1.0
                // for 1.4.
                defect.StartDis = this.AnchorSpeed * ((defect.StartPos - this.AnchorFreePos) * this.Interval / 1000 / 1000) / 2 + this.ExposedLength + this.FreeLength;
                defect.EndDis = this.AnchorSpeed * ((defect.EndPos - this.AnchorFreePos) * this.Interval / 1000 / 1000) / 2 + this.ExposedLength + this.FreeLength;
                // Descriptions that are empty or contain the String5 text are regenerated from the
                // new distances; others are kept as entered.
                if (defect.Desc == "" || defect.Desc.Contains(Resources.String5))
                {
                    defect.Desc = string.Format(Resources.String6, defect.StartDis.ToString("F1"), defect.EndDis.ToString("F1"), CAntGlobal.DefectGradeDesc[(int)defect.Grade], CAntGlobal.DefectTypeDesc[(int)defect.Type]);
                }
            }
            // Defects are joined with full-width semicolons and the last ends with a full-width
            // full stop; a non-empty result starts on a new line.
            for (int i = 0; i < this.DefectList.Count - 1; i++)
            {
                retVal += this.DefectList[i].Desc + "；";
            }
            if (this.DefectList.Count > 0)
            {
                retVal += this.DefectList[this.DefectList.Count - 1].Desc + "。";
            }
            return retVal;
        }
        /// <summary>
        /// 计算某一段长度截至的点的索引
        /// </summary>
        /// <param name="type">1为外露段，2为自由段，3为锚固段</param>
        /// <returns></returns>
        private int calPointIndex(int type)
        {
            // Builds a private time axis so that CurDataX, which may be in length units, is not
            // used or changed.
            List<float> curDataX = new List<float>();
            for (int i = 0; i < this.CurDataY.Count; i++)
            {
                float total = this.Interval * i / 1000;
                curDataX.Add(total);
            }

            // The axis is zeroed at the top so that distances count from the top point.
            float baseline = curDataX[this.AnchorTopPos];
            for (int i = 0; i < curDataX.Count; i++)
            {
                curDataX[i] -= baseline;
            }

            int retVal = 0;
            float calSpeed = 0;
            float calLength = 0;

            if (type == 1)
            {
                calSpeed = this.RodSpeed;
                calLength = this.ExposedLength;
            }
            else if (type == 2)
            {
                calSpeed = this.RodSpeed;
                calLength = this.ExposedLength + this.FreeLength;
            }
            else if (type == 3)
            {
                calSpeed = this.AnchorSpeed;
                calLength = this.AnchorLength - (this.ExposedLength + this.FreeLength);
            }

            // Returns the first index whose distance reaches the target, or the one before it if
            // that is closer, e.g. 0.025 per step and target 0.5 land about 20 samples past the
            // top.
            for (int i = 0; i < curDataX.Count; i++)
            {
                float curLength = curDataX[i] * calSpeed / 1000 / 2;
                if (curLength > 0)
                {
                    retVal = i;
                    if (curLength >= calLength)
                    {
                        // The previous index is at least the top index, because a positive
                        // distance needs an index past the top.
                        baseline = curDataX[retVal - 1] * calSpeed / 1000 / 2;
                        if (Math.Abs(baseline - calLength) < Math.Abs(curLength - calLength))
                        {
                            return retVal - 1;
                        }
                        return retVal;
                    }
                }
            }
            // If the target is never reached the last index is returned; a type outside 1 to 3 has
            // speed 0 and yields 0.
            return retVal;
        }
        /// <summary>
        /// 计算缺陷到桩顶的距离
        /// </summary>
        public void calDefectToPiletopDistance()
        {
            // Rebuilds both parts of the summary; the defect part also refreshes every defect's
            // distances.
            this.IntegrityDetail = this.getIntegrityDetailStr();
            this.IntegrityDetail += this.getDefectStr();
        }
        /// <summary>
        /// 计算备份中对应左移或者右移之后的索引
        /// </summary>
        /// <param name="curPointIndex"></param>
        /// <returns></returns>
        private int calBackupPointIndex(int curPointIndex)
        {
            // Adds the net shift and clamps to the current curve, e.g. shift 3 maps index 10 to
            // 13, and shift -5 maps index 2 to 0.
            int retVal = curPointIndex + this.MoveLRCounter;
            if (retVal < 0)
            {
                return 0;
            }
            else if (retVal < this.CurDataX.Count)
            {
                return retVal;
            }
            else
            {
                return this.CurDataX.Count - 1;
            }
        }
        /// <summary>
        /// 备份中左移或者右移之后将数据移动到当前数据对象
        /// </summary>
        private void backupDataMoveToCurData()
        {
            // Same edge-padded rebuild as in MoveLeftOrRight, but reading the backup list directly
            // instead of a clone.
            if (this.MoveLRCounter > 0)
            {
                this.CurDataY.Clear();
                for (int i = this.MoveLRCounter; i < this.BakDataY.Count; i++)
                {
                    this.CurDataY.Add(this.BakDataY[i]);
                }
                for (int i = 0; i < this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(this.BakDataY[this.BakDataY.Count - 1]);
                }
            }
            else
            {
                this.CurDataY.Clear();
                for (int i = 0; i < -this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(this.BakDataY[0]);
                }
                for (int i = 0; i < this.BakDataY.Count + this.MoveLRCounter; i++)
                {
                    this.CurDataY.Add(this.BakDataY[i]);
                }
            }
            this.adjustXAxis();
        }
        /// <summary>
        /// 将顶点调整为零
        /// </summary>
        private void adjustXAxis()
        {
            // Subtracts the X value at the top index, e.g. [0,10,20,30] with top 2 becomes
            // [-20,-10,0,10]; a repeat call changes nothing unless the top has moved.
            float baseline = this.CurDataX[this.AnchorTopPos];
            for (int i = 0; i < this.CurDataX.Count; i++)
            {
                this.CurDataX[i] -= baseline;
            }
        }
    }
}
