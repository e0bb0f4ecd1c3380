/*
 * Registers a debit note and takes it through reception and authorization, returning a DebitNota
 * with a response code, a message and, on success, the authorization data. NotaDebito returns
 * early when Comprobantes_StatusClaveAcceso shows the access key already authorized. Otherwise it
 * calls TorbeVex_Registrar, and only when registration reports Codigo 0 does it run ProcesoSRI
 * reception. It rereads the status and requests authorization only if the document is Recibida.
 * CodigoRespuesta is 0 only when an Autorizado state is seen, and 1 for every other path,
 * including the catch block.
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
        /// Unlike NotaCredito, this method takes no DetalleImp. Only Token, the three header
        /// strings, Detalle, ClaveAcceso, Usuario and IP reach TorbeVex_Registrar, and the other
        /// five content slots are sent empty.
        /// </summary>
        public DebitNota NotaDebito(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar NOTA DEBITO
            try
            {
                DebitNota Resultado = new DebitNota();
                // Process type 3 goes to both ProcesoSRI calls, and document type "05" goes to
                // TorbeVex_Registrar.
                int TipoPoceso = 3;
                string TipoDocumento = "05";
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

                // Only the first status row matters, and only the Autorizado state returns early.
                // Any other state, or no row at all, leads to a fresh registration.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La nota de debito " + ClaveAcceso + " ya se encuentra autorizado correctamente en eFES - SRI";
                    // The authorization number and date come from the stored record, so repeated
                    // calls for the same key return the same data.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }
                // Slots seven through eleven are empty strings; in Factura and GuiaRemision those
                // slots carry DetalleImp, DetalleAdic, Exportacion, FormaPago and Destinatario.
                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, CabeceraImp, CabeceraAdic, Detalle, "", "", "", "", "", ClaveAcceso, Usuario, IP);

                // An empty result list is treated as a failed insert and skips every ProcesoSRI
                // call.
                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    // IdComprobante is the id used by both ProcesoSRI calls and by
                    // Comprobantes_Status.
                    IdComprobante = Comprobante[0].IdComprobante;

                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    // Any Codigo other than 0 stops the flow before reception and ends with the
                    // distribution error.
                    if (Codigo == 0)
                    {
                        CALLEMEX.FESyncDLL.ProcesoSRI objProceso1 = new CALLEMEX.FESyncDLL.ProcesoSRI();

                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - Id:" + IdComprobante.ToString();
                        // The status read right after this call decides whether authorization is
                        // attempted.
                        objProceso1.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // When the status is Recibida, authorization is requested and the status
                        // is read again. When it is already Autorizado, the result is accepted as
                        // it is. Any other state is reported as not authorized.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            objProceso1.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // The outcome depends only on this second status read; the
                            // authorization call itself returns nothing that is used.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La nota de debito " + ClaveAcceso + " se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // These two fields are filled only on the authorized branches.
                                // Otherwise they keep null and default(DateTime).
                                Resultado.FechaAutorizacion = Estado[0].FechaAutorizacion;
                            }
                            else
                            {
                                Resultado.CodigoRespuesta = 1;
                                // The failure message appends the Observacion stored with the
                                // reread status.
                                Resultado.MensajeRespuesta = "Existio un error al autorizar el comprobante en el SRI, Mensaje:" + Estado[0].Observacion.ToString();
                            }
                        }
                        else if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                        {
                            Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                            // This branch skips the authorization call because reception already
                            // left the document Autorizado.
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
                    Resultado.MensajeRespuesta = "Error al insertar el comprobante Nota de Debito en eFES";
                }

                return Resultado;
            }
            catch (Exception ERROR)
            {
                // Every exception in the try block ends here as a new result with code 1, so any
                // progress message set earlier is dropped.
                DebitNota Resultado = new DebitNota();
                string MensajeError = "";
                // Only InnerException.Message is reported. Without an inner exception, the text
                // after the colon is empty.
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


    public partial class DebitNota
    {
        /// <summary>
        /// DebitNota is the result returned by NotaDebito. CodigoRespuesta is 0 when authorized and
        /// 1 otherwise, and the authorization fields are filled only on success.
        /// </summary>
        public DebitNota()
        {
        }

        int _estado;
        int _idCodigoRespuesta;
        string _mensajeRespuesta;
        string _numeroAutorizacion;
        /// <summary>
        /// A non-nullable DateTime, so responses that never reached authorization show
        /// DateTime.MinValue.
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
