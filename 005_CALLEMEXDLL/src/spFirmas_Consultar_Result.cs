/*
 * Holds an integer id and three strings, Descripcion, Ruta and Clave, plus two nullable dates:
 * FechaInicioFirma and FechaCaducidadFirma.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFirmas_Consultar_Result
    {
        public int IdFirma { get; set; }
        public string Descripcion { get; set; }
        public string Ruta { get; set; }
        public string Clave { get; set; }
        public Nullable<System.DateTime> FechaInicioFirma { get; set; }
        public Nullable<System.DateTime> FechaCaducidadFirma { get; set; }
    }
}
