// Stand-in for the maker's CRSql80, which translates generic SQL into the dialect of the server
// in use. PostgreSQL runs the generic dialect that CRSelEmp77 writes as it is.
namespace CRSql80
{
    public class CRSql
    {
        public string CR_SQLGerado { get; private set; } = "";

        public string CR_MsgErro { get; private set; } = "";

        public bool CR_Traduz(string pSQL, bool pFlag)
        {
            CR_SQLGerado = "";
            CR_MsgErro = "";
            string comando = (pSQL ?? "").Trim();
            if (comando.Length == 0)
            {
                CR_MsgErro = "Comando SQL vazio";
                return false;
            }
            string verbo = comando.Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
            if (verbo != "SELECT" && verbo != "INSERT" && verbo != "UPDATE" && verbo != "DELETE")
            {
                CR_MsgErro = "Comando SQL não traduzível: " + verbo;
                return false;
            }
            CR_SQLGerado = comando;
            return true;
        }
    }
}
