/*
 * Carries six error fields: nullable number, severity, state and line integers, plus procedure
 * name and message strings. Any of them may be null.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFactura_Crear_Result
    {
        public Nullable<int> NumeroError { get; set; }
        public Nullable<int> SeveridadError { get; set; }
        public Nullable<int> EstadoErrorNumero { get; set; }
        public string NombreProcedimientoError { get; set; }
        public Nullable<int> LineaError { get; set; }
        public string MensajeError { get; set; }
    }
}
