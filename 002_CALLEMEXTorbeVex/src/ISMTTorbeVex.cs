/*
 * Declares a WCF service contract with six operations, one per document type. Each operation takes
 * its document data as separate string parameters, always starting with Token and ending with
 * ClaveAcceso, Usuario and IP. Each returns a result object. The format of the string contents is
 * not defined here.
 */
using CALLEMEX.FESync;

namespace CALLEMEX.TorbeVex
{
    /// <summary>
    /// ServiceContract makes WCF expose this interface, and only members marked OperationContract
    /// become callable remote operations.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface ISMTTorbeVex
    {
        /// <summary>
        /// Factura is the only operation that takes Exportacion, and it shares FormaPago with
        /// LiquidacionCompras.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Factura Factura(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string DetalleAdic , string Exportacion, string FormaPago, string ClaveAcceso, string Usuario, string IP);

        [System.ServiceModel.OperationContract]
        CreditNota NotaCredito(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string ClaveAcceso, string Usuario, string IP);

        [System.ServiceModel.OperationContract]
        DebitNota NotaDebito(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string ClaveAcceso, string Usuario, string IP);

        /// <summary>
        /// GuiaRemision is the only operation that takes Destinatario, and it has no CabeceraImp
        /// section.
        /// </summary>
        [System.ServiceModel.OperationContract]
        GuiaRemision GuiaRemision(string Token, string Cabecera, string CabeceraAdic, string Destinatario, string Detalle, string ClaveAcceso, string Usuario, string IP);

        /// <summary>
        /// Returns the Retencion class in this namespace, which carries the state, response code,
        /// message and authorization data.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Retencion Retencion(string Token, string Cabecera, string CabeceraAdic, string Detalle, string ClaveAcceso, string Usuario, string IP);

        [System.ServiceModel.OperationContract]
        LiquidacionCompras LiquidacionCompras(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string DetalleAdic, string FormaPago, string ClaveAcceso, string Usuario, string IP);


    }
}
