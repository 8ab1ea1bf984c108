using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ClientUpdate.v2
{
    public partial class Form1 : Form
    {
        WaitWnd.WaitWndFun waitForm = new WaitWnd.WaitWndFun();
        string getfilename = "";
        string runname = string.Empty;
        string updateUrl = ConfigurationManager.AppSettings["UpdateUrl"];
        public Form1()
        {
            InitializeComponent();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            waitForm.Show(this);
            string[] args = Environment.GetCommandLineArgs();
            string versionFile = string.Empty;
            try
            {
                for (int i = 2; i < args.Length; i++)
                {
                    if (i == 2)
                    {
                        versionFile = args[i];
                    }
                    else if (i == 3)
                    {
                        runname = args[i];
                    }
                }
            }
            catch
            {
                MessageBox.Show("Check Update failed");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            if (versionFile == string.Empty | runname == string.Empty)
            {
                MessageBox.Show("Check Update failed");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            try
            {
                getfilename = new WebClient().DownloadString(updateUrl + versionFile);

            }
            catch
            {
                try
                {
                    getfilename = new WebClient().DownloadString(updateUrl + versionFile);
                }
                catch
                {
                    MessageBox.Show("Check Update failed");
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            WebClient wc = new WebClient();
            wc.DownloadProgressChanged += DownloadProgressChanged;
            wc.DownloadFileCompleted += DownloadFileCompleted;
            try
            {
                wc.DownloadFileAsync(
                // Param1 = Link of file
                new System.Uri(updateUrl + getfilename),
                                // Param2 = Path to save
                                "Update.rar"
                                );
            }
            catch
            {
                wc.DownloadFileAsync(
                // Param1 = Link of file
                new System.Uri(updateUrl + getfilename),
                                // Param2 = Path to save
                                "Update.rar"
                                );
            }
            waitForm.Close();
        }
        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                progressBar1.Value = e.ProgressPercentage;
                label1.Text = e.BytesReceived.ToString() + "/" + e.TotalBytesToReceive.ToString();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error 3");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                string unrarPath = string.Empty;
                if (File.Exists(@"C:\Program Files\WinRAR\unrar.exe"))
                {
                    unrarPath = @"C:\Program Files\WinRAR\unrar.exe";
                }
                else if (File.Exists(@"C:\Program Files (x86)\WinRAR\unrar.exe"))
                {
                    unrarPath = @"C:\Program Files (x86)\WinRAR\unrar.exe";
                }
                else
                {
                    unrarPath = @"SW\unrar.exe";
                }
                try
                {
                    System.IO.File.WriteAllText("Launcher Version.txt", getfilename.Replace(".rar", ""));
                    System.IO.File.WriteAllText(@"Client.BRIDADOR\Version-Client.ini", getfilename.Replace(".rar", ""));
                }
                catch
                {

                }
                System.IO.File.WriteAllText(@"Update.bat", string.Format(
@"taskkill /F /IM ClientUpdate.exe 1>nul 2>&1
taskkill /F /IM ClientUpdate.v2.exe 1>nul 2>&1
""" + unrarPath + @""" x -o+ {0} {1}
del Update.rar
Start """" """ + runname.Replace("\"", "").Replace("%", "%%") + @"""
del Update.bat"
, @"Update.rar", ""));
                System.Diagnostics.Process.Start("Update.bat");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 4");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}
