/*
 * Data-access layer for the admin screens of a web app, covering users, profiles, companies,
 * products, clients and dashboards. Each method opens its own drabevo_FEEntities context, calls
 * one stored procedure through it, and disposes the context before returning. Query methods turn
 * the procedure result into a list. Register methods serialize an entity into a small XML
 * document, with one R element under a root tag, and pick the create or modify procedure by
 * whether the entity's id is 0. Write methods read the current user name and IP from the
 * LoggedUser object in the ASP.NET session, so they only work inside a request that has that
 * session entry; nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Has no fields, so every method stands alone and can be called in any order on any instance.
    /// </summary>
    public class Administracion
    {
        #region Usuarios

        /// <summary>
        /// Passes the three filters unchanged to spUsuarios_Consultar. How 0 or any other value
        /// narrows the result is decided by the procedure, not here.
        /// </summary>
        public List<spUsuarios_Consultar_Result> Usuarios_Consultar(int IdUsuario, int IdPerfil, int IdCompania)
        {
            List<spUsuarios_Consultar_Result> resultado = new List<spUsuarios_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    // ToList must run inside the using block. The procedure's rows are read
                    // through the open context, and enumerating them after the context is disposed
                    // would fail.
                    resultado = dbMedical.spUsuarios_Consultar(IdUsuario, IdPerfil, IdCompania).ToList();
                }

                if (resultado != null)
                {
                    // Returns a new list copied from the materialized one. When the procedure
                    // yields no rows, the caller gets an empty list rather than null.
                    return resultado.ToList<spUsuarios_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar los usuarios");
                }
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception, so the caller sees the original type and message.
                throw ex;
            }
        }

        /// <summary>
        /// Sends only the id plus the session user's name and IP; which state change happens is up
        /// to spUsuarios_ModificarEstado. Returns true once the call completes and throws on any
        /// failure, so it never returns false.
        /// </summary>
        public bool Usuarios_ModificarEstado(int IdUsuario)
        {
            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    // Needs HttpContext.Current with a LoggedUser under the "LoggedUser" session
                    // key. If that entry is missing, the cast yields null and reading Usuario
                    // throws before the procedure runs; the catch then rethrows that error.
                    dbMedical.spUsuarios_ModificarEstado(
                        IdUsuario,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP
                    );
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Creates a user when usuario.IdUsuario is 0 and modifies it otherwise, returning the
        /// first result row as "id|message". For example, a first row with IDUSUARIO 15 and MENSAJE
        /// "OK" gives "15|OK". An empty result gives "9999|Error al crear el usuario", or the
        /// modify text on that path.
        /// </summary>
        public string Usuarios_Registrar(
          tblUsuario usuario,
          string clave,
          int b_sesion
        )
        {
            string response = "";

            try
            {
                //Se arma el nodo del usuario XML
                XElement XMLUsuario = new XElement("USU");
                // The XML sent is USU holding one R element whose attributes carry the user's
                // fields, e.g. <USU><R Id="0" ... Act="true" /></USU>; bool fields are written as
                // true or false.
                XElement areg = new XElement("R");
                XMLUsuario.Add(areg);
                // XAttribute rejects a null value, so every field added here except the password
                // must be non-null. Otherwise construction throws before the database is reached,
                // and the error ends up in the outer catch.
                areg.Add(new XAttribute("Id", usuario.IdUsuario));
                areg.Add(new XAttribute("Ced", usuario.Cedula));
                areg.Add(new XAttribute("Nom", usuario.Nombres));
                areg.Add(new XAttribute("Ape", usuario.Apellidos));
                areg.Add(new XAttribute("Mail", usuario.Email));
                areg.Add(new XAttribute("Cel", usuario.Celular));
                areg.Add(new XAttribute("Usr", usuario.Usuario));

                if (clave != null) //Si se está modificando, y no se especificó la nueva clave, no se debe actualizar el campo
                    areg.Add(new XAttribute("Pwd", clave));

                areg.Add(new XAttribute("IdPf", usuario.IdPerfil));
                areg.Add(new XAttribute("IdCia", usuario.IdCompania));
                areg.Add(new XAttribute("UrlImg", usuario.UrlImagen));
                areg.Add(new XAttribute("ChkCPss", usuario.ChkCambioPass));
                areg.Add(new XAttribute("Act", usuario.Activo));

                
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    if (usuario.IdUsuario == 0) //Si está creando en lugar de modificar
                    {

                        List<spUsuarios_Crear_Result> resultado = new List<spUsuarios_Crear_Result>();
                        // b_sesion is not sent on the create path. spUsuarios_Crear receives only
                        // the XML string and the session user's name and IP.
                        resultado = dbMedical.spUsuarios_Crear(XMLUsuario.ToString(),
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();

                        if (resultado != null)
                        {
                            if (resultado.Count > 0)
                            {
                                // Only the first row is read. IDUSUARIO is nullable, and a null id
                                // becomes an empty string, giving a response such as "|OK".
                                int? IdUsuario = resultado[0].IDUSUARIO;

                                response = IdUsuario.ToString() + "|" + resultado[0].MENSAJE.ToString();
                            }
                            else
                            {
                                // The 9999 prefix keeps the same two-part id|message shape as a
                                // successful response, so a caller splitting on '|' still gets two
                                // parts.
                                response = "9999|" + "Error al crear el usuario";
                            }
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al crear el usuario");
                        }

                    }
                    else
                    {

                        List<spUsuarios_Modificar_Result> resultado = new List<spUsuarios_Modificar_Result>();
                        // The modify path also passes b_sesion through to the procedure; what it
                        // controls is decided there.
                        resultado = dbMedical.spUsuarios_Modificar(XMLUsuario.ToString(),
                            b_sesion,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();

                        if (resultado != null)
                        {
                            if (resultado.Count > 0)
                            {
                                // Same id|message format as creation, but read from IdUsuario and
                                // Mensaje, the column names of spUsuarios_Modificar_Result.
                                response = resultado[0].IdUsuario.ToString() + "|" + resultado[0].Mensaje.ToString();
                            }
                            else
                            {
                                response = "9999|" + "Error al modificar el usuario";
                            }
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al modificar el usuario");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null field or a missing session entry, is rethrown as a
                // new exception with a fixed message. Its inner exception is the caught
                // exception's own InnerException, not the caught exception itself.
                throw new Exception("Ha ocurrido un error registrando el usuario...", ex.InnerException);
            }

            // Reached only through the create or modify branch, each of which either sets response
            // or throws.
            return response;
        }

        #endregion


        #region Perfiles
        /// <summary>
        /// Passes IdPerfil and the Activo flag straight to spPerfiles_Consultar and returns the
        /// rows as a list; any filtering happens in the procedure.
        /// </summary>
        public List<spPerfiles_Consultar_Result> Perfiles_Consultar(int IdPerfil, bool Activo)
        {
            List<spPerfiles_Consultar_Result> resultado = new List<spPerfiles_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    // As in Usuarios_Consultar, the rows are materialized before the context is
                    // disposed.
                    resultado = dbMedical.spPerfiles_Consultar(IdPerfil, Activo).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spPerfiles_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar los perfiles");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern as Usuarios_ModificarEstado: the id plus the session user and IP go to the
        /// procedure, and the method returns true on completion or throws on failure.
        /// </summary>
        public bool Perfiles_ModificarEstado(int IdPerfil)
        {
            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    dbMedical.spPerfiles_ModificarEstado(
                        IdPerfil,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP
                    );
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Saves a profile together with its roles string, creating it when perfil.IdPerfil is 0
        /// and modifying it otherwise. The procedure's result is not read, so true only means the
        /// call did not throw.
        /// </summary>
        public bool Perfiles_Registrar(
             tblPerfil perfil, string roles
           )
        {

            try
            {
                //Se arma el nodo del perfil XML
                XElement XMLPerfil = new XElement("PRF");
                // Builds <PRF><R Id Nom Desc Act /></PRF>. A null Nombre or Descripcion makes
                // XAttribute throw, which lands in the catch below.
                XElement areg = new XElement("R");
                XMLPerfil.Add(areg);
                areg.Add(new XAttribute("Id", perfil.IdPerfil));
                areg.Add(new XAttribute("Nom", perfil.Nombre));
                areg.Add(new XAttribute("Desc", perfil.Descripcion));
                areg.Add(new XAttribute("Act", perfil.Activo));


                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    if (perfil.IdPerfil == 0) //Si está creando en lugar de modificar
                    {
                        // roles is passed as a separate argument rather than inside the XML.
                        // roles.ToString() throws if roles is null, and that also ends in the
                        // catch.
                        dbMedical.spPerfiles_Crear(XMLPerfil.ToString(),
                             roles.ToString(),
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }
                    else
                    {
                        dbMedical.spPerfiles_Modificar(XMLPerfil.ToString(),
                             roles.ToString(),
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Wrapped as in Usuarios_Registrar: a fixed message, with the inner exception
                // taken from the caught exception's InnerException.
                throw new Exception("Ha ocurrido un error registrando el perfil...", ex.InnerException);
            }
        }

        #endregion

        /// <summary>
        /// Returns the company rows from spEmpresas_Consultar for the given id and active flag,
        /// using the same materialize-then-copy steps as the other queries.
        /// </summary>
        public List<spEmpresas_Consultar_Result> Empresas_Consultar(int IdEmpresa, bool activo)
        {
            List<spEmpresas_Consultar_Result> resultado = new List<spEmpresas_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spEmpresas_Consultar(IdEmpresa, activo).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spEmpresas_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar las empresas");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Dashboard totals for a company id, an empresa id and an identification string, all
        /// forwarded unchanged to spDashboardTotal_Consultar. Any failure is rethrown as it is.
        /// </summary>
        public List<spDashboardTotal_Consultar_Result> Dashboard_Consultar(int IdCompania, int IdEmpresa, string Identificacion)
        {
            List<spDashboardTotal_Consultar_Result> resultado = new List<spDashboardTotal_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spDashboardTotal_Consultar(IdCompania, IdEmpresa, Identificacion).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spDashboardTotal_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar el Dashboard");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Producto
        /// <summary>
        /// Product rows for IdProducto and IdCompania, forwarded to spProducto_Consultar and
        /// returned as a new list.
        /// </summary>
        public List<spProducto_Consultar_Result> Producto_Consultar(int IdProducto, int IdCompania)
        {
            List<spProducto_Consultar_Result> resultado = new List<spProducto_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spProducto_Consultar(IdProducto, IdCompania).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spProducto_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar los productos.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the rows of spTipoProducto_Consultar for one type id, following the same query
        /// pattern.
        /// </summary>
        public List<spTipoProducto_Consultar_Result> TipoProducto_Consultar(int IdTipoProducto)
        {
            List<spTipoProducto_Consultar_Result> resultado = new List<spTipoProducto_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spTipoProducto_Consultar(IdTipoProducto).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spTipoProducto_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar los  tipos de productos.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the rows of spIVA_Consultar for one id, following the same query pattern.
        /// </summary>
        public List<spIVA_Consultar_Result> IVA_Consultar(int IdIva)
        {
            List<spIVA_Consultar_Result> resultado = new List<spIVA_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spIVA_Consultar(IdIva).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spIVA_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar el IVA.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Creates the product when producto.IdProducto is 0 and modifies it otherwise. Both paths
        /// send the same XML plus the session user's name and IP, and return true once the
        /// procedure call completes.
        /// </summary>
        public bool Producto_Registrar(
                tblProducto producto
          )
        {

            try
            {
                //Se arma el nodo del producto XML
                XElement XMLProducto = new XElement("PROD");
                // Builds PROD with one R element carrying all ten product fields. Any null field
                // makes XAttribute throw, so the save ends in the catch without reaching the
                // database.
                XElement areg = new XElement("R");
                XMLProducto.Add(areg);
                areg.Add(new XAttribute("Id", producto.IdProducto));
                areg.Add(new XAttribute("IdComp", producto.IdCompania));
                areg.Add(new XAttribute("CodP", producto.CodigoProducto));
                areg.Add(new XAttribute("CodA", producto.CodigoAuxiliar));
                areg.Add(new XAttribute("Des", producto.Descripcion));
                areg.Add(new XAttribute("Prec", producto.Precio));
                areg.Add(new XAttribute("Cost", producto.Costo));
                areg.Add(new XAttribute("IdTpPr", producto.IdTipoProducto));
                areg.Add(new XAttribute("IdIv", producto.IdIva));
                areg.Add(new XAttribute("Act", producto.Activo));


                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    if (producto.IdProducto == 0) //Si está creando en lugar de modificar
                    {
                        // The procedure's return value is ignored; success is judged only by the
                        // absence of an exception.
                        dbMedical.spProducto_Crear(XMLProducto.ToString(),
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }
                    else
                    {
                        dbMedical.spProducto_Modificar(XMLProducto.ToString(),
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Same wrapping as the other register methods: a fixed message, with the caught
                // exception's InnerException attached.
                throw new Exception("Ha ocurrido un error registrando el producto...", ex.InnerException);
            }
        }


        /// <summary>
        /// Same shape as the other ModificarEstado methods. Only the id and the session user's name
        /// and IP are sent, and the result is true or an exception.
        /// </summary>
        public bool Producto_ModificarEstado(int IdProducto)
        {
            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    dbMedical.spProducto_ModificarEstado(
                        IdProducto,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP
                    );
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// The clients of the company, for the dashboard's count.
        /// </summary>
        public List<spCliente_Consultar_Result> getCliente(int IdCompania, int IdEmpresa)
        {
            // Delegates to Cliente_Consultar with client id 0 and the given company, so both its
            // result and its errors are exactly those of that method.
            return Cliente_Consultar(0, IdCompania);
        }

        #region CLIENTE

        /// <summary>
        /// Client rows for IdCliente and IdCompania from spCliente_Consultar, materialized inside
        /// the context and returned as a new list.
        /// </summary>
        public List<spCliente_Consultar_Result> Cliente_Consultar(int IdCliente, int IdCompania)
        {
            List<spCliente_Consultar_Result> resultado = new List<spCliente_Consultar_Result>();

            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spCliente_Consultar(IdCliente, IdCompania).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spCliente_Consultar_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar el Cliente.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Uses the same create-or-modify rule, keyed on cliente.IdCliente == 0, and returns true
        /// or throws. It needs the LoggedUser session entry like every other write.
        /// </summary>
        public bool Cliente_Registrar(
                tblCliente cliente
          )
        {

            try
            {
                //Se arma el nodo del cliente XML
                XElement XMLCliente = new XElement("CLT");
                // Builds <CLT><R ... /></CLT> with nine attributes, from Id to Act. Each string
                // field must be non-null for XAttribute to accept it.
                XElement areg = new XElement("R");
                XMLCliente.Add(areg);
                areg.Add(new XAttribute("Id", cliente.IdCliente));
                areg.Add(new XAttribute("IdComp", cliente.IdCompania));
                areg.Add(new XAttribute("IdTpDoc", cliente.IdTipoDocumento));
                areg.Add(new XAttribute("Doc", cliente.Documento));
                areg.Add(new XAttribute("RzSc", cliente.RazonSocial));
                areg.Add(new XAttribute("Dir", cliente.Direccion));
                areg.Add(new XAttribute("Ema", cliente.Email));
                areg.Add(new XAttribute("Tel", cliente.Telefono));
                areg.Add(new XAttribute("Act", cliente.Activo));


                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    if (cliente.IdCliente == 0) //Si está creando en lugar de modificar
                    {
                        dbMedical.spCliente_Crear(XMLCliente.ToString(),
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                            ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }
                    else
                    {
                        dbMedical.spCliente_Modificar(XMLCliente.ToString(),
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                           ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure here is reported with the client message, and the inner exception is
                // taken from the caught exception's InnerException.
                throw new Exception("Ha ocurrido un error registrando el cliente...", ex.InnerException);
            }
        }


        /// <summary>
        /// Sends the client id with the session user and IP to spCliente_ModificarEstado. Returns
        /// true on completion and throws otherwise.
        /// </summary>
        public bool Cliente_ModificarEstado(int IdCliente)
        {
            try
            {
                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    dbMedical.spCliente_ModificarEstado(
                        IdCliente,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario,
                        ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP
                    );
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Dashboard
        /// <summary>
        /// Receipt-load dashboard rows for a company and an identification string, forwarded
        /// unchanged to spDashboard_Comprobantes.
        /// </summary>
        public List<spDashboard_Comprobantes_Result> Dashboard_Comprobantes(int IdCompania, string Identificacion)
        {
            List<spDashboard_Comprobantes_Result> resultado = new List<spDashboard_Comprobantes_Result>();
            try
            {

                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spDashboard_Comprobantes(IdCompania, Identificacion).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spDashboard_Comprobantes_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar el dashboard la carga de comprobantes");
                }
            }
            catch (Exception)
            {
                // The caught exception is discarded: callers see only this fixed message, with no
                // inner exception attached.
                throw new Exception("Ocurrió un error al consultar el dashboard de carga de comprobantes");
            }
        }

        /// <summary>
        /// Same shape as Dashboard_Comprobantes, backed by spDashboard_EstadoComprobantes. Failures
        /// likewise surface only as a fixed-message exception with no inner cause.
        /// </summary>
        public List<spDashboard_EstadoComprobantes_Result> Dashboard_EstadoComprobantes(int IdCompania, string Identificacion)
        {
            List<spDashboard_EstadoComprobantes_Result> resultado = new List<spDashboard_EstadoComprobantes_Result>();
            try
            {

                using (drabevo_FEEntities dbMedical = new drabevo_FEEntities())
                {
                    resultado = dbMedical.spDashboard_EstadoComprobantes(IdCompania, Identificacion).ToList();
                }

                if (resultado != null)
                {
                    return resultado.ToList<spDashboard_EstadoComprobantes_Result>();
                }
                else
                {
                    throw new Exception("Ocurrió un error al consultar el dashboard la carga de estados de comprobantes");
                }
            }
            catch (Exception)
            {
                throw new Exception("Ocurrió un error al consultar el dashboard de carga de  estados de comprobantes");
            }
        }

        #endregion
    }
}
