/*
 * Three serializable fields pairing an int IdRetencion with Documento and RecId.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionRetencionAX
    {
        public int IdRetencion { get; set; }
        public string Documento { get; set; }
        public long RecId { get; set; }
    }
}
