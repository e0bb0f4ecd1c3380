/*
 * Registers a purchase settlement and takes it through reception and authorization, returning a
 * LiquidacionCompras with a response code, a message and, on success, the authorization data. The
 * method first returns the stored authorization if the access key is already Autorizado. Otherwise
 * it calls TorbeVex_Registrar and, only for Codigo 0, runs ProcesoSRI reception and a status read.
 * Authorization is requested only when the document is Recibida. CodigoRespuesta is 0 only on an
 * Autorizado state, and 1 on every other path, including exceptions.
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
        /// DetalleImp, DetalleAdic and FormaPago reach registration. The Exportacion and
        /// Destinatario positions are sent as empty strings.
        /// </summary>
        public LiquidacionCompras LiquidacionCompras(string Token, string Cabecera, string CabeceraImp, string CabeceraAdic, string Detalle, string DetalleImp, string DetalleAdic, string FormaPago, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar LIQUIDACION COMPRAS
            try
            {
                LiquidacionCompras Resultado = new LiquidacionCompras();
                // Process type 6 goes to both ProcesoSRI calls, and document type "03" goes to
                // TorbeVex_Registrar.
                int TipoPoceso = 6;
                string TipoDocumento = "03";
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

                // Only an Autorizado first row returns early. Any other state, or no row, leads to
                // a new registration.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La liquidacion de compras " + ClaveAcceso + " ya se encuentra autorizado correctamente en eFES - SRI";
                    // Returning the stored data means an already authorized key makes no
                    // registration or ProcesoSRI call.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }
                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, CabeceraImp, CabeceraAdic, Detalle, DetalleImp, DetalleAdic, "", FormaPago, "", ClaveAcceso, Usuario, IP);

                // An empty registration result is reported as an insert error.
                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    IdComprobante = Comprobante[0].IdComprobante;

                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    // There is no else branch for a nonzero Codigo, so that case returns this
                    // message with code 1.
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    // Only Codigo 0 moves the document on to reception.
                    if (Codigo == 0)
                    {
                        CALLEMEX.FESyncDLL.ProcesoSRI objProceso1 = new CALLEMEX.FESyncDLL.ProcesoSRI();

                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - Id:" + IdComprobante.ToString();
                        // The status read after this call chooses the next step.
                        objProceso1.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // Recibida leads to authorization and a second status read. Autorizado is
                        // accepted immediately, and any other state is reported as not authorized
                        // with Observacion.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            objProceso1.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // Success depends on the reread status alone, not on a value returned
                            // by AutorizacionComprobantes.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La liquidacion de compras " + ClaveAcceso + " se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // These fields are set only on authorized branches. Failures leave
                                // them null and default(DateTime).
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
                            // This branch is reached when reception already left the document
                            // Autorizado, so authorization is never requested.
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
                    Resultado.MensajeRespuesta = "Error al insertar el comprobante Liquidacion de Compras en eFES";
                }

                return Resultado;
            }
            catch (Exception ERROR)
            {
                // Any exception in the try block produces a new response with code 1, and earlier
                // progress messages do not survive.
                LiquidacionCompras Resultado = new LiquidacionCompras();
                string MensajeError = "";
                // Only the inner exception's message is reported. Without an inner exception,
                // nothing follows the colon.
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

}
