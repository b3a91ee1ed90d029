/*
 * Checks CAntxData on its own, without any window: first reading the test recording, then saving
 * an analysis and opening the same file again. The second test depends on SaveData storing the
 * analysis so that opening the original path loads it back as ANTR, while passing 1 as a second
 * constructor argument goes back to the raw recording.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace IxteRel.Tests
{
    public class DataCoreTests
    {
        [Fact]
        public void OpeningARecordingReadsInfoWavesMarksAndTheAverage()
        {
            var data = new CAntxData(TestFiles.Recording());

            Assert.Equal(EFileType.ANTX, data.FileType);
            Assert.Equal("26", data.FileInf.FileVer);
            Assert.Equal("255", data.FileInf.FpgaVersion);
            Assert.Equal(10f, data.ProjInf.PreAnchorLength, 3);
            Assert.Equal(0.5f, data.ProjInf.PreExposedLength, 3);
            // The build time is compared as text in the current culture's default DateTime format.
            Assert.Equal(DateTime.Parse("2026-03-31 10:00:00").AddDays(-31).ToString(), data.ProjInf.BuildTime);
            Assert.Equal(4, data.WaveList.Count);
            // Every wave sits at its own index in the list, has 1024 samples and carries the same
            // marks, speed and length.
            for (int i = 0; i < 4; i++)
            {
                var wave = data.WaveList[i];
                Assert.Equal(i, wave.Index);
                Assert.Equal(1024, wave.CurDataY.Count);
                Assert.Equal(new[] { 50, 70, 110, 535 }, new[] { wave.AnchorTopPos, wave.AnchorEpdPos, wave.AnchorFreePos, wave.AnchorBtmPos });
                Assert.Equal(4000f, wave.AnchorSpeed, 1);
                Assert.Equal(10f, wave.AnchorLength, 2);
            }
            // Wave 0 is the average: every 37th sample equals the mean of waves 1 to 3 to five
            // places, so samples of 0.3, 0.6 and 0.9 would give 0.6.
            for (int j = 0; j < 1024; j += 37)
                Assert.Equal((data.WaveList[1].BakDataY[j] + data.WaveList[2].BakDataY[j] + data.WaveList[3].BakDataY[j]) / 3, data.WaveList[0].BakDataY[j], 5);
        }

        [Fact]
        public void SavedAnalysisComesBackAndTypeOneReadsTheRawRecording()
        {
            string path = TestFiles.Recording();
            var data = new CAntxData(path);
            data.SetCurWaveIndex(2);
            var wave = data.GetCurWaveData();
            // Puts the base line at sample 60, after which mark type 1 sets the top point there.
            wave.SetBaseLinePos(60);
            wave.SetAnchorTopOrBtmOrEpd(1);
            // SetDefect must return true for a defect over samples 300 to 320.
            Assert.True(wave.SetDefect(new CAntDefect(EDefectType.AirPlasma, EDefectGrade.Common) { StartPos = 300, EndPos = 320 }));
            data.SaveData();

            // Opening the same .ANTX path after saving loads the saved analysis, with the current
            // wave, marks, defect, integrity text and samples as they were.
            var again = new CAntxData(path);
            Assert.Equal(EFileType.ANTR, again.FileType);
            Assert.Equal(2, again.CurWaveIndex);
            var back = again.GetCurWaveData();
            Assert.Equal(60, back.AnchorTopPos);
            Assert.Equal(wave.AnchorFreePos, back.AnchorFreePos);
            Assert.Single(back.DefectList);
            Assert.Equal(EDefectGrade.Common, back.DefectList[0].Grade);
            Assert.Equal(wave.IntegrityDetail, back.IntegrityDetail);
            Assert.Equal(wave.CurDataY, back.CurDataY);

            // The extra argument 1 reads the raw recording, so neither the saved defect nor the
            // moved top mark is there.
            var raw = new CAntxData(path, 1);
            Assert.Equal(EFileType.ANTX, raw.FileType);
            Assert.Empty(raw.WaveList[2].DefectList);
            Assert.Equal(50, raw.WaveList[2].AnchorTopPos);
        }
    }
}
