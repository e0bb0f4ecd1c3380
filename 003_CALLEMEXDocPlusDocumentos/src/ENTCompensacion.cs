/*
 * Holds a code, a rate kept as text, and a decimal amount. All three are plain read-write
 * properties that nothing validates or converts, so Tarifa stays a string here.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTCompensacion
    {


        private string _codigo;
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        private string _tarifa;
        public string Tarifa
        {
            get { return _tarifa; }
            set { _tarifa = value; }
        }

        private decimal _valor;
        public decimal Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }
    }
}
