// Stand-in for the update server that AtualizadorRunner asks (the real one can't be had here).
// It serves one package, given at its start, on localhost only:
//   POST /atualizacao                   -> {"atualizar", "silenciosa", "arquivo", "md5"}
//   GET  /download/?pacote=NAME&usuario=ID -> the package's bytes
// Start: ServidorAtualizacao.exe <porta> <pacote.zip> <versão do pacote> [silenciosa]
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

public class ServidorAtualizacao
{
    private readonly HttpListener ouvinte = new HttpListener();
    private readonly string pacote;
    private readonly string versao;
    public bool silenciosa;

    public ServidorAtualizacao(int porta, string pacote, string versao, bool silenciosa)
    {
        this.pacote = pacote;
        this.versao = versao;
        this.silenciosa = silenciosa;
        ouvinte.Prefixes.Add("http://localhost:" + porta + "/");
        ouvinte.Start();
        new Thread(atender) { IsBackground = true }.Start();
    }

    public void parar()
    {
        ouvinte.Close();
    }

    private void atender()
    {
        while (true)
        {
            HttpListenerContext contexto;
            try
            {
                contexto = ouvinte.GetContext();
            }
            catch (Exception)
            {
                return; // parado
            }
            responder(contexto.Request, contexto.Response);
        }
    }

    private void responder(HttpListenerRequest pedido, HttpListenerResponse resposta)
    {
        Console.WriteLine(pedido.HttpMethod + " " + pedido.Url.PathAndQuery);
        string nome = Path.GetFileName(pacote);
        byte[] corpo = new byte[0];
        if (pedido.HttpMethod == "POST" && pedido.Url.AbsolutePath == "/atualizacao")
        {
            string formulario = new StreamReader(pedido.InputStream, Encoding.UTF8).ReadToEnd();
            Console.WriteLine("  " + formulario);
            string versaoCliente = (HttpUtility.ParseQueryString(formulario)["versao"] ?? "").Trim();
            string json = JsonConvert.SerializeObject(new
            {
                atualizar = versaoCliente != versao,
                silenciosa = silenciosa,
                arquivo = nome,
                md5 = gerarMd5(File.ReadAllBytes(pacote))
            });
            resposta.ContentType = "application/json";
            corpo = Encoding.UTF8.GetBytes(json);
        }
        else if (pedido.HttpMethod == "GET" && pedido.Url.AbsolutePath == "/download/" && pedido.QueryString["pacote"] == nome)
        {
            corpo = File.ReadAllBytes(pacote);
        }
        else
        {
            resposta.StatusCode = 404;
        }
        resposta.OutputStream.Write(corpo, 0, corpo.Length);
        resposta.Close();
    }

    private static string gerarMd5(byte[] dados)
    {
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(dados)).Replace("-", "").ToLowerInvariant();
        }
    }

    static void Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.WriteLine("Uso: ServidorAtualizacao.exe <porta> <pacote.zip> <versão do pacote> [silenciosa]");
            return;
        }
        new ServidorAtualizacao(int.Parse(args[0]), Path.GetFullPath(args[1]), args[2], args.Length > 3 && args[3] == "silenciosa");
        Console.WriteLine("Servindo " + args[1] + " (versão " + args[2] + ") em http://localhost:" + args[0] + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
