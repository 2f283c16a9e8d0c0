// Stand-in for the maker's CRLib80: only the error type that CRSelEmp77 sets.
namespace CRLib80
{
    // 0 means no error.
    public enum crEnumTipoErro { crTipoErroDiversos = 1 }
}
