// Stand-in for the maker's CRErro80 error manager: CRSelEmp77 only creates it.
namespace CRErro80
{
    public class CRGerenciadorDeErros
    {
    }
}
