/*
 * Announces an update both as a borderless topmost popup and as a tray balloon, and turns a click
 * on either into one call to the supplied callback. The constructor sets the text, raises the
 * balloon, plays a sound and starts a fade-in, and Load then positions the window. Clicks on the
 * icon, title, text and bar labels and on the tray icon all go to clickNotificacao, whose
 * bool_aberto flag also stops the periodic balloon repeats.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using WindowsFormsApp1;

namespace AtualizadorNavegadorIXVOVEX
{
    public partial class Notificacao : Form
    {
        public Notificacao(string descricao, Action callback, int timeout=5000)
        {
            InitializeComponent();
            notifyIcon1.BalloonTipText = descricao;
            notifyIcon1.ShowBalloonTip(timeout);
            this.timeout = timeout;
            this.callback = callback;
            lblDescricao.Text = descricao;

            
            System.Media.SoundPlayer p = new System.Media.SoundPlayer(Properties.Resources.Notification);
            p.Play();
            this.Opacity = 0;
            timerFadeIn.Interval = 25;
            timerFadeIn.Tick += fadeIn;
            timerFadeIn.Start();
        }

        private void Notificacao_Load(object sender, EventArgs e)
        {

            // The position is offset from the primary screen's full bounds. On 1920x1080 with this
            // 413x104 borderless form, Left = 1920-413-20 = 1487 and Top = 1080-104-50 = 926.
            this.Left = Screen.PrimaryScreen.Bounds.Width - this.Width - 20;
            this.Top = Screen.PrimaryScreen.Bounds.Height - this.Height - 50;
            Util.msgDebug("Notificação exibida: "+lblDescricao.Text);
        }

        public void habilitarTimer(int tempo)
        {
            timerFechar.Interval = tempo;
            timerFechar.Enabled = true;
        }

        /// <summary>
        /// Adds 0.05 opacity per 25 ms tick, so the form reaches full opacity after about 20 ticks
        /// (roughly half a second) and then the timer stops.
        /// </summary>
        void fadeIn(object sender, EventArgs e)
        {
            if (this.Opacity >= 1)
            {
                timerFadeIn.Stop();
            }
            else
            {
                this.Opacity += 0.05;
            }
        }

        private void Notificacao_MouseEnter(object sender, EventArgs e)
        {
            mouseFocusIn();
        }

        private void mouseFocusIn()
        {
            lblFechar.Visible = true;
        }

        private void lblFechar_Click(object sender, EventArgs e)
        {
            // Clears the runner's busy flag under the same condition in which AtualizadorRunner
            // opens this notification, so a dismissed notice lets a later timed check run again.
            if(!Util.atualizacao.silenciosa && Util.firefoxEstaAberto)
            {
                Util.estaExecutando = false;
            }
            Util.msgDebug("Notificação dispensada.");
            this.Close();
        }

        /// <summary>
        /// Hides instead of closing because this form may be the one passed to Application.Run,
        /// whose loop ends when that form closes, and the callback's window needs that loop.
        /// bool_aberto makes this one-shot, since a single tray click raises several of the wired
        /// events.
        /// </summary>
        public void clickNotificacao(){
            if (!bool_aberto)
            {
                this.Hide();
                Util.msgDebug("Notificação aberta.");
                bool_aberto = true;
                callback.Invoke();
            }
        }

        private void lblIcone_Click(object sender, EventArgs e)
        {
            clickNotificacao();
        }

        private void lblTitulo_Click(object sender, EventArgs e)
        {
            clickNotificacao();
        }

        private void lblDescricao_Click(object sender, EventArgs e)
        {
            clickNotificacao();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            clickNotificacao();
        }

        private void timerFechar_Tick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void clickNotificacao(object sender, EventArgs e)
        {
            clickNotificacao();
            
        }

        private void clickNotificacao(object sender, MouseEventArgs e)
        {
            clickNotificacao();
        }

        private void timerNotificar_Tick(object sender, EventArgs e)
        {
            if (!bool_aberto)
            {
                notifyIcon1.ShowBalloonTip(this.timeout);
            }
        }

       
    }
}
