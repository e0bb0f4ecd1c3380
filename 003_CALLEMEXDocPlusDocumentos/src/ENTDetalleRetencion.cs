/*
 * Plain in-memory record for one detail line. It holds its id, an integer Codigo, a code string,
 * three decimal amounts, the code, number and issue date of a document, and an IdRetencion key
 * that ENTDatoAdicionalRetencion also carries. Every setter writes only when the value differs,
 * with no validation, events or persistence. System is imported for Int32 and DateTime.
 */
using System;

namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTDetalleRetencion
    {

        private long _idDetalleRetencion;
        private Int32 _codigo;
        private string _codigoRetencion;
        /// <summary>
        /// No member derives ValorRetenido from BaseImponible and PorcentajeRetener or checks them
        /// against each other; whatever the caller sets is stored as is, and all three default to
        /// 0.
        /// </summary>
        private decimal _baseImponible;
        private decimal _porcentajeRetener;
        private decimal _valorRetenido;
        private string _codDocRetener;
        private string _numDocRetener;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned, so an unset date cannot be told apart from
        /// a deliberately set MinValue.
        /// </summary>
        private DateTime _fechaEmisionDocRetener;
        private long _idRetencion;


        public long IdDetalleRetencion
        {
            get { return _idDetalleRetencion; }
            set
            {
                if (this._idDetalleRetencion != value)
                {
                    this._idDetalleRetencion = value;
                }
            }
        }

        public Int32 Codigo 
        {
            get { return _codigo; }
            set
            {
                if (this._codigo != value)
                {
                    this._codigo = value;
                }
            }
        }

        public string CodigoRetencion
        {
            get { return _codigoRetencion; }
            set
            {
                // Null and empty compare equal, so switching between them is skipped and the
                // stored value, null or "", remains; CodDocRetener and NumDocRetener follow the
                // same rule.
                if ((this._codigoRetencion ?? "") != (value ?? ""))
                {
                    this._codigoRetencion = value;
                }
            }
        }

        public decimal BaseImponible
        {
            get { return _baseImponible; }
            set
            {
                if (this._baseImponible != value)
                {
                    this._baseImponible = value;
                }
            }
        }

        public decimal PorcentajeRetener
        {
            get { return _porcentajeRetener; }
            set
            {
                if (this._porcentajeRetener != value)
                {
                    this._porcentajeRetener = value;
                }
            }
        }

        public decimal ValorRetenido
        {
            get { return _valorRetenido; }
            set
            {
                if (this._valorRetenido != value)
                {
                    this._valorRetenido = value;
                }
            }
        }

        public string CodDocRetener
        {
            get { return _codDocRetener; }
            set
            {
                if ((this._codDocRetener ?? "") != (value ?? ""))
                {
                    this._codDocRetener = value;
                }
            }
        }

        public string NumDocRetener
        {
            get { return _numDocRetener; }
            set
            {
                if ((this._numDocRetener ?? "") != (value ?? ""))
                {
                    this._numDocRetener = value;
                }
            }
        }

        public DateTime FechaEmisionDocRetener
        {
            get { return _fechaEmisionDocRetener; }
            set
            {
                // DateTime inequality compares ticks only, so a value with equal ticks but a
                // different Kind (say Utc over Local) is not stored and the old Kind is kept.
                if (this._fechaEmisionDocRetener != value)
                {
                    this._fechaEmisionDocRetener = value;
                }
            }
        }

        public long IdRetencion
        {
            get { return _idRetencion; }
            set
            {
                if (this._idRetencion != value)
                {
                    this._idRetencion = value;
                }
            }
        }

        

    }
}
