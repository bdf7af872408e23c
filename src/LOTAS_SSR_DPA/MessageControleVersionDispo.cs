/*
 * Shows a message dialog with a download link and a checkbox. The public fields are read only in
 * Load, so they must be set before the form is shown; AfficheEncore holds the checkbox state after
 * the form closes.
 */
using System;
using System.Windows.Forms;

namespace Quatevia.Lotas
{
    public partial class MessageControleVersionDispo : Form
    {
        /// <summary>
        /// Always the inverse of cbRepeat: checking the box sets it false, and unchecking sets it
        /// back to true.
        /// </summary>
        public bool AfficheEncore = true;
        public string MessageAffiche = string.Empty;
        public string LienTelechargement = string.Empty;
        public MessageControleVersionDispo()
        {
            InitializeComponent();
        }

        private void MessageControleVersionDispo_Load(object sender, EventArgs e)
        {
            lbTexteAffiche.Text = MessageAffiche;
            // The designer caption does not contain "ouverte", so only a caption changed before
            // Load hides the link.
            if (this.Text.Contains("ouverte"))
            {
                lkPageTelechargement.Visible = false;
            }
        }

        private void cbRepeat_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRepeat.Checked)
            {
                AfficheEncore = false;
            }
            else
            {
                AfficheEncore = true;
            }
        }

        private void lkPageTelechargement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (LienTelechargement != string.Empty)
            {
                System.Diagnostics.Process.Start(LienTelechargement);
            }
            else
            {
                throw new Exception("Lien de téléchargement non disponible");
            }
        }
    }
}
