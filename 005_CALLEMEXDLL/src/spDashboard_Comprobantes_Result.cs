/*
 * Groups eleven nullable integer counts and one nullable decimal total in a serializable partial
 * class. Other parts of the same partial class may add members.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spDashboard_Comprobantes_Result
    {
        public Nullable<int> PENDIENTE { get; set; }
        public Nullable<int> DISTRIBUIDO { get; set; }
        public Nullable<int> RECEPCIONADO { get; set; }
        public Nullable<int> ERRONEO { get; set; }
        public Nullable<int> AUTORIZADOS { get; set; }
        public Nullable<int> FACTURA { get; set; }
        public Nullable<int> NOTACREDITO { get; set; }
        public Nullable<int> NOTADEBITO { get; set; }
        public Nullable<int> GUIAREMISION { get; set; }
        public Nullable<int> RETENCION { get; set; }
        public Nullable<int> LIQUIDACIONCOMPRAS { get; set; }
        /// <summary>
        /// This is the only decimal member, so fractional amounts survive where the integer counts
        /// above cannot.
        /// </summary>
        public Nullable<decimal> TOTALVENTAS { get; set; }
    }
}
