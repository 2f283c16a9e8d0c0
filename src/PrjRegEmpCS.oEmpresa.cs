/*
 * Loads rows of the EMPRESA table through the shared connection and SQL translator held in
 * CREmpLib, and keeps the current row in fields exposed as properties. MontaSet opens a list
 * (every company, or only the user's), BuscaEmpresa opens the one row matching CodEmpresa, and
 * MoveProximo steps through whichever recordset is open; each copies the current row through
 * sMoveDados. No public method lets an exception escape: failures are stored in CodErro, MsgErro,
 * OndeOcorreu and TipoErro, and Retorno is 0 for a loaded row, 1 for no row or end of list, and 2
 * for an error. CREmpLib.goConexao and CREmpLib.oSql must be set before any load, and Dispose
 * closes the open recordset.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ADODB;
using VBLibrary;
using CRLib80;
using CRErro80;

namespace EvviFen {
    internal partial class oEmpresa : IDisposable {

        /// <summary>
        /// Prefix for OndeOcorreu, giving values such as "oEmpresa(MontaSet)".
        /// </summary>
        private const string ObjectID = "oEmpresa";

        //Variáveis de uso interno da classe
        private ADODB.Recordset mvarDset;
        /// <summary>
        /// Outcome of the last call: 0 means a row was copied into the fields, 1 means no row or
        /// past the last row, 2 means an error recorded in the error fields.
        /// </summary>
        private short mvarRetorno;
        private short mvarTipoBanco;
        private int mvarNroRegs;
        private int mvarCodErro;
        private string mvarMsgErro;
        private string mvarOndeOcorreu;
        private CRLib80.crEnumTipoErro mvarTipoErro;
        private short mvarSisUsrGrupo;
        private string mvarSisUsrID;

        //Variáveis para os campos da tabela relacionada
        private string mempCodEmpresa;				//CHAR(5)
        private string mempRazaoSocial;				//VARCHAR(50)
        private string mempNomeFantasia;				//VARCHAR(20)
        private string mempTipoEmpresa;				//CHAR(1)
        private string mempCodEmpresaMae;				//CHAR(5)
        private int mempNroLicenca;				//INTEGER
        private short mempNroEstacoes;			//SMALLINT
        //********************************************************************
        //PROPRIEDADES
        //********************************************************************

        public string CodEmpresa
        {
            get
            {
                return mempCodEmpresa;
            }
            set
            {
                mempCodEmpresa = value;
            }
        }

        /// <summary>
        /// Read-only: filled only by sMoveDados from the current row.
        /// </summary>
        public string RazaoSocial
        {
            get
            {
                return mempRazaoSocial;
            }
        }

        public string TipoEmpresa
        {
            get
            {
                return mempTipoEmpresa;
            }
        }

        public int NroLicenca
        {
            get
            {
                return mempNroLicenca;
            }
        }

        public short NroEstacoes
        {
            get
            {
                return mempNroEstacoes;
            }
            set
            {
                mempNroEstacoes = value;
            }
        }

        /// <summary>
        /// Write-only: bound as the "?" parameter of the per-user query in MontaSet.
        /// </summary>
        public string SisUsrID
        {
            set
            {
                mvarSisUsrID = value;
            }
        }

        /// <summary>
        /// Zero makes MontaSet list every company even in cr0CarregaEmpDoUsuario mode; any other
        /// value turns on the per-user filter.
        /// </summary>
        public short SisUsrGrupo
        {
            set
            {
                mvarSisUsrGrupo = value;
            }
        }

        public short Retorno
        {
            get
            {
                return mvarRetorno;
            }
        }

        public int NroRegistros
        {
            get
            {
                return mvarNroRegs;
            }
        }

        public short TipoBanco
        {
            set
            {
                mvarTipoBanco = value;
            }
        }

        public int CodErro
        {
            get
            {
                return mvarCodErro;
            }
        }

        public string MsgErro
        {
            get
            {
                return mvarMsgErro;
            }
        }

        public string OndeOcorreu
        {
            get
            {
                return mvarOndeOcorreu;
            }
        }

        public CRLib80.crEnumTipoErro TipoErro
        {
            get
            {
                return mvarTipoErro;
            }
        }

        //********************************************************************
        //PUBLIC METHODS
        //********************************************************************
        public void MontaSet(crEnumModoCargaDeEmpresa pModo)
        {
            // Variável que indica a string te pesquisa de usuário 
            string mvarSQL;

            //Na ocorrência de algum erro segue em frente
            try
            {
                // The column list and ORDER BY are shared by both modes; only the FROM/WHERE part
                // differs.
                mvarSQL = "SELECT E.*";
                LimpaRegErro();
                // Closes and drops any earlier recordset, so its cursor does not stay open on the
                // shared connection. If translation fails, no stale rows are left behind.
                mvarDset?.Close();
                mvarDset = null;
                //Se o modo for A(Automático) o cliente é montado apenas baseado nos dados conforme o usuário
                if (pModo == crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario && mvarSisUsrGrupo != 0)
                {
                    // This filter is used only when pModo is cr0CarregaEmpDoUsuario and a group is
                    // set. It limits the list to companies linked to a profile that the user in
                    // SisUsrID belongs to.
                    // A company shared by several of the user's profiles comes back once for each;
                    // CREMP.CR_Inicializa lists it once.
                    mvarSQL = mvarSQL + " FROM EMPRESA E,SIS_PERFIL_EMPRESA PE";
                    mvarSQL = mvarSQL + " WHERE E.empCodEmpresa=PE.CodEmpresa";
                    mvarSQL = mvarSQL + " AND PE.CodPerfil IN ";
                    mvarSQL = mvarSQL + " (SELECT UP.CodPerfil FROM SIS_USUARIO_PERFIL UP";
                    mvarSQL = mvarSQL + " WHERE UP.CodUsuario=?)";
                } //Se o modo for L(Licenciado), então são pegos todos os clientes
                else
                {
                    mvarSQL = mvarSQL + " FROM EMPRESA E";
                }
                mvarSQL = mvarSQL + " ORDER BY E.EmpCodEmpresa";
                // Uses the shared translator, so CREmpLib.oSql must be assigned first; a null here
                // throws and is caught below as Retorno 2.
                CRSql80.CRSql oSQLClasse = CREmpLib.oSql;
                // CR_Traduz reports success as a bool and leaves its output in CR_SQLGerado and
                // its message in CR_MsgErro.
                if (oSQLClasse.CR_Traduz(mvarSQL, false))
                {
                    // Repeats the test used to build the query, so a parameter is bound only when
                    // the SQL contains the "?" placeholder.
                    if (pModo == crEnumModoCargaDeEmpresa.cr0CarregaEmpDoUsuario && mvarSisUsrGrupo != 0)
                    {
                        mvarDset = ExecutaComParametro(oSQLClasse.CR_SQLGerado, mvarSisUsrID);
                    }
                    else
                    {
                        object recordsAffected;
                        // The records-affected count is discarded; only the returned recordset is
                        // used.
                        mvarDset = CREmpLib.goConexao.Execute(oSQLClasse.CR_SQLGerado, out recordsAffected, 0);
                    }
                }
                else
                {
                    // The generated SQL is appended to the message so the rejected statement can
                    // be seen along with the reason.
                    SetSQLErro(oSQLClasse.CR_MsgErro + "\r\n" + oSQLClasse.CR_SQLGerado);
                    mvarRetorno = 2;
                    return;
                }
                // Clears only the local reference; the shared translator in CREmpLib stays in
                // place.
                oSQLClasse = null;
                // An empty result leaves the property fields holding whatever the previous load
                // put in them.
                if (this.mvarDset.EOF)
                {
                    mvarRetorno = 1;
                    return;
                }
                // Loads the first row; sMoveDados sets Retorno itself, to 0 or to 2 if a column
                // cannot be converted.
                sMoveDados();
            }
            catch (System.Exception e)
            {
                ProjectData.SetProjectError(e);
                // Err() reflects the exception registered by SetProjectError just above, so
                // Description and Number come from it.
                mvarMsgErro = Information.Err().Description;
                mvarCodErro = Information.Err().Number;
                mvarOndeOcorreu = ObjectID + "(" + "MontaSet" + ")";
                // Runtime failures use type 0, unlike translation failures, which SetSQLErro marks
                // as crTipoErroDiversos.
                mvarTipoErro = 0;
                mvarRetorno = 2;
                ProjectData.ClearProjectError();
            }

        }

        /// <summary>
        /// Looks up the single company whose code was set through CodEmpresa beforehand; on a match
        /// every field, CodEmpresa included, is overwritten from the row.
        /// </summary>
        public void BuscaEmpresa()
        {
            // Variável que indica a string te pesquisa de usuário 
            string mvarSQL;

            //Na ocorrência de algum erro segue em frente
            try
            {
                mvarSQL = "SELECT * ";
                LimpaRegErro();
                mvarDset?.Close();
                mvarDset = null;
                mvarSQL = mvarSQL + " FROM EMPRESA";
                mvarSQL = mvarSQL + " WHERE empCodEmpresa=?";
                CRSql80.CRSql oSQLClasse = CREmpLib.oSql;
                if (oSQLClasse.CR_Traduz(mvarSQL, false))
                {
                    // A null CodEmpresa is sent as an empty string by ExecutaComParametro.
                    mvarDset = ExecutaComParametro(oSQLClasse.CR_SQLGerado, mempCodEmpresa);
                }
                else
                {
                    SetSQLErro(oSQLClasse.CR_MsgErro);
                    mvarRetorno = 2;
                    return;
                }
                oSQLClasse = null;
                if (this.mvarDset.EOF)
                {
                    mvarRetorno = 1;
                    return;
                }
                sMoveDados();
            }
            catch (System.Exception e)
            {
                ProjectData.SetProjectError(e);
                mvarMsgErro = Information.Err().Description;
                mvarCodErro = Information.Err().Number;
                mvarOndeOcorreu = ObjectID + "(" + "BuscaEmpresa" + ")";
                mvarTipoErro = 0;
                mvarRetorno = 2;
                ProjectData.ClearProjectError();
            }

        }
        /// <summary>
        /// Moves to the next row of the last MontaSet and copies it, with Retorno 1 after the last
        /// row.
        /// </summary>
        public void MoveProximo()
        {
            //Na ocorrência de algum erro segue em frente
            try
            {
                // If no recordset is open (no earlier load, or translation failed), MoveNext
                // throws and the catch below sets Retorno 2.
                LimpaRegErro();
                mvarDset.MoveNext();
                if (mvarDset.EOF)
                {
                    mvarRetorno = 1;
                    return;
                }
                sMoveDados();
            }
            catch (System.Exception e)
            {
                ProjectData.SetProjectError(e);
                mvarMsgErro = Information.Err().Description;
                mvarCodErro = Information.Err().Number;
                mvarOndeOcorreu = ObjectID + "(" + "MoveProximo" + ")";
                mvarTipoErro = 0;
                mvarRetorno = 2;
                ProjectData.ClearProjectError();
            }

        }
        //********************************************************************
        //PRIVATE METHODS
        //********************************************************************
        private void sMoveDados()
        {
            //Na ocorrência de algum erro segue em frente
            try
            {
                // Clears error fields again, so a caller sees only errors raised while copying
                // this row.
                LimpaRegErro();
                // Null text columns become "" so the string properties never return null.
                if (VB6VariantMethods.IsNull6(mvarDset.Fields["empCodEmpresa"].Value))
                {
                    mempCodEmpresa = "";
                }
                else
                {
                    mempCodEmpresa = Conversions.ToString(mvarDset.Fields["empCodEmpresa"].Value);
                }
                if (VB6VariantMethods.IsNull6(mvarDset.Fields["empRazaoSocial"].Value))
                {
                    mempRazaoSocial = "";
                }
                else
                {
                    mempRazaoSocial = Conversions.ToString(mvarDset.Fields["empRazaoSocial"].Value);
                }
                if (VB6VariantMethods.IsNull6(mvarDset.Fields["empTipoEmpresa"].Value))
                {
                    mempTipoEmpresa = "";
                }
                else
                {
                    mempTipoEmpresa = Conversions.ToString(mvarDset.Fields["empTipoEmpresa"].Value);
                }
                if (VB6VariantMethods.IsNull6(mvarDset.Fields["empNroLicenca"].Value))
                {
                    mempNroLicenca = 0;
                }
                else
                {
                    mempNroLicenca = Conversions.ToInteger(mvarDset.Fields["empNroLicenca"].Value);
                }
                // Concatenation turns the value into text behind a leading "0" before conversion:
                // 12 gives "012" and then 12, and an empty value gives "0" and then 0.
                mempNroEstacoes = Conversions.ToShort(Operators.ConcatenateObject(0, mvarDset.Fields["empNroEstacoes"].Value));
                mvarRetorno = 0;
            }
            catch (System.Exception e)
            {
                ProjectData.SetProjectError(e);
                mvarMsgErro = Information.Err().Description;
                mvarCodErro = Information.Err().Number;
                // Reported as "MoveDados", not under the method's own name.
                mvarOndeOcorreu = ObjectID + "(" + "MoveDados" + ")";
                mvarTipoErro = 0;
                mvarRetorno = 2;
                ProjectData.ClearProjectError();
            }

        }
        /// <summary>
        /// Runs pSQL with one text input parameter in place of its "?" placeholder, on the shared
        /// connection.
        /// </summary>
        private ADODB.Recordset ExecutaComParametro(string pSQL, string pValor)
        {
            object recordsAffected;
            // Type.Missing for the parameters argument makes Execute use the Parameters collection
            // appended below.
            object parametros = Type.Missing;
            string valor = pValor ?? "";
            ADODB.Command oCmd = new ADODB.Command();
            oCmd.ActiveConnection = CREmpLib.goConexao;
            oCmd.CommandText = pSQL;
            oCmd.CommandType = CommandTypeEnum.adCmdText;
            // Declared size follows the value length but is kept at least 1: "00012" gives size 5,
            // and an empty value gives size 1.
            oCmd.Parameters.Append(oCmd.CreateParameter("", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, Math.Max(1, valor.Length), valor));
            return oCmd.Execute(out recordsAffected, ref parametros, (int)CommandTypeEnum.adCmdText);
        }

        private void SetSQLErro(string pMsg)
        {
            // Fixed code for translation failures, so callers can tell them apart from runtime
            // error numbers taken from Err().
            mvarCodErro = 1019;
            mvarMsgErro = pMsg;
            mvarTipoErro = CRLib80.crEnumTipoErro.crTipoErroDiversos;
        }

        /// <summary>
        /// Called at the start of every public load so error fields describe only the latest call;
        /// Retorno is set separately by each path.
        /// </summary>
        private void LimpaRegErro()
        {
            mvarCodErro = 0;
            mvarMsgErro = "";
            mvarTipoErro = 0;
            mvarOndeOcorreu = "";
        }

        private void Class_Initialize_VB6()
        {
        }

        private void Class_Terminate_VB6()
        {
            // Closes the recordset before dropping it so its cursor does not stay open on the
            // shared connection; with the field set to null, a second call does nothing.
            mvarDset?.Close();
            mvarDset = null;
        }


        /// <summary>
        /// Sets string fields to "" so properties read before any load return empty text rather
        /// than null; numeric fields start at 0.
        /// </summary>
        public oEmpresa()
        {
            //Inicializa variáveis
            mvarDset = null;
            mvarMsgErro = "";
            mvarOndeOcorreu = "";
            mvarSisUsrID = "";
            mempCodEmpresa = "";
            mempRazaoSocial = "";
            mempNomeFantasia = "";
            mempTipoEmpresa = "";
            mempCodEmpresaMae = "";
            Class_Initialize_VB6();
        }

        /// <summary>
        /// Closes the open recordset through Class_Terminate_VB6; the object can be loaded again
        /// afterwards, since each load opens a new recordset.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            Class_Terminate_VB6();
        }
    }
}
