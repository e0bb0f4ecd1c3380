/*
 * Registers a credit note and takes it through reception and authorization, returning a CreditNota
 * with a response code, a message and, when the note is authorized, the authorization number and
 * date. NotaCredito first looks up the access key and returns early if that key is already
 * authorized. Otherwise it registers the document through Comprobantes.TorbeVex_Registrar. Only
 * when registration reports Codigo 0 does it call ProcesoSRI.RecepcionComprobantes and then reread
 * the status, and it calls AutorizacionComprobantes only if that status is Recibida.
 * CodigoRespuesta ends as 0 only on the two authorized outcomes and as 1 everywhere else,
 * including when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CALLEMEX.DLL;


namespace CALLEMEX.TorbeVex
{
    public partial class Service1 : ISMTTorbeVex
    {

        /// <summary>
        /// Each string argument goes unchanged to TorbeVex_Registrar, with DetalleImp in the
        /// seventh slot. The slots that Factura and GuiaRemision fill with DetalleAdic,
        /// Exportacion, FormaPago and Destinatario are sent as empty strings here.
        /// </summary>
        public CreditNota NotaCredito(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar NOTA CREDITO
            try
            {
                CreditNota Resultado = new CreditNota();
                int TipoPoceso = 2;
                string TipoDocumento = "04";
                CALLEMEX.DLL.Comprobantes Documento = new CALLEMEX.DLL.Comprobantes();
                int IdComprobante = 0;

                //Estado General por Defecto
                Resultado.CodigoRespuesta = 1;
                Resultado.MensajeRespuesta = "Error general - CALLEMEX";

                //Consultar si ya fue registrado el envío el documento
                List<CALLEMEX.DLL.spComprobantes_Status_Result> Estado = new List<CALLEMEX.DLL.spComprobantes_Status_Result>();
                List<CALLEMEX.DLL.spComprobantes_StatusClaveAcceso_Result> ComprobanteStatus = new List<CALLEMEX.DLL.spComprobantes_StatusClaveAcceso_Result>();
                List<CALLEMEX.DLL.spTorbeVex_Crear_Result> Comprobante = new List<CALLEMEX.DLL.spTorbeVex_Crear_Result>();



                //Si ya el comprobante se encuentra autorizado, retorna el comprobante con los datos de autorizacion
                ComprobanteStatus = Documento.Comprobantes_StatusClaveAcceso(ClaveAcceso);

                // Only the first row is checked, and only the Autorizado state returns early. A
                // key that is found in any other state, or not found at all, goes on to a new
                // registration.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La nota de credito " + ClaveAcceso + " ya se encuentra autorizado correctamente en eFES - SRI";
                    // A repeated request for a key that is already authorized gets the stored
                    // number and date without calling TorbeVex_Registrar or ProcesoSRI again.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }

                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, CabeceraImp, CabeceraAdic, Detalle, DetalleImp, "", "", "", "", ClaveAcceso, Usuario, IP);

                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    // From here on, IdComprobante is the key that both ProcesoSRI calls and
                    // Comprobantes_Status use. IdTorbeVex appears only in the interim message.
                    IdComprobante = Comprobante[0].IdComprobante;


                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    // Codigo 0 is the only value that lets the document go on to reception. Any
                    // other value ends with the distribution error message and code 1.
                    if (Codigo == 0)
                    {
                        CALLEMEX.FESyncDLL.ProcesoSRI objProceso1 = new CALLEMEX.FESyncDLL.ProcesoSRI();

                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - Id:" + IdComprobante.ToString();
                        // The status is reread as soon as this call returns, and the next step is
                        // chosen from that state.
                        objProceso1.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // Reception has three outcomes. Recibida leads to the authorization
                        // request, Autorizado is accepted without further calls, and any other
                        // state ends as not authorized with the stored Observacion.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            // Authorization takes the access key as well as the internal id. It
                            // runs only when the status read after reception was Recibida.
                            objProceso1.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // Success is judged only from the reread status; nothing returned by
                            // AutorizacionComprobantes is used.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La nota de credito " + ClaveAcceso + "  se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // On failure branches these two fields are never set, so
                                // NumeroAutorizacion stays null and FechaAutorizacion stays
                                // default(DateTime).
                                Resultado.FechaAutorizacion = Estado[0].FechaAutorizacion;
                            }
                            else
                            {
                                Resultado.CodigoRespuesta = 1;
                                Resultado.MensajeRespuesta = "Existio un error al autorizar el comprobante en el SRI, Mensaje:" + Estado[0].Observacion.ToString();
                            }
                        }
                        else if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                        {
                            Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                            // Reached when the document is already Autorizado right after
                            // reception, so no authorization call is made. This message carries
                            // Observacion instead of the access key.
                            Resultado.MensajeRespuesta = "Comprobante Autorizado:  " + Estado[0].Observacion;
                            Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                            Resultado.FechaAutorizacion = Estado[0].FechaAutorizacion;
                        }
                        else
                        {
                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "Comprobante NO Autorizado:  " + Estado[0].Observacion;
                        }

                    }
                    else
                    {
                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "Existio un error al distribuir el comprobante";
                    }
                }
                else
                {
                    Resultado.CodigoRespuesta = 1;
                    Resultado.MensajeRespuesta = "Error al insertar el comprobante en eFES";
                }



                return Resultado;
            }
            catch (Exception ERROR)
            {
                // Any exception thrown in the try block ends here and produces a new result with
                // code 1. The message set before the failure is not carried over.
                CreditNota Resultado = new CreditNota();
                string MensajeError = "";
                // Only the inner exception's message is appended. An exception with no inner
                // exception yields the fixed prefix with nothing after the colon.
                if (ERROR.InnerException != null)
                {
                    MensajeError = ERROR.InnerException.Message;
                }
                Resultado.CodigoRespuesta = 1;
                Resultado.MensajeRespuesta = "Existio un error en  el proceso de DLL de Drabevo: " + MensajeError.ToString();
                return Resultado;
            }
        }

    }



    public partial class CreditNota
    {
        /// <summary>
        /// CreditNota is the response returned by NotaCredito. Callers read CodigoRespuesta (0 when
        /// authorized, 1 otherwise), MensajeRespuesta and, on success, the two authorization
        /// fields.
        /// </summary>
        public CreditNota()
        {
        }

        int _estado;
        int _idCodigoRespuesta;
        string _mensajeRespuesta;
        string _numeroAutorizacion;
        /// <summary>
        /// Because this is a non-nullable DateTime, a response without authorization reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        DateTime _fechaAutorizacion;

        public int Estado
        {
            get
            {
                return this._estado;
            }
            set
            {
                this._estado = value;
            }
        }

        public int CodigoRespuesta
        {
            get
            {
                return this._idCodigoRespuesta;
            }
            set
            {
                this._idCodigoRespuesta = value;
            }
        }

        public string MensajeRespuesta
        {
            get
            {
                return this._mensajeRespuesta;
            }
            set
            {
                this._mensajeRespuesta = value;
            }
        }

        public string NumeroAutorizacion
        {
            get
            {
                return this._numeroAutorizacion;
            }
            set
            {
                this._numeroAutorizacion = value;
            }
        }

        public DateTime FechaAutorizacion
        {
            get
            {
                return this._fechaAutorizacion;
            }
            set
            {
                this._fechaAutorizacion = value;
            }
        }
    }

}
