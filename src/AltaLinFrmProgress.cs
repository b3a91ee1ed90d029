using System.Windows.Forms;

namespace IxteRel
{
    public partial class AltaLinFrmProgress : Form
    {
        private int _curValue=0;//当前计数

        public AltaLinFrmProgress(int _Minimum,int _Maximum)
        {
            this.InitializeComponent();
           
            // Maximum is set first so the Minimum and Value assigned next are checked against the
            // new upper bound. The count starts at Minimum too.
            pbExport.Maximum = _Maximum;
            pbExport.Value = pbExport.Minimum = _curValue = _Minimum;
        }

        public void Run()
        {
            // Value stops at Maximum; DoEvents still runs on every call so the dialog keeps
            // painting.
            if(_curValue < pbExport.Maximum)
            {
                _curValue++;
                pbExport.Value = _curValue;
                pbExport.Refresh();
                this.lblName.Text = string.Format(Properties.Resources.String67,_curValue,pbExport.Maximum );
                
            }
            System.Windows.Forms.Application.DoEvents();           
        }

        private delegate void FlushProgress();
    }
}
