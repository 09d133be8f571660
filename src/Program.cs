/*
 * Starts the main form with at most one running instance per client name: the cliName setting
 * picks the name of a named mutex, and a launch that cannot take it shows a message and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading; //排他制御用


namespace WindowsFormsApplication1
{
    static class Program
    {

        [STAThread]
        static void Main()
        {
            // client名の指定
            string cname;
            if (2 == WindowsFormsApplication1.Properties.Settings.Default.cliName)
            {
                cname = "佐桃千茉雅友梨";
            }
            else if (1 == WindowsFormsApplication1.Properties.Settings.Default.cliName)
            {
                cname = "ちなったー２";
            }
            else
            {
                cname = "ちなったー";
            }

            //二重起動を防ぐ
            Mutex mutex = new Mutex(false, cname);
            // A zero timeout makes the check immediate instead of waiting for the other instance
            // to exit.
            if (!mutex.WaitOne(0, false))
            {
                MessageBox.Show("既に起動しています。");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
            mutex.ReleaseMutex();
        }
    }
}
