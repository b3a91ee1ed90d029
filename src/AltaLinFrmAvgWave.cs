/*
 * Shows up to fifteen wave thumbnails taken from a CAntxData and lets the user tick which ones to
 * include. The constructor fills the panels from the data, and clicking a panel toggles its
 * checkbox. OK turns the ticks into WaveCalAvgList, one 0 or 1 per enabled panel, in panel order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using IxteRel.Properties;

namespace IxteRel
{
    public partial class AltaLinFrmAvgWave : Form
    {
        CAntxData _antxData;
        public AltaLinFrmAvgWave(CAntxData data)
        {
            // InitializeComponent must run first, because initPanelList reads the pnlWave fields
            // by reflection and they are null until then.
            InitializeComponent();
            _antxData = data;
            initPanelList();
        }

        void panel_Click(object sender, EventArgs e)
        {
            // Each wave panel holds one child, its checkbox, so Controls[0] is that checkbox.
            CheckBox chkBox = (sender as Panel).Controls[0] as CheckBox;
            chkBox.Checked = !chkBox.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            WaveCalAvgList = new List<int>();
            for (int i = 0; i < _panelList.Count; i++)
            {
                // Disabled panels add no entry, so the list has one entry per shown wave rather
                // than fifteen.
                if (_panelList[i].Enabled)
                {
                    if ((_panelList[i].Controls[0] as CheckBox).Checked)
                    {
                        WaveCalAvgList.Add(1);
                    }
                    else
                    {
                        WaveCalAvgList.Add(0);
                    }
                }
            }

            // If nothing is ticked, a message is shown and the dialog stays open.
            if (!WaveCalAvgList.Contains(1))
            {
                MessageBox.Show(Resources.String32);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        List<Panel> _panelList;
        public List<int> WaveCalAvgList;
        void initPanelList()
        {
            _panelList = new List<Panel>();
            for (int i = 1; i <= 15; i++)
            {
                string pnlFieldStr = "pnlWave" + i;

                // Fields are looked up by name, so renaming pnlWave1 to pnlWave15 breaks this
                // lookup.
                Panel pnl = (Panel)this.GetType().GetField(pnlFieldStr, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);

                _panelList.Add(pnl);
            }
            if (_antxData != null)
            {
                for (int i = 0; i < _panelList.Count; i++)
                {
                    // WaveList entry 0 is skipped, and panel i shows entry i+1; with 4 waves in
                    // the list, panels 0 to 2 are used and labelled 1/3, 2/3 and 3/3.
                    if (i + 1 < _antxData.WaveList.Count)
                    {
                        _panelList[i].Enabled = true;
                        // The thumbnail is rendered at three quarters of the panel width and four
                        // fifths of its height.
                        string emfPath = _antxData.ExportEmf(_antxData.WaveList[i + 1], _panelList[i].Width * 3 / 4, _panelList[i].Height * 4 / 5, false, false, false, false, false);
                        _panelList[i].BackgroundImage = new Bitmap(emfPath);

                        if (_antxData.WaveList[i + 1].CalAvgOrNot == 1)
                        {
                            CheckBox chk = _panelList[i].Controls[0] as CheckBox;
                            chk.Text = string.Format("{0}/{1}", i + 1, _antxData.WaveList.Count - 1);
                            chk.Checked = true;
                        }
                        else
                        {
                            CheckBox chk = _panelList[i].Controls[0] as CheckBox;
                            chk.Text = string.Format("{0}/{1}", i + 1, _antxData.WaveList.Count - 1);
                            chk.Checked = false;
                        }
                    }
                    else
                    {
                        _panelList[i].Enabled = false;
                        _panelList[i].Controls[0].Visible = false;
                    }
                }
            }
        }
    }
}
