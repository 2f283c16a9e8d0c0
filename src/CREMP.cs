/*
 * A drop-down list for choosing a company, filled from the shared cursor CREmpLib.oEmp. The caller
 * sets the user, level, database class and connection, and optionally CR_CodEmpresa, then calls
 * CR_Inicializa to load the list. Clicking an item looks up that company, stores its details in
 * the m* fields and raises Resposta with true or false. Failures reported by oEmp raise Erro
 * through sDisparaErro. State lives in static CREmpLib fields, so every instance shares the
 * connection, the cursor and the resize guard.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VBLibrary;

namespace EvviFen;


/// <summary>
///  OBJETIVO...: Selecao de Empresa - Controle de Desbloqueios      
///  PROGRAMA...: CREmp.ctl
/// </summary>
[ProgId("CRSelEmp77.CREMP")]
[VB6Object("CRSelEmp77.CREMP", TranslateProperties = "Size=Size6")]
[ToolboxItem(true)]
[DesignerGenerated()]
public partial class CREMP : VB6UserControl
{

    /// <summary>
    /// Passed to oEmp.TipoBanco on each CR_Inicializa call.
    /// </summary>
    private short mDBClasse;
    private string mSisUsrID;
    private short mSisUsrNivel;
    private string mCodEmpresa;
    private string mRazaoSocial;
    private crEnumTipoEmpresa mTipoEmpresa;
    /// <summary>
    /// This and the next field, like mRazaoSocial and mTipoEmpresa, change only when a click finds
    /// the company.
    /// </summary>
    private int mNroLicenca;
    private short mNroEstacoes;

    private System.ComponentModel.IContainer components;

    private VB6ComboBox _cbEmpresa;


    #region FixedLifetime

    [DebuggerNonUserCode()]
    public CREMP()
    {

        // Keeps the combo's width matched to the control; see CREMP_SizeChanged.
        this.SizeChanged += CREMP_SizeChanged;

        #region "Adicionado para permitir inicializacao de controles dentro da UserControl"

        // These fields start as empty strings rather than null, so the getters return a string
        // before anything is selected.
        mSisUsrID = "";
        mCodEmpresa = "";
        mRazaoSocial = "";

        this.InitializeComponents();

        #endregion

    }

    [DebuggerNonUserCode()]
    protected override void InitializeComponents()
    {
        this.ObjectIsInitializing = true;
        this.InitializeComponent();
        this.ObjectIsInitializing = false;
    }

    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    #endregion

    #region Componentes inseridos pelo Designer

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        cbEmpresa = new VB6ComboBox();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // cbEmpresa
        // 
        cbEmpresa.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        cbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cbEmpresa.Location = new System.Drawing.Point(0, 0);
        cbEmpresa.Name = "cbEmpresa";
        cbEmpresa.Style = VBLibrary.VBRUN.ComboBoxConstants.vbComboDropdownList;
        cbEmpresa.Size = new System.Drawing.Size(354, 21);
        cbEmpresa.TabIndex = 0;
        // 
        // CREMP
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(cbEmpresa);
        Name = "CREMP";
        Size = new System.Drawing.Size(358, 23);
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Moves the Click handler from the old combo to the new one, so only the current combo calls
    /// cbEmpresa_Click.
    /// </summary>
    private VB6ComboBox cbEmpresa
    {
        get
        {
            return _cbEmpresa;
        }
        set
        {
            if (_cbEmpresa is not null)
            {
                _cbEmpresa.Click -= cbEmpresa_Click;
            }
            _cbEmpresa = value;
            if (_cbEmpresa is not null)
            {
                _cbEmpresa.Click += cbEmpresa_Click;
            }
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string CR_UserID
    {
        set
        {
            this.mSisUsrID = value;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public short CR_UserNivel
    {
        set
        {
            this.mSisUsrNivel = value;
        }
    }

    /// <summary>
    /// Set this before CR_Inicializa to choose which item gets selected; a successful click
    /// overwrites it.
    /// </summary>
    public string CR_CodEmpresa
    {
        get
        {
            return this.mCodEmpresa;
        }
        set
        {
            this.mCodEmpresa = value;
        }
    }

    public bool CR_Habilitado
    {
        get
        {
            return this.cbEmpresa.Enabled;
        }
        set
        {
            this.cbEmpresa.Enabled = value;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string CR_RazaoSocial
    {
        get
        {
            return this.mRazaoSocial;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public crEnumTipoEmpresa CR_TipoEmpresa
    {
        get
        {
            return this.mTipoEmpresa;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CR_NroLicenca
    {
        get
        {
            return this.mNroLicenca;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public short CR_NroEstacoes
    {
        get
        {
            return this.mNroEstacoes;
        }
    }

    /// <summary>
    /// Stored in a static field, so all instances share one connection.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ADODB.Connection CR_DBConexao
    {
        get
        {
            return CREmpLib.goConexao;
        }
        set
        {
            CREmpLib.goConexao = value;
        }
    }

    /// <summary>
    /// Width in twips; the combo is then stretched to fit by CREMP_SizeChanged.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float CR_Comprimento
    {
        set
        {
            this.WidthTwips = value;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public short CR_DBClasse
    {
        set
        {
            this.mDBClasse = value;
        }
    }

    #endregion

    /// <summary>
    /// Argument order matches the args arrays built by Raise and EventHandler.
    /// </summary>
    public delegate void ErroEventHandler(int CodErro, string Descricao, string OndeOcorreu, short Tipo);

    public class ErroEventDispatcher : VBLibrary.Events.VB6EventDispatcherBase
    {

        public delegate void ArrayEventHandler(ref short index_, int CodErro, string Descricao, string OndeOcorreu, short Tipo);

        /// <summary>
        /// args_ must hold CodErro, Descricao, OndeOcorreu and Tipo in that order. A negative
        /// index_ means a single control rather than an array.
        /// </summary>
        public override void Dispatch(Delegate handler_, short index_, params object[] args_)
        {
            int CodErroLocal = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(args_[0]);
            string DescricaoLocal = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(args_[1]);
            string OndeOcorreuLocal = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(args_[2]);
            short TipoLocal = Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(args_[3]);

            // Scalar event, raise it

            if (index_ < 0)
            {
                ((CREMP.ErroEventHandler)handler_)(CodErroLocal, DescricaoLocal, OndeOcorreuLocal, TipoLocal);
            }
            // Array event, get the "Index" parameter and raise the event
            else
            {
                ((CREMP.ErroEventDispatcher.ArrayEventHandler)handler_)(ref index_, CodErroLocal, DescricaoLocal, OndeOcorreuLocal, TipoLocal);
            }
        }

        public void EventHandler(int CodErro, string Descricao, string OndeOcorreu, short Tipo)
        {
            object[] args = { CodErro, Descricao, OndeOcorreu, Tipo };
            Interceptor.DispatchEvent(args);
        }

        /// <summary>
        /// Finds the handler by event name; sDisparaErro passes "Erro".
        /// </summary>
        public static void Raise(VBLibrary.IVB6Component sender, string eventName, int CodErro, string Descricao, string OndeOcorreu, short Tipo)
        {
            object[] args = { CodErro, Descricao, OndeOcorreu, Tipo };
            VBLibrary.VB6Utils.DispatchEvent(sender, eventName, args);
        }
    }

    /// <summary>
    ///  Evento Erro
    /// </summary>
    public event ErroEventHandler Erro
    {
        add
        {
            ErroEvent += value;
        }
        remove
        {
            ErroEvent -= value;
        }
    }
    private ErroEventHandler ErroEvent;

    /// <summary>
    /// True when a click found the company, false when it was not found or failed.
    /// </summary>
    public event VBLibrary.Events.VB6BooleanEventHandler Resposta
    {
        add
        {
            RespostaEvent += value;
        }
        remove
        {
            RespostaEvent -= value;
        }
    }
    private VBLibrary.Events.VB6BooleanEventHandler RespostaEvent;

    /// <summary>
    ///  Lista as empresas conforme o modo e escolhe a de CR_CodEmpresa, ou a primeira
    /// </summary>
    public void CR_Inicializa(crEnumModoCargaDeEmpresa pModo)
    {
        // Starts as null so the first row's code never equals it.
        string sCodAnterior = null;
        // Stays 0, selecting the first item, when no code matches mCodEmpresa.
        int iIndice = 0;

        // The SQL helper is built only once until UserControl_Initialize_VB6 clears the flag.
        if (!CREmpLib.gfInicializado)
        {
            CREmpLib.oSql = new CRSql80.CRSql();
            CREmpLib.gfInicializado = true;
        }

        CREmpLib.oEmp.SisUsrID = mSisUsrID;
        CREmpLib.oEmp.SisUsrGrupo = mSisUsrNivel;
        CREmpLib.oEmp.TipoBanco = mDBClasse;
        // A Retorno of 0 means a row is current, so the loop stops at the first other value.
        CREmpLib.oEmp.MontaSet(pModo);

        cbEmpresa.Items.Clear();
        while (CREmpLib.oEmp.Retorno == 0)
        {
            // Uma empresa de mais de um perfil do usuário vem repetida, em seguida (ORDER BY)
            if (CREmpLib.oEmp.CodEmpresa != sCodAnterior)
            {
                sCodAnterior = CREmpLib.oEmp.CodEmpresa;
                // Both sides are trimmed, so "001 " matches "001". Count is read before Add, so it
                // is the new item's position.
                if (Strings.Trim(sCodAnterior) == Strings.Trim(mCodEmpresa))
                {
                    iIndice = cbEmpresa.Items.Count;
                }
                // The "code - name" format is parsed back in cbEmpresa_Click.
                cbEmpresa.Items.Add(sCodAnterior + " - " + CREmpLib.oEmp.RazaoSocial);
            }
            CREmpLib.oEmp.MoveProximo();
        }

        // Rows added before the error stay in the list, but nothing gets selected.
        if (CREmpLib.oEmp.Retorno == 2)
        {
            sDisparaErro();
            return;
        }

        // An empty list cannot take index 0, so selection is skipped.
        if (cbEmpresa.Items.Count > 0)
        {
            cbEmpresa.SelectedIndex = iIndice;
        }
    }

    private void cbEmpresa_Click(object eventSender, EventArgs eventArgs)
    {
        // Takes the text before the first " - ". For "012 - ACME", InStr returns 4 and Left(text,
        // 3) gives "012". Every item has the separator because CR_Inicializa builds them that way.
        CREmpLib.oEmp.CodEmpresa = Strings.Left(cbEmpresa.Text, Strings.InStr(cbEmpresa.Text, " - ") - 1);
        CREmpLib.oEmp.BuscaEmpresa();

        // 0 means found. 1 means not found and gives only Resposta false. Any other value also
        // raises Erro.
        switch (CREmpLib.oEmp.Retorno)
        {
            case 0:
                this.mCodEmpresa = CREmpLib.oEmp.CodEmpresa;
                this.mRazaoSocial = CREmpLib.oEmp.RazaoSocial;
                // Val turns the text into a number, so "1" gives cr1EmpresaTipoCEI and non-numeric
                // text gives 0.
                this.mTipoEmpresa = (crEnumTipoEmpresa)Conversion.Val(CREmpLib.oEmp.TipoEmpresa);
                this.mNroLicenca = CREmpLib.oEmp.NroLicenca;
                this.mNroEstacoes = CREmpLib.oEmp.NroEstacoes;
                RespostaEvent?.Invoke(true);
                break;
            case 1:
                RespostaEvent?.Invoke(false);
                break;
            default:
                sDisparaErro();
                RespostaEvent?.Invoke(false);
                break;
        }
    }

    private void CREMP_SizeChanged(object eventSender, EventArgs eventArgs)
    {
        // Setting Height raises SizeChanged again, and this static guard stops that recursion; it
        // is shared by all instances.
        if (CREmpLib.gfNoResize)
        {
            return;
        }
        CREmpLib.gfNoResize = true;
        cbEmpresa.Width = this.ClientSize.Width;
        // Keeps the control exactly one combo tall.
        this.Height = cbEmpresa.Height;
        CREmpLib.gfNoResize = false;
    }

    private void sDisparaErro()
    {
        // Reads the error details left in oEmp by the last call.
        ErroEventDispatcher.Raise(this, "Erro", CREmpLib.oEmp.CodErro, CREmpLib.oEmp.MsgErro, CREmpLib.oEmp.OndeOcorreu, (short)CREmpLib.oEmp.TipoErro);
    }

    protected override void UserControl_Initialize_VB6()
    {

        System.Windows.Forms.Application.EnableVisualStyles();
        VisualBasic6_Support.EnsureVB6LibraryInitialization();

        // Inserido para resolver o erro que trava a aplicação do cliente
        CREmpLib.gfInicializado = false;

        // The static error manager is replaced each time a control initializes.
        CREmpLib.oErr = new CRErro80.CRGerenciadorDeErros();
    }

    /// <summary>
    /// In design mode, divides by 15 twips per pixel, so 1440 gives 96; at run time the value is
    /// returned unchanged.
    /// </summary>
    private float TwipsToScale(float value)
    {
        if (this.DesignMode)
        {
            return value / 15f;
        }

        return value;
    }

    private void ClearDisposableFields()
    {
        // Runs the control's termination logic.
        UserControl_Terminate_VB6(); // Process OBJECT_TERMINATE_EVENT
    }

}
