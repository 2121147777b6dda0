/*
 * Starts the client as one bare Windows Forms window showing the icon and banner built into its
 * resources.
 */
using System;
using System.Windows.Forms;
using PersistProClient.Properties;

namespace PersistProClient
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form { Icon = Resources.persistpro_icon_final, BackgroundImage = Resources.PersistProBanner });
        }
    }
}
