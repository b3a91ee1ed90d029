/*
 * Starts the WinForms application by turning on visual styles and GDI text rendering before any
 * window exists, then runs the main form with the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace IxteRel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点，命令行给出的记录文件在启动时打开
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AltaLinFrmMain(args));
        }
    }
}
