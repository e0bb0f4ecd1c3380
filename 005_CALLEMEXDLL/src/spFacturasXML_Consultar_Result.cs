/*
 * Has the same six error fields as the other error-shaped results: four nullable integers plus
 * procedure name and message strings, all of which may be null.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFacturasXML_Consultar_Result
    {
        public Nullable<int> NumeroError { get; set; }
        public Nullable<int> SeveridadError { get; set; }
        public Nullable<int> EstadoErrorNumero { get; set; }
        public string NombreProcedimientoError { get; set; }
        public Nullable<int> LineaError { get; set; }
        public string MensajeError { get; set; }
    }
}
