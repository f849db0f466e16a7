namespace AtualizadorNavegadorIXVOVEX
{
    partial class Notificacao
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Notificacao));
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblDescricao = new System.Windows.Forms.Label();
            this.lblFechar = new System.Windows.Forms.Label();
            this.metroToolTip1 = new MetroFramework.Components.MetroToolTip();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIcone = new System.Windows.Forms.Label();
            this.timerFechar = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerNotificar = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lblTitulo.Location = new System.Drawing.Point(118, 15);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(162, 20);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Navegador IXVOVEX";
            this.lblTitulo.Click += new System.EventHandler(this.lblTitulo_Click);
            // 
            // lblDescricao
            // 
            this.lblDescricao.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescricao.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lblDescricao.Location = new System.Drawing.Point(119, 42);
            this.lblDescricao.Name = "lblDescricao";
            this.lblDescricao.Size = new System.Drawing.Size(252, 52);
            this.lblDescricao.TabIndex = 2;
            this.lblDescricao.Text = "Existe uma atualização disponível, clique aqui para instalar!";
            this.lblDescricao.Click += new System.EventHandler(this.lblDescricao_Click);
            // 
            // lblFechar
            // 
            this.lblFechar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFechar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFechar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.lblFechar.Location = new System.Drawing.Point(385, 1);
            this.lblFechar.Name = "lblFechar";
            this.lblFechar.Size = new System.Drawing.Size(26, 27);
            this.lblFechar.TabIndex = 3;
            this.lblFechar.Text = "X";
            this.lblFechar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.metroToolTip1.SetToolTip(this.lblFechar, "Dispensar");
            this.lblFechar.Visible = false;
            this.lblFechar.Click += new System.EventHandler(this.lblFechar_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(-2, 99);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(415, 5);
            this.label1.TabIndex = 4;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblIcone
            // 
            this.lblIcone.Image = global::AtualizadorNavegadorIXVOVEX.Properties.Resources.LogoUpdate_X96_2;
            this.lblIcone.Location = new System.Drawing.Point(12, 9);
            this.lblIcone.Name = "lblIcone";
            this.lblIcone.Size = new System.Drawing.Size(100, 79);
            this.lblIcone.TabIndex = 0;
            this.lblIcone.Click += new System.EventHandler(this.lblIcone_Click);
            // 
            // timerFechar
            // 
            this.timerFechar.Interval = 5000;
            this.timerFechar.Tick += new System.EventHandler(this.timerFechar_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "Existe uma nova atualização disponível!";
            this.notifyIcon1.BalloonTipTitle = "Atualizador Navegador IXVOVEX";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Atualizador Navegador IXVOVEX";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.clickNotificacao);
            this.notifyIcon1.Click += new System.EventHandler(this.clickNotificacao);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.clickNotificacao);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.clickNotificacao);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.clickNotificacao);
            // 
            // timerNotificar
            // 
            this.timerNotificar.Enabled = true;
            this.timerNotificar.Interval = 1500000;
            this.timerNotificar.Tick += new System.EventHandler(this.timerNotificar_Tick);
            // 
            // Notificacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.ClientSize = new System.Drawing.Size(413, 104);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblFechar);
            this.Controls.Add(this.lblDescricao);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.lblIcone);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Notificacao";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Notificacao";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Notificacao_Load);
            this.MouseEnter += new System.EventHandler(this.Notificacao_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Action callback;
        private bool bool_aberto = false;
        private int timeout;

        private System.Windows.Forms.Label lblIcone;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblDescricao;
        private System.Windows.Forms.Label lblFechar;
        private MetroFramework.Components.MetroToolTip metroToolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerFechar;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        
        private System.Windows.Forms.Timer timerNotificar;
        System.Windows.Forms.Timer timerFadeIn = new System.Windows.Forms.Timer();
    }
}
