using System;
using System.Windows.Forms;

namespace ZingMp3Album2
{
    static class Program
    {
        /// <summary>
        /// Diem khoi dau cua chuong trinh
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
