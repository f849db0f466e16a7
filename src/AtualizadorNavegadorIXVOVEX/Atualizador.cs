/*
 * Installs a downloaded update package when the form loads. It kills every running process named
 * firefox and waits for each to end. It then unpacks the zip named by Util.atualizacao.arquivo
 * from Util.diretorioTemporario over the program's base directory, overwriting existing files.
 * Whatever happens, including a missing or broken zip, it clears Util.estaExecutando and closes
 * itself, so the next check may run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Atualizador : Form
    {
        public Atualizador()
        {
            InitializeComponent();
        }

        private void Atualizador_Load(object sender, EventArgs e)
        {
            try
            {
                Util.msgDebug("Instalando atualização.");
                foreach (Process firefox in Process.GetProcessesByName("firefox"))
                {
                    Util.msgDebug("Encerrando o navegador.");
                    firefox.Kill();
                    firefox.WaitForExit();
                }
                string DIRETORIO_EXECUCAO = AppDomain.CurrentDomain.BaseDirectory;
                using (ZipArchive pacote = ZipFile.OpenRead(Util.diretorioTemporario + @"\" + Util.atualizacao.arquivo))
                {
                    foreach (ZipArchiveEntry entrada in pacote.Entries)
                    {
                        string destino = Path.Combine(DIRETORIO_EXECUCAO, entrada.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(destino));
                        // An entry whose Name is empty is a folder, such as "Atualizador/", so
                        // creating its directory is all it needs.
                        if (entrada.Name.Length > 0)
                        {
                            entrada.ExtractToFile(destino, true);
                        }
                    }
                }
                Util.msgDebug("Atualização instalada: " + File.ReadAllText(DIRETORIO_EXECUCAO + @"\Atualizador\VERSION"));
            }
            catch (Exception ex)
            {
                Util.msgDebug("Ocorreu um erro na instalação da atualização: " + ex.ToString());
            }
            Util.estaExecutando = false;
            this.Close();
        }
    }
}
