/*
 * Maps an integer document-type code to the nested ETipoComprobante enum, whose members 1 to 6
 * match the codes one to one.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class TipoComprobante
    {
        public enum ETipoComprobante
        { 
            FACTURA = 1,
            RETENCION = 2,
            NOTACREDITO = 3,
            NOTADEBITO = 4,
            GUIAREMISION = 5,
            LOTE = 6
        }

        public ETipoComprobante GetTipoComprobante(int tipo)
        {
            ETipoComprobante tipoRetorno;

            switch (tipo)
            {
                case 1:
                    tipoRetorno = ETipoComprobante.FACTURA;
                    break;
                case 2:
                    tipoRetorno = ETipoComprobante.RETENCION;
                    break;
                case 3:
                    tipoRetorno = ETipoComprobante.NOTACREDITO;
                    break;
                case 4:
                    tipoRetorno = ETipoComprobante.NOTADEBITO;
                    break;
                case 5:
                    tipoRetorno = ETipoComprobante.GUIAREMISION;
                    break;
                case 6:
                    tipoRetorno = ETipoComprobante.LOTE;
                    break;
                default:
                    // Any code outside 1 to 6, such as 0 or 7, returns the enum value 0, which no
                    // named member has, so it equals none of FACTURA through LOTE.
                    tipoRetorno = 0;
                    break;
            }

            return tipoRetorno;
        }
    }
}
