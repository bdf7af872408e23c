// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : écran de paramétrage ePOP (proxy).
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ePMSI.UI
{
    /// <summary>
    /// Saisie de la configuration du client ePOP.
    /// </summary>
    public class ConfigurationInterface : UserControl
    {
        private readonly CheckBox chkUseProxy = new CheckBox { Text = "Utiliser un proxy", Location = new Point(10, 10), AutoSize = true };
        private readonly TextBox txtProxyHost = new TextBox { Location = new Point(150, 40), Width = 220 };
        private readonly TextBox txtProxyPort = new TextBox { Location = new Point(150, 70), Width = 80 };
        private readonly CheckBox chkAuthentification = new CheckBox { Text = "Authentification du proxy", Location = new Point(10, 100), AutoSize = true };
        private readonly TextBox txtProxyUser = new TextBox { Location = new Point(150, 130), Width = 220 };
        private readonly TextBox txtProxyPassword = new TextBox { Location = new Point(150, 160), Width = 220, UseSystemPasswordChar = true };

        public EPOPClientConfiguration Configuration { get; set; }

        public ConfigurationInterface()
        {
            Controls.AddRange(new Control[] { chkUseProxy, txtProxyHost, txtProxyPort, chkAuthentification, txtProxyUser, txtProxyPassword,
                new Label { Text = "Adresse du proxy", Location = new Point(10, 43), AutoSize = true },
                new Label { Text = "Port", Location = new Point(10, 73), AutoSize = true },
                new Label { Text = "Utilisateur", Location = new Point(10, 133), AutoSize = true },
                new Label { Text = "Mot de passe", Location = new Point(10, 163), AutoSize = true } });
        }

        public void ConfigurationFromFile()
        {
            Configuration.LoadFromFile();
        }

        public void ConfigurationToScreen()
        {
            chkUseProxy.Checked = Configuration.UseProxy;
            txtProxyHost.Text = Configuration.ProxyHost;
            txtProxyPort.Text = Configuration.ProxyPort.ToString();
            chkAuthentification.Checked = Configuration.UseProxyAutentification;
            txtProxyUser.Text = Configuration.ProxyUser;
            txtProxyPassword.Text = Configuration.ProxyPassword;
        }

        public void ConfigurationFromScreen()
        {
            int port;
            Configuration.UseProxy = chkUseProxy.Checked;
            Configuration.ProxyHost = txtProxyHost.Text;
            Configuration.ProxyPort = int.TryParse(txtProxyPort.Text, out port) ? port : 0;
            Configuration.UseProxyAutentification = chkAuthentification.Checked;
            Configuration.ProxyUser = txtProxyUser.Text;
            Configuration.ProxyPassword = txtProxyPassword.Text;
        }

        public void ConfigurationToFile()
        {
            Configuration.SaveToFile();
        }
    }
}
