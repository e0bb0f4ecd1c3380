/*
 * Registers a remission guide and takes it through reception and authorization, returning a
 * GuiaRemision with a response code, a message and, on success, the authorization data.
 * GuiaRemision first checks whether the access key is already authorized and, if so, returns that
 * stored data. Otherwise it calls TorbeVex_Registrar. A Codigo of 0 leads to ProcesoSRI reception
 * and a status read, and authorization is requested only for a Recibida document. CodigoRespuesta
 * is 0 only when an Autorizado state is seen and 1 in every other case, including caught
 * exceptions.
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
        /// This method takes no CabeceraImp but does take Destinatario, which no other document
        /// method here sends to TorbeVex_Registrar.
        /// </summary>
        public GuiaRemision GuiaRemision(string Token, string Cabecera, string CabeceraAdic, string Destinatario, string Detalle, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar GUIA REMISION
            try
            {
                GuiaRemision Resultado = new GuiaRemision();
                // Process type 4 goes to both ProcesoSRI calls, and document type "06" goes to
                // registration.
                int TipoPoceso = 4;
                string TipoDocumento = "06";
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

                // Only an Autorizado first row returns early. A key in any other state, or not
                // found at all, is registered again.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La guia de remision " + ClaveAcceso + " ya se  encuentra autorizado correctamente en eFES - SRI";
                    // The stored number and date are returned as they are, so repeated calls for
                    // an authorized key make no ProcesoSRI calls.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }
                // Destinatario goes in the eleventh slot. CabeceraImp, DetalleImp, DetalleAdic,
                // Exportacion and FormaPago positions are sent empty.
                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, "", CabeceraAdic, Detalle, "", "", "", "", Destinatario, ClaveAcceso, Usuario, IP);

                // When registration returns no row, the method reports an insert error and makes
                // no ProcesoSRI call.
                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    // The status reads and both ProcesoSRI calls are keyed by IdComprobante.
                    IdComprobante = Comprobante[0].IdComprobante;

                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    // Any nonzero Codigo ends the flow with the distribution error message and
                    // code 1.
                    if (Codigo == 0)
                    {
                        CALLEMEX.FESyncDLL.ProcesoSRI objProceso1 = new CALLEMEX.FESyncDLL.ProcesoSRI();

                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - Id:" + IdComprobante.ToString();
                        // The status read that follows decides whether authorization is attempted.
                        objProceso1.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // Recibida triggers authorization and another status read. Autorizado is
                        // accepted without that step, and any other state ends as not authorized.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            // Both the internal id and the access key are passed. This call
                            // happens only on the Recibida path.
                            objProceso1.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // Only this reread status decides success; nothing is taken from the
                            // authorization call's return.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La guia de remision " + ClaveAcceso + " se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // Only the authorized branches fill these fields. Failure
                                // responses keep null and default(DateTime).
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
                            // Reached when reception alone already left the guide Autorizado; the
                            // message then carries Observacion.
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
                    Resultado.MensajeRespuesta = "Error al insertar el comprobante Guia de Remision en eFES";
                }

                return Resultado;
            }
            catch (Exception ERROR)
            {
                // Any exception thrown in the try block is turned into a new response with code 1,
                // and earlier progress messages are discarded.
                GuiaRemision Resultado = new GuiaRemision();
                string MensajeError = "";
                // The appended text is InnerException.Message only. Without an inner exception,
                // the message ends after the colon.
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

    public partial class GuiaRemision
    {
        /// <summary>
        /// GuiaRemision is the response from the GuiaRemision method: code 0 when authorized and 1
        /// otherwise, with authorization data only on success.
        /// </summary>
        public GuiaRemision()
        {
        }

        int _estado;
        int _idCodigoRespuesta;
        string _mensajeRespuesta;
        string _numeroAutorizacion;
        /// <summary>
        /// A non-nullable DateTime, so an unauthorized response carries DateTime.MinValue.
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
