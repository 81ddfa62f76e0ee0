/*
 * Entry point that refuses to start a second copy and otherwise enables visual styles and runs
 * Form1 on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace mosaiceditor
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The lookup matches by process name only and includes this process, so a count above
            // one means another copy is running.
            if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show("モザイク奉行を二重起動できません。\r\n既に他のプロセスが起動中です。", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
