/*
 * Tests the CREMP control against a real database reached through ODBC. xUnit creates one instance
 * per test, so the constructor and Dispose bracket every test. Each test reseeds four companies
 * and ana's two profiles, then wires a fresh control onto a shown form. It then calls
 * CR_Inicializa or sets a property and checks the combo box items, the chosen company's
 * properties, and the Resposta and Erro events in the order they were recorded.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using EvviFen;
using Xunit;

// The tests share the database and CREmpLib's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CREMPTests : IDisposable
{
    public static readonly string Conexao = Environment.GetEnvironmentVariable("CRSELEMP_ODBC")
        ?? "Driver={PostgreSQL Unicode};Server=localhost;Port=5432;Database=crselemp;Uid=crselemp;Pwd=crselemp;";

    private readonly OdbcConnection banco = new OdbcConnection(Conexao);
    private readonly ADODB.Connection conexao = new ADODB.Connection();
    private readonly Form form = new Form();
    private readonly CREMP cremp = new CREMP();
    private readonly ComboBox lista;
    private readonly List<string> eventos = new List<string>();

    public CREMPTests()
    {
        banco.Open();
        // The link tables are cleared before EMPRESA, so every test starts from the same four
        // rows.
        Executa("DELETE FROM SIS_USUARIO_PERFIL");
        Executa("DELETE FROM SIS_PERFIL_EMPRESA");
        Executa("DELETE FROM EMPRESA");
        Empresa("00001", "Alfa Ltda", "0", 10, (short)2);
        Empresa("00002", "Beta SA", "1", 20, (short)5);
        Empresa("00003", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
        Empresa("00004", "Delta ME", "0", 1, (short)1);
        // 00002 is in both of ana's profiles; 00004 is in none.
        Executa("INSERT INTO SIS_USUARIO_PERFIL VALUES (?, ?), (?, ?)", "ana", 1, "ana", 2);
        // Profile 1 links 00001 and 00002, and profile 2 links 00002 and 00003. Ana therefore sees
        // 00001 to 00003.
        Executa("INSERT INTO SIS_PERFIL_EMPRESA VALUES (?, ?), (?, ?), (?, ?), (?, ?)", 1, "00001", 1, "00002", 2, "00002", 2, "00003");

        conexao.Open(Conexao);
        form.Controls.Add(cremp);
        form.Show();
        // The test drives the control through its first child control, which must be a ComboBox.
        lista = (ComboBox)cremp.Controls[0];
        cremp.CR_DBConexao = conexao;
        cremp.CR_UserID = "ana";
        cremp.CR_UserNivel = 1;
        // Each event is recorded as text, with CR_CodEmpresa read at the moment it fires. This
        // lets the assertions check both the order of events and the selected code.
        cremp.Resposta += valor => eventos.Add("Resposta " + valor + " " + cremp.CR_CodEmpresa);
        cremp.Erro += (codigo, descricao, onde, tipo) => eventos.Add("Erro " + onde);
    }

    public void Dispose()
    {
        form.Dispose();
        conexao.Close();
        banco.Dispose();
    }

    /// <summary>
    /// ODBC binds ? placeholders by position, so the parameters are unnamed and added in call
    /// order.
    /// </summary>
    private void Executa(string sql, params object[] valores)
    {
        using var comando = new OdbcCommand(sql, banco);
        foreach (object valor in valores)
        {
            comando.Parameters.AddWithValue("", valor);
        }
        comando.ExecuteNonQuery();
    }

    /// <summary>
    /// Values follow EMPRESA's column order, with the third and fifth columns left NULL.
    /// </summary>
    private void Empresa(string codigo, object razaoSocial, object tipo, object nroLicenca, object nroEstacoes)
    {
        Executa("INSERT INTO EMPRESA VALUES (?, ?, NULL, ?, NULL, ?, ?)", codigo, razaoSocial, tipo, nroLicenca, nroEstacoes);
    }

    private string[] Itens() => lista.Items.Cast<string>().ToArray();

    [Fact]
    public void CarregaEmpresasDoUsuarioUmaVezCada()
    {
        // The duplicate 00002 appears once, and loading selects the first row and raises Resposta
        // True. A user with no profiles, bia, gets an empty list and no event at all.
        cremp.CR_Inicializa(crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario);

        Assert.Equal(new[] { "00001 - Alfa Ltda", "00002 - Beta SA", "00003 - " }, Itens());
        Assert.Equal(new[] { "Resposta True 00001" }, eventos);

        eventos.Clear();
        cremp.CR_UserID = "bia";
        cremp.CR_Inicializa(crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario);

        Assert.Empty(Itens());
        Assert.Empty(eventos);
    }

    [Theory]
    [InlineData(crEnumModoCargaDeEmpresa.cr1CarregaEmpTotal, 1)]
    [InlineData(crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario, 0)]
    public void CarregaTodasAsEmpresas(crEnumModoCargaDeEmpresa modo, short nivel)
    {
        // Mode 1 at level 1 and mode 0 at level 0 both list every company, including 00004, which
        // is in no profile.
        cremp.CR_UserNivel = nivel;
        cremp.CR_Inicializa(modo);

        Assert.Equal(new[] { "00001 - Alfa Ltda", "00002 - Beta SA", "00003 - ", "00004 - Delta ME" }, Itens());
    }

    [Fact]
    public void EscolheAEmpresaDeCR_CodEmpresa()
    {
        cremp.CR_CodEmpresa = "00004";
        cremp.CR_Inicializa(crEnumModoCargaDeEmpresa.cr1CarregaEmpTotal);

        // 00004 is row 3 of the four.
        Assert.Equal(3, lista.SelectedIndex);
        Assert.Equal(new[] { "Resposta True 00004" }, eventos);
        Assert.Equal("Delta ME", cremp.CR_RazaoSocial);
    }

    [Fact]
    public void EscolheOutraEmpresaDaLista()
    {
        cremp.CR_Inicializa(crEnumModoCargaDeEmpresa.cr1CarregaEmpTotal);

        lista.SelectedIndex = 1;
        // Changing SelectedIndex alone raises Resposta and refreshes all five properties. Tipo 1
        // maps to cr1EmpresaTipoCEI.
        Assert.Equal(("00002", "Beta SA", crEnumTipoEmpresa.cr1EmpresaTipoCEI, 20, (short)5),
            (cremp.CR_CodEmpresa, cremp.CR_RazaoSocial, cremp.CR_TipoEmpresa, cremp.CR_NroLicenca, cremp.CR_NroEstacoes));

        lista.SelectedIndex = 2;
        // 00003's NULL columns come back as an empty name, cr0EmpresaTipoCNPJ and zero counts.
        Assert.Equal(("00003", "", crEnumTipoEmpresa.cr0EmpresaTipoCNPJ, 0, (short)0),
            (cremp.CR_CodEmpresa, cremp.CR_RazaoSocial, cremp.CR_TipoEmpresa, cremp.CR_NroLicenca, cremp.CR_NroEstacoes));

        // A company removed after the list was loaded is not found.
        Executa("DELETE FROM EMPRESA WHERE empCodEmpresa = ?", "00004");
        // The row for deleted 00004 is still listed, but selecting it raises Resposta False and
        // CR_CodEmpresa keeps 00003.
        lista.SelectedIndex = 3;
        Assert.Equal(new[] { "Resposta True 00001", "Resposta True 00002", "Resposta True 00003", "Resposta False 00003" }, eventos);
    }

    [Fact]
    public void SemConexaoDisparaErro()
    {
        cremp.CR_DBConexao = null;
        cremp.CR_Inicializa(crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario);

        // Without a connection the control raises one Erro from oEmpresa(MontaSet) and loads
        // nothing.
        Assert.Equal(new[] { "Erro oEmpresa(MontaSet)" }, eventos);
        Assert.Empty(Itens());
    }

    [Fact]
    public void CR_ComprimentoDimensionaOControle()
    {
        // A length of 4500 gives a width of 300, a ratio of 15 to 1. The control's height follows
        // the list's height.
        cremp.CR_Comprimento = 4500;

        Assert.Equal(300, cremp.Width);
        Assert.Equal(300, lista.Width);
        Assert.Equal(lista.Height, cremp.Height);
    }

    [Fact]
    public void CR_HabilitadoHabilitaALista()
    {
        cremp.CR_Habilitado = false;

        Assert.False(lista.Enabled);
    }
}
