namespace Quatevia.Lotas
{
    
    partial class MessageControleVersionDispo
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbRepeat = new System.Windows.Forms.CheckBox();
            this.lbTexteAffiche = new System.Windows.Forms.Label();
            this.bContinuerTt = new System.Windows.Forms.Button();
            this.bAnnuleTt = new System.Windows.Forms.Button();
            this.lkPageTelechargement = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // cbRepeat
            // 
            this.cbRepeat.AutoSize = true;
            this.cbRepeat.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbRepeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRepeat.Location = new System.Drawing.Point(15, 156);
            this.cbRepeat.Name = "cbRepeat";
            this.cbRepeat.Size = new System.Drawing.Size(256, 19);
            this.cbRepeat.TabIndex = 46;
            this.cbRepeat.Text = "Ne plus m\'avertir pour cette période";
            this.cbRepeat.UseVisualStyleBackColor = true;
            this.cbRepeat.CheckedChanged += new System.EventHandler(this.cbRepeat_CheckedChanged);
            // 
            // lbTexteAffiche
            // 
            this.lbTexteAffiche.AutoSize = true;
            this.lbTexteAffiche.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTexteAffiche.Location = new System.Drawing.Point(37, 22);
            this.lbTexteAffiche.Name = "lbTexteAffiche";
            this.lbTexteAffiche.Size = new System.Drawing.Size(83, 15);
            this.lbTexteAffiche.TabIndex = 47;
            this.lbTexteAffiche.Text = "lbTexteAffiche";
            // 
            // bContinuerTt
            // 
            this.bContinuerTt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bContinuerTt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bContinuerTt.Location = new System.Drawing.Point(620, 149);
            this.bContinuerTt.Name = "bContinuerTt";
            this.bContinuerTt.Size = new System.Drawing.Size(99, 26);
            this.bContinuerTt.TabIndex = 48;
            this.bContinuerTt.Text = "Continuer";
            this.bContinuerTt.UseVisualStyleBackColor = true;
            // 
            // bAnnuleTt
            // 
            this.bAnnuleTt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnnuleTt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAnnuleTt.Location = new System.Drawing.Point(353, 149);
            this.bAnnuleTt.Name = "bAnnuleTt";
            this.bAnnuleTt.Size = new System.Drawing.Size(171, 25);
            this.bAnnuleTt.TabIndex = 49;
            this.bAnnuleTt.Text = "Annuler le traitement";
            this.bAnnuleTt.UseVisualStyleBackColor = true;
            // 
            // lkPageTelechargement
            // 
            this.lkPageTelechargement.AutoSize = true;
            this.lkPageTelechargement.Location = new System.Drawing.Point(12, 126);
            this.lkPageTelechargement.Name = "lkPageTelechargement";
            this.lkPageTelechargement.Size = new System.Drawing.Size(236, 13);
            this.lkPageTelechargement.TabIndex = 51;
            this.lkPageTelechargement.TabStop = true;
            this.lkPageTelechargement.Text = "Aller sur la page de téléchargement de la version";
            this.lkPageTelechargement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkPageTelechargement_LinkClicked);
            // 
            // MessageControleVersionDispo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(762, 184);
            this.Controls.Add(this.lkPageTelechargement);
            this.Controls.Add(this.bAnnuleTt);
            this.Controls.Add(this.bContinuerTt);
            this.Controls.Add(this.lbTexteAffiche);
            this.Controls.Add(this.cbRepeat);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageControleVersionDispo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageControleVersionDispo";
            this.Load += new System.EventHandler(this.MessageControleVersionDispo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbRepeat;
        private System.Windows.Forms.Label lbTexteAffiche;
        private System.Windows.Forms.Button bContinuerTt;
        private System.Windows.Forms.Button bAnnuleTt;
        private System.Windows.Forms.LinkLabel lkPageTelechargement;
    }
}
