/*
 * Serializable data for one tax line of a received withholding, plus the supporting document it
 * applies to.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionRetencionImpuesto
    {
        public long IdRecepcionRetencionImpuesto { get; set; }
        public long IdRecepcionRetencion { get; set; }
        public int Codigo { get; set; }
        public string CodigoRetencion { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal PorcentajeRetener { get; set; }
        /// <summary>
        /// Stored as given, never recomputed here from BaseImponible and PorcentajeRetener.
        /// </summary>
        public decimal ValorRetenido { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue if never assigned.
        /// </summary>
        public System.DateTime FechaEmisionDocumentoSustento { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public bool Activo { get; set; }
    }
}
