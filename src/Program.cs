/*
 * Starts the application: records the Common data folder and the help file path beside the
 * executable, creates the shared VietnameseTextProcessor in XulyKT, and runs frmPhanbietchinhta as
 * the main form.
 */
using System;
using System.Windows.Forms;

namespace PhanBietChTa
{
    static class Program
    {
        public static VietnameseTextProcessor XulyKT;
        public static string strHelp;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            GlobalValues.gValues.mAppPath = Application.StartupPath + @"\Common";
            strHelp = Application.StartupPath + @"\HocChinhTa.chm";
            XulyKT = new VietnameseTextProcessor();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPhanbietchinhta());
        }
    }
}
