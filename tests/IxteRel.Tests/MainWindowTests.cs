/*
 * Builds the main window on the test recording and checks that waves, marks, defects, undo, fill
 * modes and saving pass through its shared CAntController to the wave views. The static helpers
 * here, Field, Start and Click, are also used by the other test classes. Field reads private
 * fields by name, while Start and Click each pump the message loop once so that work queued by
 * Show or a menu click has run before the test looks. Undo and redo swap in a new controller
 * object, so the tests read _controller again after each such click instead of keeping the old
 * one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxteRel.Tests
{
    public class MainWindowTests
    {
        internal static T Field<T>(object owner, string name)
        {
            // GetField finds only private fields declared on the object's own runtime type, not
            // those of its base classes; a wrong name gives null and so a NullReferenceException,
            // and a wrong T an InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static AltaLinFrmMain Start(params string[] files)
        {
            var form = new AltaLinFrmMain(files);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static void Click(Form form, string menuName)
        {
            Field<ToolStripMenuItem>(form, menuName).PerformClick();
            Application.DoEvents();
        }

        static List<ALTALINWave> Waves(Form form)
        {
            // Sorted by Top so that list position matches screen order, which the tests take as
            // wave order.
            return Field<Panel>(form, "pnlWaves").Controls.OfType<ALTALINWave>().OrderBy(w => w.Top).ToList();
        }

        [Fact]
        public void StartShowsTheAverageFirstAndEveryWave()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                var waves = Waves(form);
                // The average, index 0, comes first, followed by the three measured waves.
                Assert.Equal(new[] { 0, 1, 2, 3 }, waves.Select(w => w.CurWaveIndex));
                Assert.True(waves.All(w => w.Height > 100 && w.Width > 600));
                var controller = Field<CAntController>(form, "_controller");
                Assert.Same(controller, Field<CAntController>(waves[2], "_controller"));

                float moved = -1;
                // The event hands on the mouse x unchanged, so a move to pixel 300 gives 300.
                controller.MouseMovingEvent += (s, e) => moved = e.X;
                waves[1].GetType().GetMethod("pictureBoxGraph_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(waves[1], new object[] { null, new MouseEventArgs(MouseButtons.None, 0, 300, 50, 0) });
                Assert.Equal(300f, moved);
                var readout = Field<CAntPointInfo>(waves[1], "_mousePointInfo");
                // The readout under the mouse turns pixel 300 into a sample index above 300, with
                // a positive speed and length.
                Assert.True(readout.PosIndex > 300 && readout.Speed > 0 && readout.Length > 0);
            }
        }

        [Fact]
        public void MarksDefectsEnergyAndAxisGoThroughTheController()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                var controller = Field<CAntController>(form, "_controller");
                var events = new List<string>();
                // Each controller event appends a tag, so the final list shows which call raised
                // what and in what order; base line moves go to baseX instead and never enter the
                // list.
                controller.CurWaveChangedEvent += (s, e) => events.Add("wave");
                controller.AnchorTopChangedEvent += (s, e) => events.Add("top");
                controller.EnerayChangedEvent += (s, e) => events.Add("energy");
                controller.WaveRefreshEvent += (s, e) => events.Add("refresh");
                controller.ExpandMultipleChangedEvent += (s, e) => events.Add("expand");
                controller.XAxisUnitChangedEvent += (s, e) => events.Add("axis");
                float baseX = -1;
                controller.BaseLinePosChangedEvent += (s, e) => baseX = e.X;

                controller.SetCurWaveIndex(2);
                var wave = controller.CurAntxData.GetCurWaveData();
                // Puts the base line of wave 2 at sample 200, pixel x 77; mark type 4 then moves
                // the free point to that sample.
                controller.SetCurWaveBaseLinePos(200, 77);
                Assert.Equal(77f, baseX);
                // This mark change, though it moves the free point, is reported through
                // AnchorTopChangedEvent.
                controller.SetAnchorTopOrBtmOrEpd(2, 4);
                Assert.Equal(200, wave.AnchorFreePos);
                // Two defects and one delete each raise a refresh; DeleteDefect(false) leaves one
                // of the two.
                controller.SetDefect(new CAntDefect(EDefectType.Joint, EDefectGrade.Serious) { StartPos = 300, EndPos = 320 });
                controller.SetDefect(new CAntDefect(EDefectType.Joint, EDefectGrade.Serious) { StartPos = 400, EndPos = 420 });
                controller.DeleteDefect(false);
                Assert.Single(wave.DefectList);
                Assert.Contains(CAntGlobal.DefectTypeDesc[(int)EDefectType.Joint], wave.IntegrityDetail);
                // With the base line moved to sample 50, SetEnerayPos must bring Compactness below
                // 100.
                controller.SetCurWaveBaseLinePos(50, 0);
                controller.SetEnerayPos(1, 75);
                Assert.True(wave.Compactness < 100);
                controller.SetExpandMultiple(1);
                Assert.Equal(1, wave.ExpandMultiple);
                float y = wave.CurDataY[50];
                // Reversal negates every sample, so sample 50 changes sign, and it is reported as
                // a refresh.
                controller.WaveReverse();
                Assert.Equal(-y, wave.CurDataY[50]);
                controller.SetXAxisUnit(1);
                Assert.All(controller.CurAntxData.WaveList, w => Assert.Equal((int)EAxisUnit.Length, w.XAxisUnit));
                // Traced from the calls above: wave index, mark, two defects and a delete, energy,
                // expand, reversal and axis, with the base line moves adding nothing.
                Assert.Equal(new[] { "wave", "top", "refresh", "refresh", "refresh", "energy", "expand", "refresh", "axis" }, events);

                // a free point on the top point gives the length axis no span, and it still paints
                wave.AnchorFreePos = wave.AnchorTopPos;
                var view = Waves(form)[2];
                var paint = typeof(ALTALINWave).GetMethod("pictureBoxBottom_Paint", BindingFlags.Instance | BindingFlags.NonPublic);
                // The paint runs on a pool thread under a ten-second Wait, so a paint that never
                // ends fails the test instead of hanging it, and an exception inside it makes Wait
                // throw.
                using (var bmp = new System.Drawing.Bitmap(view.Width, 30))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                    Assert.True(System.Threading.Tasks.Task.Run(() => paint.Invoke(view, new object[] { null, new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, view.Width, 30)) })).Wait(10000));
            }
        }

        [Fact]
        public void UndoAndRedoRestoreTheEditAndTheViewsFollow()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                var controller = Field<CAntController>(form, "_controller");
                // One undoable edit: the top mark of wave 1 moves from 50 to sample 60.
                controller.SetCurWaveIndex(1);
                controller.SetCurWaveBaseLinePos(60, 0);
                controller.SetAnchorTopOrBtmOrEpd(1, 1);
                Assert.Equal(60, controller.CurAntxData.WaveList[1].AnchorTopPos);

                // Undo builds a new controller holding the data as it was, and every wave view
                // must switch to it.
                Click(form, "menuUndo");
                var undone = Field<CAntController>(form, "_controller");
                Assert.NotSame(controller, undone);
                Assert.Equal(50, undone.CurAntxData.WaveList[1].AnchorTopPos);
                Assert.All(Waves(form), w => Assert.Same(undone, Field<CAntController>(w, "_controller")));
                // With only one edit to step back over, a second undo leaves the same controller
                // in place.
                Click(form, "menuUndo");
                Assert.Same(undone, Field<CAntController>(form, "_controller"));

                // Redo brings the top mark back to 60, and the window still shows four wave views.
                Click(form, "menuRedo");
                Assert.Equal(60, Field<CAntController>(form, "_controller").CurAntxData.WaveList[1].AnchorTopPos);
                Assert.Equal(4, Waves(form).Count);
            }
        }

        [Fact]
        public void FillModesAndGridReachTheViews()
        {
            using (var form = Start(TestFiles.Recording()))
            {
                // Fill mode and grid chosen from the menu reach every wave view's private fields,
                // and the fill items tick as a group, so choosing one unticks the others.
                Click(form, "menuTwoWayFill");
                Click(form, "menuGrid");
                var waves = Waves(form);
                Assert.All(waves, w => Assert.Equal(EFillType.TwoWayFill, Field<EFillType>(w, "_fillType")));
                Assert.All(waves, w => Assert.True(Field<bool>(w, "_showGrid")));
                Assert.True(Field<ToolStripMenuItem>(form, "menuTwoWayFill").Checked);
                Assert.False(Field<ToolStripMenuItem>(form, "menuNoFill").Checked);
                // The grid item toggles, so a second click turns the grid off again.
                Click(form, "menuGrid");
                Assert.False(Field<bool>(waves[0], "_showGrid"));
            }
        }

        [Fact]
        public void SavedMarksAndDefectsComeBackWhenOpenedAgain()
        {
            string path = TestFiles.Recording();
            using (var form = Start(path))
            {
                var controller = Field<CAntController>(form, "_controller");
                controller.SetCurWaveIndex(3);
                controller.SetCurWaveBaseLinePos(58, 0);
                controller.SetAnchorTopOrBtmOrEpd(3, 1);
                controller.SetDefect(new CAntDefect(EDefectType.NotDense, EDefectGrade.Minor) { StartPos = 300, EndPos = 330 });
                // Saving writes an .ANTR file beside the recording and sets the Interpretated flag
                // on its list entry.
                Click(form, "menuSave");
                Assert.True(File.Exists(Path.ChangeExtension(path, ".ANTR")));
                Assert.True(((CTagInfo)Field<ListBox>(form, "lbxFiles").Items[0]).Interpretated);
            }
            // Opening the .ANTR lists it under the original .ANTX path and restores wave 3 as
            // current, with its mark and defect.
            using (var form = Start(Path.ChangeExtension(path, ".ANTR")))
            {
                var tag = (CTagInfo)Field<ListBox>(form, "lbxFiles").Items[0];
                Assert.Equal(path, tag.PathName);
                Assert.True(tag.Interpretated);
                var data = Field<CAntController>(form, "_controller").CurAntxData;
                Assert.Equal(3, data.CurWaveIndex);
                Assert.Equal(58, data.WaveList[3].AnchorTopPos);
                Assert.Single(data.WaveList[3].DefectList);
            }
        }

        [Fact]
        public void DefectDialogGivesTheChosenTypeAndGrade()
        {
            using (var dialog = new AltaLinFrmAddDefect())
            {
                // Both boxes take the selected index as the enum value, so index (int)Joint gives
                // Joint; the type box has one entry per DefectTypeDesc text.
                Field<ComboBox>(dialog, "cbxType").SelectedIndex = (int)EDefectType.Joint;
                Field<ComboBox>(dialog, "cbxGrade").SelectedIndex = (int)EDefectGrade.Serious;
                Assert.Equal(EDefectType.Joint, dialog.Defect.Type);
                Assert.Equal(EDefectGrade.Serious, dialog.Defect.Grade);
                Assert.Equal(CAntGlobal.DefectTypeDesc.Length, Field<ComboBox>(dialog, "cbxType").Items.Count);
            }
        }
    }
}
