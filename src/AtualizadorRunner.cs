/*
 * Polls an update server on a timer, downloads and checks the announced package, then opens the
 * updater window either directly or through a notification. The constructor starts a
 * System.Threading.Timer whose callback, verificaAtualizacao, posts the installed version and
 * identity fields, stores the parsed Atualizacao in Util.atualizacao and calls download. download,
 * downloadConcluido and caminhoNoDiretorioTemporario read that shared Util.atualizacao, and
 * download and downloadConcluido share one retry counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using WindowsFormsApp1;
using System.IO;
using System.Security.Cryptography;

class AtualizadorRunner : ApplicationContext
{
    /// <summary>
    /// One client serves every check. Its Timeout and BaseAddress are set in the constructor, and
    /// HttpClient rejects changes to them once a request has been sent.
    /// </summary>
    private static readonly HttpClient client = new HttpClient();

    private static System.Threading.Timer temporizador;
    /// <summary>
    /// Holds the attempt number within one cycle, from 1 to 3. It is reset to 1 after download
    /// returns and on any error.
    /// </summary>
    private static int tentativasDeDownload = 1;
    public AtualizadorRunner()
    {
        Util.msgDebug("Timmer criado.");
        // The first check runs after 5 seconds in fast mode or 10 minutes otherwise, then once an
        // hour.
        temporizador = new System.Threading.Timer(verificaAtualizacao, new AutoResetEvent(true), Util.FAST_CHECK ? 5000 : 1000 * 60 * 10, 1000 * 60 * 60);
        GC.KeepAlive(temporizador);
        client.Timeout = TimeSpan.FromMinutes(10);
        client.BaseAddress = new Uri(Util.urlBase);
    }

    private static async void verificaAtualizacao(Object source)
    {
        try
        {
            // Ticks run on thread-pool threads, and Application.Run below blocks this callback
            // while a window is open. This flag stops later ticks from starting a parallel check.
            if (Util.estaExecutando)
            {
                Util.msgDebug("Já executando.");
                return;
            }
            Util.estaExecutando = true;
            Util.msgDebug("Verificando atualizações.");
            string DIRETORIO_EXECUCAO = AppDomain.CurrentDomain.BaseDirectory;
            var values = new Dictionary<string, string>
                {
                    { "versao", System.IO.File.ReadAllText(DIRETORIO_EXECUCAO + @"\Atualizador\VERSION")},
                    { "versao_atualizador", Util.versaoAtualizador },
                    { "chave", Util.chaveDeAcesso },
                    { "usuario", Util.userSID },
                    { "debug", Util.DEBUG?"1":"0" },
                };
            var content = new FormUrlEncodedContent(values);
            // The relative path resolves against BaseAddress. ConfigureAwait(false) lets the rest
            // run on a pool thread, where Application.Run starts its own message loop.
            var response = await client.PostAsync("atualizacao", content).ConfigureAwait(false);
            var responseContent = await response.Content.ReadAsStringAsync();
            Util.msgDebug(responseContent);
            Util.atualizacao = Newtonsoft.Json.JsonConvert.DeserializeObject<Atualizacao>(responseContent);
            if (Util.atualizacao.atualizar)
            {
                // download throws after its last failed attempt. The exception lands in the catch
                // below, so no window is shown.
                download(Util.atualizacao);
                // Tenta novamente em seguida :)
                tentativasDeDownload = 1;

                Util.determinaSeFirefoxEstaAberto();
                if (Util.atualizacao.silenciosa)
                {
                    // Silent updates and a closed Firefox both open the updater directly. Only a
                    // non-silent update with Firefox open goes through Notificacao, whose callback
                    // shows the updater.
                    Application.Run(new Atualizador());
                }
                else
                {
                    if (Util.firefoxEstaAberto)
                    {

                        Application.Run(new AtualizadorNavegadorIXVOVEX.Notificacao("Existe uma atualização disponível, clique aqui para instalar!", iniciarInterface, 5000));
                    }
                    else
                    {
                        Application.Run(new Atualizador());
                    }
                }
            }
            else
            {
                Util.estaExecutando = false;
            }
        }
        catch (Exception ex)
        {
            Util.msgDebug("Ocorreu um erro na veridicação de atualização: " + ex.ToString());
            Util.estaExecutando = false;
            tentativasDeDownload = 1;
        }

    }

    public static void iniciarInterface()
    {
        Atualizador fm = new Atualizador();
        fm.Show();
    }

    private static void download(Atualizacao atualizacao)
    {
        // Apagar diretorio caso já exista para não causar erro
        // Baixar as atualizações
        string caminhoPacote = caminhoNoDiretorioTemporario(atualizacao.arquivo);
        try
        {

            // A package left from an earlier cycle is reused only on the first attempt, and only
            // if its hash matches. On a retry the whole directory is deleted and the package is
            // downloaded again.
            if (System.IO.File.Exists(caminhoNoDiretorioTemporario(Util.atualizacao.arquivo)) && tentativasDeDownload==1)
            {
                Util.msgDebug("Arquivo já existe, verificando validade.");
                downloadConcluido();

            }
            else
            {
                if (System.IO.Directory.Exists(Util.diretorioTemporario))
                {
                    Util.msgDebug("Limpando cache de atualizacoes anteriores.");
                    System.IO.Directory.Delete(Util.diretorioTemporario, true);
                }
                System.IO.Directory.CreateDirectory(Util.diretorioTemporario);
                Util.msgDebug(String.Format("Iniciando download ({0}): {1}", tentativasDeDownload, atualizacao.arquivo));
                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadFile(new Uri(Util.urlBase + string.Format("download/?pacote={0}&usuario={1}", atualizacao.arquivo, Util.userSID)), caminhoPacote);
                }
                downloadConcluido();
            }
        }
        catch (Exception ex)
        {
            // Allows up to three attempts, 30 seconds apart: failures at attempts 1 and 2 retry,
            // and the third rethrows. Hash mismatches in downloadConcluido use the same counter.
            if (tentativasDeDownload < 3)
            {
                Thread.Sleep(1000 * 30);
                tentativasDeDownload++;
                download(Util.atualizacao);

            }
            else
            {
                Util.msgDebug("Erro ao realizar download." + ex.ToString());
                throw ex;
            }
        }
    }

    /// <summary>
    /// Keeps the package inside the temporary directory. With directory C:\tmp, "p.zip" gives
    /// C:\tmp\p.zip. "..\p.zip" resolves to C:\p.zip and an empty name resolves to the directory
    /// itself, and both of these throw.
    /// </summary>
    private static string caminhoNoDiretorioTemporario(string arquivo)
    {
        string diretorioBase = Path.GetFullPath(Util.diretorioTemporario + @"\");
        string caminho = Path.GetFullPath(Util.diretorioTemporario + @"\" + arquivo);
        if (caminho.Length <= diretorioBase.Length || !caminho.StartsWith(diretorioBase, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException("Nome de arquivo de atualização inválido: " + arquivo);
        }
        return caminho;
    }

    private static void downloadConcluido()
    {
        string caminhoPacote = caminhoNoDiretorioTemporario(Util.atualizacao.arquivo);
        Util.msgDebug("Teste de arquivo: " + gerarHash(caminhoPacote) + " =?= " + Util.atualizacao.md5);
        // The comparison is ordinal and case-sensitive, so the server's md5 must be lowercase hex
        // to match gerarHash.
        if (!gerarHash(caminhoPacote).Equals(Util.atualizacao.md5))
        {
            if (tentativasDeDownload < 3)
            {
                Thread.Sleep(1000 * 30);
                tentativasDeDownload++;
                download(Util.atualizacao);
            }
            else
            {
                Util.msgDebug("Não foi possível validar o download, atualização cancelada.");
                throw new Exception("Falha na verificação de arquivo.");
            }
        }

    }

    /// <summary>
    /// Returns the file's MD5 as 32 lowercase hex characters, two for each byte of the 16-byte
    /// digest.
    /// </summary>
    private static string gerarHash(string fileName){
        
            FileStream fs = new FileStream(fileName, FileMode.Open);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            Byte[] buffer = md5.ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < buffer.Length; i++)
            {
                sb.Append(buffer[i].ToString("x2"));
            }
            return sb.ToString();
        
    }
}
