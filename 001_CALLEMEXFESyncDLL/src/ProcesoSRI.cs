/*
 * Runs electronic vouchers through the tax service in batch steps. Each public step returns a
 * Resultados holding a status and a text log. Stored procedures list the rows to work on.
 * SriRecepcionComprobante and SriAutorizarComprobante post SOAP requests to the URLs read from app
 * settings and parse the replies into the nested Datos and Cls classes. Every outcome is written
 * back through spComprobantes_Actualizar under an Opcion number. A listing reader keeps its
 * connection busy, so each row's updates run on a second connection opened for that row.
 */
using CALLEMEX.DocPlus.Firma;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using Zen.Barcode;
using CALLEMEX.Web.Funciones;

namespace CALLEMEX.FESyncDLL
{
    /// <summary>
    /// Instances keep no per-call state: only the connection string, the two service URLs and the
    /// date format fields. Every method that touches the database opens and closes its own
    /// connections, so separate calls never share a reader or a command.
    /// </summary>
    public class ProcesoSRI
    {
        /// <summary>
        /// Voucher states as tblEstadoComprobante numbers them; spComprobantes_Actualizar sets
        /// Recibida for Opcion 2 and Autorizado for Opcion 3.
        /// </summary>
        public enum Estados { Pendiente = 1, Recibida = 2, Autorizado = 3, Devuelta = 4, NoAutorizado = 6 }

        /// <summary>
        /// MySqlConnector has no MultipleActiveResultSets: a connection runs one command at a time
        /// while a reader is open, so RecepcionComprobantes lists vouchers on conexionFirma.
        /// </summary>
        public string connectionString = System.Configuration.ConfigurationManager.AppSettings["CadenaConexion"];

        /// <summary>
        /// This is the endpoint that SriRecepcionComprobante posts signed vouchers to, read once
        /// per instance from the UrlRecepcionSRI setting. If the key is absent the field is null
        /// and WebRequest.Create throws at the first send. In RecepcionComprobantes that exception
        /// lands in the per-voucher catch and is only logged.
        /// </summary>
        public string urlRecepcion = System.Configuration.ConfigurationManager.AppSettings["UrlRecepcionSRI"];
        /// <summary>
        /// This is the endpoint for SriAutorizarComprobante, read from UrlAutorizacionSRI. Every
        /// authorization method below reaches the service only through that helper, so this one
        /// value switches all of them at once.
        /// </summary>
        public string urlAutorizacion = System.Configuration.ConfigurationManager.AppSettings["UrlAutorizacionSRI"];

        /// <summary>
        /// Runs spComprobantes_Distribuir once, with IdComprobante and IdTipoComprobante both "0",
        /// and copies every returned row into the log. A failure here does not produce an Error
        /// result as in the other batch methods. The catch appends the exception to the log and
        /// raises errores, so the caller gets Advertencia with the full trail of steps up to the
        /// failure.
        /// </summary>
        public Resultados DistribuirComprobantes()
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            mensaje = mensaje + "-----------------------" + Environment.NewLine;
            mensaje = mensaje + "INICIO DE PROCESO DISTRIBUCION DE COMPROBANTES" + Environment.NewLine;

            mensaje = mensaje + "Declaracion de conexion a DB" + Environment.NewLine;

            try
            {
                MySqlConnection conexion = new MySqlConnection(connectionString);

                mensaje = mensaje + "Abre la conexion" + Environment.NewLine;

                conexion.Open();

                MySqlCommand command = new MySqlCommand();
                MySqlDataReader dataReader = null;

                // The four parameters are fixed values, so every run of this step sends the same
                // call. Only the procedure decides which vouchers it touches.
                command.CommandText = "spComprobantes_Distribuir";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Version", "1");
                command.Parameters.AddWithValue("@IdComprobante", "0");
                command.Parameters.AddWithValue("@IdTipoComprobante", "0");
                command.Parameters.AddWithValue("@Usuario", "usuario_sincronizador");
                command.Connection = conexion;

                mensaje = mensaje + "Ejecuta el procedimiento" + Environment.NewLine;
                // Each result row must have an integer in column 0 and a string in column 1.
                // Otherwise GetInt32 or GetString throws, and the catch below turns the run into
                // Advertencia.
                dataReader = command.ExecuteReader();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        mensaje = mensaje + "Cantidad: " + dataReader.GetInt32(0).ToString() + " " + dataReader.GetString(1) + Environment.NewLine;
                    }
                }

                // The reader and then the connection are closed only when every row was read
                // without an exception. The catch does not close either of them.
                dataReader.Close();
                conexion.Close();
            }
            catch (Exception error)
            {
                string detalleError = "";

                // Only the inner exception's message is added as detail. When InnerException is
                // null, the Detalle line stays empty.
                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                mensaje += "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + Environment.NewLine +
                           "Ha ocurrido un error en la sincronización de la entidad: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace + Environment.NewLine +
                           "-----------------------------------------------" + Environment.NewLine + Environment.NewLine;

                errores++;
            }

            // errores is either 0 or 1 here, since the single catch raises it once. A clean run
            // gives Satisfactorio and any exception gives Advertencia, with the log text in both
            // cases.
            if (errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }
        /// <summary>
        /// Signs each pending voucher of the requested type, with 0 meaning all types, and sends it
        /// to the reception service. Each outcome is recorded through spComprobantes_Actualizar:
        /// Opcion 1 for the signed XML, 2 for received, 4 for a service message. Returns
        /// Error when the run stopped on an exception, and Advertencia when signing produced an
        /// empty result for at least one voucher.
        /// </summary>
        public Resultados RecepcionComprobantes(int _idTipoComprobante = 0, int _idComprobante = 0)
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            mensaje = mensaje + "-----------------------" + Environment.NewLine;
            mensaje = mensaje + "INICIO DE PROCESO RECEPCION COMPROBANTES" + Environment.NewLine;

            // The command and reader objects are created once before the loops and reused for
            // every row. Each use sets CommandText and Connection again and clears the parameters
            // afterwards, which keeps AddWithValue from adding a second @IdComprobante on the next
            // execution.
            Mail mailAux = new Mail();
            MySqlCommand command = new MySqlCommand();
            MySqlCommand commandFirma = new MySqlCommand();
            MySqlCommand commandUpdate = new MySqlCommand();
            MySqlCommand commandCia = new MySqlCommand();
            MySqlDataReader dataReader = null;
            MySqlDataReader dataReader2 = null;
            MySqlDataReader dataReaderCia = null;

            try
            {
                // companiaAnterior names the company whose signature values are held in archivoP12
                // and Identificacion. It starts at 0, so when the first voucher has company id 0
                // the lookup is skipped and the voucher is signed with the two empty strings.
                int companiaAnterior = 0;
                string Identificacion = "";
                string archivoP12 = "";
                // xmlFirmado is reassigned by FirmarXml for every voucher before it is tested. A
                // signed text from an earlier voucher never reaches the updates of a later one.
                string xmlFirmado = "";

                // Two connections are opened at the start. conexion carries the voucher-type
                // listing and conexionFirma the voucher listing of the current type, because each
                // keeps a reader open while the loops nested inside it run.
                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();
                MySqlConnection conexionFirma = new MySqlConnection(connectionString);
                conexionFirma.Open();

                command.CommandText = "spTipoComprobante_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdTipoComprobante", _idTipoComprobante);
                command.Connection = conexion;
                dataReader = command.ExecuteReader();
                // Clearing right after ExecuteReader is fine because the parameters were already
                // sent with the call. It leaves command empty for any later use.
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        mensaje = mensaje + "-----------------------" + Environment.NewLine;
                        // Column 1 of a type row is its display name in the log. Column 3 holds
                        // the name of the procedure that lists that type's pending vouchers.
                        mensaje = mensaje + "TIPO DE COMPROBANTE: " + dataReader.GetString(1) + Environment.NewLine;

                        string nombreProcedimiento = dataReader.GetString(3);

                        // The listing procedure comes from the data rather than from this code.
                        // Whatever name column 3 holds runs as a stored procedure with @Version
                        // and @IdComprobante as its only parameters.
                        commandFirma.CommandText = nombreProcedimiento;
                        commandFirma.CommandType = CommandType.StoredProcedure;

                        commandFirma.Parameters.AddWithValue("@Version", "1");
                        commandFirma.Parameters.AddWithValue("@IdComprobante", _idComprobante);
                        // A CommandTimeout of 0 means no time limit under the ADO.NET convention,
                        // so a slow listing is never cut off by the driver.
                        commandFirma.CommandTimeout = 0;
                        commandFirma.Connection = conexionFirma;

                        // dataReader2 is reassigned for each type. It must be closed before the
                        // next type's ExecuteReader on conexionFirma, and that close happens at
                        // the end of this type's loop.
                        dataReader2 = commandFirma.ExecuteReader();
                        commandFirma.Parameters.Clear();

                        if (dataReader2.HasRows)
                        {
                            while (dataReader2.Read())
                            {
                                // A fresh connection for each voucher carries that voucher's
                                // signature lookup and all of its updates, since conexion and
                                // conexionFirma both have readers open. The close comes after the
                                // per-voucher catch, so a failure while signing or sending still
                                // reaches it.
                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                SriFirma autorizaFirma = new SriFirma();

                                // The signature lookup runs only when the company changes between
                                // consecutive rows. For rows from companies 5, 5, 7, 5 it runs
                                // three times, because the cache holds a single company, so the
                                // listing order decides how often spFirmas_Consultar is called.
                                if (companiaAnterior != dataReader2.GetInt32(0))
                                {
                                    companiaAnterior = dataReader2.GetInt32(0);
                                    archivoP12 = Identificacion = "";  // without its own signature row, no signing

                                    commandCia.CommandText = "spFirmas_Consultar";
                                    commandCia.CommandType = CommandType.StoredProcedure;
                                    // The call passes IdFirma "0" together with the company id as
                                    // text.
                                    commandCia.Parameters.AddWithValue("@IdFirma", "0");
                                    commandCia.Parameters.AddWithValue("@IdCompania", companiaAnterior.ToString());
                                    commandCia.Connection = conexionCia;

                                    dataReaderCia = commandCia.ExecuteReader();
                                    commandCia.Parameters.Clear();

                                    // Only the first returned row is used: column 2 becomes the
                                    // signature file value and column 3 the identification. When
                                    // there are no rows, both stay empty from the reset above and
                                    // FirmarXml receives empty strings.
                                    if (dataReaderCia.HasRows)
                                    {
                                        dataReaderCia.Read();
                                        archivoP12 = dataReaderCia.GetString(2);
                                        Identificacion = dataReaderCia.GetString(3);
                                        dataReaderCia.Close();
                                    }
                                    // This close covers the no-rows path, so on both paths the
                                    // reader is closed before commandUpdate runs on the same
                                    // conexionCia.
                                    dataReaderCia.Close();
                                }

                                // The voucher row layout is: column 0 the company id, column 1 the
                                // voucher id that every update targets, column 3 the access key,
                                // and column 4 the unsigned XML. GetInt64 and GetInt32 must match
                                // the column types the listing procedure returns.
                                long IdAutoriza = dataReader2.GetInt64(1);
                                string claveAcceso = dataReader2.GetString(3);
                                string datos = dataReader2.GetString(4);

                                mensaje = mensaje + "---       COMPROBANTE # " + IdAutoriza.ToString() + "       ----" + Environment.NewLine;

                                // This per-voucher try catches failures from signing, the updates
                                // and the service call. They are logged and the loop moves on
                                // without raising errores, so such failures still end in
                                // Satisfactorio.
                                try
                                {
                                    xmlFirmado = autorizaFirma.FirmarXml(datos, claveAcceso, archivoP12, Identificacion);

                                    // An empty string from FirmarXml is the only failure counted
                                    // in errores. Nothing is written to the database for that
                                    // voucher and it is not sent.
                                    if (xmlFirmado != "")
                                    {
                                        mensaje = mensaje + "-- -       COMPROBANTE FIRMADO EXITOSAMENTE" + Environment.NewLine;

                                        // Opcion 1 stores the signed XML before anything is sent,
                                        // so if the service call throws afterwards, the voucher
                                        // keeps its signed text. Every call to
                                        // spComprobantes_Actualizar in this class passes all five
                                        // parameters, so the fixed date and number fill the two
                                        // that do not apply here.
                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                        commandUpdate.Parameters.AddWithValue("@Datos", xmlFirmado);
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                        commandUpdate.Parameters.AddWithValue("@Opcion", "1");
                                        commandUpdate.Connection = conexionCia;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();

                                        // The UTF-8 bytes of the signed XML are sent, the same
                                        // bytes that were signed, so "Año" reaches the service
                                        // intact and the signature still holds.
                                        string archivoBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(xmlFirmado));
                                        DatosRecepcion _datosRecepcion = new DatosRecepcion();
                                        // The new DatosRecepcion is replaced at once by the
                                        // helper's result. The helper throws on transport or parse
                                        // errors, and that exception reaches the per-voucher catch
                                        // after the Opcion 1 update has already run.
                                        _datosRecepcion = this.SriRecepcionComprobante(archivoBase64);

                                        // The parser copies estado from the reply's first estado
                                        // element and throws when that element is missing. From
                                        // here on, the stored outcome depends on the text of
                                        // estado.
                                        if (_datosRecepcion.estado != null)
                                        {
                                            // RECIBIDA is recorded as Opcion 2 with a fixed text.
                                            // This outcome is written to the console only and does
                                            // not appear in the returned log.
                                            if (_datosRecepcion.estado == "RECIBIDA")
                                            {
                                                System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE RECIBIDO");

                                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE RECIBIDO");
                                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                commandUpdate.Parameters.AddWithValue("@Opcion", "2");
                                                commandUpdate.Connection = conexionCia;
                                                commandUpdate.ExecuteNonQuery();
                                                commandUpdate.Parameters.Clear();
                                            }
                                            else if (_datosRecepcion.estado == "DEVUELTA")
                                            {
                                                // For DEVUELTA, the first message of the first
                                                // comprobante decides. The parser shares one message
                                                // list among all comprobantes of a reply, so index 0
                                                // is the first message of the whole reply. An empty
                                                // list makes mensajes[0] throw, and the per-voucher
                                                // catch logs it.
                                                List<ClsComprobantes> clsComprobantes = new List<ClsComprobantes>();
                                                clsComprobantes = _datosRecepcion.comprobantes;

                                                if (clsComprobantes[0].mensajes[0] != null)
                                                {
                                                    // The message is compared by exact text. When it
                                                    // matches, the voucher goes to Opcion 2, the same
                                                    // record as RECIBIDA, so resending a key the service
                                                    // already holds is not kept under Opcion 4.
                                                    if (clsComprobantes[0].mensajes[0].mensaje == "CLAVE ACCESO REGISTRADA")
                                                    {
                                                        System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE RECIBIDO - CLAVE ACCESO REGISTRADA");

                                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                        commandUpdate.Parameters.AddWithValue("@Datos", "CLAVE DE ACCCESO REGISTRADA");
                                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                        commandUpdate.Parameters.AddWithValue("@Opcion", "2");
                                                        commandUpdate.Connection = conexionCia;
                                                        commandUpdate.ExecuteNonQuery();
                                                        commandUpdate.Parameters.Clear();
                                                    }
                                                    else
                                                    {
                                                        mensaje = mensaje + "-- -       RESPUESTA SRI: " + clsComprobantes[0].mensajes[0].mensaje + Environment.NewLine;

                                                        // Any other message of a returned voucher is stored
                                                        // as Datos under Opcion 4 and also added to the log,
                                                        // so the log shows why the service returned it.
                                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                        commandUpdate.Parameters.AddWithValue("@Datos", clsComprobantes[0].mensajes[0].mensaje);
                                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                        commandUpdate.Parameters.AddWithValue("@Opcion", "4");
                                                        commandUpdate.Connection = conexionCia;
                                                        commandUpdate.ExecuteNonQuery();
                                                        commandUpdate.Parameters.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    mensaje = mensaje + "-- -       RESPUESTA SRI: " + clsComprobantes[0].mensajes[0].mensaje + Environment.NewLine;

                                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                    commandUpdate.Parameters.AddWithValue("@Datos", clsComprobantes[0].mensajes[0].mensaje);
                                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                    commandUpdate.Parameters.AddWithValue("@Opcion", "4");
                                                    commandUpdate.Connection = conexionCia;
                                                    commandUpdate.ExecuteNonQuery();
                                                    commandUpdate.Parameters.Clear();
                                                }
                                            }
                                            else
                                            {
                                                // Any estado other than RECIBIDA or DEVUELTA is
                                                // stored the same way as a returned voucher: the
                                                // first message's text under Opcion 4, plus a log
                                                // line.
                                                List<ClsComprobantes> clsComprobantes = new List<ClsComprobantes>();
                                                clsComprobantes = _datosRecepcion.comprobantes;

                                                mensaje = mensaje + "-- -       RESPUESTA SRI: " + clsComprobantes[0].mensajes[0].mensaje + Environment.NewLine;

                                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                commandUpdate.Parameters.AddWithValue("@Datos", clsComprobantes[0].mensajes[0].mensaje);
                                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                commandUpdate.Parameters.AddWithValue("@Opcion", "4");
                                                commandUpdate.Connection = conexionCia;
                                                commandUpdate.ExecuteNonQuery();
                                                commandUpdate.Parameters.Clear();
                                            }
                                        }
                                        else
                                        {
                                            List<ClsComprobantes> clsComprobantes = new List<ClsComprobantes>();
                                            clsComprobantes = _datosRecepcion.comprobantes;

                                            List<ClsMensajes> clsMensajes = new List<ClsMensajes>();
                                            clsMensajes = clsComprobantes[0].mensajes;

                                            // claveAcceso "N/A" sends the first message to Opcion
                                            // 4. Otherwise only a first message of tipo ERROR is
                                            // stored; other types leave the voucher with the
                                            // Opcion 1 record written above.
                                            if (clsComprobantes[0].claveAcceso == "N/A")
                                            {
                                                mensaje = mensaje + "-- -       RESPUESTA SRI: " + clsComprobantes[0].mensajes[0].mensaje + Environment.NewLine;

                                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                commandUpdate.Parameters.AddWithValue("@Datos", clsComprobantes[0].mensajes[0].mensaje);
                                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                commandUpdate.Parameters.AddWithValue("@Opcion", "4");
                                                commandUpdate.Connection = conexionCia;
                                                commandUpdate.ExecuteNonQuery();
                                                commandUpdate.Parameters.Clear();
                                            }
                                            else
                                            {
                                                if (clsMensajes[0].tipo == "ERROR")
                                                {
                                                    System.Console.WriteLine("-- RESPUESTA SRI: " + clsComprobantes[0].mensajes[0].mensaje);

                                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdAutoriza.ToString());
                                                    commandUpdate.Parameters.AddWithValue("@Datos", clsComprobantes[0].mensajes[0].mensaje);
                                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                                    commandUpdate.Parameters.AddWithValue("@Opcion", "4");
                                                    commandUpdate.Connection = conexionCia;
                                                    commandUpdate.ExecuteNonQuery();
                                                    commandUpdate.Parameters.Clear();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This counted failure turns the final result into
                                        // Advertencia. The voucher keeps whatever state it had
                                        // before this run.
                                        errores++;
                                        mensaje = mensaje + "-- RESPUESTA SRI: EXISTIO UN ERROR AL FIRMAR EL COMPROBANTE";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // This is an uncounted failure. The inner exception's full
                                    // text, stack included, goes into the log, or else the
                                    // top-level message; the loop then continues with the next
                                    // voucher.
                                    mensaje = mensaje + "-- -     Ocurrio un problema al firmar documento: " + (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message) + Environment.NewLine;
                                }
                                conexionCia.Close();
                            }
                        }

                        // dataReader2 is closed before the next type row. The next ExecuteReader
                        // on conexionFirma needs this reader closed first.
                        dataReader2.Close();
                    }

                }

                // These closes are reached only when no exception escaped. An exception from the
                // type listing, the voucher listing, the signature lookup or the column reads
                // skips them and goes to the catch below.
                dataReader.Close();
                conexion.Close();
                conexionFirma.Close();
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                // The Error text carries only the exception. The log collected in mensaje up to
                // that point is not part of the returned result.
                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            // An Error result from the catch stands; otherwise errores, which counts only empty
            // signing results, chooses between Satisfactorio and Advertencia.
            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;

        }
        /// <summary>
        /// Emails each pending voucher to its additional address, with XML and PDF attachments.
        /// Only when the mail call reports success is the row marked through
        /// spComprobantesCorreosPendientes_Actualizar. A failed send or an empty address leaves the
        /// row without that update. errores is never raised, so the result is Satisfactorio unless
        /// an exception ends the run with Error.
        /// </summary>
        public Resultados EnvioComprobantes(int _idTipoComprobante = 0, int _idComprobante = 0)
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            mensaje = mensaje + "-----------------------" + Environment.NewLine;
            mensaje = mensaje + "INICIO DE PROCESO DE ENVIO DE COMPROBANTES POR CORREO" + Environment.NewLine;
            Mail mailAux = new Mail();
            MySqlCommand command = new MySqlCommand();
            MySqlCommand command2 = new MySqlCommand();
            MySqlCommand command3 = new MySqlCommand();
            MySqlCommand commandUpdate = new MySqlCommand();
            MySqlDataReader dataReader = null;

            try
            {
                Int64 IdComprobante = 0;
                string EmailAdicional = "";
                string CorreoElectronico = "";

                mensaje = mensaje + "---CONSULTA PARA VISUALIZAR CORREOS PENDIENTES---- " + Environment.NewLine;

                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();

                // The listing is called with IdComprobante 0. Column 0 is read as Int64, while
                // columns 1 and 2 are read as strings, and a NULL in either of them makes
                // GetString throw, which ends the run through the catch.
                command.CommandText = "spComprobantesCorreosPendientes_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdComprobante", 0);
                command.Connection = conexion;
                dataReader = command.ExecuteReader();
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    mensaje = mensaje + "---EXISTEN REGISTROS PARA ENVIO DE CORREO--- " + Environment.NewLine;
                    while (dataReader.Read())
                    {
                        IdComprobante = dataReader.GetInt64(0);
                        CorreoElectronico = dataReader.GetString(1);
                        EmailAdicional = dataReader.GetString(2);

                        // configuracion, infoComprobante and generarArchivos are created new for
                        // every row, so nothing carries over between vouchers.
                        Configuracion configuracion = new Configuracion();
                        Comprobantes infoComprobante = new Comprobantes();

                        mensaje = mensaje + "---OBTIENE COMPROBANTE--- " + IdComprobante.ToString() + Environment.NewLine;

                        GenerarArchivo generarArchivos = new GenerarArchivo();
                        mensaje = mensaje + "---CONSUME GETCOMPROBANTE--- " + IdComprobante.ToString() + Environment.NewLine;

                        // The Int64 id is narrowed with Convert.ToInt32, which throws
                        // OverflowException for ids above 2,147,483,647. FirstOrDefault returns
                        // null when GetComprobante yields nothing, and the first member access on
                        // Comprobante then throws and ends the whole run.
                        var Comprobante = infoComprobante.GetComprobante(Convert.ToInt32(IdComprobante), CorreoElectronico).FirstOrDefault();

                        mensaje = mensaje + "---GENERA XML--- " + Environment.NewLine;

                        // Both attachments are built for every row before the EmailAdicional
                        // check, so a row with an empty address still pays for generating the XML
                        // and the PDF.
                        byte[] file_XML = generarArchivos.GenerarXmlBytes(CorreoElectronico);

                        mensaje = mensaje + "---GENERA PDF--- " + Environment.NewLine;

                        byte[] file_PDF = generarArchivos.GenerarPdfBytes (CorreoElectronico) ;
                        if (EmailAdicional != "")
                        {
                            // The logo URL is used both in the notification body and as an
                            // argument to Enviar. Company id 3 gets its own logo and every other
                            // company the default one.
                            string LogoNew = "https://portal.example/Images/Companias/logo.png";

                            if (Comprobante.IdCompania == 3)
                            {
                                LogoNew = "https://portal.example/Images/Companias/logo_compania3.png";
                            }

                            mensaje = mensaje + "---ENVIA CORREO--- " + Environment.NewLine;
                            // Enviar receives the address, a subject built from the company name,
                            // and the body from NotificarComprobante. It also receives the XML
                            // bytes, the authorization number, the PDF bytes, the logo and the
                            // company id. The date and total are turned to text with the current
                            // culture's format.
                            if (mailAux.Enviar(EmailAdicional, Comprobante.Compania + " - Facturacion Electronica", mailAux.NotificarComprobante(Comprobante.Compania, Comprobante.TipoComprobante, Comprobante.NumeroComprobante, Comprobante.Fecha.ToString(), Comprobante.ValorTotal.ToString(), LogoNew) ,
                                file_XML , Comprobante.NumeroAutorizacion, file_PDF, LogoNew, Convert.ToInt32( Comprobante.IdCompania )) == true)
                            {
                                mensaje = mensaje + "---PROCESO PARA ACTUALIZAR CORREO ENVIADO--- " + Environment.NewLine;
                                //Actualizar el estado del correo pendiente cuando se envía correctamente el mensaje.
                                MySqlConnection conexion2 = new MySqlConnection(connectionString);
                                conexion2.Open();

                                // The procedure gets the voucher id as text and nothing else, so
                                // it marks that id's pending mail.
                                command2.CommandText = "spComprobantesCorreosPendientes_Actualizar";
                                command2.CommandType = CommandType.StoredProcedure;
                                command2.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                command2.Connection = conexion2;
                                command2.ExecuteNonQuery();
                                command2.Parameters.Clear();

                                conexion2.Close();

                                mensaje = mensaje + "-- -       Mensaje enviado exitosamente al IdComprobante : " + IdComprobante.ToString() + Environment.NewLine;
                            }
                            else
                            {
                                // A false return from Enviar is only logged. The row keeps its
                                // pending state for the next listing.
                                mensaje = mensaje + "-- -       El mensaje no ha sido enviado con el IdComprobante : " + IdComprobante.ToString() + Environment.NewLine;
                            }
                        }
                        else {
                            // An empty EmailAdicional only adds a log line. The row is not updated
                            // and the attachments built above are discarded.
                            mensaje = mensaje + "-- -       No se pudo enviar el correo al IdComprobante : " + IdComprobante.ToString() + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    mensaje = mensaje + "---NO EXISTEN REGISTROS PARA ENVIO DE CORREO--- " + Environment.NewLine;
                }

                // The reader and conexion are closed only on the success path. An exception inside
                // the loop leaves them open.
                dataReader.Close();
                conexion.Close();
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            // errores stays 0 throughout this method, so only the catch can change the outcome
            // from Satisfactorio.
            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;

        }

        /// <summary>
        /// Queries the authorization service for one access key and records the result for the
        /// given voucher id through spComprobantes_Actualizar. AUTORIZADO gets Opcion 3 with the
        /// reply text and date. A reply with no authorizations and numeroComprobantes "0" gets
        /// Opcion 5. Every other outcome gets Opcion 6. Every path returns null, and no exception
        /// is caught here, so a transport, parse, date or database failure reaches the caller.
        /// </summary>
        public Resultados AutorizacionComprobantesGeneral(int IdComprobante = 0, string ClaveAcceso = "")
        {
            string mensaje = "";
            MySqlCommand commandUpdate = new MySqlCommand();

            System.Console.WriteLine("--- COMPROBANTE # " + IdComprobante.ToString() + "   ----");


            DatosAutorizar _datosRecepcion = new DatosAutorizar();
            // The helper makes the only network call. What it returns decides which of the five
            // updates below runs.
            _datosRecepcion = this.SriAutorizarComprobante(ClaveAcceso);

            if (_datosRecepcion.autorizaciones != null)
            {
                List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                // The parser sets autorizaciones only after adding an entry, so when it is not
                // null, Count is at least 1 and this check passes.
                if (_datosRecepcion.autorizaciones.Count > 0)
                {
                    // The first authorization entry decides the outcome. Its estado is the text of
                    // the estado element, compared with == as an exact, case-sensitive match.
                    if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                    {

                        // Reading mensajes[0] throws ArgumentOutOfRangeException when the reply
                        // carried no messages. Because the parser shares one list across entries,
                        // index 0 is the first message of the whole reply.
                        mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString() + Environment.NewLine;

                        System.Console.WriteLine("--Comprobante no autorizado--");


                        // Each branch opens its own connection for its single update and closes it
                        // right after the ExecuteNonQuery.
                        MySqlConnection conexion = new MySqlConnection(connectionString);
                        conexion.Open();

                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                        commandUpdate.CommandType = CommandType.StoredProcedure;
                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString());
                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                        // Opcion 6 is the same number as Estados.NoAutorizado. Datos gets a fixed
                        // prefix followed by the service message.
                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                        commandUpdate.Connection = conexion;
                        commandUpdate.ExecuteNonQuery();
                        commandUpdate.Parameters.Clear();
                        conexion.Close();


                        return null;
                    }
                    else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                    {
                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                        
                        System.Console.WriteLine("--Comprobante no autorizado--");

                        MySqlConnection conexion = new MySqlConnection(connectionString);
                        conexion.Open();

                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                        commandUpdate.CommandType = CommandType.StoredProcedure;
                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                        commandUpdate.Connection = conexion;
                        commandUpdate.ExecuteNonQuery();
                        commandUpdate.Parameters.Clear();
                        conexion.Close();


                        return null;
                    }
                    else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                    {
                        string autorizacion = string.Empty;
                        string CompanyId = string.Empty;
                        string CompanyArchiveId = string.Empty;

                        MySqlConnection conexion = new MySqlConnection(connectionString);
                        conexion.Open();

                        System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");


                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                        commandUpdate.CommandType = CommandType.StoredProcedure;
                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                        if (_datosRecepcion.xmlAutorizadoSRI != null)
                        {
                            commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                        }
                        else
                        {
                            commandUpdate.Parameters.AddWithValue("@Datos", "");
                        }

                        if (_datosRecepcion.claveAccesoConsultada != null)
                        {
                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                        }
                        else
                        {
                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                        }

                        if (_datosRecepcion.autorizaciones != null)
                        {
                            // Convert.ToDateTime parses fechaAutorizacion with the current
                            // culture. An empty or unparseable value throws FormatException before
                            // the update runs, and here that exception goes straight to the
                            // caller.
                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                        }
                        else
                        {
                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                        }


                        // This branch adds its parameters in a different order than the others.
                        // MySqlConnector binds stored procedure parameters by name, so the order
                        // does not affect which column gets which value.
                        commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                        commandUpdate.Connection = conexion;
                        commandUpdate.ExecuteNonQuery();
                        commandUpdate.Parameters.Clear();
                        conexion.Close();


                        System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");

                        return null;
                    }
                    else
                    {
                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;

                        System.Console.WriteLine("--Comprobante no autorizado--");

                        MySqlConnection conexion = new MySqlConnection(connectionString);
                        conexion.Open();

                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                        commandUpdate.CommandType = CommandType.StoredProcedure;
                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                        commandUpdate.Connection = conexion;
                        commandUpdate.ExecuteNonQuery();
                        commandUpdate.Parameters.Clear();
                        conexion.Close();


                        return null;
                    }




                }

            }
            else
            {
                // With no autorizacion entries, numeroComprobantes is "0" either when the service
                // said so or when the element was absent, since the parser fills in "0". Both
                // cases go to Opcion 5 with empty Datos; Estados has no member numbered 5.
                if (_datosRecepcion.numeroComprobantes == "0")
                {
                    MySqlConnection conexion = new MySqlConnection(connectionString);
                    conexion.Open();

                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                    commandUpdate.CommandType = CommandType.StoredProcedure;
                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                    commandUpdate.Parameters.AddWithValue("@Datos", "");
                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                    commandUpdate.Parameters.AddWithValue("@Opcion", "5");
                    commandUpdate.Connection = conexion;
                    commandUpdate.ExecuteNonQuery();
                    commandUpdate.Parameters.Clear();
                    conexion.Close();

                    return null;
                }
                else
                {
                    // A reply with no entries and a count other than "0" is stored under Opcion 6
                    // with a fixed text and no service message.
                    System.Console.WriteLine("--Comprobante no autorizado--");
                    MySqlConnection conexion = new MySqlConnection(connectionString);
                    conexion.Open();

                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                    commandUpdate.CommandType = CommandType.StoredProcedure;
                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                    commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO.. ");
                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                    commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                    commandUpdate.Connection = conexion;
                    commandUpdate.ExecuteNonQuery();
                    commandUpdate.Parameters.Clear();
                    conexion.Close();

                }

            }
            return null;
        }
        /// <summary>
        /// Hands one voucher to AutorizacionComprobantesGeneral by type number. All six checks pass
        /// the same arguments, so the type only sets how many times the same key is queried and the
        /// same row updated: six times for 0, once for each of 1 through 6, never for other values.
        /// errores and mensaje are never changed, so the result is Satisfactorio with an empty log
        /// body unless the helper's exception escapes to the caller.
        /// </summary>
        public Resultados AutorizacionComprobantes(int idTipoComprobante = 0, int IdComprobante = 0, string ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            if (idTipoComprobante == 0 || idTipoComprobante == 1)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }
            if (idTipoComprobante == 0 || idTipoComprobante == 2)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }
            if (idTipoComprobante == 0 || idTipoComprobante == 3)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }
            if (idTipoComprobante == 0 || idTipoComprobante == 4)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }
            if (idTipoComprobante == 0 || idTipoComprobante == 5)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }
            if (idTipoComprobante == 0 || idTipoComprobante == 6)
            {
                AutorizacionComprobantesGeneral(IdComprobante, ClaveAcceso);
            }

            if (errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }

        /// <summary>
        /// Authorizes invoices in one of two modes. With an empty _ClaveAcceso it lists rows
        /// through spFacturasRecibidas_Consultar, passing _IdComprobante as given, and queries the
        /// service with each row's key. With a key it makes one query and records the result under
        /// _IdComprobante. Outcomes map to Opcion 3, 5 and 6 as in AutorizacionComprobantesGeneral.
        /// Here the whole body sits inside one try, so the first exception stops the batch and
        /// returns Error.
        /// </summary>
        public Resultados AutorizacionFacturas(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            mensaje = mensaje + "-----------------------" + Environment.NewLine;
            mensaje = mensaje + "INICIO DE PROCESO AUTORIZACION DE COMPROBANTES" + Environment.NewLine;

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE FACTURAS ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;

                if (_ClaveAcceso == "")
                {
                    // conexion holds the listing reader for the whole loop, so every update below
                    // opens its own conexionCia.
                    MySqlConnection conexion = new MySqlConnection(connectionString);
                    conexion.Open();

                    command.CommandText = "spFacturasRecibidas_Consultar";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Version", "1");
                    command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                    command.Connection = conexion;

                    dataReader = command.ExecuteReader();
                    command.Parameters.Clear();
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {

                            // Column 1 is the voucher id that every update in this loop targets,
                            // and column 3 is the access key sent to the service. GetString throws
                            // on a NULL key, which ends the batch.
                            long IdComprobante = dataReader.GetInt64(1);
                            Int64 IdMaster = dataReader.GetInt64(2);
                            string ClaveAccesoAut = dataReader.GetString(3);
                            string NumeroAutorizacion = dataReader.GetString(4);

                            System.Console.WriteLine("--- COMPROBANTE # " + IdComprobante.ToString() + "   ----");

                            DatosAutorizar _datosRecepcion = new DatosAutorizar();
                            // A service or parse exception for one row leaves this loop and skips
                            // the remaining rows, since the only catch surrounds the whole method
                            // body. Updates already made for earlier rows stay in the database,
                            // because no transaction wraps them.
                            _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                            if (_datosRecepcion.autorizaciones != null)
                            {
                                List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                                if (_datosRecepcion.autorizaciones.Count > 0)
                                {
                                    if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                    {

                                        // An empty message list makes mensajes[0] throw here.
                                        // Through the outer catch, that stops the batch at this
                                        // row.
                                        mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString() + Environment.NewLine;

                                        System.Console.WriteLine("--Comprobante no autorizado--");


                                        MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                        conexionCia.Open();

                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        // The list mode updates the row's own id from column 1.
                                        // The single-key mode below uses the _IdComprobante
                                        // argument instead.
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString());
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                        commandUpdate.Connection = conexionCia;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();
                                        conexionCia.Close();

                                    }
                                    else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                    {
                                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                        System.Console.WriteLine("--Comprobante no autorizado--");

                                        MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                        conexionCia.Open();

                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                        commandUpdate.Connection = conexionCia;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();
                                        conexionCia.Close();

                                    }
                                    else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                    {
                                        string autorizacion = string.Empty;
                                        string CompanyId = string.Empty;
                                        string CompanyArchiveId = string.Empty;

                                        MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                        conexionCia.Open();

                                        System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                        // This is the same Opcion 3 update as in
                                        // AutorizacionComprobantesGeneral: the whole decoded reply
                                        // as Datos, the echoed key as NumeroAutorizacion and the
                                        // parsed authorization date.
                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                        if (_datosRecepcion.xmlAutorizadoSRI != null)
                                        {
                                            commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@Datos", "");
                                        }

                                        if (_datosRecepcion.claveAccesoConsultada != null)
                                        {
                                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                        }

                                        if (_datosRecepcion.autorizaciones != null)
                                        {
                                            // A fechaAutorizacion that Convert.ToDateTime cannot
                                            // parse with the current culture throws
                                            // FormatException here, after conexionCia was opened,
                                            // and the catch ends the batch.
                                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        }

                                        commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                        commandUpdate.Connection = conexionCia;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();
                                        conexionCia.Close();
                                        System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");
                                    }
                                    else
                                    {
                                        // Any estado outside the three named texts, an empty one
                                        // included, ends in the same Opcion 6 record as RECHAZADO.
                                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;

                                        System.Console.WriteLine("--Comprobante no autorizado--");

                                        MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                        conexionCia.Open();

                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                        commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                        commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                        commandUpdate.Connection = conexionCia;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();
                                        conexionCia.Close();

                                    }
                                }
                            }
                            else
                            {
                                // The Opcion 5 path is reached when the reply had no autorizacion
                                // entries and numeroComprobantes was "0" or absent.
                                if (_datosRecepcion.numeroComprobantes == "0")
                                {
                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                    commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                    commandUpdate.Parameters.AddWithValue("@Opcion", "5");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();
                                    conexionCia.Close();

                                }
                                else
                                {
                                    // With no entries and a nonzero count, the row gets Opcion 6
                                    // with a fixed text, as in AutorizacionComprobantesGeneral.
                                    System.Console.WriteLine("--Comprobante no autorizado--");
                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                    commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO.. ");
                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                    commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();
                                    conexionCia.Close();

                                }

                            }

                        }

                    }
                    // conexion is closed only after every listed row was handled without an
                    // exception.
                    conexion.Close();
                }
                else
                {
                    // Single-key mode has no listing and makes one service call. Every update
                    // targets _IdComprobante, so the caller must pass the id that belongs to
                    // _ClaveAcceso; with the default 0, the update is made for id 0.
                    DatosAutorizar _datosRecepcion = new DatosAutorizar();
                    _datosRecepcion = this.SriAutorizarComprobante(_ClaveAcceso);

                    if (_datosRecepcion.autorizaciones != null)
                    {
                        List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                        if (_datosRecepcion.autorizaciones.Count > 0)
                        {
                            // The branch mapping is the same as in list mode: NO AUTORIZADO,
                            // RECHAZADO and any unnamed estado go to Opcion 6, and AUTORIZADO goes
                            // to Opcion 3.
                            if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                            {

                                mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString() + Environment.NewLine;

                                System.Console.WriteLine("--Comprobante no autorizado--");


                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes[0].mensaje.ToString());
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();

                            }
                            else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                            {
                                mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                System.Console.WriteLine("--Comprobante no autorizado--");

                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();

                            }
                            else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                            {
                                string autorizacion = string.Empty;
                                string CompanyId = string.Empty;
                                string CompanyArchiveId = string.Empty;

                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());

                                if (_datosRecepcion.xmlAutorizadoSRI != null)
                                {
                                    commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                }
                                else
                                {
                                    commandUpdate.Parameters.AddWithValue("@Datos", "");
                                }

                                if (_datosRecepcion.claveAccesoConsultada != null)
                                {
                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                }
                                else
                                {
                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                }

                                if (_datosRecepcion.autorizaciones != null)
                                {
                                    // As in list mode, an unparseable date throws here. The
                                    // exception reaches the catch below, and the row is left as it
                                    // was.
                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                }
                                else
                                {
                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                }

                                commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();
                                System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");
                            }
                            else
                            {
                                mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;

                                System.Console.WriteLine("--Comprobante no autorizado--");

                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;
                                commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO: " + _datosRecepcion.autorizaciones[0].mensajes.ToString());
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();

                            }
                        }
                    }
                    else
                    {
                        // Opcion 5 applies here too when the reply had no entries and a count of
                        // "0" or none at all.
                        if (_datosRecepcion.numeroComprobantes == "0")
                        {
                            MySqlConnection conexionCia = new MySqlConnection(connectionString);
                            conexionCia.Open();

                            commandUpdate.CommandText = "spComprobantes_Actualizar";
                            commandUpdate.CommandType = CommandType.StoredProcedure;
                            commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());
                            commandUpdate.Parameters.AddWithValue("@Datos", "");
                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                            commandUpdate.Parameters.AddWithValue("@Opcion", "5");
                            commandUpdate.Connection = conexionCia;
                            commandUpdate.ExecuteNonQuery();
                            commandUpdate.Parameters.Clear();
                            conexionCia.Close();

                        }
                        else
                        {
                            System.Console.WriteLine("--Comprobante no autorizado--");
                            MySqlConnection conexionCia = new MySqlConnection(connectionString);
                            conexionCia.Open();

                            commandUpdate.CommandText = "spComprobantes_Actualizar";
                            commandUpdate.CommandType = CommandType.StoredProcedure;
                            commandUpdate.Parameters.AddWithValue("@IdComprobante", _IdComprobante.ToString());
                            commandUpdate.Parameters.AddWithValue("@Datos", "COMPROBANTE NO AUTORIZADO.. ");
                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                            commandUpdate.Parameters.AddWithValue("@Opcion", "6");
                            commandUpdate.Connection = conexionCia;
                            commandUpdate.ExecuteNonQuery();
                            commandUpdate.Parameters.Clear();
                            conexionCia.Close();

                        }

                    }
                }
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                // Any exception in either mode ends up here: from the listing, the service call,
                // parsing, date conversion or an update. Rows updated before the failure keep
                // their new state.
                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            // errores is never incremented in the authorization methods. The returned state is
            // Satisfactorio unless the catch above built an Error result.
            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }
        /// <summary>
        /// Runs the same listing-and-query loop as the list mode of AutorizacionFacturas, over
        /// spNotasCreditoRecibidas_Consultar. Only two outcomes touch the database: AUTORIZADO goes
        /// to Opcion 3, and a reply with no entries and numeroComprobantes "0" goes to Opcion 5. NO
        /// AUTORIZADO, RECHAZADO and other states are only added to the log, so those rows keep
        /// their current state.
        /// </summary>
        public Resultados AutorizacionNotasCredito(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE NOTAS DE CREDITO ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;

                // The listing always runs, passing _IdComprobante to the procedure as given.
                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();

                command.CommandText = "spNotasCreditoRecibidas_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Version", "1");
                command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                command.Connection = conexion;
                dataReader = command.ExecuteReader();
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        // The row layout is the same as the invoice listing: column 1 is the id
                        // every update targets and column 3 the key sent to the service.
                        long IdComprobante = dataReader.GetInt64(1);
                        Int64 IdMaster = dataReader.GetInt64(2);
                        string ClaveAccesoAut = dataReader.GetString(3);
                        string NumeroAutorizacion = dataReader.GetString(4);

                        System.Console.WriteLine("---       COMPROBANTE # " + IdComprobante.ToString() + "       ----");


                        DatosAutorizar _datosRecepcion = new DatosAutorizar();
                        _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                        if (_datosRecepcion.autorizaciones != null)
                        {
                            List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                            if (_datosRecepcion.autorizaciones.Count > 0)
                            {
                                // These outcomes are only logged. mensajes?.ToString() adds
                                // nothing when the list is null, because concatenating a null
                                // string yields the other parts unchanged.
                                if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                {
                                    mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                {
                                    string autorizacion = string.Empty;
                                    string CompanyId = string.Empty;
                                    string CompanyArchiveId = string.Empty;

                                    // The AUTORIZADO update opens its own connection because
                                    // conexion is still busy with the listing reader.
                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                    if (_datosRecepcion.xmlAutorizadoSRI != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    }

                                    if (_datosRecepcion.claveAccesoConsultada != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                    }

                                    if (_datosRecepcion.autorizaciones != null)
                                    {
                                        // An empty or unparseable fechaAutorizacion throws
                                        // FormatException here. The outer catch stops the batch
                                        // with Error, and earlier rows keep their updates.
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    }

                                    commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();
                                    conexionCia.Close();
                                    System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");
                                }
                                else
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }

                            }
                        }
                        else
                        {
                            // With no entries, a count of "0" or none at all gives Opcion 5 with
                            // empty Datos. Any other count only prints to the console, with no
                            // update and no line in the returned log.
                            if (_datosRecepcion.numeroComprobantes == "0")
                            {
                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;

                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "");
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "5");

                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();

                            }
                            else
                            {
                                System.Console.WriteLine("--Comprobante no autorizado--");
                            }

                        }
                    }
                }
                // Reached only when the loop finished without an exception.
                conexion.Close();
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }
        /// <summary>
        /// Mirrors AutorizacionNotasCredito over spNotasDebitoRecibidas_Consultar. Only AUTORIZADO
        /// (Opcion 3) and a reply with no entries and a count of "0" or none at all (Opcion 5)
        /// update the row; the other states are logged. The first exception stops the batch and
        /// returns Error.
        /// </summary>
        public Resultados AutorizacionNotasDebito(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE NOTAS DE DEBITO ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;


                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();

                command.CommandText = "spNotasDebitoRecibidas_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Version", "1");
                // _IdComprobante goes to the listing unchanged, and the listing always runs
                // whatever _ClaveAcceso holds.
                command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                command.Connection = conexion;
                dataReader = command.ExecuteReader();
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {

                        long IdComprobante = dataReader.GetInt64(1);
                        Int64 IdMaster = dataReader.GetInt64(2);
                        string ClaveAccesoAut = dataReader.GetString(3);
                        string NumeroAutorizacion = dataReader.GetString(4);


                        System.Console.WriteLine("---       COMPROBANTE # " + IdComprobante.ToString() + "       ----");


                        DatosAutorizar _datosRecepcion = new DatosAutorizar();
                        _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                        if (_datosRecepcion.autorizaciones != null)
                        {
                            List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                            if (_datosRecepcion.autorizaciones.Count > 0)
                            {
                                // NO AUTORIZADO, RECHAZADO and any unnamed state only add lines to
                                // the returned log, so such a row is listed again on the next run
                                // if the procedure still selects it.
                                if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                {
                                    mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                {
                                    string autorizacion = string.Empty;
                                    string CompanyId = string.Empty;
                                    string CompanyArchiveId = string.Empty;

                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                    // This Opcion 3 update stores the whole decoded reply, the
                                    // echoed key and the parsed date, on the row's own connection.
                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                    if (_datosRecepcion.xmlAutorizadoSRI != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    }

                                    if (_datosRecepcion.claveAccesoConsultada != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                    }

                                    if (_datosRecepcion.autorizaciones != null)
                                    {
                                        // The date conversion uses the current culture. An empty
                                        // fechaAutorizacion, which the parser gives when the
                                        // element is missing, throws FormatException and ends the
                                        // batch.
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    }


                                    commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();
                                    conexionCia.Close();


                                    System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");

                                }
                                else
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }

                            }

                        }
                        else
                        {
                            // A reply with no entries and a count of "0" or none at all is the
                            // only non-authorized case that writes to the database in this method.
                            if (_datosRecepcion.numeroComprobantes == "0")
                            {
                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;

                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "");
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "5");

                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();

                                // The per-row connection is closed after the Opcion 5 update, as
                                // the AUTORIZADO branch closes its own.
                                if (conexionCia != null && conexionCia.State == ConnectionState.Open)
                                {
                                    conexionCia.Close();
                                }
                            }
                            else
                            {
                                System.Console.WriteLine("--Comprobante no autorizado--");
                            }

                        }

                    }
                }
                // Reached only without an exception; the listing reader is not closed separately
                // before this.
                conexion.Close();

            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;


        }
        /// <summary>
        /// Runs the same loop as AutorizacionNotasCredito over spGuiasRemisionRecibidas_Consultar,
        /// guarded by _ClaveAcceso == "". With any key given, the try body does nothing past the
        /// header line. The method then returns Satisfactorio with only that line in its log.
        /// </summary>
        public Resultados AutorizacionGuiasRemision(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE GUIAS DE REMISION ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;

                if (_ClaveAcceso == "")
                {
                    MySqlConnection conexion = new MySqlConnection(connectionString);
                    conexion.Open();

                    command.CommandText = "spGuiasRemisionRecibidas_Consultar";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Version", "1");
                    command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                    command.Connection = conexion;
                    dataReader = command.ExecuteReader();
                    command.Parameters.Clear();

                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // Column 1 is the id every update targets and column 3 the key sent to
                            // the service. Columns 2 and 4 are read as Int64 and string, so their
                            // types must also match the procedure.
                            long IdComprobante = dataReader.GetInt64(1);
                            Int64 IdMaster = dataReader.GetInt64(2);
                            string ClaveAccesoAut = dataReader.GetString(3);
                            string NumeroAutorizacion = dataReader.GetString(4);

                            System.Console.WriteLine("---       COMPROBANTE # " + IdComprobante.ToString() + "       ----");


                            DatosAutorizar _datosRecepcion = new DatosAutorizar();
                            _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                            if (_datosRecepcion.autorizaciones != null)
                            {
                                List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                                if (_datosRecepcion.autorizaciones.Count > 0)
                                {
                                    // Not-authorized, rejected and unnamed states only add log
                                    // lines, so those rows are not updated by this method.
                                    if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                    {
                                        mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                    }
                                    else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                    {
                                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                    }
                                    else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                    {
                                        string autorizacion = string.Empty;
                                        string CompanyId = string.Empty;
                                        string CompanyArchiveId = string.Empty;

                                        MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                        conexionCia.Open();

                                        System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                        commandUpdate.CommandText = "spComprobantes_Actualizar";
                                        commandUpdate.CommandType = CommandType.StoredProcedure;
                                        commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                        if (_datosRecepcion.xmlAutorizadoSRI != null)
                                        {
                                            commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@Datos", "");
                                        }

                                        if (_datosRecepcion.claveAccesoConsultada != null)
                                        {
                                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                        }

                                        if (_datosRecepcion.autorizaciones != null)
                                        {
                                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                        }
                                        else
                                        {
                                            commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                        }

                                        commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                        commandUpdate.Connection = conexionCia;
                                        // A CommandTimeout of 3000 allows the authorized update up
                                        // to 3000 seconds, which is 50 minutes. The setting stays
                                        // on commandUpdate, so every later update in the same call
                                        // runs with it, Opcion 5 ones included. Updates before the
                                        // first AUTORIZADO row use the default.
                                        commandUpdate.CommandTimeout = 3000;
                                        commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();

                                        // The State check closes the connection only while it is
                                        // open, so reaching this close twice would not throw.
                                        if (conexionCia != null && conexionCia.State == ConnectionState.Open)
                                        {
                                            conexionCia.Close();
                                        }

                                        System.Console.WriteLine("-- RESPUESTA SRI: FIN DE ACTUALIZACION DE SRI APROBADO");

                                    
                                    }
                                    else
                                    {
                                        mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                    }

                                }
                            }
                            else
                            {
                                // The Opcion 5 path runs for a reply with no autorizacion entries
                                // and a count of "0" or none at all.
                                if (_datosRecepcion.numeroComprobantes == "0")
                                {
                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;

                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                    commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                    commandUpdate.Parameters.AddWithValue("@Opcion", "5");

                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();

                                    if (conexionCia != null && conexionCia.State == ConnectionState.Open)
                                    {
                                        conexionCia.Close();
                                    }
                                }
                                else
                                {
                                    System.Console.WriteLine("--Comprobante no autorizado--");
                                }

                            }

                        }
                    }

                    // The same guarded close for the listing connection. It is reached only when
                    // the loop finished without an exception.
                    if (conexion != null && conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                    }
                }
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }
        /// <summary>
        /// Mirrors AutorizacionNotasCredito over spRetencionesRecibidas_Consultar. AUTORIZADO
        /// writes Opcion 3, a reply with no entries and a count of "0" or none at all writes Opcion
        /// 5, and the remaining states are logged. The listing always runs, and the first exception
        /// stops the batch with Error.
        /// </summary>
        public Resultados AutorizacionRetenciones(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE RETENCIONES ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;

                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();

                command.CommandText = "spRetencionesRecibidas_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Version", "1");
                command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                command.Connection = conexion;

                dataReader = command.ExecuteReader();
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {

                        // The row layout is the same as the other listings: column 1 is the
                        // voucher id and column 3 the access key that the service is asked about.
                        long IdComprobante = dataReader.GetInt64(1);
                        Int64 IdMaster = dataReader.GetInt64(2);
                        string ClaveAccesoAut = dataReader.GetString(3);
                        string NumeroAutorizacion = dataReader.GetString(4);

                        System.Console.WriteLine("---       COMPROBANTE # " + IdComprobante.ToString() + "       ----");

                        DatosAutorizar _datosRecepcion = new DatosAutorizar();
                        _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                        if (_datosRecepcion.autorizaciones != null)
                        {
                            List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                            if (_datosRecepcion.autorizaciones.Count > 0)
                            {
                                // As in the other credit and debit loops, these states leave the
                                // row unchanged and add a log line only.
                                if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                {
                                    mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                {
                                    string autorizacion = string.Empty;
                                    string CompanyId = string.Empty;
                                    string CompanyArchiveId = string.Empty;

                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                    // This Opcion 3 update runs on a per-row connection while
                                    // conexion keeps its listing reader open.
                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                    if (_datosRecepcion.xmlAutorizadoSRI != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    }

                                    if (_datosRecepcion.claveAccesoConsultada != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                    }

                                    if (_datosRecepcion.autorizaciones != null)
                                    {
                                        // An unparseable or empty authorization date throws
                                        // FormatException at this conversion, and the batch ends
                                        // through the catch.
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    }

                                    commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();

                                    if (conexionCia != null && conexionCia.State == ConnectionState.Open)
                                    {
                                        conexionCia.Close();
                                    }

                                    System.Console.WriteLine("-- RESPUESTA SRI: FIN ACTUALIZACION  AUTORIZADO");

                                }
                                else
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }

                            }
                        }
                        else
                        {
                            // With no entries, the row goes to Opcion 5 when the count is "0" or
                            // absent. Otherwise only the console is told.
                            if (_datosRecepcion.numeroComprobantes == "0")
                            {
                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;

                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "");
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "5");

                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();

                                if (conexionCia != null && conexionCia.State == ConnectionState.Open)
                                {
                                    conexionCia.Close();
                                }


                            }
                            else
                            {
                                System.Console.WriteLine("--Comprobante no autorizado--");
                            }

                        }

                    }
                }

                // Closes the listing connection only when it is still open, after a loop that
                // finished without an exception.
                if (conexion != null && conexion.State == ConnectionState.Open)
                {
                    conexion.Close();
                }

            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }
        /// <summary>
        /// Mirrors AutorizacionNotasCredito over spLiquidacionComprasRecibidas_Consultar. Only
        /// AUTORIZADO (Opcion 3) and a reply with no entries and a count of "0" or none at all
        /// (Opcion 5) change the row. The first exception stops the batch and returns Error.
        /// </summary>
        public Resultados AutorizacionLiquidacionesCompra(int _IdComprobante = 0, string _ClaveAcceso = "")
        {
            Resultados respuesta = null;
            int errores = 0;
            string mensaje = "";

            try
            {
                mensaje = mensaje + " *** PROCESO: AUTORIZACION DE LIQUIDACION DE COMPRA ***" + Environment.NewLine;

                Mail mailAux = new Mail();
                MySqlCommand command = new MySqlCommand();
                MySqlCommand commandUpdate = new MySqlCommand();
                MySqlDataReader dataReader = null;

                MySqlConnection conexion = new MySqlConnection(connectionString);
                conexion.Open();

                command.CommandText = "spLiquidacionComprasRecibidas_Consultar";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Version", "1");
                command.Parameters.AddWithValue("@IdComprobante", _IdComprobante);
                command.Connection = conexion;
                dataReader = command.ExecuteReader();
                command.Parameters.Clear();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {

                        // Column 1 is the voucher id that the updates target and column 3 the key
                        // passed to SriAutorizarComprobante.
                        long IdComprobante = dataReader.GetInt64(1);
                        Int64 IdMaster = dataReader.GetInt64(2);
                        string ClaveAccesoAut = dataReader.GetString(3);
                        string NumeroAutorizacion = dataReader.GetString(4);


                        System.Console.WriteLine("---       COMPROBANTE # " + IdComprobante.ToString() + "       ----");


                        DatosAutorizar _datosRecepcion = new DatosAutorizar();
                        _datosRecepcion = this.SriAutorizarComprobante(ClaveAccesoAut);

                        if (_datosRecepcion.autorizaciones != null)
                        {
                            List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();

                            if (_datosRecepcion.autorizaciones.Count > 0)
                            {
                                // The non-authorized states only add log lines here, the same as
                                // in the credit note loop.
                                if (_datosRecepcion.autorizaciones[0].estado == "NO AUTORIZADO")
                                {
                                    mensaje = mensaje + "-- -   RESPUESTA SRI: COMPROBANTE NO AUTORIZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "RECHAZADO")
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }
                                else if (_datosRecepcion.autorizaciones[0].estado == "AUTORIZADO")
                                {
                                    string autorizacion = string.Empty;
                                    string CompanyId = string.Empty;
                                    string CompanyArchiveId = string.Empty;

                                    MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                    conexionCia.Open();

                                    System.Console.WriteLine("-- RESPUESTA SRI: COMPROBANTE AUTORIZADO");

                                    // This Opcion 3 update stores the decoded reply, the echoed
                                    // key and the parsed date on a connection opened for this row.
                                    commandUpdate.CommandText = "spComprobantes_Actualizar";
                                    commandUpdate.CommandType = CommandType.StoredProcedure;
                                    commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());

                                    if (_datosRecepcion.xmlAutorizadoSRI != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", _datosRecepcion.xmlAutorizadoSRI.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@Datos", "");
                                    }

                                    if (_datosRecepcion.claveAccesoConsultada != null)
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", _datosRecepcion.claveAccesoConsultada.ToString());
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "");
                                    }

                                    if (_datosRecepcion.autorizaciones != null)
                                    {
                                        // A date text that the current culture cannot parse throws
                                        // FormatException here and ends the batch through the
                                        // catch.
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", Convert.ToDateTime(_datosRecepcion.autorizaciones[0].fechaAutorizacion));
                                    }
                                    else
                                    {
                                        commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                    }

                                    commandUpdate.Parameters.AddWithValue("@Opcion", "3");
                                    commandUpdate.Connection = conexionCia;
                                    commandUpdate.ExecuteNonQuery();
                                    commandUpdate.Parameters.Clear();
                                    conexionCia.Close();
                                    System.Console.WriteLine("-- RESPUESTA SRI: FIN DE UPDATE AUTORIZADO");
                                }
                                else
                                {
                                    mensaje = mensaje + "-- -  - RESPUESTA SRI: COMPROBANTE RECHAZADO" + Environment.NewLine + "-- -  MENSAJE: " + _datosRecepcion.autorizaciones[0].mensajes?.ToString() + Environment.NewLine;
                                }

                            }
                        }
                        else
                        {
                            // The Opcion 5 update runs for a reply with no autorizacion entries
                            // and a count of "0" or none at all.
                            if (_datosRecepcion.numeroComprobantes == "0")
                            {
                                MySqlConnection conexionCia = new MySqlConnection(connectionString);
                                conexionCia.Open();

                                commandUpdate.CommandText = "spComprobantes_Actualizar";
                                commandUpdate.CommandType = CommandType.StoredProcedure;

                                commandUpdate.Parameters.AddWithValue("@IdComprobante", IdComprobante.ToString());
                                commandUpdate.Parameters.AddWithValue("@Datos", "");
                                commandUpdate.Parameters.AddWithValue("@FechaAutorizacion", "1900-01-01");
                                commandUpdate.Parameters.AddWithValue("@NumeroAutorizacion", "0");
                                commandUpdate.Parameters.AddWithValue("@Opcion", "5");

                                commandUpdate.Connection = conexionCia;
                                commandUpdate.ExecuteNonQuery();
                                commandUpdate.Parameters.Clear();
                                conexionCia.Close();

                            }
                            else
                            {
                                System.Console.WriteLine("--Comprobante no autorizado--");
                            }

                        }

                    }
                }
                conexion.Close();
            }
            catch (Exception error)
            {
                string detalleError = "";

                if (error.InnerException != null)
                {
                    detalleError = error.InnerException.Message;
                }

                respuesta = new Resultados(EEstado.Error,
                           "Ha ocurrido un error en la sincronización de entidades: " + Environment.NewLine +
                           "Mensaje: " + error.Message + Environment.NewLine +
                           "Detalle: " + detalleError + Environment.NewLine +
                           "StackTrace: " + error.StackTrace);
            }

            if (respuesta == null && errores == 0)
            {
                respuesta = new Resultados(EEstado.Satisfactorio, "Ejecución satisfactoria de la sincronización: " + Environment.NewLine + mensaje);
            }
            else if (respuesta == null)
            {
                respuesta = new Resultados(EEstado.Advertencia, "Ejecución con novedades de la sincronización: " + Environment.NewLine + mensaje);
            }

            return respuesta;
        }

        #region --------------------UTILITARIOS--------------------

        /// <summary>
        /// Draws the access key as a Code 128 barcode with checksum, passing 20 as the maximum bar
        /// height. It saves the image as a JPEG named after the key, in a folder per identification
        /// and voucher type, and returns the full file path.
        /// </summary>
        private static string GenerarCodigoBarras(string ClaveAcceso, string Identificacion, string TipoComprobante)
        {
            string filePath = @"C:/inetpub/wwwroot/FacturacionElectronica/Comprobantes/" + Identificacion + "/" + TipoComprobante + @"/RIDE/BARCODE/";
            string CodeBarFile = filePath + ClaveAcceso + ".jpg";
            Bitmap bm = new Bitmap(BarcodeDrawFactory.Code128WithChecksum.Draw(ClaveAcceso, 20));

            // Both branches save the image. The check only decides whether
            // Directory.CreateDirectory, which also builds any missing parent folders, has to run
            // first.
            if (System.IO.Directory.Exists(filePath))
            {
                bm.Save(CodeBarFile, ImageFormat.Jpeg);
            }
            else
            {
                System.IO.Directory.CreateDirectory(filePath);
                bm.Save(CodeBarFile, ImageFormat.Jpeg);
            }


            return CodeBarFile;
        }

        #endregion

        #region --------------------CALCULO DE EMISION--------------------

        /// <summary>
        /// The three format fields are read by the date helpers below. While one is null,
        /// DateTime.ToString falls back to the general "G" pattern of the current culture.
        /// </summary>
        private String DateSmallFormat;
        private String DateLongFormat;
        private String LogDateFormat;

        /// <summary>
        /// Each helper formats DateTime.Now with one of the fields above. getEntidadDateTime
        /// formats a date it is given with the long pattern instead.
        /// </summary>
        private string getDate()
        {
            return DateTime.Now.ToString(DateSmallFormat);
        }

        private string getDateTime()
        {
            return DateTime.Now.ToString(DateLongFormat);
        }

        private string getLogDateTime()
        {
            return DateTime.Now.ToString(LogDateFormat);
        }

        private String getEntidadDateTime(DateTime fecha)
        {
            return fecha.ToString(DateLongFormat);
        }

        #endregion

        #region --------------------DESCOMPOSICION XML--------------------

        //Clase para descomposicion del XML de recepción de comprobantes
        public class DatosRecepcion
        {
            /// <summary>
            /// Holds the text of the reply's first estado element. RecepcionComprobantes branches
            /// on the values RECIBIDA and DEVUELTA.
            /// </summary>
            public string estado { get; set; }
            /// <summary>
            /// Holds one entry per comprobante element of the reply, in document order.
            /// </summary>
            public List<ClsComprobantes> comprobantes { get; set; }

            public DatosRecepcion()
            {

            }
        }
        /// <summary>
        /// One comprobante from the reception reply: its access key and the messages the parser
        /// attached to it.
        /// </summary>
        public class ClsComprobantes
        {
            /// <summary>
            /// A random tag from 1 to 9999 assigned by the parser. Values can repeat and carry no
            /// data from the reply.
            /// </summary>
            public int idAleatorio { get; set; }
            public string claveAcceso { get; set; }
            /// <summary>
            /// The parser gives every entry of one reply the same list instance, so this list holds
            /// the messages of all comprobantes in that reply.
            /// </summary>
            public List<ClsMensajes> mensajes { get; set; }

            public ClsComprobantes()
            {
            }
        }
        /// <summary>
        /// One message element. Each text member is the inner XML of the child element with the
        /// same name, or empty when that child is missing.
        /// </summary>
        public class ClsMensajes
        {
            public int idAleatorio { get; set; }
            public string identificador { get; set; }
            public string mensaje { get; set; }
            public string informacionAdicional { get; set; }
            /// <summary>
            /// RecepcionComprobantes compares tipo with ERROR to decide whether a reply with no
            /// estado gets an Opcion 4 record.
            /// </summary>
            public string tipo { get; set; }

            public ClsMensajes()
            {
            }
        }


        //Clase para descomposicion del XML de autorización de comprobantes
        public class DatosAutorizar
        {
            /// <summary>
            /// Holds the key echoed by the authorization reply. The parser throws when this element
            /// is missing.
            /// </summary>
            public string claveAccesoConsultada { get; set; }
            /// <summary>
            /// Kept as text. It is set to "0" when the element is absent, so callers cannot tell an
            /// absent count from a reported zero.
            /// </summary>
            public string numeroComprobantes { get; set; }
            /// <summary>
            /// Null until the parser adds its first autorizacion entry, and never an empty list.
            /// </summary>
            public List<ClsAutorizaciones> autorizaciones { get; set; }
            /// <summary>
            /// Holds the whole decoded reply, with the XML declaration added and comprobante
            /// contents wrapped in CDATA. It is set only when at least one autorizacion entry
            /// exists.
            /// </summary>
            public string xmlAutorizadoSRI { get; set; }
            public DatosAutorizar()
            {

            }
        }
        /// <summary>
        /// One autorizacion element. comprobante holds the inner XML of its comprobante node, which
        /// starts with the CDATA marker after the parser's wrapping.
        /// </summary>
        public class ClsAutorizaciones
        {
            public int idAleatorio { get; set; }
            public string estado { get; set; }
            /// <summary>
            /// Kept as the reply's text. The callers convert it with Convert.ToDateTime in the
            /// current culture.
            /// </summary>
            public string fechaAutorizacion { get; set; }
            public string ambiente { get; set; }
            public string comprobante { get; set; }
            public List<ClsMensajes> mensajes { get; set; }

            public ClsAutorizaciones()
            {
            }
        }

        /// <summary>
        /// Posts a Base64 voucher to the reception service inside a SOAP validarComprobante
        /// envelope and parses the reply into a DatosRecepcion. Building the body by concatenation
        /// works because Base64 uses only letters, digits, +, / and =, none of which is special in
        /// XML. Transport failures throw, and so does a reply missing estado, comprobantes, or a
        /// mensajes or claveAcceso child. Nothing is caught here, so the caller decides how a
        /// failure is recorded.
        /// </summary>
        public DatosRecepcion SriRecepcionComprobante(string xmlComprobanteBase64)
        {
            string responseBody = string.Empty;
            // One Random per call supplies the idAleatorio tags of this reply's entries.
            Random nRandom = new Random();

            DatosRecepcion comission = new DatosRecepcion();

            string identificador, mensaje, informacionAdicional, tipo;
            string SQLComprobante = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ec=\"http://ec.gob.sri.ws.recepcion\">";
            SQLComprobante += "<soapenv:Header/>";
            SQLComprobante += "<soapenv:Body>";
            SQLComprobante += "<ec:validarComprobante>";
            SQLComprobante += "<xml>" + xmlComprobanteBase64 + "</xml>";
            SQLComprobante += "</ec:validarComprobante>";
            SQLComprobante += "</soapenv:Body>";
            SQLComprobante += "</soapenv:Envelope>";

            // ASCII covers the whole envelope, since its only variable part is Base64 text.
            // ContentLength must equal this byte count, or the request write fails.
            var encoding = new ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(SQLComprobante);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(urlRecepcion);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentLength = bytes.Length;
            httpWebRequest.ContentType = "text/xml";

            Stream newStream = httpWebRequest.GetRequestStream();
            newStream.Write(bytes, 0, bytes.Length);
            newStream.Close();

            // GetResponse throws WebException for protocol error statuses, so failed sends surface
            // as exceptions before any parsing starts.
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            // If the status is not OK the body stays empty. LoadXml below then throws because the
            // document has no root element.
            if (httpWebResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                StreamReader responseReader = new StreamReader(httpWebResponse.GetResponseStream());
                responseBody = responseReader.ReadToEnd();
            }

            // HtmlDecode turns entities such as "&lt;" back into "<". This changes the nested XML
            // the service returns from escaped text into markup. The later CDATA wrapping in the
            // authorization parser relies on this order.
            responseBody = WebUtility.HtmlDecode(responseBody);
            httpWebResponse.Close();

            int startPosition = responseBody.IndexOf('?');
            int endPosition = responseBody.LastIndexOf('?');

            // An XML declaration is put in front of the decoded text before parsing, so LoadXml
            // reads it as UTF-8.
            responseBody = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + responseBody;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(responseBody);

            List<ClsComprobantes> clsComprobantes = new List<ClsComprobantes>();
            List<ClsMensajes> clsMensajes = new List<ClsMensajes>();


            // GetElementsByTagName matches the name anywhere in the envelope, so the first estado
            // found wins. When there is none, the index yields null and .InnerXml throws
            // NullReferenceException.
            comission.estado = doc.GetElementsByTagName("estado")[0].InnerXml;

            var docComprobantes = new XmlDocument();
            // Parsing the comprobantes element again makes it the root of a new document. The
            // absolute path /comprobantes/comprobante then selects from that root.
            docComprobantes.LoadXml(doc.GetElementsByTagName("comprobantes")[0].OuterXml);

            var nodeListComprobantes = docComprobantes.SelectNodes("/comprobantes/comprobante");
            foreach (XmlNode nodeComprobantes in nodeListComprobantes)
            {
                var docMensajes = new XmlDocument();
                // Every comprobante needs a mensajes child. Without one, SelectSingleNode returns
                // null and OuterXml throws.
                docMensajes.LoadXml(nodeComprobantes.SelectSingleNode("mensajes").OuterXml);

                var nodeListMensajes = docMensajes.SelectNodes("/mensajes/mensaje");
                foreach (XmlNode nodeMensajes in nodeListMensajes)
                {
                    // Each field falls back to an empty string when its child is missing, so a
                    // message never carries null text.
                    if (nodeMensajes.SelectSingleNode("identificador") != null)
                    { identificador = nodeMensajes.SelectSingleNode("identificador").InnerXml; }
                    else
                    { identificador = ""; }

                    if (nodeMensajes.SelectSingleNode("mensaje") != null)
                    { mensaje = nodeMensajes.SelectSingleNode("mensaje").InnerXml; }
                    else
                    { mensaje = ""; }

                    if (nodeMensajes.SelectSingleNode("informacionAdicional") != null)
                    { informacionAdicional = nodeMensajes.SelectSingleNode("informacionAdicional").InnerXml; }
                    else
                    { informacionAdicional = ""; }

                    if (nodeMensajes.SelectSingleNode("tipo") != null)
                    { tipo = nodeMensajes.SelectSingleNode("tipo").InnerXml; }
                    else
                    { tipo = ""; }


                    // Messages are added to the single clsMensajes list created before the outer
                    // loop, not to a list per comprobante.
                    clsMensajes.Add(new ClsMensajes { idAleatorio = nRandom.Next(1, 10000), identificador = identificador, mensaje = mensaje, informacionAdicional = informacionAdicional, tipo = tipo });
                }

                // claveAcceso has no fallback, so a comprobante without that child makes InnerXml
                // throw here.
                clsComprobantes.Add(new ClsComprobantes { idAleatorio = nRandom.Next(1, 10000), claveAcceso = nodeComprobantes.SelectSingleNode("claveAcceso").InnerXml, mensajes = clsMensajes });
            }
            // When the comprobantes element has no comprobante children, the list is empty and
            // callers indexing [0] throw.
            comission.comprobantes = (clsComprobantes);

            return comission;
        }

        /// <summary>
        /// Posts an access key to the authorization service inside a SOAP autorizacionComprobante
        /// envelope and parses the reply into a DatosAutorizar. The reply must contain
        /// claveAccesoConsultada and autorizaciones, or parsing throws; numeroComprobantes may be
        /// missing. Each autorizacion element adds one entry, and xmlAutorizadoSRI receives the
        /// whole prepared reply text. Exceptions are not caught here.
        /// </summary>
        public DatosAutorizar SriAutorizarComprobante(string claveAcceso)
        {
            string responseBody = string.Empty;
            Random nRandom = new Random();

            DatosAutorizar comission = new DatosAutorizar();

            string identificador, mensaje, informacionAdicional, tipo;
            string SQLComprobante = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ec=\"http://ec.gob.sri.ws.autorizacion\">";
            SQLComprobante += "<soapenv:Header/>";
            SQLComprobante += "<soapenv:Body>";
            SQLComprobante += "<ec:autorizacionComprobante>";
            SQLComprobante += "<claveAccesoComprobante>" + claveAcceso + "</claveAccesoComprobante>";
            SQLComprobante += "</ec:autorizacionComprobante>";
            SQLComprobante += "</soapenv:Body>";
            SQLComprobante += "</soapenv:Envelope>";

            // The envelope is sent as ASCII bytes, with ContentLength set to their count.
            var encoding = new ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(SQLComprobante);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(urlAutorizacion);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentLength = bytes.Length;
            httpWebRequest.ContentType = "text/xml";

            Stream newStream = httpWebRequest.GetRequestStream();
            newStream.Write(bytes, 0, bytes.Length);
            newStream.Close();

            // Error statuses throw from GetResponse as WebException. An empty body from a non-OK
            // status later fails in LoadXml.
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            if (httpWebResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                StreamReader responseReader = new StreamReader(httpWebResponse.GetResponseStream());
                responseBody = responseReader.ReadToEnd();

            }

            responseBody = WebUtility.HtmlDecode(responseBody);
            httpWebResponse.Close();

            int startPosition = responseBody.IndexOf('?');
            int endPosition = responseBody.LastIndexOf('?');

            // After HtmlDecode, the authorized voucher inside each comprobante is raw markup.
            // Wrapping it in CDATA keeps it as one text node, so its tags do not become children
            // of the autorizacion node and an embedded XML declaration does not stop LoadXml.
            String responseBodyComprobante = responseBody.Replace("<comprobante>", "<comprobante><![CDATA[").Replace("</comprobante>", "]]></comprobante>");

            // The declaration is added after the CDATA wrapping, so xmlAutorizadoSRI later carries
            // both.
            responseBody = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + responseBodyComprobante;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(responseBody);


            List<ClsAutorizaciones> clsAutorizaciones = new List<ClsAutorizaciones>();
            List<ClsMensajes> clsMensajes = new List<ClsMensajes>();


            // This element is required, so a reply without claveAccesoConsultada throws here.
            comission.claveAccesoConsultada = doc.GetElementsByTagName("claveAccesoConsultada")[0].InnerXml;
            // The null check turns an absent numeroComprobantes into "0". When there is no
            // autorizacion entry, callers then send that voucher to Opcion 5.
            if (doc.GetElementsByTagName("numeroComprobantes")[0] == null)
            { comission.numeroComprobantes = "0"; }
            else
            { comission.numeroComprobantes = doc.GetElementsByTagName("numeroComprobantes")[0].InnerXml; }

            var docAuth = new XmlDocument();
            // autorizaciones is required even when the count is zero. If it is absent, the null
            // node makes OuterXml throw.
            docAuth.LoadXml(doc.GetElementsByTagName("autorizaciones")[0].OuterXml);

            // An autorizaciones element with no autorizacion children gives an empty node list.
            // The loop then never runs, and autorizaciones and xmlAutorizadoSRI both stay null.
            var nodeListAuth = docAuth.SelectNodes("/autorizaciones/autorizacion");

            String EstadoAutorizacion = "";
            String FechaAutorizacion = "";
            String AmbienteAutorizacion = "";
            String XMLAutorizado = "";


            foreach (XmlNode nodeAuth in nodeListAuth)
            {
                var docMensajes = new XmlDocument();
                // Every autorizacion needs a mensajes child. Without one, SelectSingleNode returns
                // null and OuterXml throws.
                docMensajes.LoadXml(nodeAuth.SelectSingleNode("mensajes").OuterXml);

                var nodeListMensajes = docMensajes.SelectNodes("/mensajes/mensaje");
                foreach (XmlNode nodeMensajes in nodeListMensajes)
                {
                    // Each message field falls back to an empty string when its child is missing.
                    if (nodeMensajes.SelectSingleNode("identificador") != null)
                    { identificador = nodeMensajes.SelectSingleNode("identificador").InnerXml; }
                    else
                    { identificador = ""; }

                    if (nodeMensajes.SelectSingleNode("mensaje") != null)
                    { mensaje = nodeMensajes.SelectSingleNode("mensaje").InnerXml; }
                    else
                    { mensaje = ""; }

                    if (nodeMensajes.SelectSingleNode("informacionAdicional") != null)
                    { informacionAdicional = nodeMensajes.SelectSingleNode("informacionAdicional").InnerXml; }
                    else
                    { informacionAdicional = ""; }

                    if (nodeMensajes.SelectSingleNode("tipo") != null)
                    { tipo = nodeMensajes.SelectSingleNode("tipo").InnerXml; }
                    else
                    { tipo = ""; }


                    clsMensajes.Add(new ClsMensajes { idAleatorio = nRandom.Next(1, 10000), identificador = identificador, mensaje = mensaje, informacionAdicional = informacionAdicional, tipo = tipo });
                }

                // estado, fechaAutorizacion, ambiente and comprobante all fall back to empty
                // strings. An empty estado reaches callers as an unnamed state, and an empty date
                // makes their Convert.ToDateTime throw.
                if (nodeAuth.SelectSingleNode("estado") == null)
                { EstadoAutorizacion = ""; }
                else
                { EstadoAutorizacion = nodeAuth.SelectSingleNode("estado").InnerXml; }

                if (nodeAuth.SelectSingleNode("fechaAutorizacion") == null)
                { FechaAutorizacion = ""; }
                else
                { FechaAutorizacion = nodeAuth.SelectSingleNode("fechaAutorizacion").InnerXml; }

                if (nodeAuth.SelectSingleNode("ambiente") == null)
                { AmbienteAutorizacion = ""; }
                else
                { AmbienteAutorizacion = nodeAuth.SelectSingleNode("ambiente").InnerXml; }

                // comprobante's InnerXml includes the CDATA markers added earlier, since a CDATA
                // section's markup is part of its parent's inner XML.
                if (nodeAuth.SelectSingleNode("comprobante") == null)
                { XMLAutorizado = ""; }
                else
                { XMLAutorizado = nodeAuth.SelectSingleNode("comprobante").InnerXml; }


                // Every entry receives the same clsMensajes instance. With two entries carrying 1
                // and 2 messages, both entries' mensajes lists hold all 3.
                clsAutorizaciones.Add(new ClsAutorizaciones
                {
                    idAleatorio = nRandom.Next(1, 10000),
                    estado = EstadoAutorizacion,
                    fechaAutorizacion = FechaAutorizacion,
                    ambiente = AmbienteAutorizacion,
                    comprobante = XMLAutorizado,
                    mensajes = clsMensajes
                });
                // Reassigned on each pass to the same list. The field becomes non-null once the
                // first entry exists.
                comission.autorizaciones = (clsAutorizaciones);

                // Stores the whole parsed reply text, declaration and CDATA included, rather than
                // the comprobante node. The Opcion 3 updates write this value as Datos.
                comission.xmlAutorizadoSRI = (responseBody);
            }


            return comission;


        }

        #endregion
    }
}
