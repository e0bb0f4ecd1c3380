/*
 * Carries twelve counts as nullable integers in a partial class marked serializable. Six plain
 * TOTAL counts are matched by six TOTALRECEPCION counts with the same suffixes.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spDashboardTotal_Consultar_Result
    {
        /// <summary>
        /// Every count here is Nullable&lt;int&gt;, so a missing value reads as null rather than
        /// zero, and sums must coalesce first.
        /// </summary>
        public Nullable<int> TOTALFACTURA { get; set; }
        public Nullable<int> TOTALNOTACREDITO { get; set; }
        public Nullable<int> TOTALNOTADEBITO { get; set; }
        public Nullable<int> TOTALGUIAREMISION { get; set; }
        public Nullable<int> TOTALCOMPROBANTERETENCION { get; set; }
        public Nullable<int> TOTALRECEPCIONFACTURA { get; set; }
        public Nullable<int> TOTALRECEPCIONNOTACREDITO { get; set; }
        public Nullable<int> TOTALRECEPCIONNOTADEBITO { get; set; }
        public Nullable<int> TOTALRECEPCIONGUIAREMISION { get; set; }
        public Nullable<int> TOTALRECEPCIONCOMPROBANTERETENCION { get; set; }
        public Nullable<int> TOTALLIQUIDACIONCOMPRAS { get; set; }
        public Nullable<int> TOTALRECEPCIONLIQUIDACIONCOMPRAS { get; set; }
    }
}
