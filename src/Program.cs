/*
 * Runs Form2 as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace 谷歌权重批量查询工具
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form2());
        }
    }
}
