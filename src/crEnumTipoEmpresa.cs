/*
 * Company type that cbEmpresa_Click gets by converting the looked-up record's value.
 */
using VBLibrary;

namespace EvviFen;


[VB6Object("CRSelEmp77.crEnumTipoEmpresa")]
public enum crEnumTipoEmpresa
{
    cr0EmpresaTipoCNPJ,
    cr1EmpresaTipoCEI
}
