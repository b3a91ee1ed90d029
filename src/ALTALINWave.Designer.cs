namespace IxteRel
{
    partial class ALTALINWave
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALTALINWave));
            this.pictureBoxBottom = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
            this.MenuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuRISetAnchorTop = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRISetAnchorBtm = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRISetAnchorEpd = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRISetAnchorFree = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRISetExpStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuRICancelSingleDefect = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRICancelAllDefect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuRIExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRICompress = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRIReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSetDefect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveCrest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetEnergy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetEnergyO = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetEnergyS = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
            this.MenuRightClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxBottom
            // 
            resources.ApplyResources(this.pictureBoxBottom, "pictureBoxBottom");
            this.pictureBoxBottom.BackColor = System.Drawing.Color.White;
            this.pictureBoxBottom.Name = "pictureBoxBottom";
            this.pictureBoxBottom.TabStop = false;
            this.pictureBoxBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBottom_Paint);
            this.pictureBoxBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBottom_MouseClick);
            // 
            // pictureBoxLeft
            // 
            resources.ApplyResources(this.pictureBoxLeft, "pictureBoxLeft");
            this.pictureBoxLeft.BackColor = System.Drawing.Color.White;
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.TabStop = false;
            this.pictureBoxLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLeft_Paint);
            // 
            // pictureBoxGraph
            // 
            resources.ApplyResources(this.pictureBoxGraph, "pictureBoxGraph");
            this.pictureBoxGraph.BackColor = System.Drawing.Color.White;
            this.pictureBoxGraph.Name = "pictureBoxGraph";
            this.pictureBoxGraph.TabStop = false;
            this.pictureBoxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraph_Paint);
            this.pictureBoxGraph.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseDoubleClick);
            this.pictureBoxGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseDown);
            this.pictureBoxGraph.MouseEnter += new System.EventHandler(this.pictureBoxGraph_MouseEnter);
            this.pictureBoxGraph.MouseLeave += new System.EventHandler(this.pictureBoxGraph_MouseLeave);
            this.pictureBoxGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseMove);
            this.pictureBoxGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseUp);
            // 
            // MenuRightClick
            // 
            this.MenuRightClick.BackColor = System.Drawing.Color.White;
            this.MenuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuRISetAnchorTop,
            this.MenuRISetAnchorBtm,
            this.MenuRISetAnchorEpd,
            this.MenuRISetAnchorFree,
            this.MenuRISetExpStart,
            this.toolStripSeparator2,
            this.MenuRICancelSingleDefect,
            this.MenuRICancelAllDefect,
            this.toolStripSeparator3,
            this.MenuRIExpand,
            this.MenuRICompress,
            this.MenuRIReverse});
            this.MenuRightClick.Name = "MenuRightClick";
            resources.ApplyResources(this.MenuRightClick, "MenuRightClick");
            this.MenuRightClick.MouseLeave += new System.EventHandler(this.contextMenuStrip1_MouseLeave);
            // 
            // MenuRISetAnchorTop
            // 
            this.MenuRISetAnchorTop.Name = "MenuRISetAnchorTop";
            resources.ApplyResources(this.MenuRISetAnchorTop, "MenuRISetAnchorTop");
            this.MenuRISetAnchorTop.Tag = "0";
            this.MenuRISetAnchorTop.Click += new System.EventHandler(this.MenuRISetAnchorTop_Click);
            // 
            // MenuRISetAnchorBtm
            // 
            this.MenuRISetAnchorBtm.Name = "MenuRISetAnchorBtm";
            resources.ApplyResources(this.MenuRISetAnchorBtm, "MenuRISetAnchorBtm");
            this.MenuRISetAnchorBtm.Tag = "1";
            this.MenuRISetAnchorBtm.Click += new System.EventHandler(this.MenuRISetAnchorBtm_Click);
            // 
            // MenuRISetAnchorEpd
            // 
            this.MenuRISetAnchorEpd.Name = "MenuRISetAnchorEpd";
            resources.ApplyResources(this.MenuRISetAnchorEpd, "MenuRISetAnchorEpd");
            this.MenuRISetAnchorEpd.Tag = "2";
            this.MenuRISetAnchorEpd.Click += new System.EventHandler(this.MenuRISetAnchorEpd_Click);
            // 
            // MenuRISetAnchorFree
            // 
            this.MenuRISetAnchorFree.Name = "MenuRISetAnchorFree";
            resources.ApplyResources(this.MenuRISetAnchorFree, "MenuRISetAnchorFree");
            this.MenuRISetAnchorFree.Click += new System.EventHandler(this.MenuRISetAnchorFree_Click);
            // 
            // MenuRISetExpStart
            // 
            this.MenuRISetExpStart.Name = "MenuRISetExpStart";
            resources.ApplyResources(this.MenuRISetExpStart, "MenuRISetExpStart");
            this.MenuRISetExpStart.Tag = "3";
            this.MenuRISetExpStart.Click += new System.EventHandler(this.MenuRISetExpStart_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // MenuRICancelSingleDefect
            // 
            this.MenuRICancelSingleDefect.Name = "MenuRICancelSingleDefect";
            resources.ApplyResources(this.MenuRICancelSingleDefect, "MenuRICancelSingleDefect");
            this.MenuRICancelSingleDefect.Tag = "27";
            this.MenuRICancelSingleDefect.Click += new System.EventHandler(this.MenuRICancelSingleDefect_Click);
            // 
            // MenuRICancelAllDefect
            // 
            this.MenuRICancelAllDefect.Name = "MenuRICancelAllDefect";
            resources.ApplyResources(this.MenuRICancelAllDefect, "MenuRICancelAllDefect");
            this.MenuRICancelAllDefect.Tag = "28";
            this.MenuRICancelAllDefect.Click += new System.EventHandler(this.MenuRICancelAllDefect_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // MenuRIExpand
            // 
            this.MenuRIExpand.Name = "MenuRIExpand";
            resources.ApplyResources(this.MenuRIExpand, "MenuRIExpand");
            this.MenuRIExpand.Tag = "4";
            this.MenuRIExpand.Click += new System.EventHandler(this.MenuRIExpand_Click);
            // 
            // MenuRICompress
            // 
            this.MenuRICompress.Name = "MenuRICompress";
            resources.ApplyResources(this.MenuRICompress, "MenuRICompress");
            this.MenuRICompress.Tag = "5";
            this.MenuRICompress.Click += new System.EventHandler(this.MenuRICompress_Click);
            // 
            // MenuRIReverse
            // 
            this.MenuRIReverse.Name = "MenuRIReverse";
            resources.ApplyResources(this.MenuRIReverse, "MenuRIReverse");
            this.MenuRIReverse.Tag = "10";
            this.MenuRIReverse.Click += new System.EventHandler(this.MenuRIReverse_Click);
            // 
            // pictureBoxRight
            // 
            resources.ApplyResources(this.pictureBoxRight, "pictureBoxRight");
            this.pictureBoxRight.BackColor = System.Drawing.Color.White;
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.TabStop = false;
            this.pictureBoxRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxRight_Paint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSetDefect,
            this.tsmiRemoveCrest,
            this.toolStripSeparator1,
            this.menuSetEnergy,
            this.menuSetEnergyO,
            this.menuSetEnergyS});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.MouseLeave += new System.EventHandler(this.contextMenuStrip1_MouseLeave);
            // 
            // menuSetDefect
            // 
            this.menuSetDefect.Name = "menuSetDefect";
            resources.ApplyResources(this.menuSetDefect, "menuSetDefect");
            this.menuSetDefect.Click += new System.EventHandler(this.menuSetDefect_Click);
            // 
            // tsmiRemoveCrest
            // 
            this.tsmiRemoveCrest.Name = "tsmiRemoveCrest";
            resources.ApplyResources(this.tsmiRemoveCrest, "tsmiRemoveCrest");
            this.tsmiRemoveCrest.Click += new System.EventHandler(this.tsmiRemoveCrest_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuSetEnergy
            // 
            this.menuSetEnergy.Name = "menuSetEnergy";
            resources.ApplyResources(this.menuSetEnergy, "menuSetEnergy");
            this.menuSetEnergy.Click += new System.EventHandler(this.menuSetEnergy_Click);
            // 
            // menuSetEnergyO
            // 
            this.menuSetEnergyO.Name = "menuSetEnergyO";
            resources.ApplyResources(this.menuSetEnergyO, "menuSetEnergyO");
            this.menuSetEnergyO.Click += new System.EventHandler(this.menuSetEnergyO_Click);
            // 
            // menuSetEnergyS
            // 
            this.menuSetEnergyS.Name = "menuSetEnergyS";
            resources.ApplyResources(this.menuSetEnergyS, "menuSetEnergyS");
            this.menuSetEnergyS.Click += new System.EventHandler(this.menuSetEnergyS_Click);
            // 
            // ALTALINWave
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBoxGraph);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxBottom);
            this.MinimumSize = new System.Drawing.Size(600, 10);
            this.Name = "ALTALINWave";
            this.SizeChanged += new System.EventHandler(this.ALTALINWave_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
            this.MenuRightClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        private System.Windows.Forms.PictureBox pictureBoxBottom;
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        private System.Windows.Forms.PictureBox pictureBoxGraph;
        private System.Windows.Forms.ContextMenuStrip MenuRightClick;
        private System.Windows.Forms.PictureBox pictureBoxRight;
        private System.Windows.Forms.ToolStripMenuItem MenuRICancelSingleDefect;
        private System.Windows.Forms.ToolStripMenuItem MenuRICancelAllDefect;
        private System.Windows.Forms.ToolStripMenuItem MenuRISetAnchorTop;
        private System.Windows.Forms.ToolStripMenuItem MenuRISetAnchorBtm;
        private System.Windows.Forms.ToolStripMenuItem MenuRISetAnchorEpd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuRIExpand;
        private System.Windows.Forms.ToolStripMenuItem MenuRICompress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuRIReverse;
        private System.Windows.Forms.ToolStripMenuItem MenuRISetExpStart;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuSetDefect;
        private System.Windows.Forms.ToolStripMenuItem menuSetEnergyO;
        private System.Windows.Forms.ToolStripMenuItem menuSetEnergyS;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveCrest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuRISetAnchorFree;
        private System.Windows.Forms.ToolStripMenuItem menuSetEnergy;
    }
}
