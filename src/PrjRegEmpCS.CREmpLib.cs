using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ADODB;
using VBLibrary;
using CRLib80;
using CRSql80;
using CRErro80;

namespace EvviFen {
    /// <summary>
    /// Process-wide shared state. Every member is static, so the connection, SQL translator and
    /// error manager are set once and read by every oEmpresa instance.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
    internal sealed class CREmpLib {

        // Variável que indica se o form (toplevel) deve ser alterado de tamanho.
        public static bool gfNoResize;
        // Variável que indica se foi feito o inicializa
        public static bool gfInicializado;
        public static ADODB.Connection goConexao;
        public static CRSql80.CRSql oSql;
        public static CRErro80.CRGerenciadorDeErros oErr;
        public static oEmpresa oEmp = new global::EvviFen.oEmpresa();
    }
}
