namespace IxteRel
{
    partial class AltaLinFrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPartZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNoFill = new System.Windows.Forms.ToolStripMenuItem();
            this.menuForwardFill = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReverseFill = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTwoWayFill = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAnalysisNone = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPhase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReflectExt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAvgWave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCloud = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAnalysis = new System.Windows.Forms.Panel();
            this.menuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSingleReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSinglePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSinglePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSingleWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSingleEmf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectWord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectEmf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.lbxFiles = new System.Windows.Forms.ListBox();
            this.pnlWaves = new System.Windows.Forms.Panel();
            this.menuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuAnalysis,
            this.menuReport});
            this.menuStrip.Name = "menuStrip";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSave,
            this.menuCloud,
            this.toolStripSeparator1,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "文件(&F)";
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuOpen.Text = "打开(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSave.Text = "保存(&S)";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "退出(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            this.menuPartZoom,
            this.menuAvgWave});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "编辑(&E)";
            // 
            // menuUndo
            // 
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuUndo.Text = "撤销(&U)";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuRedo.Text = "重做(&R)";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuPartZoom
            // 
            this.menuPartZoom.Name = "menuPartZoom";
            this.menuPartZoom.Text = "局部缩放(&Z)";
            this.menuPartZoom.Click += new System.EventHandler(this.menuPartZoom_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNoFill,
            this.menuForwardFill,
            this.menuReverseFill,
            this.menuTwoWayFill,
            this.toolStripSeparator2,
            this.menuGrid});
            this.menuView.Name = "menuView";
            this.menuView.Text = "视图(&V)";
            // 
            // menuNoFill
            // 
            this.menuNoFill.Name = "menuNoFill";
            this.menuNoFill.Checked = true;
            this.menuNoFill.Text = "不填充";
            this.menuNoFill.Click += new System.EventHandler(this.menuFill_Click);
            // 
            // menuForwardFill
            // 
            this.menuForwardFill.Name = "menuForwardFill";
            this.menuForwardFill.Text = "正向填充";
            this.menuForwardFill.Click += new System.EventHandler(this.menuFill_Click);
            // 
            // menuReverseFill
            // 
            this.menuReverseFill.Name = "menuReverseFill";
            this.menuReverseFill.Text = "反向填充";
            this.menuReverseFill.Click += new System.EventHandler(this.menuFill_Click);
            // 
            // menuTwoWayFill
            // 
            this.menuTwoWayFill.Name = "menuTwoWayFill";
            this.menuTwoWayFill.Text = "双向填充";
            this.menuTwoWayFill.Click += new System.EventHandler(this.menuFill_Click);
            // 
            // menuGrid
            // 
            this.menuGrid.Name = "menuGrid";
            this.menuGrid.CheckOnClick = true;
            this.menuGrid.Text = "显示网格(&G)";
            this.menuGrid.Click += new System.EventHandler(this.menuGrid_Click);
            // 
            // menuAnalysis
            // 
            this.menuAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAnalysisNone,
            this.menuSpectrum,
            this.menuPhase,
            this.menuReflectExt});
            this.menuAnalysis.Name = "menuAnalysis";
            this.menuAnalysis.Text = "分析(&A)";
            // 
            // menuAnalysisNone
            // 
            this.menuAnalysisNone.Name = "menuAnalysisNone";
            this.menuAnalysisNone.Checked = true;
            this.menuAnalysisNone.Text = "无";
            this.menuAnalysisNone.Click += new System.EventHandler(this.menuAnalysis_Click);
            // 
            // menuSpectrum
            // 
            this.menuSpectrum.Name = "menuSpectrum";
            this.menuSpectrum.Text = "频谱分析";
            this.menuSpectrum.Click += new System.EventHandler(this.menuAnalysis_Click);
            // 
            // menuPhase
            // 
            this.menuPhase.Name = "menuPhase";
            this.menuPhase.Text = "相位分析";
            this.menuPhase.Click += new System.EventHandler(this.menuAnalysis_Click);
            // 
            // menuReflectExt
            // 
            this.menuReflectExt.Name = "menuReflectExt";
            this.menuReflectExt.Text = "包络分析";
            this.menuReflectExt.Click += new System.EventHandler(this.menuAnalysis_Click);
            // 
            // menuAvgWave
            // 
            this.menuAvgWave.Name = "menuAvgWave";
            this.menuAvgWave.Text = "平均波(&A)...";
            this.menuAvgWave.Click += new System.EventHandler(this.menuAvgWave_Click);
            // 
            // menuReport
            // 
            this.menuReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSingleReport,
            this.menuProjectReport});
            this.menuReport.Name = "menuReport";
            this.menuReport.Text = "报表(&R)";
            // 
            // menuSingleReport
            // 
            this.menuSingleReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSinglePreview,
            this.menuSinglePrint,
            this.menuSingleWord,
            this.menuSingleEmf});
            this.menuSingleReport.Name = "menuSingleReport";
            this.menuSingleReport.Text = "单桩报告";
            // 
            // menuSinglePreview
            // 
            this.menuSinglePreview.Name = "menuSinglePreview";
            this.menuSinglePreview.Tag = "Single,Preview";
            this.menuSinglePreview.Text = "打印预览";
            this.menuSinglePreview.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuSinglePrint
            // 
            this.menuSinglePrint.Name = "menuSinglePrint";
            this.menuSinglePrint.Tag = "Single,Print";
            this.menuSinglePrint.Text = "打印...";
            this.menuSinglePrint.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuSingleWord
            // 
            this.menuSingleWord.Name = "menuSingleWord";
            this.menuSingleWord.Tag = "Single,Word";
            this.menuSingleWord.Text = "导出Word...";
            this.menuSingleWord.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuSingleEmf
            // 
            this.menuSingleEmf.Name = "menuSingleEmf";
            this.menuSingleEmf.Tag = "Single,Emf";
            this.menuSingleEmf.Text = "导出EMF...";
            this.menuSingleEmf.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuProjectReport
            // 
            this.menuProjectReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProjectPreview,
            this.menuProjectPrint,
            this.menuProjectWord,
            this.menuProjectEmf});
            this.menuProjectReport.Name = "menuProjectReport";
            this.menuProjectReport.Text = "工程报告";
            // 
            // menuProjectPreview
            // 
            this.menuProjectPreview.Name = "menuProjectPreview";
            this.menuProjectPreview.Tag = "Project,Preview";
            this.menuProjectPreview.Text = "打印预览";
            this.menuProjectPreview.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuProjectPrint
            // 
            this.menuProjectPrint.Name = "menuProjectPrint";
            this.menuProjectPrint.Tag = "Project,Print";
            this.menuProjectPrint.Text = "打印...";
            this.menuProjectPrint.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuProjectWord
            // 
            this.menuProjectWord.Name = "menuProjectWord";
            this.menuProjectWord.Tag = "Project,Word";
            this.menuProjectWord.Text = "导出Word...";
            this.menuProjectWord.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuProjectEmf
            // 
            this.menuProjectEmf.Name = "menuProjectEmf";
            this.menuProjectEmf.Tag = "Project,Emf";
            this.menuProjectEmf.Text = "导出EMF...";
            this.menuProjectEmf.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuCloud
            // 
            this.menuCloud.Name = "menuCloud";
            this.menuCloud.Text = "云端下载(&C)...";
            this.menuCloud.Click += new System.EventHandler(this.menuCloud_Click);
            // 
            // pnlAnalysis
            // 
            this.pnlAnalysis.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAnalysis.Height = 260;
            this.pnlAnalysis.Name = "pnlAnalysis";
            this.pnlAnalysis.Visible = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.lbxFiles);
            this.splitContainer.Panel2.Controls.Add(this.pnlWaves);
            this.splitContainer.Panel2.Controls.Add(this.pnlAnalysis);
            this.splitContainer.SplitterDistance = 160;
            // 
            // lbxFiles
            // 
            this.lbxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxFiles.FormattingEnabled = true;
            this.lbxFiles.Name = "lbxFiles";
            this.lbxFiles.TabIndex = 0;
            this.lbxFiles.SelectedIndexChanged += new System.EventHandler(this.lbxFiles_SelectedIndexChanged);
            this.lbxFiles.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbxFiles_Format);
            // 
            // pnlWaves
            // 
            this.pnlWaves.AutoScroll = true;
            this.pnlWaves.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWaves.Name = "pnlWaves";
            this.pnlWaves.TabIndex = 1;
            // 
            // AltaLinFrmMain
            // 
            this.ClientSize = new System.Drawing.Size(1200, 860);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "AltaLinFrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "锚杆波形分析";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripMenuItem menuPartZoom;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuNoFill;
        private System.Windows.Forms.ToolStripMenuItem menuForwardFill;
        private System.Windows.Forms.ToolStripMenuItem menuReverseFill;
        private System.Windows.Forms.ToolStripMenuItem menuTwoWayFill;
        private System.Windows.Forms.ToolStripMenuItem menuGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ListBox lbxFiles;
        private System.Windows.Forms.Panel pnlWaves;
        private System.Windows.Forms.Panel pnlAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuAnalysisNone;
        private System.Windows.Forms.ToolStripMenuItem menuSpectrum;
        private System.Windows.Forms.ToolStripMenuItem menuPhase;
        private System.Windows.Forms.ToolStripMenuItem menuReflectExt;
        private System.Windows.Forms.ToolStripMenuItem menuAvgWave;
        private System.Windows.Forms.ToolStripMenuItem menuCloud;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripMenuItem menuSingleReport;
        private System.Windows.Forms.ToolStripMenuItem menuProjectReport;
        private System.Windows.Forms.ToolStripMenuItem menuSinglePreview;
        private System.Windows.Forms.ToolStripMenuItem menuSinglePrint;
        private System.Windows.Forms.ToolStripMenuItem menuSingleWord;
        private System.Windows.Forms.ToolStripMenuItem menuSingleEmf;
        private System.Windows.Forms.ToolStripMenuItem menuProjectPreview;
        private System.Windows.Forms.ToolStripMenuItem menuProjectPrint;
        private System.Windows.Forms.ToolStripMenuItem menuProjectWord;
        private System.Windows.Forms.ToolStripMenuItem menuProjectEmf;
    }
}
