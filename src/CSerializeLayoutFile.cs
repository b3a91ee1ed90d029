/*
 * Serializable data classes that describe a printed report page: margins, text blocks, table
 * header rows and the page number, all gathered under CLayout. CPageFooter, CTitile and CSignature
 * add nothing to CPageHeader and reuse its text, alignment, font and size fields through
 * inheritance. Every class is marked Serializable, so BinaryFormatter can save and restore the
 * whole CLayout graph in one call. The only behaviour is CPageNum turning a page number into
 * display text according to Style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IxteRel
{
    #region 布局相关
    [Serializable]
    public class CLayout
    {
        public CMargin Margin;                      //四边页距
        public CPageHeader PageHeader;              //页眉
        public CTitile Titile;                      //标题区域
        public List<CHeaderLayout> Tables;          //表头
        public CSignature SignatureTop;              //表格顶端签名区域
        public CHeaderLayout HeaderLayout;          //页面表格区域
        public CSignature SignatureDown;             //表格尾部签名区域
        public CPageFooter PageFooter;              //页脚
        public CPageNum PageNum;                    //页码

        /// <summary>
        /// NonSerialized keeps LogList out of saved layouts, so it is null after deserialization
        /// and must be created again before use.
        /// </summary>
        [NonSerialized]
        public List<CAntAnalyseLog> LogList;        //Log(执行分析时候传递结果参数)

        public CLayout() { }

    }

	/// <summary>
	/// 页边距
	/// </summary>
    [Serializable]
    public class CMargin
    {
        public float Left = 20;
        public float Right = 20;
        public float Top = 20;
        public float Bottom = 20;
    }

    /// <summary>
    /// 页眉
    /// </summary>
    [Serializable]
    public class CPageHeader
    {
        /// <summary>
        /// Text starts as an empty string rather than null, while TextFont starts null and
        /// ShowOrNot starts false, so a new block is hidden until it is switched on.
        /// </summary>
        public string Text="";                                       //文本
        public ETextAlign Align = ETextAlign.Center;                 //对齐方式
        public int FontSize = 8;                                     //字号
        public int Height = 16;                                      //高度
        public System.Drawing.Font TextFont;                         //字体
        public bool ShowOrNot;                                       //是否显示
        public int Width;                                            //宽度
    }

    [Serializable]
    public class CPageFooter : CPageHeader
    {

    }

    /// <summary>
    /// 标题
    /// </summary>
    [Serializable]
    public class CTitile : CPageHeader
    {

    }

    /// <summary>
    /// 签名区域
    /// </summary>
    [Serializable]
    public class CSignature : CPageHeader
    {

    }

    /// <summary>
    /// 表头
    /// </summary>
    [Serializable]
    public class CHeaderLayout
    {
        /// <summary>
        /// The initializer gives a new layout an empty row list; a deserialized layout gets back
        /// whatever list was saved.
        /// </summary>
        public List<CHeaderRow> Rows = new List<CHeaderRow>();

    }

    /// <summary>
    /// 表头行
    /// </summary>
    [Serializable]
    public class CHeaderRow
    {
        /// <summary>
        /// CellCount is a separate field, and nothing in this class keeps it equal to Cells.Count.
        /// </summary>
        public int CellCount;
        public List<CRowCell> Cells = new List<CRowCell>();
    }

    /// <summary>
    /// 表头单元格
    /// </summary>
    [Serializable]
    public class CRowCell
    {
        public string CellName;         //单元格名称
        public string FieldName;        //单元格映射字段名称
        public string FieldValue;       //单元格映射值

        /// <summary>
        /// FieldValue stays null with this constructor. BinaryFormatter does not call constructors,
        /// so having no parameterless one does not block deserialization.
        /// </summary>
        public CRowCell(string name, string fieldname)
        {
            this.CellName = name;
            this.FieldName = fieldname;
        }

        public CRowCell(string name, string fieldname, string fieldvalue)
        {
            this.CellName = name;
            this.FieldName = fieldname;
            this.FieldValue = fieldvalue ;
        }
    }

    /// <summary>
    /// 页码
    /// </summary>
    [Serializable]
    public class CPageNum
    {
        public int Style;             //样式
        public bool Show;                 //是否显示
        public int Width;                 //宽度
        public int Height;                //高度
        public ETextAlign Align = ETextAlign.Center;      //对齐方式

        /// <summary>
        /// For page 7, Style 1 gives "7", Style 2 gives "-7-", and Style 3 fills the resource
        /// format string with 7.
        /// </summary>
        public string GetPageNumString(int curPageNum)
        {
            string text = "";

            // Any other Style, including the default 0, matches no case, so the result is an empty
            // string.
            switch (Style)
            {
                case 1:
                    text = curPageNum .ToString ();
                    break;
                case 2:
                    text = string.Format("-{0}-", curPageNum);
                    break;
                case 3:
                    text = string.Format(Properties.Resources.String96, curPageNum);
                    break;

            }

            return text;

        }
    }


	#endregion
}
