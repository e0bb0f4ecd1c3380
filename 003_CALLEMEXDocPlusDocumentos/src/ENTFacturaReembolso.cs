/*
 * Holds one reembolso record: identification type and value, a country code as an int, document
 * code and numbering parts, an issue date, an authorization number, and lists of its tax entries
 * and compensations. Every property assigns directly with no comparison, so null and empty strings
 * stay distinct. The constructor creates both lists empty, but the setters can still replace them,
 * including with null.
 */
using System;
using System.Collections.Generic;

namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTFacturaReembolso
    {
        /// <summary>
        /// Exposed as ENTFacturaReembolsoImpuestos, so the field and property names differ; search
        /// by either when tracing uses.
        /// </summary>
        private List<ENTFacturaReembolsoImpuesto> _eNTFacturaReembolsoImp;
        public List<ENTFacturaReembolsoImpuesto> ENTFacturaReembolsoImpuestos
        {
            get { return _eNTFacturaReembolsoImp; }
            set { _eNTFacturaReembolsoImp = value; }
        }

        private List<ENTCompensacion> _eNTFacturaReembolsoCompensacion;
        public List<ENTCompensacion> ENTFacturaReembolsoCompensacion
        {
            get { return _eNTFacturaReembolsoCompensacion; }
            set { _eNTFacturaReembolsoCompensacion = value; }
        }

        private long _idReembolso;
        public long IdReembolso
        {
            get { return _idReembolso; }
            set { _idReembolso = value; }
        }


        private string _tipoIdentificacionProveedorReembolso;
        public string TipoIdentificacionProveedorReembolso
        {
            get { return _tipoIdentificacionProveedorReembolso; }
            set { _tipoIdentificacionProveedorReembolso = value; }
        }

        private string _identificacionProveedorReembolso;
        public string IdentificacionProveedorReembolso
        {
            get { return _identificacionProveedorReembolso; }
            set { _identificacionProveedorReembolso = value; }
        }

        /// <summary>
        /// An int cannot keep leading zeros, so a code parsed from "05" reads back as 5 and would
        /// need padding to restore its original width.
        /// </summary>
        private int _codPaisPagoProveedorReembolso;
        public int CodPaisPagoProveedorReembolso
        {
            get { return _codPaisPagoProveedorReembolso; }
            set { _codPaisPagoProveedorReembolso = value; }
        }

        private string _tipoProveedorReembolso;
        public string TipoProveedorReembolso
        {
            get { return _tipoProveedorReembolso; }
            set { _tipoProveedorReembolso = value; }
        }

        private string _codDocReembolso;
        public string CodDocReembolso
        {
            get { return _codDocReembolso; }
            set { _codDocReembolso = value; }
        }
        private string _estabDocReembolso;
        public string EstabDocReembolso
        {
            get { return _estabDocReembolso; }
            set { _estabDocReembolso = value; }
        }

        private string _ptoEmiDocReembolso;
        public string PtoEmiDocReembolso
        {
            get { return _ptoEmiDocReembolso; }
            set { _ptoEmiDocReembolso = value; }
        }

        private string _secuencialDocReembolso;
        public string SecuencialDocReembolso
        {
            get { return _secuencialDocReembolso; }
            set { _secuencialDocReembolso = value; }
        }

        /// <summary>
        /// Not nullable, so if it is never set it holds DateTime.MinValue, which callers cannot
        /// tell apart from an explicitly assigned minimum date.
        /// </summary>
        private DateTime _fechaEmisionDocReembolso;
        public DateTime FechaEmisionDocReembolso
        {
            get { return _fechaEmisionDocReembolso; }
            set { _fechaEmisionDocReembolso = value; }
        }

        private string _numeroAutDocReemb;
        public string NumeroAutorizacionDocReemb
        {
            get { return _numeroAutDocReemb; }
            set { _numeroAutDocReemb = value; }
        }


        /// <summary>
        /// Both lists start empty so items can be added at once. IdReembolso and the other fields
        /// keep their type defaults until set: 0, null, or DateTime.MinValue.
        /// </summary>
        public ENTFacturaReembolso()
        {
            _eNTFacturaReembolsoImp = new List<ENTFacturaReembolsoImpuesto>();
            _eNTFacturaReembolsoCompensacion = new List<ENTCompensacion>();

        }
    }
}
