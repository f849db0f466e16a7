/*
 * Update decision shared through Util: whether, silently, which package, its MD5.
 */
namespace WindowsFormsApp1
{
    public class Atualizacao
    {
        public bool atualizar;
        public bool silenciosa;
        public string arquivo;
        public string md5;
    }
}
