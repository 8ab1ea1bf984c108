using System;
using System.Net;
using System.Windows.Forms;

namespace ClientUpdate.v2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string getfilename = "";
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (i == 0)
                    {
                        getfilename = args[i];
                    }
                }
            }
            catch
            {
                MessageBox.Show("Check Update failed");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            if (getfilename != "")
            {
                Application.Run(new Form1());
            }
            else
            {
                MessageBox.Show("Check Update failed");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}
