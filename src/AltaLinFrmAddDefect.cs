/*
 * Dialog that offers defect type and grade as two fixed lists and returns the chosen pair as a new
 * CAntDefect.
 */
using System;
using System.Windows.Forms;

namespace IxteRel
{
    /// <summary>
    /// 设置缺陷：选择缺陷类型和等级
    /// </summary>
    public partial class AltaLinFrmAddDefect : Form
    {
        public AltaLinFrmAddDefect()
        {
            InitializeComponent();
            // 缺陷类型和等级的描述表按枚举值索引
            cbxType.Items.AddRange(CAntGlobal.DefectTypeDesc);
            cbxGrade.Items.AddRange(CAntGlobal.DefectGradeDesc);
            cbxType.SelectedIndex = (int)EDefectType.NotDense;
            cbxGrade.SelectedIndex = (int)EDefectGrade.Minor;
        }

        public CAntDefect Defect
        {
            // Each selected index is cast straight back to its enum, so the list order must match
            // the enum values.
            get { return new CAntDefect((EDefectType)cbxType.SelectedIndex, (EDefectGrade)cbxGrade.SelectedIndex); }
        }
    }
}
