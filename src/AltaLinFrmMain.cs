/*
 * Main window that keeps one CAntxData per opened record, in step with the file list box.
 * Selecting an entry builds a fresh CAntController, fills the wave panel with one ALTALINWave per
 * wave, and then rebuilds the chosen analysis view below it. Undo and redo arrive through
 * UnredoEvent carrying another controller, which replaces both the stored data and the views. Fill
 * type, grid and analysis choice are held on the form and reapplied to every new controller.
 * Reports load or create a default layout, then get one data entry, analysis log and cloned header
 * table per open file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace IxteRel
{
    /// <summary>
    /// 主窗口：已打开文件列表，当前文件的各条波形
    /// </summary>
    public partial class AltaLinFrmMain : Form
    {
        /// <summary>
        /// Null until the first file is selected, which is why the menu handlers check it before
        /// use.
        /// </summary>
        private CAntController _controller;
        private List<CAntxData> _datas = new List<CAntxData>();     // 与文件列表一一对应
        /// <summary>
        /// These view settings are held on the form, so each controller built on selection, undo or
        /// averaging gets the same ones.
        /// </summary>
        private EFillType _fillType = EFillType.NoFill;
        private bool _showGrid;
        private EAnalysisType _analysisType = EAnalysisType.None;
        private const string c_layoutFile = "Default.lyt";    // Layouts\Single\ 与 Layouts\Project\ 下的默认版式

        public AltaLinFrmMain(string[] files)
        {
            InitializeComponent();
            OpenFiles(files);
        }

        /// <summary>
        /// 打开记录文件（.ANTX，或其旁边保存的.ANTR），最后一个成为当前文件
        /// </summary>
        public void OpenFiles(IEnumerable<string> files)
        {
            foreach (string file in files)
            {
                // Always opens the .ANTX path even when an .ANTR was picked, e.g. C:\d\p1.ANTR
                // becomes C:\d\p1.ANTX; the analysed flag in the list comes from data.FileType
                // after loading.
                string path = Path.ChangeExtension(Path.GetFullPath(file), ".ANTX");
                CAntxData data = new CAntxData(path);
                _datas.Add(data);
                // Duplicates are not checked, so opening the same file twice adds a second
                // independent entry.
                lbxFiles.Items.Add(new CTagInfo(path, data.FileType == EFileType.ANTR));
            }
            if (_datas.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which builds the views for
                // the last file; with no files added the index is unchanged and nothing is raised.
                lbxFiles.SelectedIndex = _datas.Count - 1;
            }
        }

        private void lbxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the selection is cleared.
            if (lbxFiles.SelectedIndex < 0)
                return;
            // Each selection starts from a new controller over the stored data, and the analysis
            // view is rebuilt because it is bound to a controller.
            setController(new CAntController(_datas[lbxFiles.SelectedIndex]));
            showAnalysis(_analysisType);
        }

        private void lbxFiles_Format(object sender, ListControlConvertEventArgs e)
        {
            CTagInfo tag = (CTagInfo)e.ListItem;
            // Only the displayed text changes; the item itself stays the CTagInfo.
            e.Value = tag.Interpretated ? tag.FileName + " (已分析)" : tag.FileName;
        }

        private void setController(CAntController controller)
        {
            _controller = controller;
            // Subscribed on every install, including a controller handed back by UnredoEvent, so
            // later undo and redo on it also reach this form.
            _controller.UnredoEvent += controller_UnredoEvent;
            pnlWaves.SuspendLayout();
            // Disposing a control removes it from Controls, so always taking index 0 empties the
            // panel without skipping items.
            while (pnlWaves.Controls.Count > 0)
            {
                pnlWaves.Controls[0].Dispose();
            }
            // 停靠在顶部的控件后加入的在上，所以倒序加入，平均波（索引0）在最上
            for (int i = _controller.CurAntxData.WaveList.Count - 1; i >= 0; i--)
            {
                ALTALINWave wave = new ALTALINWave();
                wave.Dock = DockStyle.Top;
                pnlWaves.Controls.Add(wave);
                wave.ResetWave(_controller, i);
            }
            pnlWaves.ResumeLayout();
            // Fill and grid are applied only after every wave has been bound with ResetWave.
            _controller.SetFillType(_fillType);
            _controller.SetGridVisible(_showGrid);
        }

        // 分析视图自己在UnredoEvent中转到新的控制器
        private void controller_UnredoEvent(object sender, CAntController.UnredoEventArgs e)
        {
            // Undo or redo hands back a controller over another CAntxData, so the stored entry is
            // replaced and reports use the restored state.
            _datas[lbxFiles.SelectedIndex] = e.Controller.CurAntxData;
            setController(e.Controller);
        }

        /// <summary>
        /// 在波形下方显示所选的分析视图
        /// </summary>
        private void showAnalysis(EAnalysisType type)
        {
            _analysisType = type;
            while (pnlAnalysis.Controls.Count > 0)
            {
                pnlAnalysis.Controls[0].Dispose();
            }
            // Hidden when no analysis is chosen or no file is loaded; the choice is still kept in
            // _analysisType and applied on the next selection.
            pnlAnalysis.Visible = type != EAnalysisType.None && _controller != null;
            if (!pnlAnalysis.Visible)
                return;
            switch (type)
            {
                case EAnalysisType.Spectrum:
                    AltaLinSpectrum spectrum = new AltaLinSpectrum { Dock = DockStyle.Fill };
                    pnlAnalysis.Controls.Add(spectrum);
                    spectrum.Reset(_controller);
                    break;
                case EAnalysisType.Phase:
                    ALTALINPhase phase = new ALTALINPhase { Dock = DockStyle.Fill };
                    pnlAnalysis.Controls.Add(phase);
                    phase.Reset(_controller);
                    break;
                case EAnalysisType.ReflectExt:
                    ALTALINReflectExt reflectExt = new ALTALINReflectExt { Dock = DockStyle.Fill };
                    pnlAnalysis.Controls.Add(reflectExt);
                    reflectExt.Reset(_controller);
                    break;
            }
        }

        /// <summary>
        /// 按选择重新计算平均波：第i项对应WaveList[i + 1]，旧的平均波先移出，不参与新的平均
        /// </summary>
        private void applyAverage(List<int> waveCalAvgList)
        {
            // Example: WaveList [avg, w1, w2, w3] with a three-entry list sets w1 from entry 0
            // through w3 from entry 2, then rebuilds index 0 from CalAvgWaveData.
            CAntxData data = _controller.CurAntxData;
            // The selection list must have no more than WaveList.Count - 1 entries.
            for (int i = 0; i < waveCalAvgList.Count; i++)
            {
                data.WaveList[i + 1].CalAvgOrNot = waveCalAvgList[i];
            }
            data.WaveList.RemoveAt(0);
            data.WaveList.Insert(0, data.CalAvgWaveData());
            // A new controller over the same data redraws every wave and the analysis view with
            // the new average.
            setController(new CAntController(data));
            showAnalysis(_analysisType);
        }

        #region 报表
        /// <summary>
        /// 读取报表版式（缺少时生成默认版式并保存），并交给它已打开的各个文件：每个文件一张表头
        /// </summary>
        private CAntLayout createReport(EReportType type)
        {
            CAntLayout layout;
            if (type == EReportType.Single)
            {
                CANTSingleLayout single;
                // Single and project layouts use separate serializers and folders but share the
                // file name c_layoutFile.
                if (!CSingleLayoutSerialize.ReadLayout(out single, c_layoutFile))
                {
                    single = defaultLayout(new CANTSingleLayout(), "锚杆检测报告");
                    // The folder is created first so that saving the default layout has somewhere
                    // to go.
                    Directory.CreateDirectory(CAntGlobal.AnchorLayoutPath);
                    CSingleLayoutSerialize.SaveLayout(single, c_layoutFile);
                }
                layout = single;
            }
            else
            {
                CANTProjectLayout project;
                if (!CProjectLayoutSerialize.ReadLayout(out project, c_layoutFile))
                {
                    project = defaultLayout(new CANTProjectLayout(), "锚杆检测汇总报告");
                    Directory.CreateDirectory(CAntGlobal.ProjectLayoutPath);
                    CProjectLayoutSerialize.SaveLayout(project, c_layoutFile);
                }
                layout = project;
            }
            // Only the first table of the layout is the template; with three open files the report
            // gets three independent clones of it.
            CHeaderLayout table = layout.Tables[0];
            // A copy of the list, so files opened later do not change a layout already built.
            layout.Datalist = new List<CAntxData>(_datas);
            layout.LogList = _datas.Select(data => new CAntAnalyseLog(data)).ToList();
            layout.Tables = _datas.Select(data => CAntAlogrithm.Clone(table)).ToList();
            return layout;
        }

        /// <summary>
        /// 默认版式：表头各格映射CAntxData的属性名，最后两行为曲线和备注
        /// </summary>
        private static T defaultLayout<T>(T layout, string title) where T : CAntLayout
        {
            layout.Margin = new CMargin();
            layout.PageHeader = new CPageHeader { Text = "锚杆无损检测", ShowOrNot = true };
            layout.Titile = new CTitile { Text = title, FontSize = 16, Height = 30, ShowOrNot = true };
            layout.SignatureTop = new CSignature { Text = "", FontSize = 9, Height = 16 };
            layout.SignatureDown = new CSignature { Text = "", FontSize = 9, Height = 16 };
            layout.PageFooter = new CPageFooter { Text = "", ShowOrNot = true };
            layout.PageNum = new CPageNum { Style = 3, Show = true };
            CHeaderLayout table = new CHeaderLayout();
            string[][] rows =
            {
                new[] { "工程名称", "ProjName", "锚杆编号", "AnchorNo", "锚杆部位", "AnchorStation" },
                new[] { "检测时间", "TestTime", "锚杆长度", "AnchorLength", "锚杆波速", "AnchorSpeed" },
                new[] { "检测单位", "TestUnit", "检测人", "Tester", "采样间隔", "SampleInterval" },
                new[] { "曲线", "Custom" },
                new[] { "备注", "IntegrityDetail" },
            };
            foreach (string[] cells in rows)
            {
                // Each row holds caption/property pairs, so six strings give three cells, e.g.
                // (工程名称, ProjName), (锚杆编号, AnchorNo), (锚杆部位, AnchorStation); every row needs an
                // even count.
                CHeaderRow row = new CHeaderRow { CellCount = cells.Length / 2 };
                for (int i = 0; i < cells.Length; i += 2)
                {
                    row.Cells.Add(new CRowCell(cells[i], cells[i + 1], ""));
                }
                table.Rows.Add(row);
            }
            layout.Tables = new List<CHeaderLayout> { table };
            return layout;
        }

        private void reportCommand(EReportType type, string command)
        {
            // With no open files there is nothing to put in the report.
            if (_datas.Count == 0)
                return;
            CAntLayout layout = createReport(type);
            if (command == "Preview" || command == "Print")
            {
                // Preview and Print share one call; the flag is true only for Print.
                layout.PrintPreview(command == "Print");
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // Any command other than Word is treated as EMF.
                dlg.Filter = command == "Word" ? "Word(*.docx)|*.docx" : "EMF(*.emf)|*.emf";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (command == "Word")
                    layout.ExportToWord(dlg.FileName);
                else
                    layout.ExportToEmf(dlg.FileName);
            }
        }

        // 菜单项的Tag为“报表类型,命令”
        private void menuReport_Click(object sender, EventArgs e)
        {
            // A tag such as "Project,Word" splits into the report type Project and the command
            // Word; the first part must be an EReportType name.
            string[] tag = ((string)((ToolStripItem)sender).Tag).Split(',');
            reportCommand((EReportType)Enum.Parse(typeof(EReportType), tag[0]), tag[1]);
        }
        #endregion

        #region 菜单
        private void menuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "锚杆检测数据(*.ANTX;*.ANTR)|*.ANTX;*.ANTR";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Picks of either extension go through OpenFiles, which maps them to the .ANTX
                    // path.
                    OpenFiles(dlg.FileNames);
                }
            }
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // After saving, the entry is marked as analysed, and putting the item back into its
            // own slot makes the list box run Format again and show the new label.
            _controller.CurAntxData.SaveData();
            ((CTagInfo)lbxFiles.SelectedItem).Interpretated = true;
            lbxFiles.Items[lbxFiles.SelectedIndex] = lbxFiles.SelectedItem;
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuUndo_Click(object sender, EventArgs e)
        {
            // Ignored before any file is selected.
            _controller?.Undo();
        }

        private void menuRedo_Click(object sender, EventArgs e)
        {
            _controller?.Redo();
        }

        // 进入局部缩放：当前波形上最后拖选的区间可用滚轮缩放，右键退出
        private void menuPartZoom_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            foreach (ALTALINWave wave in pnlWaves.Controls)
            {
                // Only the wave showing the data's current wave enters part zoom; every other wave
                // leaves it.
                wave.IsPartZoom = wave.CurWaveIndex == _controller.CurAntxData.CurWaveIndex;
                wave.Refresh();
            }
        }

        private void menuFill_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The fill type is the item's position in the View menu, so the four fill items must
            // stay first and in EFillType order; the third item gives (EFillType)2.
            _fillType = (EFillType)menuView.DropDownItems.IndexOf(item);
            // Only the first four items are fill options; the separator and the grid item are left
            // alone.
            for (int i = 0; i < 4; i++)
            {
                ((ToolStripMenuItem)menuView.DropDownItems[i]).Checked = i == (int)_fillType;
            }
            _controller?.SetFillType(_fillType);
        }

        private void menuAnalysis_Click(object sender, EventArgs e)
        {
            // The menu position is used as the EAnalysisType value, so item 0 (无) must correspond
            // to EAnalysisType.None and the order must match the enum.
            int index = menuAnalysis.DropDownItems.IndexOf((ToolStripItem)sender);
            for (int i = 0; i < menuAnalysis.DropDownItems.Count; i++)
            {
                ((ToolStripMenuItem)menuAnalysis.DropDownItems[i]).Checked = i == index;
            }
            showAnalysis((EAnalysisType)index);
        }

        private void menuAvgWave_Click(object sender, EventArgs e)
        {
            if (_controller == null)
                return;
            // The dialog works on the current data; its WaveCalAvgList is applied only when it
            // closes with OK.
            using (AltaLinFrmAvgWave dlg = new AltaLinFrmAvgWave(_controller.CurAntxData))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    applyAverage(dlg.WaveCalAvgList);
                }
            }
        }

        private void menuCloud_Click(object sender, EventArgs e)
        {
            using (ALTALINFrmCloud dlg = new ALTALINFrmCloud())
            {
                // The dialog result is not used here.
                dlg.ShowDialog(this);
            }
        }

        private void menuGrid_Click(object sender, EventArgs e)
        {
            // CheckOnClick toggles the item before Click is raised, so Checked already holds the
            // new state.
            _showGrid = menuGrid.Checked;
            _controller?.SetGridVisible(_showGrid);
        }
        #endregion
    }
}
