/*
 * Declares Resultados, a result type nested in Service1 that pairs a message with an EEstado
 * severity, and the three-level EEstado enum.
 */
using System.ServiceModel;
using CALLEMEX.DLL;

namespace CALLEMEX.TorbeVex
{
    public partial class Service1 : ISMTTorbeVex
    {
        public class Resultados
        {
            public Resultados()
            {
            }

            public Resultados(EEstado _Estado, string _Mensaje)
            {
                this.Estado = _Estado;
                this.Mensaje = _Mensaje;
            }

            public EEstado Estado;
            public string Mensaje;

        }

        /// <summary>
        /// The values are set explicitly, from 0 for Satisfactorio to 2 for Error.
        /// </summary>
        public enum EEstado
        {
            Satisfactorio = 0,
            Advertencia = 1,
            Error = 2
        }

    }
}
