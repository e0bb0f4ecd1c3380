/*
 * Registers a withholding document and takes it through reception and authorization, returning a
 * Retencion with a response code, a message and, on success, the authorization data. Retencion
 * returns the stored authorization when the access key is already Autorizado. Otherwise it
 * registers the document through TorbeVex_Registrar, and for Codigo 0 it runs ProcesoSRI reception
 * and reads the status. Authorization is requested only for a Recibida document. CodigoRespuesta
 * ends as 0 only on an Autorizado state and as 1 otherwise, including caught exceptions.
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
        /// This signature carries the fewest content strings: only Cabecera, CabeceraAdic and
        /// Detalle reach registration.
        /// </summary>
        public Retencion Retencion(string Token, string Cabecera, string CabeceraAdic, string Detalle, string ClaveAcceso, string Usuario, string IP)
        {
            // Registrar RETENCION
            try
            {
                Retencion Resultado = new Retencion();
                // Process type 5 goes to both ProcesoSRI calls, and document type "07" goes to
                // registration.
                int TipoPoceso = 5;
                string TipoDocumento = "07";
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

                // Only an Autorizado first row returns early. Any other state, or a missing key,
                // is registered again.
                if (ComprobanteStatus.Count > 0 && ComprobanteStatus[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                {
                    Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                    Resultado.MensajeRespuesta = "La retencion " + ClaveAcceso + " ya se encuentra autorizado correctamente en eFES - SRI";
                    // The stored authorization data is returned without calling TorbeVex_Registrar
                    // or ProcesoSRI.
                    Resultado.NumeroAutorizacion = ComprobanteStatus[0].NumeroAutorizacion;
                    Resultado.FechaAutorizacion = ComprobanteStatus[0].FechaAutorizacion;
                    return Resultado;
                }
                // Every slot except Cabecera, CabeceraAdic and Detalle and the trailing access
                // key, user and IP is an empty string.
                Comprobante = Documento.TorbeVex_Registrar(TipoDocumento, Token, Cabecera, "", CabeceraAdic, Detalle, "", "", "", "", "", ClaveAcceso, Usuario, IP);

                // A registration that returns no row is reported as an insert error.
                if (Comprobante.Count > 0)
                {
                    int Codigo = Comprobante[0].Codigo;
                    string Mensaje = Comprobante[0].Mensaje;
                    int Id = Comprobante[0].IdTorbeVex;
                    IdComprobante = Comprobante[0].IdComprobante;

                    //Retorna los datos del proceso de insercion en eFES 
                    Resultado.CodigoRespuesta = 1;
                    // A nonzero Codigo has no else branch here, so that case returns this message
                    // with code 1.
                    Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de creación en eFES - Id:" + Comprobante[0].IdTorbeVex.ToString();

                    if (Codigo == 0)
                    {
                        CALLEMEX.FESyncDLL.ProcesoSRI objProceso1 = new CALLEMEX.FESyncDLL.ProcesoSRI();

                        Resultado.CodigoRespuesta = 1;
                        Resultado.MensajeRespuesta = "El comprobante se quedo en envio a Recepcion SRI - Id:" + IdComprobante.ToString();
                        // The status read right after reception decides whether authorization
                        // runs.
                        objProceso1.RecepcionComprobantes(TipoPoceso, IdComprobante);

                        //Consultar los datos de Estado de Comprobante en eFES
                        Estado = Documento.Comprobantes_Status(IdComprobante);

                        // Recibida leads to authorization and a reread. Autorizado is accepted as
                        // it is, and any other state ends as not authorized with Observacion.
                        if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Recibida)
                        {

                            Resultado.CodigoRespuesta = 1;
                            Resultado.MensajeRespuesta = "El comprobante se quedo en proceso de RECIBIDO del SRI";
                            objProceso1.AutorizacionComprobantes(TipoPoceso, IdComprobante, ClaveAcceso);

                            //Consultar los datos de Estado de Comprobante en eFES
                            Estado = Documento.Comprobantes_Status(IdComprobante);

                            // Only the reread status decides success; the authorization call's
                            // return is not used.
                            if (Estado[0].EstadoComprobante == (int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado)
                            {
                                Resultado.CodigoRespuesta = 0; //Proceso completo los detos
                                Resultado.MensajeRespuesta = "La retencion " + ClaveAcceso + " se encuentra autorizado correctamente en eFES - SRI";
                                Resultado.NumeroAutorizacion = Estado[0].NumeroAutorizacion;
                                // Authorization fields are filled only on authorized branches.
                                // Other responses keep null and default(DateTime).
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
                    Resultado.MensajeRespuesta = "Error al insertar el comprobante Retencion en eFES";
                }

                return Resultado;
            }
            catch (Exception ERROR)
            {
                // Any exception in the try block becomes a new response with code 1, so earlier
                // progress messages are dropped.
                Retencion Resultado = new Retencion();
                string MensajeError = "";
                // Only InnerException.Message is appended. Without an inner exception, the message
                // ends after the colon.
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
