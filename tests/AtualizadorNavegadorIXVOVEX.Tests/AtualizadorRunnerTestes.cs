/*
 * Drives the update check end to end against the local server. One ServidorDeTeste per class
 * serves a 2.0.0 package on a free port, captures Console output and builds the runner. Each test
 * then resets VERSION to 1.0.0, wipes the temp folder and clears estaExecutando before calling the
 * private verificaAtualizacao by reflection. Results are read from the log and from the VERSION
 * file that the install overwrites.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AtualizadorNavegadorIXVOVEX;
using WindowsFormsApp1;
using Xunit;

// Um AtualizadorRunner por processo (o HttpClient estático só aceita um BaseAddress), diante do servidor de stubs/.
public class ServidorDeTeste : IDisposable
{
    public readonly StringWriter log = new StringWriter();
    public readonly int porta;
    public readonly string pacote = Path.Combine(Path.GetTempPath(), "testes-atualizador", "pacote-2.0.0.zip");
    public ServidorAtualizacao servidor;
    public readonly string inicio;

    public ServidorDeTeste()
    {
        // Binding to port 0 makes the OS pick a free port; stopping the listener frees it for the
        // server, though another process could take it in between.
        TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
        livre.Start();
        porta = ((IPEndPoint)livre.LocalEndpoint).Port;
        livre.Stop();
        if (File.Exists(pacote)) File.Delete(pacote);
        Pacote.criar(pacote, "2.0.0");
        servidor = new ServidorAtualizacao(porta, pacote, "2.0.0", false);
        Console.SetOut(TextWriter.Synchronized(log));
        Util.DEBUG = true;
        Util.FAST_CHECK = false;
        Util.urlBase = "http://localhost:" + porta + "/";
        new AtualizadorRunner();
        inicio = log.ToString();
    }

    public void Dispose()
    {
        servidor.parar();
    }
}

public class AtualizadorRunnerTestes : IClassFixture<ServidorDeTeste>
{
    private readonly ServidorDeTeste contexto;

    public AtualizadorRunnerTestes(ServidorDeTeste contexto)
    {
        this.contexto = contexto;
        contexto.servidor.silenciosa = false;
        File.WriteAllText(Pacote.VERSION, "1.0.0");
        if (Directory.Exists(Util.diretorioTemporario)) Directory.Delete(Util.diretorioTemporario, true);
        Util.estaExecutando = false;
    }

    // O que o temporizador chama: volta ao primeiro await, com a verificação em curso.
    private void iniciarVerificacao()
    {
        contexto.log.GetStringBuilder().Clear();
        // The single null matches the timer callback's one argument; the log is cleared first so
        // each test reads only its own run.
        typeof(AtualizadorRunner).GetMethod("verificaAtualizacao", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null });
    }

    private string verificar(int segundos = 20)
    {
        iniciarVerificacao();
        // Completion is judged by estaExecutando going back to false; if it never does, esperar
        // fails the test after the given seconds.
        Pacote.esperar(() => !Util.estaExecutando, segundos);
        return contexto.log.ToString();
    }

    [Fact]
    public void InicioCriaOTemporizador()
    {
        Assert.Contains("Timmer criado.", contexto.inicio);
    }

    [Fact]
    public void SemAtualizacaoNadaEBaixado()
    {
        // VERSION now matches the server's package version, so the answer's atualizar is expected
        // false and no temp folder is made.
        File.WriteAllText(Pacote.VERSION, "2.0.0");
        verificar();
        Assert.False(Util.atualizacao.atualizar);
        Assert.False(Directory.Exists(Util.diretorioTemporario));
    }

    [Fact]
    public void AtualizacaoSilenciosaEBaixadaEInstalada()
    {
        contexto.servidor.silenciosa = true;
        string log = verificar();
        Assert.Contains("Iniciando download (1): pacote-2.0.0.zip", log);
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
    }

    [Fact]
    public void NavegadorFechadoInstalaNaHora()
    {
        verificar();
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
    }

    [Fact]
    public void NavegadorAbertoEsperaOCliqueNaNotificacao()
    {
        string firefox = Path.Combine(Path.GetDirectoryName(contexto.pacote), "firefox");
        // A copy of sleep named firefox makes GetProcessesByName("firefox") find a process; this
        // only works where /bin/sleep exists.
        File.Copy("/bin/sleep", firefox, true);
        Process navegador = Process.Start(firefox, "60");
        iniciarVerificacao();
        Pacote.esperar(() => Application.OpenForms.OfType<Notificacao>().Any());
        Notificacao notificacao = Application.OpenForms.OfType<Notificacao>().First();
        Assert.True(Util.estaExecutando);
        Assert.Equal("1.0.0", File.ReadAllText(Pacote.VERSION));
        // Invoke runs the click on the notification's UI thread; the install then kills the fake
        // browser, so HasExited is expected true.
        notificacao.Invoke(new Action(notificacao.clickNotificacao));
        Pacote.esperar(() => !Util.estaExecutando);
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
        Assert.True(navegador.HasExited);
        notificacao.Invoke(new Action(notificacao.Close));
    }

    [Fact]
    public void VerificacaoEmCursoNaoEnviaNada()
    {
        // A check already marked running must only log and return, without posting to the server.
        Util.estaExecutando = true;
        iniciarVerificacao();
        Assert.Contains("Já executando.", contexto.log.ToString());
        Assert.DoesNotContain("POST", contexto.log.ToString());
        Assert.True(Util.estaExecutando);
    }

    [Fact]
    public void ArquivoVelhoComMd5ErradoEBaixadoDeNovo()
    {
        Directory.CreateDirectory(Util.diretorioTemporario);
        // A stale file with the package's name but the wrong MD5 should be noticed and fetched
        // again, logged as download 2; the 60-second wait covers the retry.
        File.WriteAllText(Path.Combine(Util.diretorioTemporario, "pacote-2.0.0.zip"), "velho");
        string log = verificar(60);
        Assert.Contains("Arquivo já existe", log);
        Assert.Contains("Iniciando download (2)", log);
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
    }

    [Fact]
    public void ArquivoJaBaixadoEValidoEUsadoSemNovoDownload()
    {
        Directory.CreateDirectory(Util.diretorioTemporario);
        // A byte-identical copy passes the MD5 check, so no download line should appear.
        File.Copy(contexto.pacote, Path.Combine(Util.diretorioTemporario, "pacote-2.0.0.zip"));
        Assert.DoesNotContain("Iniciando download", verificar());
        Assert.Equal("2.0.0", File.ReadAllText(Pacote.VERSION));
    }

    [Fact]
    public void NomeQueSaiDaPastaTemporariaERecusado()
    {
        MethodInfo caminho = typeof(AtualizadorRunner).GetMethod("caminhoNoDiretorioTemporario", BindingFlags.NonPublic | BindingFlags.Static);
        // Each of these names, the empty one included, must be refused with
        // InvalidOperationException, which reflection wraps in TargetInvocationException.
        foreach (string nome in new[] { @"..\fora.zip", "../fora.zip", "" })
        {
            Exception erro = Assert.Throws<TargetInvocationException>(() => caminho.Invoke(null, new object[] { nome }));
            Assert.IsType<InvalidOperationException>(erro.InnerException);
        }
    }

    [Fact]
    public void ServidorForaDoArRegistraOErroELiberaAProximaVerificacao()
    {
        // Stopping the listener makes the check's request fail; the finally block starts a fresh
        // server on the same port so later tests still have one.
        contexto.servidor.parar();
        try
        {
            Assert.Contains("Ocorreu um erro na veridicação de atualização", verificar());
        }
        finally
        {
            contexto.servidor = new ServidorAtualizacao(contexto.porta, contexto.pacote, "2.0.0", false);
        }
        Assert.Equal("1.0.0", File.ReadAllText(Pacote.VERSION));
    }
}
