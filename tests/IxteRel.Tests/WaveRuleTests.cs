/*
 * Checks the rules of the wave and analysis classes against the test recording. These cover
 * placing the top, bottom, exposed and free points from a baseline sample, defects and the
 * integrity text they produce, compactness and grades, and length verdicts. They also cover
 * shifts, amplitude edits, filters, rod speed, averaging, undo and redo, the global description
 * tables, spectrum helpers, and bitmap and metafile exports. Each test opens a fresh CAntxData, so
 * edits made in one test never reach another. Most expected lengths come from the formula speed ×
 * sample span × 10e-6 / 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CalculationLib;
using Xunit;

namespace IxteRel.Tests
{
    public class WaveRuleTests
    {
        static CAntxData Open() { return new CAntxData(TestFiles.Recording()); }

        /// <summary>
        /// Defaults to wave 1, whose top starts at 50 and bottom at 535, as the shift test shows.
        /// </summary>
        static CAntWaveData Wave(int index = 1) { return Open().WaveList[index]; }

        [Fact]
        public void PointsAreSetFromTheBaselineAndImpossibleMovesAreRefused()
        {
            var wave = Wave();
            // SetBaseLinePos picks the sample, and SetAnchorTopOrBtmOrEpd assigns it to a point: 1
            // top, 2 bottom, 3 exposed, 4 free. Moving the top to 60 leaves the exposed and free
            // points 20 and 60 samples after it.
            wave.SetBaseLinePos(60);
            wave.SetAnchorTopOrBtmOrEpd(1);
            Assert.Equal(new[] { 60, 80, 120 }, new[] { wave.AnchorTopPos, wave.AnchorEpdPos, wave.AnchorFreePos });
            // The top becomes the zero of the x data.
            Assert.Equal(0f, wave.CurDataX[60], 5);

            wave.SetBaseLinePos(600);
            wave.SetAnchorTopOrBtmOrEpd(2);
            Assert.Equal(600, wave.AnchorBtmPos);
            Assert.True(wave.AnchorLength > 10f);

            wave.SetBaseLinePos(100);
            wave.SetAnchorTopOrBtmOrEpd(3);
            Assert.Equal(100, wave.AnchorEpdPos);
            Assert.Equal(140, wave.AnchorFreePos);
            // The 40 samples from top 60 to exposed point 100, at speed 5000, give 5000 × 40 ×
            // 10e-6 / 2 = 1.0 m.
            Assert.Equal(5000f * (40 * 10e-6f) / 2, wave.ExposedLength, 4);

            wave.SetBaseLinePos(200);
            wave.SetAnchorTopOrBtmOrEpd(4);
            Assert.Equal(200, wave.AnchorFreePos);
            // Top 60 to free point 200 is 140 samples, or 3.5 m. Subtracting the 1.0 m exposed
            // length leaves a free length of 2.5 m.
            Assert.Equal(5000f * (140 * 10e-6f) / 2 - wave.ExposedLength, wave.FreeLength, 4);

            // refused: bottom before the free point, free point past the bottom, exposed point before the top
            wave.SetBaseLinePos(150);
            wave.SetAnchorTopOrBtmOrEpd(2);
            Assert.Equal(600, wave.AnchorBtmPos);
            wave.SetBaseLinePos(700);
            wave.SetAnchorTopOrBtmOrEpd(4);
            Assert.Equal(200, wave.AnchorFreePos);
            wave.SetBaseLinePos(30);
            wave.SetAnchorTopOrBtmOrEpd(3);
            Assert.Equal(100, wave.AnchorEpdPos);

            // a defect blocks moving the free point past its start
            Assert.True(wave.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 300, EndPos = 320 }));
            wave.SetBaseLinePos(310);
            wave.SetAnchorTopOrBtmOrEpd(4);
            Assert.Equal(200, wave.AnchorFreePos);
        }

        [Fact]
        public void DefectsMustLieBetweenFreeAndBottomAndFeedTheIntegrityText()
        {
            var wave = Wave();
            // Spans at 100–200 and 500–540 are refused, the second because it runs past the bottom
            // at 535. A null defect is refused too.
            Assert.False(wave.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 100, EndPos = 200 }));
            Assert.False(wave.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 500, EndPos = 540 }));
            Assert.False(wave.SetDefect(null));
            Assert.True(wave.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 210, EndPos = 230 }));
            Assert.True(wave.SetDefect(new CAntDefect(EDefectType.Joint, EDefectGrade.Serious) { StartPos = 410, EndPos = 430 }));

            var first = wave.DefectList[0];
            // At speed 4000, a span of 100 samples is 4000 × 100 × 10e-6 / 2 = 2.0 m. Adding 1.5 m
            // gives 3.5 m.
            Assert.Equal(4000f * (100 * 10e-6f) / 2 + 1.5f, first.StartDis, 3);
            Assert.Contains(Properties.Resources.String5, first.Desc);
            Assert.Contains(CAntGlobal.DefectTypeDesc[(int)EDefectType.Joint], wave.DefectList[1].Desc);
            // IntegrityDetail joins the defect descriptions with ；, ends with 。, and includes the
            // length text.
            Assert.Contains(first.Desc + "；", wave.IntegrityDetail);
            Assert.EndsWith(wave.DefectList[1].Desc + "。", wave.IntegrityDetail);
            Assert.Contains(Properties.Resources.String137 + "10.00m", wave.IntegrityDetail);

            first.Desc = "user text";
            // Recalculating distances keeps a description the user has already edited.
            wave.calDefectToPiletopDistance();
            Assert.Equal("user text", first.Desc);

            // DeleteDefect(false) removes one defect, here the Joint one. DeleteDefect(true)
            // clears the rest and removes their text from the detail.
            wave.DeleteDefect(false);
            Assert.Single(wave.DefectList);
            Assert.DoesNotContain(CAntGlobal.DefectTypeDesc[(int)EDefectType.Joint], wave.IntegrityDetail);
            wave.DeleteDefect(true);
            Assert.Empty(wave.DefectList);
            Assert.DoesNotContain("user text", wave.IntegrityDetail);
        }

        [Fact]
        public void EnergyRangeGivesCompactnessAndGrades()
        {
            var wave = Wave();
            // Without an energy range, CalCompactness returns false.
            Assert.False(wave.CalCompactness());
            wave.SetBaseLinePos(50);
            // Takes the first sample within 30 after the baseline 50 that is positive and below 30
            // percent of the sample at 50. r is that ratio.
            int end = Enumerable.Range(51, 30).First(i => wave.CurDataY[i] > 0 && wave.CurDataY[i] / wave.CurDataY[50] < 0.3f);
            float r = wave.CurDataY[end] / wave.CurDataY[50];
            Assert.True(wave.SetEnerayPos(1, end));
            // Compactness is (1 − (0.3 + 0.4r)·r)·100. For r = 0.25 this is (1 − 0.4 × 0.25)·100 =
            // 90.
            Assert.Equal((1 - (0.3f + 0.4f * r) * r) * 100, wave.Compactness, 3);

            // Compactness values 70, 78, 85 and 95 map to grades Ⅲ, Ⅱ, Ⅰ and Good. While the
            // length conforms, the anchoring grade follows the same steps.
            var grades = new[] { (70f, ECompactnessGrade.Ⅲ), (78f, ECompactnessGrade.Ⅱ), (85f, ECompactnessGrade.Ⅰ), (95f, ECompactnessGrade.Good) };
            var anchoring = new[] { EAnchoringGrade.Ⅲ, EAnchoringGrade.Ⅱ, EAnchoringGrade.Ⅰ, EAnchoringGrade.Good };
            for (int i = 0; i < grades.Length; i++)
            {
                wave.Compactness = grades[i].Item1;
                wave.CalCompactnessGrade();
                wave.CalAnchoringGrade();
                Assert.Equal((int)grades[i].Item2, wave.CompactnessGrade);
                Assert.Equal((int)anchoring[i], wave.AnchoringGrade);
            }
            Assert.Contains(CAntGlobal.CompactnessGradeDesc[wave.CompactnessGrade] + Properties.Resources.String60, wave.IntegrityDetail);
            // A value above 100 still grades as Good.
            wave.Compactness = 130;
            wave.CalCompactnessGrade();
            Assert.Equal((int)ECompactnessGrade.Good, wave.CompactnessGrade);

            // a short bolt puts the anchoring grade at Ⅲ whatever the compactness
            wave.AnchorLength = 9.4f;
            wave.CalLengthEvaluation();
            wave.CalAnchoringGrade();
            Assert.Equal((int)ELengthEvaluation.NotConforming, wave.LengthEvaluation);
            Assert.Equal((int)EAnchoringGrade.Ⅲ, wave.AnchoringGrade);
            Assert.Contains(Properties.Resources.String8, wave.getIntegrityDetailStr());

            // the defect method counts the defect-free share of the anchored section
            wave.AnchorLength = 10f;
            wave.CalCompactnessType = 1;
            wave.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 210, EndPos = 230 });
            // The defect at 210–230 spans 20 samples, 0.4 m at speed 4000. Compactness is (8.5 −
            // 0.4) / 8.5 × 100 ≈ 95.29.
            Assert.Equal((8.5f - 0.4f) / 8.5f * 100, wave.Compactness, 2);
        }

        [Fact]
        public void LengthVerdictNeedsNinetyFivePercentAndHalfAMetre()
        {
            var wave = Wave();
            // 9.6 of 10 passes. 9.4 of 10 falls below 95 percent. 19.4 of 20 reaches 97 percent
            // but is 0.6 m short. 12 of 10 passes.
            foreach (var (design, measured, ok) in new[] { (10f, 9.6f, true), (10f, 9.4f, false), (20f, 19.4f, false), (10f, 12f, true) })
            {
                wave.PreAnchorLength = design;
                wave.AnchorLength = measured;
                wave.CalLengthEvaluation();
                Assert.Equal(ok ? (int)ELengthEvaluation.Conforming : (int)ELengthEvaluation.NotConforming, wave.LengthEvaluation);
            }
        }

        [Fact]
        public void ShiftsKeepMarksOnTheCurveAndAreRefusedAtTheEnds()
        {
            var wave = Wave();
            var raw = wave.BakDataY.ToList();
            // A positive shift moves the curve and its marks left. Top 50 becomes 45, bottom 535
            // becomes 530, index 0 takes raw[5], and the last sample stays raw[1023].
            wave.MoveLeftOrRight(5);
            Assert.Equal(45, wave.AnchorTopPos);
            Assert.Equal(530, wave.AnchorBtmPos);
            Assert.Equal(raw[5], wave.CurDataY[0]);
            Assert.Equal(raw[1023], wave.CurDataY[1023]);
            // Shifting by −8 moves everything back right, for a net shift of 3. The top reaches 53
            // and raw[0] sits at index 2.
            wave.MoveLeftOrRight(-8);
            Assert.Equal(53, wave.AnchorTopPos);
            Assert.Equal(raw[0], wave.CurDataY[2]);
            // A shift of 60 would put the top before sample 0, so it is refused.
            wave.MoveLeftOrRight(60);
            Assert.Equal(53, wave.AnchorTopPos);

            // near the end of a left-shifted curve the backup index stops at its last sample
            var shifted = Wave();
            shifted.MoveLeftOrRight(5);
            // Zooming view samples 1017–1020 scales the backup at the shifted indices from 1022
            // onward and leaves the start unchanged.
            shifted.PartZoom(1017, 1020, 1);
            Assert.Equal(raw[1], shifted.BakDataY[1]);
            Assert.Equal(raw[1022] * 1.05f, shifted.BakDataY[1022], 5);

            var data = Open();
            data.WaveList[2].MoveLeftOrRight(-4);
            data.SetCurWaveIndex(1);
            // Every wave is moved so its top matches the current wave's top at 50, which undoes
            // the −4 shift on wave 2.
            data.AlignWaveToTopPos();
            Assert.All(data.WaveList, w => Assert.Equal(50, w.AnchorTopPos));

            var log = new CAntAnalyseLog(data);
            log.WaveList[3].MoveLeftOrRight(3);
            // The log's own alignment brings its shifted channel back to the common top of 50.
            log.AlignChanelToTopPos();
            Assert.All(log.WaveList, w => Assert.Equal(50, w.AnchorTopPos));
            Assert.Equal(50, data.WaveList[3].AnchorTopPos);
        }

        [Fact]
        public void AmplitudeEditsChangeTheCurveAndCanBeUndoneByTheirInverse()
        {
            var wave = Wave();
            var raw = wave.CurDataY.ToList();

            // Expand steps the multiple by its argument. Two steps of 3 stop at 4, and −9 stops at
            // 0.
            wave.Expand(3); wave.Expand(3);
            Assert.Equal(4, wave.ExpandMultiple);
            wave.Expand(-9);
            Assert.Equal(0, wave.ExpandMultiple);

            wave.Reverse();
            // Reverse negates every sample, and a second Reverse restores them.
            Assert.Equal(-raw[50], wave.CurDataY[50]);
            wave.Reverse();

            // ExpAmplify(200, 4) leaves samples before 200 unchanged and multiplies sample 600 by
            // 4. Samples in between grow.
            wave.ExpAmplify(200, 4);
            Assert.Equal(raw[100], wave.CurDataY[100]);
            Assert.Equal(raw[600] * 4, wave.CurDataY[600], 5);
            Assert.True(Math.Abs(wave.CurDataY[300]) > Math.Abs(raw[300]));
            // A multiple of 101 is refused, and 4 is kept.
            wave.ExpAmplify(200, 101);
            Assert.Equal(4, wave.ExpMultiple);
            // Setting the multiple back to 1 returns the curve to its raw values within 1e-4.
            wave.ExpAmplify(200, 1);
            for (int i = 0; i < 1024; i += 50) Assert.Equal(raw[i], wave.CurDataY[i], 4);
            wave.SetBaseLinePos(300);
            wave.SetExpStartPoint();
            // SetExpStartPoint takes the current baseline sample as the amplification start.
            Assert.Equal(300, wave.ExpStartPoint);

            wave.PartZoom(100, 110, 1);
            // Samples 100–110 are scaled by 1.05, and sample 111 is untouched.
            Assert.Equal(raw[105] * 1.05f, wave.CurDataY[105], 5);
            Assert.Equal(raw[111], wave.CurDataY[111], 5);
            // An end index past the curve is refused, so the earlier zoom remains.
            wave.PartZoom(100, 2000, 1);
            Assert.Equal(raw[105] * 1.05f, wave.CurDataY[105], 5);

            // Smoothing changes only samples inside 300–340, as the unchanged sample at 400 shows.
            wave.PartSmooth(300, 340);
            Assert.NotEqual(raw[320], wave.CurDataY[320]);
            Assert.Equal(raw[400], wave.CurDataY[400], 5);

            wave.SetBaseLinePos(500);
            float before = wave.CurDataY[900];
            // Rotate(1) changes samples after the baseline at 500, and Rotate(0) restores them.
            wave.Rotate(1);
            Assert.NotEqual(before, wave.CurDataY[900]);
            Assert.Equal(raw[400], wave.CurDataY[400], 5);
            wave.Rotate(0);
            Assert.Equal(before, wave.CurDataY[900], 4);
        }

        [Fact]
        public void FiltersIntegrationAndDifferentiation()
        {
            var wave = Wave();
            var raw = wave.CurDataY.ToList();
            // Cut-offs of 0 and 50000 leave the curve unchanged, and LowPass then reads 20000.
            wave.LowPassFilter(0);
            wave.HighPassFilter(50000);
            Assert.Equal(raw, wave.CurDataY);
            Assert.Equal(20000, wave.LowPass);

            wave.LowPassFilter(2000);
            Assert.Equal(2000, wave.LowPass);
            // Roughness is the sum of absolute steps between neighbouring samples over the first
            // 1000. Low-pass filtering must lower it.
            float roughRaw = Enumerable.Range(1, 1000).Sum(i => Math.Abs(raw[i] - raw[i - 1]));
            float roughLow = Enumerable.Range(1, 1000).Sum(i => Math.Abs(wave.CurDataY[i] - wave.CurDataY[i - 1]));
            Assert.True(roughLow < roughRaw);

            var high = Wave();
            high.HighPassFilter(10000);
            Assert.Equal(10000, high.HighPass);
            Assert.NotEqual(raw[300], high.CurDataY[300]);

            var diff = Wave();
            diff.Differentiate();
            Assert.Equal(1, diff.IntegralOrNot);
            // Each derivative sample is the forward step divided by 0.01. Integrate reverses it to
            // the raw curve within 1e-3.
            Assert.Equal((raw[101] - raw[100]) / 0.01f, diff.CurDataY[100], 2);
            diff.Integrate();
            Assert.Equal(0, diff.IntegralOrNot);
            for (int i = 0; i < 1000; i += 50) Assert.Equal(raw[i], diff.CurDataY[i], 3);
        }

        [Fact]
        public void RodSpeedMovesOnlyTheCurrentWaveAndTheAverageCountsFlaggedWaves()
        {
            var data = Open();
            data.SetCurWaveIndex(2);
            // At speed 4000, wave 2's 20 exposed samples give 4000 × 20 × 10e-6 / 2 = 0.4 m, while
            // wave 1 keeps 0.5 m.
            data.SetRodSpeed(4000);
            Assert.Equal(4000f, data.ProjInf.RodSpeed);
            Assert.Equal(4000f * (20 * 10e-6f) / 2, data.WaveList[2].ExposedLength, 4);
            Assert.Equal(0.5f, data.WaveList[1].ExposedLength, 4);

            data.WaveList.RemoveAt(0);
            data.WaveList[1].CalAvgOrNot = 0;
            // After the removal, only waves 0 and 2 are flagged, so the average is their
            // sample-by-sample mean. Its Index is 0, its top is 50, and an empty CAntxData yields
            // null.
            var avg = data.CalAvgWaveData();
            Assert.Equal(0, avg.Index);
            for (int j = 0; j < 1024; j += 41)
                Assert.Equal((data.WaveList[0].BakDataY[j] + data.WaveList[2].BakDataY[j]) / 2, avg.BakDataY[j], 5);
            Assert.Equal(50, avg.AnchorTopPos);
            Assert.Null(new CAntxData().CalAvgWaveData());
        }

        [Fact]
        public void UndoAndRedoRestoreSnapshots()
        {
            var data = Open();
            var list = new List<int> { 1 };
            var history = new CAntUndoRedo();
            // Undo with an empty stack leaves the data as it was.
            history.Undo(ref data, ref list);
            Assert.Equal(50, data.WaveList[1].AnchorTopPos);

            history.UndoStack.Push(data, list);
            data.WaveList[1].SetBaseLinePos(60);
            data.WaveList[1].SetAnchorTopOrBtmOrEpd(1);
            list = new List<int> { 2 };
            // Undo restores both the pushed snapshot and its list. Redo brings back the later
            // state and leaves the redo stack empty.
            history.Undo(ref data, ref list);
            Assert.Equal(50, data.WaveList[1].AnchorTopPos);
            Assert.Equal(new List<int> { 1 }, list);
            history.Redo(ref data, ref list);
            Assert.Equal(60, data.WaveList[1].AnchorTopPos);
            Assert.Equal(new List<int> { 2 }, list);
            Assert.Equal(0, history.RedoStack.Count());

            // Twenty pushes leave 15 entries, so the undo stack keeps at most 15 snapshots.
            for (int i = 0; i < 20; i++) history.UndoStack.Push(data, list);
            Assert.Equal(15, history.UndoStack.Count());
            history.Clear();
            Assert.Equal(0, history.UndoStack.Count());
        }

        [Fact]
        public void GlobalTablesRefillInPlaceAndTheLogCollectsProperties()
        {
            string[] types = CAntGlobal.DefectTypeDesc;
            types[0] = "x";
            // reflushData refills the existing array in place, so a saved reference sees the
            // overwritten entry restored.
            CAntGlobal.reflushData();
            Assert.Same(types, CAntGlobal.DefectTypeDesc);
            Assert.Equal(Properties.Resources.String9, types[0]);

            var data = Open();
            // GetProperties fills string values from the recording's project information, with
            // speed 4000 shown as "4000".
            data.GetProperties();
            Assert.Equal("测试工程", data.Properties["ProjName"]);
            Assert.Equal("4000", data.Properties["AnchorSpeed"]);
            Assert.Equal(CAntGlobal.GroutingLabelDesc[3], data.Properties["GroutingLabel"]);

            var log = new CAntAnalyseLog(data);
            log.GetProperties();
            Assert.Equal("4000", log.Properties["RealPileSpeed"]);
            Assert.Equal(CAntGlobal.AnchoringGradeDesc[log.GetCurChanelData().AnchoringGrade], log.Properties["IntegrityType"]);
            // Pixels are sampled every 3 in both directions, and more than 50 must be dark, so the
            // exported bitmap carries a drawn curve.
            using (var bmp = log.ExportBitmap(log.WaveList[1], 600, 300, 1, true, true, true))
            {
                Assert.Equal(600, bmp.Width);
                int dark = 0;
                for (int x = 0; x < 600; x += 3)
                    for (int y = 0; y < 300; y += 3)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                Assert.True(dark > 50);
            }
        }

        [Fact]
        public void SpectrumPhaseAndEnvelopeTakeACountThatIsNoPowerOfTwo()
        {
            // 50 periods in 1000 samples: padded to 1024 points, the peak lies at bin 51.2
            var sine = Enumerable.Range(0, 1000).Select(i => (float)Math.Sin(2 * Math.PI * 50 * i / 1000)).ToList();
            var spectrum = new List<float>();
            CAntAlogrithm.GetSpectrumData(sine, ref spectrum, 10, 1);
            // Padding 1000 samples to 1024 yields 512 spectrum points, with the peak near bin 51.
            Assert.Equal(512, spectrum.Count);
            Assert.InRange(spectrum.IndexOf(spectrum.Max()), 50, 52);

            var phase = new List<float>();
            CAntAlogrithm.GetPhaseData(sine, ref phase);
            // The phase keeps one value per input sample, 1000 in all.
            Assert.Equal(1000, phase.Count);
            var envelope = new List<float>();
            CAntAlogrithm.GetReflectExtData(sine, ref envelope);
            // The envelope of a unit sine stays near 1 across the middle samples.
            for (int i = 300; i < 700; i += 25) Assert.Equal(1f, envelope[i], 1);

            // These arguments give index 0.
            Assert.Equal(0, CAntAlogrithm.GetPointIndex(new List<float> { 0.5f, 1f }, CAxis.AxisType.AT_Depth, 4000, 0));
        }

        [Fact]
        public void BottomPointStaysOnTheCurve()
        {
            var wave = Wave();
            wave.CalTopAndBtmAndEpdPos();
            // a bolt length whose bottom index comes out exactly at the curve's length
            int anchoredEnd = 1024 + wave.AnchorTopPos - wave.AnchorFreePos;
            wave.AnchorLength = wave.ExposedLength + wave.FreeLength + (anchoredEnd - wave.AnchorTopPos) * wave.Interval / 1000 * wave.AnchorSpeed / 1000 / 2 + 0.001f;
            wave.CalTopAndBtmAndEpdPos();
            // The bottom comes out at 1022, inside the 1024-sample curve.
            Assert.Equal(1022, wave.AnchorBtmPos);
        }

        [Fact]
        public void ExportsDrawAFlatChannelTheLastSampleAndAnEmptyFreeSpan()
        {
            var data = Open();
            var log = new CAntAnalyseLog(data);
            var flat = log.WaveList[2];
            // BakMaxY of 0 gives a flat channel, which must still export a 600-pixel bitmap.
            flat.BakMaxY = 0;
            using (var bmp = log.ExportBitmap(flat, 600, 300, 1, true, true, true))
                Assert.Equal(600, bmp.Width);

            // a bottom marker on the last sample lies past the partial view's points
            log.GetCurChanelData().AnchorBtmPos = 1023;
            using (var bmp = new Bitmap(600, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                log.ExportImage(g, new RectangleF(0, 0, 600, 300), 0, false, true, true);
                // A dark pixel on row 272 shows the bottom marker was drawn at the last sample.
                Assert.Contains(Enumerable.Range(0, 600), x => bmp.GetPixel(x, 272).GetBrightness() < 0.5f);
            }

            data.GetCurWaveData().ExposedLength = 0;
            data.GetCurWaveData().FreeLength = 0;
            // With zero exposed and free lengths and a Length x-axis in the config, the export
            // must finish within 20 seconds.
            File.WriteAllText(CAntGlobal.ConfigPath, "<CAntArgs><XAxisUnit>Length</XAxisUnit></CAntArgs>");
            try
            {
                using (var bmp = new Bitmap(600, 300))
                using (var g = Graphics.FromImage(bmp))
                    Assert.True(Task.Run(() => data.ExportImage(g, new RectangleF(0, 0, 600, 300), true, false, true, true, true)).Wait(20000));
            }
            finally
            {
                // Deleting the config restores the default settings for the other tests.
                File.Delete(CAntGlobal.ConfigPath);
            }
        }

        [Fact]
        public void MetafileExportOfASavedAnalysisKeepsTheRecording()
        {
            string path = TestFiles.Recording();
            var data = new CAntxData(path);
            // Saving writes the analysis into the recording, which is then read back as an ANTR
            // file.
            data.SaveData();
            string text = File.ReadAllText(path);
            var log = new CAntAnalyseLog(new CAntxData(path));
            Assert.Equal(EFileType.ANTR, log.FileType);
            log.ExportBitmap(600, 300, 1, true, true, true);
            // The metafile goes next to the recording with an .emf extension, and the recording's
            // text is unchanged.
            Assert.Equal(Path.ChangeExtension(path, ".emf"), log.EMFPath);
            Assert.Equal(text, File.ReadAllText(path));
        }
    }
}
