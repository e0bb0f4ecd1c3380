/*
 * Holds one document header in a single serializable row. It carries long ids, authorization text
 * with a nullable date, two integer mode fields, issuer identity and addresses, and emission codes
 * and date. It also carries provider identity, decimal totals including reimbursement totals, and
 * a nullable ImporteTotal. Currency and three image strings follow, then a nullable EnviaCorreo
 * with CorreoProveedor.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLiquidacionCompras_Consultar_Result
    {
        public long IdLiquidacionCompras { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        /// <summary>
        /// This date is nullable, unlike FechaEmision below, which always holds a value.
        /// </summary>
        public Nullable<System.DateTime> FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        /// <summary>
        /// Images are carried as strings here, as are ImagenLogo and ImagenAmbiente below.
        /// </summary>
        public string ImagenCodigoBarra { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public System.DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionProveedor { get; set; }
        public string IdentificacionProveedor { get; set; }
        public string RazonSocialProveedor { get; set; }
        public string DireccionProveedor { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        public string CodigoDocumentoReembolso { get; set; }
        public decimal TotalComprobanteReembolso { get; set; }
        public decimal TotalBaseImponibleReembolso { get; set; }
        public decimal TotalImpuestoReembolso { get; set; }
        /// <summary>
        /// This is the only nullable amount; every other decimal total in this class is
        /// non-nullable.
        /// </summary>
        public Nullable<decimal> ImporteTotal { get; set; }
        public string Moneda { get; set; }
        public string ImagenLogo { get; set; }
        public string ImagenAmbiente { get; set; }
        /// <summary>
        /// This is a nullable int rather than a bool, so callers compare it to a number and must
        /// handle null on its own.
        /// </summary>
        public Nullable<int> EnviaCorreo { get; set; }
        public string CorreoProveedor { get; set; }
    }
}
