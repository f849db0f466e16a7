/*
 * Holds the process-wide settings and state shared by the updater's forms and tests. Settings are
 * read from the app config when the class is first used. The run flag, the browser-open flag and
 * the current update answer are plain static fields that callers set and read in turn. It also
 * writes timestamped debug lines and finds the current user's identity.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public static class Util
    {
        /// <summary>
        /// A missing key gives null, which Convert.ToBoolean turns into false; any text other than
        /// true or false throws while the class initializes.
        /// </summary>
        public static bool DEBUG = Convert.ToBoolean(ConfigurationManager.AppSettings["DEBUG"]);
        public static bool FAST_CHECK = Convert.ToBoolean(ConfigurationManager.AppSettings["FAST_CHECK"]);
        public static string urlBase = ConfigurationManager.AppSettings["urlBase"];
        public static string chaveDeAcesso = ConfigurationManager.AppSettings["chaveDeAcesso"];
        public static string versaoAtualizador = Application.ProductVersion;
        public static string userSID = identificarUsuario();
        public static string diretorioTemporario = Path.Combine(Path.GetTempPath(), "AtualizadorNavegadorIXVOVEX");

        public static bool estaExecutando;
        public static bool firefoxEstaAberto;
        public static Atualizacao atualizacao;

        public static void msgDebug(string mensagem)
        {
            if (DEBUG)
            {
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + mensagem);
            }
        }

        public static void determinaSeFirefoxEstaAberto()
        {
            firefoxEstaAberto = Process.GetProcessesByName("firefox").Length > 0;
        }

        private static string identificarUsuario()
        {
            try
            {
                return WindowsIdentity.GetCurrent().User.Value;
            }
            catch (NotImplementedException)
            {
                // Mono não implementa o SID do usuário
                return WindowsIdentity.GetCurrent().Name;
            }
        }
    }
}
