/*
 * Tells CR_Inicializa whether to load the user's companies or all of them.
 */
using VBLibrary;

namespace EvviFen;


[VB6Object("CRSelEmp77.crEnumModoCargaDeEmpresa")]
public enum crEnumModoCargaDeEmpresa
{
    cr0CarregaEmpDoUsuario,
    cr1CarregaEmpTotal
}
