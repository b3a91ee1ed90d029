/*
 * Processes sampled curves held as List<float>, and most methods rewrite the caller's list in
 * place. Index finders locate a main peak, the last sample before it that is at most 1.5% of its
 * value, and the sample nearest a given length. Other methods negate, offset, tilt, zero, detrend,
 * apply exponential gain, integrate, differentiate and smooth. LHFilter pads the data, runs one of
 * two private second-order recursive filters and shifts the result so the main peak returns to its
 * earlier position. The spectrum, phase and envelope methods zero-pad to a power of two, share the
 * private FFT and fill a caller-supplied list, while Clone deep-copies a serializable object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace IxteRel
{
    public class CAntAlogrithm
    {
        /// <summary>
        /// 查询最大峰值
        /// </summary>
        /// <param name="listY"></param>
        /// <returns></returns>
        public static int GetMaxPointIndex(List<float> listY)
        {
            // Null or empty input yields index 0, the same result as a peak at the first sample,
            // so a caller cannot tell the two apart.
            if (listY == null || listY.Count == 0)
            {
                return 0;
            }

            // The first pass finds the global maximum. The strict comparison keeps the earliest
            // index when the maximum value repeats.
            float Max = listY[0];
            int Index = 0;
            for (int i = 1; i < listY.Count; i++)
            {
                if (Max < listY[i])
                {
                    Max = listY[i];
                    Index = i;
                }
            }
            // The second pass prefers an earlier local peak: the first sample before the global
            // peak that is at least half of it and that none of the next nine samples exceeds.
            // Example: [0, 6, 4, 3, 3, 3, 3, 3, 3, 3, 3, 10] has its maximum 10 at index 11. Index
            // 1 holds 6 (12 >= 10) and indices 2 to 10 stay at or below 6, so 1 is returned.
            for (int i = 0; i < Index; i++)
            {
                if (listY[i] * 2 >= Max)
                {
                    bool bFind = true;
                    // Only indices i+1 through i+9 are checked, and the window is cut short at the
                    // end of the list. Equal values do not disqualify the candidate.
                    for (int j = i + 1; j < i + 10 && j < listY.Count; j++)
                    {
                        if (listY[i] < listY[j])
                        {
                            bFind = false;
                            break;
                        }
                    }
                    if (bFind)
                    {
                        Index = i;
                        break;
                    }
                }
            }
            return Index;
        }
        public static int GetJumpPointIndex(List<float> listY)
        {
            // An empty or null list returns 0 before GetMaxPointIndex is called.
            if (listY == null || listY.Count == 0)
            {
                return 0;
            }

            float fPer = 0.015f; //附加值比例  
            int Max = GetMaxPointIndex(listY);
            // Walks backward from the peak chosen by GetMaxPointIndex and returns the first index
            // whose value is at most 1.5% of the peak. A negative sample before a positive peak
            // also qualifies. Example: with a peak of 200, the nearest earlier sample at or below
            // 3 is returned. If no sample qualifies, the result is 0.
            for (int i = Max; i >= 0; i--)
            {
                if (listY[i]/listY[Max] <= fPer)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// 获取与桩长最接近的点序号
        /// </summary>
        /// <param name="listX"></param>
        /// <param name="axisType"></param>
        /// <param name="speed"></param>
        /// <param name="pileLen"></param>
        /// <returns></returns>
        public static int GetPointIndex(List<float> listX, CAxis.AxisType axisType, float speed, float pileLen)
        {
            // iIndex tracks the last point with a positive converted value. If no point reaches
            // pileLen, that index is returned, or 0 when no value is positive.
            int iIndex = 0;
            for (int i = 0; i < listX.Count; i++)
            {
                // On a depth axis each x value is multiplied by speed, divided by 1000 and halved
                // before comparison; other axes compare x directly. Example: x = 2000 with speed
                // 4000 gives 2000 * 4000 / 1000 / 2 = 4000.
                float fValue = axisType == CAxis.AxisType.AT_Depth ? listX[i] * speed / 1000 / 2 : listX[i];
                // Non-positive converted values are skipped and never become iIndex.
                if (fValue > 0)
                {
                    iIndex = i;

                    if (fValue >= pileLen)
                    {
                        // Picks the nearer of the two points bracketing pileLen. If the first
                        // point already reaches pileLen, it has no neighbour before it and is
                        // returned.
                        if (iIndex > 0 && Math.Abs((axisType == CAxis.AxisType.AT_Depth ? listX[iIndex - 1] * speed / 1000 / 2 : listX[iIndex - 1]) - pileLen) <
                            Math.Abs(fValue - pileLen))
                        {
                            return iIndex - 1;
                        }
                        else
                        {
                            return iIndex;
                        }

                    }
                }
            }
            return iIndex;
        }

        /// <summary>
        /// 数据翻转
        /// </summary>
        /// <param name="listY"></param>
        public static void Reverse(List<float> listY)
        {
            // Negation flips the curve about zero, so applying it twice restores the data.
            for (int i = 0; i < listY.Count; i++)
            {
                listY[i] = -listY[i];
            }
        }
        /// <summary>
        /// 数据的所有值都加上某个固定值
        /// </summary>
        /// <param name="listY">数据</param>
        /// <param name="value">加的值</param>
        public static void AddValue(List<float> listY, float value)
        {
            for (int i = 0; i < listY.Count; i++)
            {
                listY[i] = listY[i] + value;
            }
        }
        
        /// <summary>
        /// 曲线旋转
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="direction"></param>
        /// <param name="step"></param>
        /// <param name="startIndex"></param>
        public static void Rotate(List<float> listY, ROTATE_DIRECTION direction, float step, int startIndex)
        {
            // A negative start leaves the data unchanged. A start at or beyond Count also changes
            // nothing, because the loop does not run.
            if (startIndex < 0)
            {
                return;
            }
            // Adds a linear ramp of step per sample, measured from startIndex, when clockwise and
            // subtracts it otherwise, so the curve tilts about that point. startIndex itself and
            // earlier samples keep their values. Example: step 0.5 and startIndex 10 change index
            // 14 by 2.0.
            for (int i = startIndex; i < listY.Count; i++)
            {
                if (direction == ROTATE_DIRECTION.RD_CLOCKWISE)
                {
                    listY[i] += step * (i - startIndex);
                }
                else
                {
                    listY[i] -= step * (i - startIndex);
                }

            }
        }
        /// <summary>
        /// 数据段清零
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="direction"></param>
        /// <param name="startIndex"></param>
        public static void DataZero(List<float> listY, int direction, int startIndex)
        {
            if (startIndex < 0)
            {
                return;
            }
            int start = 0;
            int end = 0;
            // Direction 1 zeros the half-open range [0, startIndex); any other value zeros
            // [startIndex, Count). With direction 1, startIndex must not exceed Count.
            if (direction == 1)
            {
                start = 0;
                end = startIndex;
            }
            else
            {
                start = startIndex;
                end = listY.Count;
            }
            for (int i = start; i < end; i++)
            {
                listY[i] = 0;
            }
        }

        /// <summary>
        /// 数据段置非线性值对应的数据变化
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="startIndex"></param>
        public static void NonLineZero(List<float> listY, int startIndex)
        {
            if (startIndex < 0)
            {
                return;
            }
            // non_value is the per-sample slope of a ramp that is zero at startIndex and equals
            // the last sample at the end. Subtracting the ramp brings the last sample to exactly
            // zero and leaves startIndex and earlier samples as they are. Example: 11 samples,
            // startIndex 5 and a last value of 10 give a slope of 10 / 5 = 2, and index 10 loses 5
            // * 2 = 10. When startIndex is the last index the divisor is zero, but the loop below
            // does not run.
            float non_value = listY[listY.Count - 1] / (listY.Count - 1 - startIndex);
            for (int i = startIndex + 1; i < listY.Count; i++)
            {
                listY[i] -= (i - startIndex) * non_value;
            }
        }

        /// <summary>
        /// 点清除静电
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="topPos"></param>
        /// <param name="curPos"></param>
        public static void ClearDirectCurrent(List<float> listY, int topPos, int curPos)
        {
            // diff is read before any write, since the second loop changes listY[curPos]. It is
            // the offset that moves the sample at curPos to zero.
            float diff = 0 - listY[curPos];
            // Samples from topPos up to curPos get a ramp from 0 at topPos toward diff, so that
            // segment joins the shifted tail without a step. Everything from curPos on is shifted
            // by the full diff, and samples before topPos stay untouched. Example: listY[curPos] =
            // 3, topPos 0 and curPos 6 give diff -3 and a slope of -0.5, so index 4 gains -2 and
            // index 6 becomes 0.
            float diff_cycle = diff / (curPos - topPos);
            for (int i = topPos; i < curPos; i++)
            {
                listY[i] += (i - topPos) * diff_cycle;
            }
            for (int i = curPos; i < listY.Count; i++)
            {
                listY[i] = listY[i] + diff;

            }
        }

        public static void ExpAmplify(List<float> listY, int startPoint, int endPoint, int num)
        {
            if (startPoint < 0 || endPoint < 0)
            {
                return;
            }
            // range counts the samples from startPoint to endPoint inclusive. An endPoint before
            // startPoint makes range below 1 and returns without change.
            int range = endPoint - startPoint + 1;
            if (range < 1)
            {
                return;
            }
            // The gain at index i is exp((i - startPoint + 1) * ln(num) / range) = num^((i -
            // startPoint + 1) / range). It climbs geometrically and meets num at endPoint, where
            // the flat tail gain takes over. Example: startPoint 0, endPoint 3 and num 16 give
            // range 4 and gains 2, 4 and 8 for indices 0 to 2, then 16 from index 3 on.
            float diff_cycle = (float)Math.Log(num) / range;
            float exp = 0f;
            for (int i = startPoint; i < endPoint; i++)
            {
                exp = (float)Math.Exp((i - startPoint + 1) * diff_cycle);
                listY[i] = listY[i] * exp;
            }
            // Every sample from endPoint to the end gets the full gain num, while samples before
            // startPoint keep a gain of 1.
            for (int i = endPoint; i < listY.Count; i++)
            {
                listY[i] = listY[i] * num;
            }
        }
        /// <summary>
        /// Inverse of ExpAmplify with the same arguments: divides by the same gains, behind the
        /// same range guard.
        /// </summary>
        public static void ExpRecovery(List<float> listY, int startPoint, int endPoint, int num)
        {
            // The gains match ExpAmplify exactly, but float rounding means an amplify-then-recover
            // round trip may differ from the input in the last bits.
            int range = endPoint - startPoint + 1;
            if (range < 1 || startPoint < 0 || endPoint < 0)
                return;

            float diff_cycle = (float)System.Math.Log(num) / range;
            float exp = 0f;
            for (int i = startPoint; i < endPoint; i++)
            {
                exp = (float)System.Math.Exp((i - startPoint + 1) * diff_cycle);
                listY[i] = listY[i] / exp;
            }
            for (int i = endPoint; i < listY.Count; i++)
            {
                listY[i] = listY[i] / num;
            }
        }
        /// <summary>
        ///  积分处理，对当前数组中的数据，进行积分处理
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="cycle"></param>
        /// <param name="y0">设y(0)等于当前值</param>
        public static void Integrate(List<float> listY, float cycle, float y0)
        {
            // The output is a running rectangle-rule sum shifted by one sample: out[k] = y0 +
            // cycle * (in[0] + ... + in[k-1]), so out[0] is y0. Example: input [1, 2, 3] with
            // cycle 0.5 and y0 0 gives [0, 0.5, 1.5].
            int N = listY.Count;
            float current;
            float nextcurrent;
            current = listY[0] * cycle + y0;
            nextcurrent = current;
            listY[0] = y0;
            // Writes lag one index behind reads. listY[i - 1] is added to the sum before it is
            // overwritten, and nextcurrent holds the value due at the next slot, so the last input
            // sample never enters the sum.
            for (int i = 2; i < N; i++)
            {

                current = cycle * listY[i - 1] + current;
                listY[i - 1] = nextcurrent;
                nextcurrent = current;
            }
            // With a single sample the loop is skipped, and this line replaces y0 with in[0] *
            // cycle + y0. An empty list throws on the first read.
            listY[N - 1] = nextcurrent;

        }
        /// <summary>
        /// 微分处理
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="cycle"></param>
        public static void Differentiate(List<float> listY, float cycle)
        {
            int i = 0;
            int N = listY.Count;
            // The copy keeps the original values, so each forward difference uses unmodified
            // neighbours.
            List<float> listData = new List<float>(listY);
            for (i = 0; i < N - 1; i++)
            {
                listY[i] = (listData[i + 1] - listData[i]) / cycle;
            }

            // The last sample has no successor and repeats the previous difference. Example: [1,
            // 3, 6] with cycle 1 becomes [2, 3, 3]. At least two samples are needed for listY[i -
            // 1] to exist.
            listY[i] = listY[i - 1];
        }

        /// <summary>
        /// 高低通滤波
        /// </summary>
        /// <param name="isLowPass"></param>
        /// <param name="data"></param>
        /// <param name="interval"></param>
        /// <param name="lpVal"></param>
        public static void LHFilter(bool isLowPass, List<float> data, float interval, int lpVal)
        {
            List<float> listY = new List<float>();

            int N = data.Count();
            int startIdx = 0;
            // Only the first 255/1024 of the data, about a quarter, is searched for the largest
            // absolute value; for N = 1024 that is 255 samples. peakIdx stays 0 if no sample beats
            // data[0].
            int scanCount = 255 * N / 1024;
            int peakIdx = 0;
            float peakValue;
            int i = 0;
            peakValue = System.Math.Abs(data[0]);  //求振幅开始

            for (i = startIdx; i < startIdx + scanCount; i++)
            {
                if (System.Math.Abs(data[i]) > peakValue)
                {
                    peakValue = System.Math.Abs(data[i]);
                    peakIdx = i;
                }
            }  //求振幅结束
            // Builds a buffer of 2N samples: N/2 copies of data[0], then the data, then zeros. The
            // leading constant run lets the recursive filter settle on data[0] before the real
            // samples arrive.
            for (i = 0; i < N / 2; i++) //增加数据量
            {
                listY.Add(data[0]);
            }
            for (i = N / 2; i < N * 1.5; i++)
            {
                listY.Add(data[i - N / 2]);
            }
            for (i = N * 3 / 2; i < N * 2; i++)
            {
                listY.Add(0);
            }
            // interval is passed on as the sampling interval, and lpVal serves as the cutoff
            // frequency for either filter.
            if (isLowPass)
            {
                LowPassFilter(listY, interval, lpVal);
            }
            else
            {
                HighPassFilter(listY, interval, lpVal);
            }
            // Only the middle N samples are copied back, which drops the padding on both sides.
            for (i = N / 2; i < N * 3 / 2; i++) //移除增加的数据量
            {
                data[i - N / 2] = listY[i];
            }

            int preIdx;
            int lstIdx;
            //根据与初波相邻近的峰值点的位置来确定有效波的峰值点前后搜索范围
            preIdx = peakIdx - 200;
            lstIdx = peakIdx + 200;
            // The window is clipped to the data, and lstIdx itself is excluded from the search.
            if (preIdx < 0)
            {
                preIdx = 0;
            }
            if (lstIdx >= N)
            {
                lstIdx = N - 1;
            }
            // The sign of the filtered value at the original peak decides whether the largest or
            // the most negative sample in the window is sought. The search is seeded with data[0],
            // not the first value in the window, so startIdx stays 0 when data[0] already beats
            // the whole window.
            if (data[peakIdx] >= 0)  //如果初波为正往正方向扩展搜寻
            {
                peakValue = data[0];  //求峰值
                for (i = preIdx; i < lstIdx; i++)
                {
                    if (data[i] > peakValue)
                    {
                        peakValue = data[i];
                        startIdx = i;
                    }
                }
            }
            else  //初波值为负,反方向扩展搜寻
            {
                peakValue = data[0];
                for (i = preIdx; i < lstIdx; i++)
                {
                    if (data[i] < peakValue)
                    {
                        peakValue = data[i];
                        startIdx = i;
                    }
                }
            }
            // A peak found inside the window is always within 200 samples of peakIdx. This return
            // therefore fires only when startIdx stayed 0 and peakIdx lies beyond 200, and the
            // filtered data are then kept unshifted.
            if (System.Math.Abs(peakIdx - startIdx) > 200)
            {
                return;
            }

            int offset = 0;

            // offset = startIdx - peakIdx is how far filtering moved the main peak, and the data
            // are shifted by it so the peak returns to peakIdx. Example: peakIdx 100 and a
            // filtered peak at 112 give offset 12. Every sample moves 12 places left, and the last
            // 12 take the value at data[N - 1], which the left shift never overwrites.
            offset = startIdx - peakIdx;
            if (offset > 0)
            {
                for (i = 0; i < N - offset; i++)
                {
                    data[i] = data[i + offset];
                }
                for (i = N - offset; i < N; i++)
                {
                    data[i] = data[N - 1];
                }
            }
            else if (offset < 0)
            {
                // For a right shift the copy runs from the end backwards, so each source is read
                // before it is overwritten. Indices offset down to 0 are then filled with data[0],
                // which still holds the unshifted first value.
                offset = -offset;
                for (i = N - 1; i > offset; i--)
                {
                    data[i] = data[i - offset];
                }
                for (i = offset; i >= 0; i--)
                {
                    data[i] = data[0];
                }
            }
        }

        /// <summary>
        /// 低通滤波器
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="cycle">采样间隔(微秒)</param>
        /// <param name="lpVal">低通滤器波频率</param>
        private static void LowPassFilter(List<float> listY, float cycle, int lpVal)
        {
            int N = listY.Count;

            float PI = Convert.ToSingle(System.Math.PI);
            // fc is the sampling rate in Hz derived from an interval in microseconds; for example,
            // cycle 20 gives 50000.
            double fc = 1000000f / cycle;
            double fp = Convert.ToDouble(lpVal);
            // The coefficients are the bilinear second-order Butterworth low-pass (1.41421356 is
            // √2) scaled by fc², with K = π·fp/fc used in place of tan(π·fp/fc). temp equals fc²(1
            // + √2K + K²).
            double temp = fc * fc + PI * PI * fp * fp + 1.41421356 * PI * fp * fc;
            float ai;
            float b1 = Convert.ToSingle((2 * fc * fc - 2 * PI * PI * fp * fp) / temp);
            float b2 = Convert.ToSingle((fc * fc + PI * PI * fp * fp - 1.41421356 * PI * fp * fc) / temp);
            float ao = Convert.ToSingle((PI * PI * fp * fp) / temp);
            // ai and ci carry the two previous raw inputs, while listY[i - 1] and listY[i - 2]
            // already hold filtered outputs. The in-place update therefore forms y[i] = b1·y[i-1]
            // - b2·y[i-2] + ao·(x[i-2] + 2x[i-1] + x[i]). The first two samples pass through
            // unchanged.
            ai = listY[0];
            float ci = listY[1];
            float ti;
            for (int i = 2; i < N; i++)
            {
                ti = listY[i];

                listY[i] = -b2 * listY[i - 2] + b1 * listY[i - 1] + ao * (ai + 2 * ci + ti);

                ai = ci;
                ci = ti;
            }
        }
        private static void HighPassFilter(List<float> listY, float cycle, int hpVal)
        {
            int N = listY.Count;
            float PI = Convert.ToSingle(System.Math.PI);
            float hp = Convert.ToSingle(hpVal);
            // T = tan(π·hp·cycle/10^6) prewarps the cutoff, with the interval converted from
            // microseconds to seconds; hp 100 and cycle 20 give tan(0.002π) ≈ 0.00628. A1, A2 and
            // A3 are the matching high-pass coefficients normalised by J.
            float T = Convert.ToSingle(System.Math.Tan(PI * hp * cycle / 1000000f));
            float J = Convert.ToSingle(T * T + 1.41421356 * T + 1);
            float Ci;
            float A2 = -(2 * T * T - 2) / J;
            float A3 = Convert.ToSingle((T * T + 1 - 1.41421356 * T) / J);
            float A1 = 1 / J;
            Ci = listY[0];
            float Bi = listY[1];
            // The first two outputs are seeded with the earlier samples taken as zero. listY[0] is
            // overwritten first, so listY[1] is computed from the filtered value, and Ci keeps the raw one.
            listY[0] = A1 * listY[0];
            listY[1] = A2 * listY[0] + A1 * (listY[1] - 2 * Ci);
            float Ai;
            // This is the same in-place recursion as the low-pass, with input taps (1, -2, 1). Ci
            // and Bi hold the raw x[i-2] and x[i-1].
            for (int i = 2; i < N; i++)
            {
                Ai = listY[i];
                listY[i] = -A3 * listY[i - 2] + A2 * listY[i - 1] + A1 * (Ci - 2 * Bi + Ai);
                Ci = Bi;
                Bi = Ai;
            }
        }
        /// <summary>
        /// 曲线平滑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="curveSmooth"></param>
        public static void CurveSmooth(List<float> data, int curveSmooth)
        {
            // A width larger than the data, or one that is not positive, leaves the data
            // unchanged.
            if (data.Count < curveSmooth || curveSmooth <= 0)
            {
                return;
            }
            // Each window spans curveSmooth samples and starts step places left of i. The first
            // step samples and the last (curveSmooth + 1) / 2 are never rewritten. Example: width
            // 5 gives step 2 and replaces indices 2 to Count - 4 with the mean of i - 2 to i + 2,
            // leaving the last three as they were.
            int step = (curveSmooth - 1) / 2;
            int end = data.Count - (curveSmooth + 1) / 2;
            for (int i = step; i < end; i++)
            {
                float val = 0;
                int index = i - step;
                for (int j = 0; j < curveSmooth; j++)
                {
                    // Averaging happens in place, so the left part of each window already holds
                    // smoothed values from earlier iterations, and the result depends on the scan
                    // order.
                    val += data[index + j];
                }
                data[i] = val / curveSmooth;
            }
        }

        public static void CurveSmooth(List<float> data, int startIndex, int endIndex, int curveSmooth)
        {
            if (data.Count < curveSmooth || curveSmooth <= 0)
            {
                return;
            }
            // The guard compares the width with the whole list, not with the copied range. If the
            // range is shorter than the width, every inner pass returns unchanged; endIndex is
            // inclusive.
            List<float> tempData = new List<float>();
            for (int i = startIndex; i <= endIndex; i++)
            {
                tempData.Add(data[i]);
            }
            // The moving average runs 100 times over the copy. The copy's end samples stay fixed
            // in every pass, so the smoothed segment still meets the surrounding data at its ends.
            for (int i = 0; i < 100; i++)
            {
                CurveSmooth(tempData, curveSmooth);
            }
            for (int i = startIndex; i <= endIndex; i++)
            {
                data[i] = tempData[i - startIndex];
            }
        }

        /// <summary>
        /// 快速傅里叶变换及反变换
        /// </summary>
        /// <param name="xinRe">实部</param>
        /// <param name="xinIm">虚部 清零</param>
        /// <param name="N">样本数量以2为底的指数</param>
        /// <param name="flag"></param>
        private static void FFT(ref List<float> xinRe, ref List<float> xinIm, Int32 N, Int32 flag = 1)
        {
            Int32 i, j, L, J, k, n, NV2;
            Double R, P, Cc, Ss, Tre, Tim, Arg;
            Double PI = System.Math.PI;
            // n = 2^N is the transform length. If either list is shorter nothing changes, and only
            // the first n entries are transformed.
            n = Convert.ToInt32(System.Math.Pow(2, N));
            if (xinIm.Count < n || xinRe.Count < n)
                return;

            // These are decimation-in-frequency radix-2 butterflies. Stage i works on blocks of L
            // = 2^(N - i) with half-size NV2, keeping the sum at j and the difference times the
            // twiddle at k = j + NV2.
            for (i = 0; i < N; i++)
            {
                L = Convert.ToInt32(System.Math.Pow(2, (N - i)));
                NV2 = L / 2;
                R = 1;
                P = 0;
                Arg = PI / NV2;
                Cc = Math.Cos(Arg);
                // flag 1 gives Ss = -sin, the e^(-iθ) twiddle of the forward transform, and flag
                // -1 gives the inverse sign.
                Ss = Math.Sin(Arg) * flag * -1;
                for (J = 0; J < NV2; J++)
                {
                    for (j = J; j < n; j += L)
                    {
                        k = j + NV2;
                        Tre = xinRe[j] + xinRe[k];
                        Tim = xinIm[j] + xinIm[k];
                        double X = xinRe[j] - xinRe[k];
                        double Y = xinIm[j] - xinIm[k];
                        xinRe[k] = Convert.ToSingle(X * R - Y * P);
                        xinIm[k] = Convert.ToSingle(X * P + Y * R);
                        xinRe[j] = Convert.ToSingle(Tre);
                        xinIm[j] = Convert.ToSingle(Tim);
                    }
                    // The twiddle (R, P) is advanced by complex multiplication with (Cc, Ss)
                    // rather than by calling cos and sin for each J.
                    Tre = R * Cc - P * Ss;
                    Tim = R * Ss + P * Cc;
                    R = Tre;
                    P = Tim;
                }
            }
            // The butterflies leave their outputs in bit-reversed order, and this loop swaps each
            // pair once using the 1-based counters i and J. Example: with n = 8, the 0-based
            // positions 1 and 4 trade places, as do 3 and 6.
            Int32 NM1 = n / 2;
            Int32 NM2 = n - 1;
            J = 1;
            for (i = 1; i <= NM2; i++)
            {
                if (i <= J)
                {
                    Tre = xinRe[J - 1];
                    Tim = xinIm[J - 1];
                    xinRe[J - 1] = xinRe[i - 1];
                    xinIm[J - 1] = xinIm[i - 1];
                    xinRe[i - 1] = Convert.ToSingle(Tre);
                    xinIm[i - 1] = Convert.ToSingle(Tim);
                }
                int k1 = NM1;
                while (k1 < J)
                {
                    J = J - k1;
                    k1 = k1 / 2;
                }
                J = J + k1;
            }
            // Only the inverse transform is scaled by 1/n, so a forward transform followed by an
            // inverse one returns the input.
            if (flag == -1)
            {
                float fVal = 1.0f / n;
                for (i = 0; i < n; i++)
                {
                    xinIm[i] *= fVal;
                    xinRe[i] *= fVal;
                }
            }
        }


        /// <summary>
        /// 计算声谱
        /// </summary>
        /// <param name="listY"></param>
        /// <param name="specData">谱数据</param>
        /// <param name="cycle"></param>
        /// <param name="refineIndex">精确级别</param>
        public static void GetSpectrumData(List<float> listY, ref List<float> specData, float cycle, int refineIndex, int flag = 1)
        {
            List<float> xinRe = new List<float>();
            List<float> xinIm = new List<float>();
            specData.Clear();
            int N = listY.Count;
            float fAvg = 0;
            int i = 0;


            // Keeps every refineIndex-th sample, N / refineIndex of them by integer division.
            // refineIndex must be at least 1.
            for (i = 0; i < N / refineIndex; i++)
            {
                xinRe.Add(listY[i * refineIndex]);
                fAvg += xinRe[i];
                xinIm.Add(0.0f);
            }
            // fAvg becomes the sum times refineIndex over N, which equals the mean of the kept
            // samples when N is a multiple of refineIndex. Subtracting it below removes the
            // zero-frequency term.
            fAvg *= refineIndex;
            fAvg /= N;
            // With refineIndex > 1 the kept samples are zero-padded back to N. The transform then
            // spans refineIndex times their duration, so its bins lie closer together in
            // frequency.
            if (refineIndex > 1)
            {
                for (i = N / refineIndex; i < N; i++)
                {
                    xinRe.Add(0);
                    xinIm.Add(0);
                }
            }
            for (i = 0; i < N / refineIndex; i++)
            {
                xinRe[i] -= fAvg;
            }

            int Temp = 1;
            int T = 0;

            // 2^T is the smallest power of two that holds Count; a count that is no power of two
            // is padded with zeros up to it, so the transform always covers every sample.
            for (i = 1; i < 100; i++)
            {
                Temp = 2 * Temp;
                if (Temp >= listY.Count())
                {
                    T = i;
                    break;
                }
            }
            // Padding starts at the original count N, which is both lists' length at this point.
            for (i = N; i < Temp; i++)
            {
                xinRe.Add(0);
                xinIm.Add(0);
            }
            N = Temp;
            FFT(ref xinRe, ref xinIm, T, flag);

            // Only bins below N / 2 are output, each as its magnitude divided by N / 2, and both
            // branches compute the same value. Example: 1000 samples pad to 1024 with T = 10, and
            // specData receives 512 values.
            for (i = 0; i < N; i++)
            {
                if (i < N / 4)
                {
                    specData.Add(Convert.ToSingle(Math.Sqrt((xinRe[i] * xinRe[i]) + (xinIm[i] * xinIm[i])) / (N / 2)));
                }
                else if (i < N / 2)
                {
                    specData.Add(Convert.ToSingle(Math.Sqrt((xinRe[i] * xinRe[i]) + (xinIm[i] * xinIm[i])) / (N / 2)));
                }
            }
        }
        /// <summary>
        /// 求快速傅里叶相位
        /// </summary>
        /// <param name="listY">数据源</param>
        /// <param name="data">结果数据源</param>
        public static void GetPhaseData(List<float> listY, ref List<float> data)
        {
            data.Clear();
            List<float> Re = new List<float>();
            List<float> Im = new List<float>();
            int N = listY.Count;
            int T = 1;
            float fAvg;
            List<float> amdReal;
            List<float> amdImag;

            int Temp = 1;

            // As in the spectrum, a count that is no power of two is padded with zeros up to the
            // next one, 2^T.
            for (int i = 1; i < 100; i++)
            {
                T = i;
                Temp = 2 * Temp;
                if (Temp >= listY.Count())
                {
                    break;
                }
            }

            fAvg = 0;

            // Unlike in the spectrum, the mean is not removed before the transform.
            for (int i = 0; i < N; i++)
            {
                Re.Add(listY[i]);
                fAvg += Re[i];
                Im.Add(0);
            }
            for (int i = N; i < Temp; i++)
            {
                Re.Add(0);
                Im.Add(0);
            }
            N = Temp;

            FFT(ref Re, ref Im, T);

            amdReal = new List<float>();
            amdImag = new List<float>();

            // Builds the analytic signal: the zero-frequency bin is kept, bins 1 to N/2 - 1 are
            // doubled, and the rest, including N/2, are zeroed. After the inverse transform the
            // imaginary part is the Hilbert transform of the padded input.
            for (int i = 0; i < N; i++)
            {
                if (i == 0)
                {
                    amdImag.Add(Im[i]);
                    amdReal.Add(Re[i]);
                }
                else if (i < N / 2)
                {
                    amdImag.Add(Im[i] * 2);
                    amdReal.Add(Re[i] * 2);
                }
                else
                {
                    amdImag.Add(0);
                    amdReal.Add(0);
                }
            }
            // flag -1 runs FFT as the inverse transform, including the 1/N scaling.
            FFT(ref amdReal, ref amdImag, T, -1);
            // Only the original Count values are output, so the padding is dropped. Math.Atan of a
            // ratio, unlike Atan2, keeps each phase within [-π/2, π/2] and loses the quadrant. A
            // zero sample gives ±π/2, or NaN when the Hilbert value is also zero.
            for (int i = 0; i < listY.Count(); i++)
            {
                data.Add((float)Math.Atan(-amdImag[i] / listY[i]));
            }
        }

        /// <summary>
        /// 求包络
        /// </summary>
        /// <param name="listY">数据源</param>
        /// <param name="data">结果数据</param>
        public static void GetReflectExtData(List<float> listY, ref List<float> data)
        {
            data.Clear();
            List<float> Re = new List<float>();
            List<float> Im = new List<float>();
            int N = listY.Count;
            int T = 1;
            float fAvg;
            List<float> amdReal;
            List<float> amdImag;

            int Temp = 1;

            for (int i = 1; i < 100; i++)
            {
                T = i;
                Temp = 2 * Temp;
                if (Temp >= listY.Count())
                {
                    break;
                }
            }

            fAvg = 0;

            for (int i = 0; i < N; i++)
            {
                Re.Add(listY[i]);
                fAvg += Re[i];
                Im.Add(0);
            }
            for (int i = N; i < Temp; i++)
            {
                Re.Add(0);
                Im.Add(0);
            }
            N = Temp;

            // The padding, transform and analytic-signal construction here match GetPhaseData.
            FFT(ref Re, ref Im, T);

            amdReal = new List<float>();
            amdImag = new List<float>();

            for (int i = 0; i < N; i++)
            {
                if (i == 0)
                {
                    amdImag.Add(Im[i]);
                    amdReal.Add(Re[i]);
                }
                else if (i < N / 2)
                {
                    amdImag.Add(Im[i] * 2);
                    amdReal.Add(Re[i] * 2);
                }
                else
                {
                    amdImag.Add(0);
                    amdReal.Add(0);
                }
            }
            FFT(ref amdReal, ref amdImag, T, -1);
            for (int i = 0; i < listY.Count(); i++)
            {
                // The envelope is sqrt(h² + x²), with the original sample as x and the Hilbert
                // value from the inverse transform as h. Example: x = 3 and h = 4 give 5. The
                // output keeps the original length.
                data.Add((float)Math.Sqrt(amdImag[i] * amdImag[i] + listY[i] * listY[i]));
            }
           
        }

        /// <summary>
        /// 深度克隆
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="RealObject"></param>
        /// <returns></returns>
        public static T Clone<T>(T RealObject)
        {
            // Deep-copies by serializing the whole object graph into a memory stream with
            // BinaryFormatter and deserializing a new graph from it. Every type in the graph must
            // be marked [Serializable], or Serialize throws a SerializationException.
            using (Stream objectStream = new MemoryStream())
            {
                //利用 System.Runtime.Serialization序列化与反序列化完成引用对象的复制  
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, RealObject);
                // The stream is rewound first because Serialize leaves its position at the end.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }
    }
}
