/*
 * Checks the notification form on its own. A click runs the install callback once, however often
 * it comes. Closing it with the X clears estaExecutando only for a non-silent update while the
 * browser is open. A timer closes it.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AtualizadorNavegadorIXVOVEX;
using WindowsFormsApp1;
using Xunit;

public class NotificacaoTestes
{
    [Fact]
    public void CliqueIniciaAInstalacaoUmaVezSo()
    {
        int chamadas = 0;
        Notificacao notificacao = new Notificacao("Atualização", () => chamadas++);
        notificacao.clickNotificacao();
        notificacao.clickNotificacao();
        Assert.Equal(1, chamadas);
        notificacao.Dispose();
    }

    [Fact]
    public void XSoLiberaAProximaVerificacaoSeNaoSilenciosaEComNavegadorAberto()
    {
        Util.firefoxEstaAberto = true;
        foreach (bool silenciosa in new[] { true, false })
        {
            Util.atualizacao = new Atualizacao { silenciosa = silenciosa };
            Util.estaExecutando = true;
            Notificacao notificacao = new Notificacao("Atualização", () => { });
            typeof(Notificacao).GetMethod("lblFechar_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(notificacao, new object[] { null, null });
            Assert.Equal(silenciosa, Util.estaExecutando);
            Assert.True(notificacao.IsDisposed);
        }
        Util.estaExecutando = false;
    }

    [Fact]
    public void HabilitarTimerFechaANotificacao()
    {
        // The form runs its own message loop on a new thread so the timer can fire; Join returning
        // within ten seconds shows that the form closed after 300 ms.
        Thread tela = new Thread(() =>
        {
            Notificacao notificacao = new Notificacao("Atualização", () => { });
            notificacao.habilitarTimer(300);
            Application.Run(notificacao);
        });
        tela.Start();
        Assert.True(tela.Join(10000));
    }
}
