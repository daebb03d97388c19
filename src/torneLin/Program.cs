using System;
using System.Windows.Forms;
using appConfig;

namespace torneLin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ConfigurationSettings.LoadConfig();
            // Without a config LoadConfig has said so and AppSettings is still null
            if (ConfigurationSettings.AppSettings != null)
            {
                Application.Run(new Form1());
            }
        }
    }
}
