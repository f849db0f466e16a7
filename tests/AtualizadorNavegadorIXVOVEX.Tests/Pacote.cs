/*
 * Test helpers shared by the updater tests: where the installed VERSION file lives, how to build a
 * package zip holding just that file, and a polling wait. The assembly attribute turns off
 * parallel runs, since the tests share Util's static state and files.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using WindowsFormsApp1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Pacote
{
    public static readonly string VERSION = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Atualizador", "VERSION");

    // Um zip como o servidor entrega: Atualizador/VERSION com a versão nova.
    public static void criar(string caminho, string versao)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(caminho));
        using (ZipArchive zip = ZipFile.Open(caminho, ZipArchiveMode.Create))
        using (StreamWriter escritor = new StreamWriter(zip.CreateEntry("Atualizador/VERSION").Open(), new UTF8Encoding(false)))
        {
            escritor.Write(versao);
        }
    }

    public static void esperar(Func<bool> condicao, int segundos = 20)
    {
        DateTime limite = DateTime.Now.AddSeconds(segundos);
        while (!condicao())
        {
            // The condition is checked every 100 ms; once the deadline passes, this assertion
            // fails the test.
            Assert.True(DateTime.Now < limite, "tempo esgotado");
            Thread.Sleep(100);
        }
    }
}
