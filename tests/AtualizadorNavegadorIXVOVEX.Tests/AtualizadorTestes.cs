/*
 * Runs the install form directly on a package placed in the temp folder. The constructor resets
 * the folder, names the package pacote.zip, writes VERSION 1.0.0 and marks a check as running.
 * instalar shows the form, whose Load does the whole install and closes it, then checks that the
 * flag was cleared and the form disposed.
 */
using System.IO;
using WindowsFormsApp1;
using Xunit;

public class AtualizadorTestes
{
    public AtualizadorTestes()
    {
        if (Directory.Exists(Util.diretorioTemporario)) Directory.Delete(Util.diretorioTemporario, true);
        Util.atualizacao = new Atualizacao { arquivo = "pacote.zip" };
        File.WriteAllText(Pacote.VERSION, "1.0.0");
        Util.estaExecutando = true;
    }

    // Instala, libera a próxima verificação e fecha, com ou sem erro.
    private static void instalar()
    {
        Atualizador fm = new Atualizador();
        fm.Show();
        Assert.False(Util.estaExecutando);
        Assert.True(fm.IsDisposed);
    }

    [Fact]
    public void InstalaOPacoteNaPastaDoPrograma()
    {
        Pacote.criar(Path.Combine(Util.diretorioTemporario, "pacote.zip"), "2.0.0");
        instalar();
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
    }

    [Fact]
    public void PacoteQuebradoLiberaAProximaVerificacao()
    {
        Directory.CreateDirectory(Util.diretorioTemporario);
        File.WriteAllText(Path.Combine(Util.diretorioTemporario, "pacote.zip"), "não é zip");
        instalar();
        Assert.Equal("1.0.0", File.ReadAllText(Pacote.VERSION));
    }
}
