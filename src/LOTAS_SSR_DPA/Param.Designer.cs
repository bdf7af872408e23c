namespace Quatevia.Lotas
{
    
    partial class Param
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
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.TabParamRepertoire = new System.Windows.Forms.TabPage();
            this.btnImporter = new System.Windows.Forms.Button();
            this.btnExporter = new System.Windows.Forms.Button();
            this.btnRepSauvegarde = new System.Windows.Forms.Button();
            this.btnRepTravail = new System.Windows.Forms.Button();
            this.txtRepTravail = new System.Windows.Forms.TextBox();
            this.lblRepTravail = new System.Windows.Forms.Label();
            this.lblRepSauvegarde = new System.Windows.Forms.Label();
            this.txtRepSauvegarde = new System.Windows.Forms.TextBox();
            this.tabParamEpop = new System.Windows.Forms.TabPage();
            this.ciParamEpop = new Quatevia.ePMSI.UI.ConfigurationInterface();
            this.btnValider = new System.Windows.Forms.Button();
            this.ofdFichier = new System.Windows.Forms.SaveFileDialog();
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.btnQuitter = new System.Windows.Forms.Button();
            this.Valider = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.TabParamRepertoire.SuspendLayout();
            this.tabParamEpop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            this.tabOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabOptions.Controls.Add(this.TabParamRepertoire);
            this.tabOptions.Controls.Add(this.tabParamEpop);
            this.tabOptions.Location = new System.Drawing.Point(14, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(687, 366);
            this.tabOptions.TabIndex = 6;
            // 
            // TabParamRepertoire
            // 
            this.TabParamRepertoire.Controls.Add(this.btnImporter);
            this.TabParamRepertoire.Controls.Add(this.btnExporter);
            this.TabParamRepertoire.Controls.Add(this.btnRepSauvegarde);
            this.TabParamRepertoire.Controls.Add(this.btnRepTravail);
            this.TabParamRepertoire.Controls.Add(this.txtRepTravail);
            this.TabParamRepertoire.Controls.Add(this.lblRepTravail);
            this.TabParamRepertoire.Controls.Add(this.lblRepSauvegarde);
            this.TabParamRepertoire.Controls.Add(this.txtRepSauvegarde);
            this.TabParamRepertoire.Location = new System.Drawing.Point(4, 22);
            this.TabParamRepertoire.Name = "TabParamRepertoire";
            this.TabParamRepertoire.Padding = new System.Windows.Forms.Padding(3);
            this.TabParamRepertoire.Size = new System.Drawing.Size(679, 340);
            this.TabParamRepertoire.TabIndex = 0;
            this.TabParamRepertoire.Text = "Paramétrage répertoire";
            this.TabParamRepertoire.UseVisualStyleBackColor = true;
            // 
            // btnImporter
            // 
            this.btnImporter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImporter.Location = new System.Drawing.Point(527, 308);
            this.btnImporter.Name = "btnImporter";
            this.btnImporter.Size = new System.Drawing.Size(138, 23);
            this.btnImporter.TabIndex = 14;
            this.btnImporter.Text = "Importer paramétrage";
            this.btnImporter.UseVisualStyleBackColor = true;
            this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
            // 
            // btnExporter
            // 
            this.btnExporter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExporter.Location = new System.Drawing.Point(396, 308);
            this.btnExporter.Name = "btnExporter";
            this.btnExporter.Size = new System.Drawing.Size(125, 23);
            this.btnExporter.TabIndex = 13;
            this.btnExporter.Text = "Exporter paramétrage";
            this.btnExporter.UseVisualStyleBackColor = true;
            this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
            // 
            // btnRepSauvegarde
            // 
            this.btnRepSauvegarde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepSauvegarde.Image = global::LOTAS.Properties.Resources.folder_view;
            this.btnRepSauvegarde.Location = new System.Drawing.Point(634, 58);
            this.btnRepSauvegarde.Name = "btnRepSauvegarde";
            this.btnRepSauvegarde.Size = new System.Drawing.Size(31, 34);
            this.btnRepSauvegarde.TabIndex = 12;
            this.btnRepSauvegarde.UseVisualStyleBackColor = true;
            this.btnRepSauvegarde.Click += new System.EventHandler(this.btnRepSauvegarde_Click);
            // 
            // btnRepTravail
            // 
            this.btnRepTravail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepTravail.Image = global::LOTAS.Properties.Resources.folder_view;
            this.btnRepTravail.Location = new System.Drawing.Point(634, 8);
            this.btnRepTravail.Name = "btnRepTravail";
            this.btnRepTravail.Size = new System.Drawing.Size(31, 34);
            this.btnRepTravail.TabIndex = 9;
            this.btnRepTravail.UseVisualStyleBackColor = true;
            this.btnRepTravail.Click += new System.EventHandler(this.btnRepTravail_Click);
            // 
            // txtRepTravail
            // 
            this.txtRepTravail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRepTravail.Location = new System.Drawing.Point(142, 21);
            this.txtRepTravail.Name = "txtRepTravail";
            this.txtRepTravail.ReadOnly = true;
            this.txtRepTravail.Size = new System.Drawing.Size(486, 20);
            this.txtRepTravail.TabIndex = 8;
            // 
            // lblRepTravail
            // 
            this.lblRepTravail.AutoSize = true;
            this.lblRepTravail.Location = new System.Drawing.Point(6, 24);
            this.lblRepTravail.Name = "lblRepTravail";
            this.lblRepTravail.Size = new System.Drawing.Size(102, 13);
            this.lblRepTravail.TabIndex = 7;
            this.lblRepTravail.Text = "Répertoire de travail";
            // 
            // lblRepSauvegarde
            // 
            this.lblRepSauvegarde.AutoSize = true;
            this.lblRepSauvegarde.Location = new System.Drawing.Point(6, 69);
            this.lblRepSauvegarde.Name = "lblRepSauvegarde";
            this.lblRepSauvegarde.Size = new System.Drawing.Size(130, 13);
            this.lblRepSauvegarde.TabIndex = 10;
            this.lblRepSauvegarde.Text = "Répertoire de sauvegarde";
            // 
            // txtRepSauvegarde
            // 
            this.txtRepSauvegarde.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRepSauvegarde.Location = new System.Drawing.Point(142, 66);
            this.txtRepSauvegarde.Name = "txtRepSauvegarde";
            this.txtRepSauvegarde.ReadOnly = true;
            this.txtRepSauvegarde.Size = new System.Drawing.Size(486, 20);
            this.txtRepSauvegarde.TabIndex = 11;
            // 
            // tabParamEpop
            // 
            this.tabParamEpop.Controls.Add(this.ciParamEpop);
            this.tabParamEpop.Location = new System.Drawing.Point(4, 22);
            this.tabParamEpop.Name = "tabParamEpop";
            this.tabParamEpop.Padding = new System.Windows.Forms.Padding(3);
            this.tabParamEpop.Size = new System.Drawing.Size(679, 340);
            this.tabParamEpop.TabIndex = 1;
            this.tabParamEpop.Text = "Paramétrage ePop";
            this.tabParamEpop.UseVisualStyleBackColor = true;
            // 
            // ciParamEpop
            // 
            this.ciParamEpop.BackColor = System.Drawing.Color.Transparent;
            this.ciParamEpop.Configuration = null;
            this.ciParamEpop.Location = new System.Drawing.Point(19, 16);
            this.ciParamEpop.Name = "ciParamEpop";
            this.ciParamEpop.Size = new System.Drawing.Size(406, 230);
            this.ciParamEpop.TabIndex = 0;
            this.ciParamEpop.Load += new System.EventHandler(this.ciParamEpop_Load);
            // 
            // btnValider
            // 
            this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValider.Location = new System.Drawing.Point(622, 423);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 7;
            this.btnValider.Text = "&Valider";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnQuitter
            // 
            this.btnQuitter.Location = new System.Drawing.Point(622, 384);
            this.btnQuitter.Name = "btnQuitter";
            this.btnQuitter.Size = new System.Drawing.Size(75, 23);
            this.btnQuitter.TabIndex = 8;
            this.btnQuitter.Text = "&Quitter";
            this.btnQuitter.UseVisualStyleBackColor = true;
            this.btnQuitter.Click += new System.EventHandler(this.btnQuitter_Click);
            // 
            // Valider
            // 
            this.Valider.Location = new System.Drawing.Point(541, 384);
            this.Valider.Name = "Valider";
            this.Valider.Size = new System.Drawing.Size(75, 23);
            this.Valider.TabIndex = 9;
            this.Valider.Text = "Valider";
            this.Valider.UseVisualStyleBackColor = true;
            this.Valider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // Param
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 415);
            this.Controls.Add(this.Valider);
            this.Controls.Add(this.btnQuitter);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnValider);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Param";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramétrage";
            this.Load += new System.EventHandler(this.Parametrage_Load);
            this.tabOptions.ResumeLayout(false);
            this.TabParamRepertoire.ResumeLayout(false);
            this.TabParamRepertoire.PerformLayout();
            this.tabParamEpop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage TabParamRepertoire;
        private System.Windows.Forms.Button btnImporter;
        private System.Windows.Forms.Button btnExporter;
        private System.Windows.Forms.Button btnRepSauvegarde;
        private System.Windows.Forms.Button btnRepTravail;
        private System.Windows.Forms.TextBox txtRepTravail;
        private System.Windows.Forms.Label lblRepTravail;
        private System.Windows.Forms.Label lblRepSauvegarde;
        private System.Windows.Forms.TextBox txtRepSauvegarde;
        private System.Windows.Forms.TabPage tabParamEpop;
        private Quatevia.ePMSI.UI.ConfigurationInterface ciParamEpop;

        private System.Windows.Forms.Button btnValider;
        private System.Windows.Forms.SaveFileDialog ofdFichier;
        private System.Windows.Forms.FolderBrowserDialog fbdRepertoire;
        private System.Windows.Forms.Button btnQuitter;
        private System.Windows.Forms.Button Valider;



    }
}
