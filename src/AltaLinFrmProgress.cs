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
            // new upper bound.
            pbExport.Maximum = _Maximum;
            pbExport.Value = pbExport.Minimum = _Minimum;
        }

        public void Run()
        {
            // Value stops at Maximum - 1; DoEvents still runs on every call so the dialog keeps
            // painting.
            if(_curValue + 1 < pbExport.Maximum)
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
