/*
 * Registers an invoice and takes it through reception and authorization, returning a Factura with
 * a response code, a message and the authorization number and date once the invoice is authorized.
 * Factura checks the access key first and returns the stored authorization if one exists.
 * Otherwise it registers the invoice with TorbeVex_Registrar, passing the most content fields of
 * any document method here. When registration reports Codigo 0, it runs ProcesoSRI reception,
 * reads the status, and requests authorization only for a Recibida document. CodigoRespuesta ends
 * as 0 only on an Autorizado state and as 1 on every other path, including exceptions.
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
        /// This signature carries the widest set of content strings: DetalleImp, DetalleAdic,
        /// Exportacion and FormaPago all reach TorbeVex_Registrar. Only the slot GuiaRemision uses
        /// for Destinatario is sent empty.
        /// </summary>
        public Factura Factura(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string DetalleAdic, string Exportacion, string FormaPago, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar FACTURA
            try
            {
                // This single ProcesoSRI instance serves both the reception call and the
                // authorization call below.
                CALLEMEX.FESyncDLL.ProcesoSRI ProcesoSRI = new CALLEMEX.FESyncDLL.ProcesoSRI();
                Factura Resultado = new Factura();
                // This process type is passed to both RecepcionComprobantes and
                // AutorizacionComprobantes, and the document type "01" is passed to
                // TorbeVex_Registrar. Each document method has its own pair: 1/"01" here, 2/"04",
                // 3/"05", 4/"06", 5/"07" and 6/"03" in the other files.
                int TipoPoceso = 1;
                string TipoDocumento = "01";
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

                // Only the first status row is checked, and only Autorizado returns early. An
                // unknown key, or one in another state, is registered again.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La factura " + ClaveAcceso + " ya se  encuentra autorizado correctamente en eFES - SRI";
                    // Returning the stored authorization data avoids calling TorbeVex_Registrar
                    // and ProcesoSRI for an invoice that is already authorized.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }



                // The eleventh slot is an empty string; GuiaRemision uses that position for
                // Destinatario.
                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, CabeceraImp, CabeceraAdic, Detalle, DetalleImp, DetalleAdic, Exportacion, FormaPago, "", ClaveAcceso, Usuario, IP);

                // No returned row is treated as a failed insert, and no ProcesoSRI call is made.
                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    // IdComprobante, not IdTorbeVex, is the key for both ProcesoSRI calls and for
                    // Comprobantes_Status.
                    IdComprobante = Comprobante[0].IdComprobante;


                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    // This method has no else branch for a nonzero Codigo, so that case returns
                    // this message with code 1. For example, IdTorbeVex 57 yields a message ending
                    // in "Id:57".
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación-distribucion en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    if (Codigo == 0)
                    {
                        Resultado.CodigoRespuesta = 1;
                        // The message embeds both ids; for example, process type 1 and
                        // IdComprobante 812 give "TipoComprobante:1,Comprobante:812".
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - TipoComprobante:" + TipoPoceso.ToString() + ",Comprobante:" + IdComprobante.ToString();
                        ProcesoSRI.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // A Recibida status leads to authorization followed by a second status
                        // read. An Autorizado status is accepted as it is, and anything else is
                        // reported as not authorized with Observacion.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            // Authorization receives the access key as well as the internal id. It
                            // is attempted only after reception has left the invoice in Recibida.
                            ProcesoSRI.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES                            
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // Success is decided from the reread status, because
                            // AutorizacionComprobantes returns nothing that is used.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La factura " + ClaveAcceso + "  se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // The authorization fields are set only on authorized branches.
                                // Other responses leave them null and default(DateTime).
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
                            // This branch runs without an authorization call because the invoice
                            // was already Autorizado right after reception.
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
                // Any exception in the try block produces a new result with code 1, so earlier
                // progress messages are lost.
                Factura Resultado = new Factura();
                string MensajeError = "";
                // Only the inner exception's message is appended. An exception with no inner
                // exception leaves nothing after the colon.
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

    public partial class Factura

    {
        /// <summary>
        /// Factura is the response from the Factura method: code 0 when authorized and 1 otherwise,
        /// plus a message and, on success, the authorization number and date.
        /// </summary>
        public Factura()
        {

        }

        int _estado;
        int _idCodigoRespuesta;
        string _mensajeRespuesta;
        string _numeroAutorizacion;
        /// <summary>
        /// Being a non-nullable DateTime, this field shows DateTime.MinValue in any response that
        /// was not authorized.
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
