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

    [Fact]
    public void InstalaOPacoteNaPastaDoPrograma()
    {
        Pacote.criar(Path.Combine(Util.diretorioTemporario, "pacote.zip"), "2.0.0");
        Atualizador fm = new Atualizador();
        fm.Show();
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
        Assert.False(Util.estaExecutando);
        Assert.True(fm.IsDisposed);
    }

    [Fact]
    public void PacoteQuebradoLiberaAProximaVerificacao()
    {
        Directory.CreateDirectory(Util.diretorioTemporario);
        File.WriteAllText(Path.Combine(Util.diretorioTemporario, "pacote.zip"), "não é zip");
        Atualizador fm = new Atualizador();
        fm.Show();
        Assert.Equal("1.0.0", File.ReadAllText(Pacote.VERSION));
        Assert.False(Util.estaExecutando);
        Assert.True(fm.IsDisposed);
    }
}
