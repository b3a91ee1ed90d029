/*
 * Customizes the stock print preview dialog by rewriting its toolbar. The constructor finds the
 * dialog's ToolStrip, inserts two page-turn buttons built by CreatePrintsetButton, then restyles
 * every item by type and by name. The two click handlers step PrintPreviewControl.StartPage back
 * or forward one page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace IxteRel
{
    public class PrintPreviewDlg : PrintPreviewDialog
    {
        public PrintPreviewDlg()
        {
            this.ShowIcon = false;
            // Only a control whose exact type is ToolStrip is changed; other controls are left
            // alone.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType() == typeof(ToolStrip))
                {
                    ToolStrip ts = ctrl as ToolStrip;
                    ToolStripButton btnTurnAhead = CreatePrintsetButton(IxteRel.Properties.Resources.String29, "pageUp");
                    btnTurnAhead.Click += pageUp_Click;
                    // Insert needs the strip to already hold at least nine items, or it throws;
                    // the second insert at index 10 then lands right after this one.
                    ts.Items.Insert(9, btnTurnAhead);

                    ToolStripButton btnTurnNext = CreatePrintsetButton(IxteRel.Properties.Resources.String30, "pageDown");
                    btnTurnNext.Click += pageDown_Click;
                    ts.Items.Insert(10, btnTurnNext);
                    // The new buttons are inserted before this loop, so the loop below also gives
                    // them their images and the ImageAndText style.
                    ts.Height = 40;
                    for(int i = 0; i < ts.Items.Count; i++)
                    {
                        ToolStripItem sti = ts.Items[i];
                        // The type check is exact, so derived items such as the zoom split button
                        // skip this block and get the same settings in their own branch.
                        if (sti.GetType() == typeof(ToolStripButton))
                        {
                            sti.AutoSize = true;
                            sti.Visible = true;
                            sti.Width = 36;
                            sti.Height = 36;
                            sti.ImageScaling = ToolStripItemImageScaling.None;
                            sti.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        }
                        
                        // Items with an empty Name get the larger font; every other item is
                        // matched by Name below, and a name with no branch is left unchanged.
                        if(sti.Name == "")
                        {
                            sti.Font = new Font("宋体", 20);
                        }
                        else if(sti.Name == "printToolStripButton")
                        {
                            sti.Image = IxteRel.Properties.Resources.打印图标;                           
                        }
                        else if(sti.Name == "zoomToolStripSplitButton")
                        {
                            sti.Image = IxteRel.Properties.Resources.页面缩放;
                            sti.AutoSize = true;
                            sti.Visible = true;
                            sti.ImageScaling = ToolStripItemImageScaling.None;
                            sti.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        }
                        else if(sti.Name == "closeToolStripButton")
                        {
                            sti.Image = IxteRel.Properties.Resources.关闭;
                        }
                        else if(sti.Name == "separatorToolStripSeparator")
                        {
                        }  
                        else if(sti.Name == "onepageToolStripButton")
                        {
                            sti.Image = IxteRel.Properties.Resources.单页副本;
                        }
                        else if(sti.Name == "twopagesToolStripButton")
                        {
                            sti.Image = IxteRel.Properties.Resources.双面缩放;
                        }
                        else if(sti.Name == "threepagesToolStripButton")
                        {
                            // The three, four and six page layout buttons are hidden, leaving the
                            // one and two page layouts.
                            sti.Visible = false;
                        }
                        else if (sti.Name == "fourpagesToolStripButton")
                        {
                            sti.Visible = false;
                        }
                        else if (sti.Name == "sixpagesToolStripButton")
                        {
                            sti.Visible = false;
                        }
                        else if (sti.Name == "pageUp")
                        {
                            sti.Image = IxteRel.Properties.Resources.上一页;
                        }
                        else if(sti.Name == "pageDown")

                        {
                            sti.Image = IxteRel.Properties.Resources.下一页;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Builds a text-only button with the given text and Name; the Name is how the
        /// constructor's loop later finds it to set its image.
        /// </summary>
        private ToolStripButton CreatePrintsetButton(string text, string name)
        {
            ToolStripButton ck = new ToolStripButton();
            ck.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ck.ImageTransparentColor = Color.Magenta;
            ck.Name = name;
            ck.Margin = new Padding(1, 1, 0, 2);
            ck.Size = new Size(50, 50);
            ck.Text = text;
            return ck;
        }

        /// <summary>
        /// Moves the preview back one page. From StartPage 0 the step gives -1, which is clamped
        /// back to 0, so the first page stays shown.
        /// </summary>
        private void pageUp_Click(Object sender, EventArgs e)
        {
            int startPage = this.PrintPreviewControl.StartPage - 1;
            if(startPage < 0)
            {
                this.PrintPreviewControl.StartPage = 0;
                return;
            }
            this.PrintPreviewControl.StartPage = startPage;
        }
        /// <summary>
        /// Moves the preview forward one page by raising StartPage by one.
        /// </summary>
        private void pageDown_Click(Object sender, EventArgs e)
        {

            int startPage = this.PrintPreviewControl.StartPage + 1;
            this.PrintPreviewControl.StartPage = startPage;
        }
        /// <summary>
        /// Sets a 582 by 388 client area and the form name while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrintPreviewDlg
            // 
            this.ClientSize = new System.Drawing.Size(582, 388);
            this.Name = "PrintPreviewDlg";
            this.ResumeLayout(false);

        }
    }

}
