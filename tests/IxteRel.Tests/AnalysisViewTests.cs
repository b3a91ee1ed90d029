/*
 * Drives the analysis views of the main window through its menus and its controller, reading their
 * private fields by reflection with the helpers imported from MainWindowTests. Each test opens a
 * fresh copy of the test recording and picks a view from the menu, which lands it as the single
 * control in pnlAnalysis. The tests then change the current wave, base line, mouse line, axis unit
 * or averaging on the controller and check the view's own copies of that state. The undo checks
 * rely on the main window swapping in a new controller, so the view must drop its mouse handler
 * from the old one and hold exactly one on the new one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static IxteRel.Tests.MainWindowTests;

namespace IxteRel.Tests
{
    public class AnalysisViewTests
    {
        /// <summary>
        /// Single throws when the panel holds no view of that type or more than one.
        /// </summary>
        static T View<T>(Form form) where T : Control
        {
            return Field<Panel>(form, "pnlAnalysis").Controls.OfType<T>().Single();
        }

        // how many of the view's handlers a controller's mouse event holds
        static int Subscriptions(CAntController controller, object view)
        {
            // A field-like event is kept in a private delegate field of the same name, read here
            // by reflection; it is null while nothing is subscribed, which counts as zero, and
            // otherwise each handler whose target is the view counts once.
            var handlers = (System.Delegate)typeof(CAntController).GetField("MouseMovingEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
            return handlers == null ? 0 : handlers.GetInvocationList().Count(d => d.Target == view);
        }

        [Fact]
        public void SpectrumOfTheCurrentWaveReadsFrequencyAndLengthFromTheBaselineAndMouse()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                Click(form, "menuSpectrum");
                var spectrum = View<AltaLinSpectrum>(form);
                Assert.True(Field<Panel>(form, "pnlAnalysis").Visible);
                var controller = Field<CAntController>(form, "_controller");
                controller.SetCurWaveIndex(2);
                Assert.Same(controller.CurAntxData, Field<CAntxData>(spectrum, "_curAntxData"));
                // Calling Reset with the controller the view already follows must not subscribe it
                // a second time, so the count stays at one.
                spectrum.Reset(controller);
                Assert.Equal(1, Subscriptions(controller, spectrum));

                // a refine factor that puts the full scale below 50 Hz still gets a frequency axis
                spectrum.SetRefineIndex(400);
                // The private paint handler is called straight on a 600 by 30 bitmap with a null
                // sender; the test only needs it not to throw, since Invoke would wrap any
                // exception in a TargetInvocationException.
                using (var bmp = new System.Drawing.Bitmap(600, 30))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                    spectrum.GetType().GetMethod("pictureBoxBottom_Paint", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(spectrum, new object[] { null, new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, 600, 30)) });
                spectrum.SetRefineIndex(1);
                // The assertion below expects _specData to be filled once the graph has repainted
                // at refine index 1 and the message loop has run.
                Field<PictureBox>(spectrum, "pictureBoxGraph").Refresh();
                Application.DoEvents();
                Assert.True(Field<List<float>>(spectrum, "_specData").Count > 0);

                // The second argument is the base line's pixel x, which the judge point keeps as
                // X; its SampleTime serves as the reference the mouse readout is measured from.
                controller.SetCurWaveBaseLinePos(100, 60);
                var judge = Field<CAntPointInfo>(spectrum, "_judgePointInfo");
                Assert.Equal(60f, judge.X);
                Assert.True(judge.SampleTime > 0);
                spectrum.GetType().GetMethod("pictureBoxGraph_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(spectrum, new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 200, 50, 0) });
                var mouse = Field<CAntPointInfo>(spectrum, "_mousePointInfo");
                // FreqDiff is the gap in SampleTime between mouse and judge point, and LenDiff is
                // AnchorSpeed / (2 × FreqDiff); a speed of 4000 and a gap of 100 give 20.
                Assert.Equal(mouse.SampleTime - judge.SampleTime, mouse.FreqDiff, 2);
                Assert.Equal(controller.CurAntxData.GetCurWaveData().AnchorSpeed / (2 * mouse.FreqDiff), mouse.LenDiff, 3);

                // Choosing no analysis both hides the panel and empties it.
                Click(form, "menuAnalysisNone");
                Assert.False(Field<Panel>(form, "pnlAnalysis").Visible);
                Assert.Empty(Field<Panel>(form, "pnlAnalysis").Controls);
            }
        }

        [Fact]
        public void PhaseAndEnvelopeFollowBaselineMouseAxisAndUndo()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                // The phase and envelope views share the field names checked below, so one loop
                // runs the same checks on both.
                foreach (var menu in new[] { "menuPhase", "menuReflectExt" })
                {
                    Click(form, menu);
                    Control view = Field<Panel>(form, "pnlAnalysis").Controls[0];
                    var controller = Field<CAntController>(form, "_controller");
                    // a tick step on the time axis takes as many pixels as the curve gives its time
                    Field<PictureBox>(view, "pictureBoxBottom").Refresh();
                    var x = controller.CurAntxData.GetCurWaveData().CurDataX;
                    // Pixels per x unit across the graph: a 601-pixel-wide graph over x from 0 to
                    // 10 gives 60, so a tick _range of 0.5 must take 30 pixels of _minXInterval.
                    float graphPixelsPerUnit = (Field<PictureBox>(view, "pictureBoxGraph").Width - 1) / (x[x.Count - 1] - x[0]);
                    Assert.Equal(graphPixelsPerUnit, Field<float>(view, "_minXInterval") / Field<float>(view, "_range"), 2);
                    controller.SetCurWaveBaseLinePos(300, 210);
                    // MouseMoving takes the pixel x directly, and the view keeps it as _curLineX
                    // beside the base line's 210.
                    controller.MouseMoving(250);
                    Assert.Equal(210f, Field<float>(view, "_baseLineX"));
                    Assert.Equal(250f, Field<float>(view, "_curLineX"));
                    // Switching to the length unit and back with a message pump between lets
                    // anything queued for the length unit run before the undo below.
                    controller.SetXAxisUnit(1);
                    Application.DoEvents();
                    controller.SetXAxisUnit(0);

                    // WaveReverse gives the undo an edit to step back over; undo then installs a
                    // new controller, and the view must move its data, controller and mouse
                    // subscription to it.
                    controller.WaveReverse();
                    Click(form, "menuUndo");
                    var undone = Field<CAntController>(form, "_controller");
                    Assert.NotSame(controller, undone);
                    Assert.Same(undone, Field<CAntController>(view, "_controller"));
                    Assert.Same(undone.CurAntxData, Field<CAntxData>(view, "_curAntxData"));
                    Assert.Equal(0, Subscriptions(controller, view));
                    Assert.Equal(1, Subscriptions(undone, view));
                }
            }
        }

        [Fact]
        public void AveragingTakesOnlyTheTickedWavesAndTheViewsShowIt()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                Click(form, "menuSpectrum");
                var data = Field<CAntController>(form, "_controller").CurAntxData;
                var oldAverage = data.WaveList[0];
                // applyAverage is private and takes one tick per measured wave in order: 1 puts
                // waves 1 and 3 into the average and 0 leaves wave 2 out.
                typeof(AltaLinFrmMain).GetMethod("applyAverage", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new List<int> { 1, 0, 1 } });

                var controller = Field<CAntController>(form, "_controller");
                // The file's data object is kept; only its average wave is rebuilt as a new
                // object, while the indices stay 0 to 3 and the ticks are stored on the measured
                // waves.
                Assert.Same(data, controller.CurAntxData);
                Assert.Equal(4, data.WaveList.Count);
                Assert.NotSame(oldAverage, data.WaveList[0]);
                Assert.Equal(new[] { 0, 1, 2, 3 }, data.WaveList.Select(w => w.Index));
                Assert.Equal(new[] { 1, 0, 1 }, data.WaveList.Skip(1).Select(w => w.CalAvgOrNot));
                // Every 31st of the 1024 samples of the new average must equal the mean of waves 1
                // and 3 to five places; samples of 0.2 and 0.6 give 0.4.
                for (int j = 0; j < 1024; j += 31)
                    Assert.Equal((data.WaveList[1].BakDataY[j] + data.WaveList[3].BakDataY[j]) / 2, data.WaveList[0].BakDataY[j], 5);
                Assert.Same(controller, Field<CAntController>(View<AltaLinSpectrum>(form), "_controller"));
                // The top wave view, found by its position, must now show the new average object
                // rather than the one it had.
                var top = Field<Panel>(form, "pnlWaves").Controls.OfType<ALTALINWave>().OrderBy(w => w.Top).First();
                Assert.Same(data.WaveList[0], Field<CAntWaveData>(top, "_curWaveData"));
            }
        }
    }
}
