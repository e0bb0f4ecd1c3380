/*
 * Plain in-memory record for an additional data item, holding its own id, a name, a description
 * and an IdRetencion key. Each setter assigns only when the new value differs from the stored one,
 * and none of the setters validates, raises events or persists anything.
 */
namespace CALLEMEX.DocPlus.Documentos
{
    public class ENTDatoAdicionalRetencion
    {
        private long _idDatoAdicionalRetencion;
        private string _nombre;
        private string _descripcion;
        private long _idRetencion;


        public long IdDatoAdicionalRetencion
        {
            get { return _idDatoAdicionalRetencion; }
            set
            {
                if (this._idDatoAdicionalRetencion != value)
                {
                    this._idDatoAdicionalRetencion = value;
                }
            }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // Null and empty string count as equal here, so setting "" over a null Nombre, or
                // null over "", is skipped and the old value stays; Descripcion behaves the same
                // way.
                if ((this._nombre ?? "") != (value ?? ""))
                {
                    this._nombre = value;
                }
            }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if ((this._descripcion ?? "") != (value ?? ""))
                {
                    this._descripcion = value;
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
