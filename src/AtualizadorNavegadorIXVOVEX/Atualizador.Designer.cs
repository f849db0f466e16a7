namespace WindowsFormsApp1
{
    partial class Atualizador
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInstalando = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInstalando
            // 
            this.lblInstalando.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstalando.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstalando.Location = new System.Drawing.Point(0, 0);
            this.lblInstalando.Name = "lblInstalando";
            this.lblInstalando.Size = new System.Drawing.Size(384, 81);
            this.lblInstalando.TabIndex = 0;
            this.lblInstalando.Text = "Instalando a atualização do Navegador IXVOVEX, aguarde...";
            this.lblInstalando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Atualizador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 81);
            this.Controls.Add(this.lblInstalando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Atualizador";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atualizador Navegador IXVOVEX";
            this.Load += new System.EventHandler(this.Atualizador_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblInstalando;
    }
}
