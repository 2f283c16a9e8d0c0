// A host for CREMP: Example MODE USER LEVEL [COMPANY], MODE 0 for the user's companies, 1 for all.
using System;
using System.Windows.Forms;
using EvviFen;

/// <summary>
/// Opens a database connection, puts a CREMP and a label on a form, and echoes the control's
/// Resposta and Erro events to both the console and the label. It then configures the control from
/// the command-line arguments, calls CR_Inicializa, and runs the form until it is closed.
/// </summary>
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // MODE, USER and LEVEL are required; COMPANY is optional. With fewer arguments it prints
        // the usage and exits with code 2.
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: Example MODE USER LEVEL [COMPANY]");
            return 2;
        }
        // The ODBC connection string comes from CRSELEMP_ODBC, with a local fallback when that
        // variable is unset.
        var conexao = new ADODB.Connection();
        conexao.Open(Environment.GetEnvironmentVariable("CRSELEMP_ODBC")
            ?? "Driver={PostgreSQL Unicode};Server=localhost;Port=5432;Database=crselemp;Uid=crselemp;Pwd=crselemp;");

        var form = new Form { Text = "CRSelEmp77", Width = 520, Height = 120 };
        var cremp = new CREMP { Left = 10, Top = 10 };
        var resposta = new Label { Left = 10, Top = 40, Width = 490, Height = 40 };
        form.Controls.Add(cremp);
        form.Controls.Add(resposta);

        void Mostra(string texto)
        {
            Console.WriteLine(texto);
            resposta.Text = texto;
        }
        cremp.Resposta += valor => Mostra($"Resposta {valor}: {cremp.CR_CodEmpresa} | {cremp.CR_RazaoSocial} | {cremp.CR_TipoEmpresa} | {cremp.CR_NroLicenca} | {cremp.CR_NroEstacoes}");
        cremp.Erro += (codigo, descricao, onde, tipo) => Mostra($"Erro {codigo}: {descricao} | {onde} | {tipo}");

        cremp.CR_DBConexao = conexao;
        cremp.CR_DBClasse = 0;
        cremp.CR_UserID = args[1];
        cremp.CR_UserNivel = short.Parse(args[2]);
        if (args.Length > 3)
        {
            // A COMPANY argument is set before loading, so that code is selected instead of the
            // first row.
            cremp.CR_CodEmpresa = args[3];
        }
        // MODE is parsed as an int and cast to the enum. CR_Inicializa comes after the handlers
        // and properties are set, so its first Resposta or Erro reaches Mostra.
        cremp.CR_Inicializa((crEnumModoCargaDeEmpresa)int.Parse(args[0]));

        Application.Run(form);
        // Application.Run blocks until the form closes, and only then is the connection closed.
        conexao.Close();
        return 0;
    }
}
