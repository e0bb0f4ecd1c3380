/*
 * Wraps the drabevo_FEEntities stored procedures with one method per operation, and shares no
 * fields between calls. Query methods pass their filter arguments straight to a _Consultar
 * procedure and copy the returned rows into a List. Most single-record writes first pack the
 * entity's properties as attributes on one R element under an entity-specific root (PRM, CIA,
 * PTEM, EST, FRMP, CTC, IMP, CONFC), then send that XML text to a _Crear or _Modificar procedure,
 * choosing which one by whether the entity's id is zero. The ModificarEstado methods send only an
 * id. The bool-returning writes return true whenever no exception escapes, because they never read
 * a procedure result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Xml.Linq;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Data-access methods for the back office configuration. Each one opens its own
    /// drabevo_FEEntities context and disposes it before returning. Every write also reads the
    /// LoggedUser object from the ASP.NET session, so it needs a live HttpContext with a
    /// "LoggedUser" entry. Outside a request, or with no user in the session, the cast or the
    /// member access throws before any stored procedure runs.
    /// </summary>
    public class Configuracion
    {
        /// <summary>
        /// Consulta parametros del sistema
        /// </summary>
        /// <param name="IdParametro"></param>
        /// <param name="IdTipoParametro"></param>
        /// <returns></returns>
        public List<spParametros_Consultar_Result> Parametros_Consultar(int IdParametro, int IdTipoParametro)
        {
            List<spParametros_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // ToList runs while the context is still open, so the procedure's rows are read
                // into memory here. An Entity Framework procedure result can only be enumerated
                // against a live context, and only once, so moving the enumeration past the using
                // block would fail. Both ids go to spParametros_Consultar unchanged. For example,
                // IdParametro 0 with IdTipoParametro 3 sends exactly 0 and 3, and the procedure
                // decides what each value selects.
                lista = db.spParametros_Consultar(IdParametro, IdTipoParametro).ToList();
            }

            if (lista != null)
            {
                // ToList on a List builds a new list with the same elements, so the caller gets
                // its own List object rather than the one filled above.
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar parámetros");
            }
        }

        /// <summary>
        /// Sends one parameter to the create or modify procedure as XML. The choice depends only on
        /// IdParametro. The return value is always true when the method returns normally, because
        /// neither procedure's result is read; failures reach the caller only as exceptions.
        /// </summary>
        public Boolean Parametros_Registrar(tblParametro param)
        {
            // The payload has a PRM root holding a single R element, for example <PRM><R Id="0"
            // Nom="..." Desc="..." IdTp="2" Vl1="..." Vl2="..." Act="true" /></PRM>.
            // XElement.ToString later renders it as indented text, and that string is what the
            // procedure receives.
            XElement _el = new XElement("PRM");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
            // Each XAttribute turns its value into text. A bool such as Activo becomes "true" or
            // "false". A null property value makes the XAttribute constructor throw
            // ArgumentNullException, so nothing reaches the database.
            newEl.Add(new XAttribute("Id", param.IdParametro));
            newEl.Add(new XAttribute("Nom", param.Nombre));
            newEl.Add(new XAttribute("Desc", param.Descripcion));
            newEl.Add(new XAttribute("IdTp", param.IdTipoParametro));
            newEl.Add(new XAttribute("Vl1", param.Valor1));
            newEl.Add(new XAttribute("Vl2", param.Valor2));
            newEl.Add(new XAttribute("Act", param.Activo));


            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // IdParametro 0 marks a new record and goes to spParametros_Crear. Any other
                // value, e.g. 7, goes to spParametros_Modificar with the same XML, which then
                // carries Id="7" so the row can be identified.
                if (param.IdParametro == 0)
                {
                    // Usuario and IP are read from the same LoggedUser through two separate casts
                    // and passed as the last two arguments. The procedure's return value is
                    // discarded.
                    db.spParametros_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);


                    // Returning from inside the using block still disposes the context before the
                    // caller receives true.
                    return true;
                }
                else
                {
                    db.spParametros_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
            }
        }

        /// <summary>
        /// Consulta tipos de parametros del sistema
        /// </summary>
        /// <param name="IdTipoParametro"></param>
        /// <returns></returns>
        public List<spTipoParametro_Consultar_Result> TipoParametro_Consultar(int IdTipoParametro)
        {
            List<spTipoParametro_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Same read-inside-the-block pattern as Parametros_Consultar. IdTipoParametro is
                // the only filter and is forwarded unchanged.
                lista = db.spTipoParametro_Consultar(IdTipoParametro).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar parámetros");
            }
        }

        /// <summary>
        /// Consulta tipo de comprobantes
        /// </summary>
        /// <param name="IdTipoComprobante"></param>
        /// <returns></returns>
        public List<spTipoComprobante_Consultar_Result> TipoComprobante_Consultar(int IdTipoComprobante)
        {
            List<spTipoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The id is forwarded as given. How 0 or a specific id is interpreted is left to
                // spTipoComprobante_Consultar.
                lista = db.spTipoComprobante_Consultar(IdTipoComprobante).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los tipos de comprobantes");
            }
        }

        /// <summary>
        /// Consulta estado de los comprobantes
        /// </summary>
        /// <param name="IdEstadoComprobante"></param>
        /// <returns></returns>
        public List<spEstadoComprobante_Consultar_Result> EstadoComprobante_Consultar(int IdEstadoComprobante)
        {
            List<spEstadoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The rows are copied into memory before the using block disposes the context. The
                // caller receives a list it can enumerate any number of times.
                lista = db.spEstadoComprobante_Consultar(IdEstadoComprobante).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar el estado de los comprobantes");
            }
        }

        /// <summary>
        /// Consulta perfiles
        /// </summary>
        /// <param name="IdPerfil"></param>
        /// <param name="IdEstado"></param>
        /// <returns></returns>
        public List<spPerfiles_Consultar_Result> Perfiles_Consultar(int IdPerfil, bool IdEstado)
        {
            List<spPerfiles_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // IdEstado is a bool, despite its name, and goes as the second procedure argument
                // after IdPerfil. Callers choose the true or false filter per call.
                lista = db.spPerfiles_Consultar(IdPerfil, IdEstado).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los perfiles");
            }
        }

        #region Companias

        /// <summary>
        /// Consulta companias
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="IdEstado"></param>
        /// <returns></returns>
        public List<spCompanias_Consultar_Result> Companias_Consultar(int IdCompania, bool IdEstado)
        {
            List<spCompanias_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // As in Perfiles_Consultar, the bool IdEstado goes straight to the procedure
                // alongside the company id, in the order company id then flag.
                lista = db.spCompanias_Consultar(IdCompania, IdEstado).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las companias");
            }
        }

        /// <summary>
        /// Modificar el estado de la compania
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public Boolean Companias_ModificarEstado(int IdCompania)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // Only the company id is sent. What state results is decided inside
                // spCompanias_ModificarEstado, so each call runs the procedure again, even for the
                // same company.
                db.spCompanias_ModificarEstado(IdCompania, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Registrar o modifica la compania
        /// </summary>
        /// <param name="compania"></param>
        /// <returns></returns>
        public Boolean Companias_Registrar(tblCompania compania)
        {
            // The CIA root holds one R element carrying fifteen attributes, from Id through Act.
            // The attribute names are the only link between these properties and whatever reads
            // the XML, so a renamed key no longer matches.
            XElement _el = new XElement("CIA");


            XElement newEl = new XElement("R");
            _el.Add(newEl);


            // The description key here is Des, while the PRM and EST payloads use Desc. Each
            // entity's XML keeps its own key spellings, so they cannot be copied between methods
            // blindly.
            newEl.Add(new XAttribute("Id", compania.IdCompania));
            newEl.Add(new XAttribute("IdEmp", compania.IdEmpresa));
            newEl.Add(new XAttribute("Nom", compania.Nombre));
            newEl.Add(new XAttribute("Des", compania.Descripcion));
            newEl.Add(new XAttribute("Dir", compania.Direccion));
            newEl.Add(new XAttribute("Res", compania.Responsable));
            newEl.Add(new XAttribute("Ruc", compania.Ruc));
            newEl.Add(new XAttribute("Tel1", compania.Telefono1));
            // Every property in this list goes through XAttribute, which throws on null. For
            // example, a company whose Telefono2 is null fails here before any database call,
            // while an empty string is sent as Tel2="".
            newEl.Add(new XAttribute("Tel2", compania.Telefono2));
            newEl.Add(new XAttribute("Crr", compania.Correo));
            newEl.Add(new XAttribute("IdPr", compania.IdProvincia));
            newEl.Add(new XAttribute("IdCn", compania.IdCanton));
            newEl.Add(new XAttribute("EsCt", compania.EsContribuyente));
            newEl.Add(new XAttribute("EvCrr", compania.EnviaCorreo));
            newEl.Add(new XAttribute("Act", compania.Activo));


            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // A zero IdCompania creates through spCompanias_Crear. A nonzero id, e.g. 12,
                // modifies through spCompanias_Modificar with Id="12" in the XML.
                if (compania.IdCompania == 0)
                {
                    db.spCompanias_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
                else
                {
                    db.spCompanias_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
            }
        }

        #endregion

        #region Provincias y Cantones

        /// <summary>
        /// Listamos Provincias
        /// </summary>
        /// <param name="IdProvincia"></param>
        /// <returns></returns>
        public List<spProvincias_Consultar_Result> Provincias_Consultar(int IdProvincia)
        {
            List<spProvincias_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The third argument is fixed to true, so callers of this method cannot send
                // another value for it. Only IdProvincia varies between calls.
                lista = db.spProvincias_Consultar(IdProvincia, true).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las provincias");
            }
        }

        /// <summary>
        /// Listamos cantones
        /// </summary>
        /// <param name="IdCanton"></param>
        /// <param name="IdProvincia"></param>
        /// <returns></returns>
        public List<spCantones_Consultar_Result> Cantones_Consultar(int IdCanton, int IdProvincia)
        {
            List<spCantones_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Both ids are forwarded in the order canton then province. The last argument is
                // the same fixed true as in Provincias_Consultar.
                lista = db.spCantones_Consultar(IdCanton, IdProvincia, true).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los cantones");
            }
        }

        #endregion


        #region Configuracion

        /// <summary>
        /// Registrar configuracion crendenciales
        /// </summary>
        /// <param name="configuracion"></param>
        /// <returns></returns>
        public List<spCompaniasCredenciales_Crear_Result> CompaniasCredenciales_Registrar(tblCompaniaCredenciales configuracion)
        {
            // The list starts empty, so a nonzero IdCompaniaCredencial skips the database entirely
            // and the method returns an empty list rather than null.
            List<spCompaniasCredenciales_Crear_Result> lista = new List<spCompaniasCredenciales_Crear_Result>();
            XElement _el = new XElement("CONFC");

            XElement newEl = new XElement("R");
            _el.Add(newEl);
           

            // Only new records (IdCompaniaCredencial 0) are sent. The XML carries no id attribute,
            // only the company, the user, the two identification numbers, the password and the
            // active flag. Existing rows go through CompaniasCredenciales_Modificar instead.
            if (configuracion.IdCompaniaCredencial == 0)
            {

                newEl.Add(new XAttribute("IdComp", configuracion.IdCompania));
                newEl.Add(new XAttribute("IdUsr", configuracion.IdUsuario));
                newEl.Add(new XAttribute("Ruc", configuracion.Ruc));
                newEl.Add(new XAttribute("Ced", configuracion.CedulaAdicional));
                newEl.Add(new XAttribute("Paswd", configuracion.Contrasena));
                newEl.Add(new XAttribute("Act", configuracion.Activo));

                using (drabevo_FEEntities db = new drabevo_FEEntities())
                {
                    /*Registramos los datos recepcionado*/
                    lista = db.spCompaniasCredenciales_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();
                    // Callers can see three outcomes. Null means the procedure ran but returned no
                    // rows, an empty list means nothing was sent because the id was nonzero, and
                    // otherwise they get the rows spCompaniasCredenciales_Crear returned.
                    if (lista.Count == 0)
                    {
                        return null;
                    }
                }
            }

            

            return lista.ToList();
        }


        /// <summary>
        /// Modificar configuracion
        /// </summary>
        /// <param name="configuracion"></param>
        /// <returns></returns>
        public List<spCompaniasCredenciales_Modificar_Result> CompaniasCredenciales_Modificar(tblCompaniaCredenciales configuracion)
        {
            // An empty list is what callers get when IdCompaniaCredencial is 0, because then no
            // procedure call happens. This is the opposite condition to the one in
            // CompaniasCredenciales_Registrar.
            List<spCompaniasCredenciales_Modificar_Result> lista = new List<spCompaniasCredenciales_Modificar_Result>();
            XElement _el = new XElement("CONFC");
            XElement newEl = new XElement("R");
            _el.Add(newEl);

            // This mirrors the registration path: only existing records are sent, and the id goes
            // in IdConfCrd. Unlike the create XML there is no Act attribute, so this call carries
            // no active flag, only identity and credential fields.
            if (configuracion.IdCompaniaCredencial != 0)
            {

                newEl.Add(new XAttribute("IdConfCrd", configuracion.IdCompaniaCredencial));
                newEl.Add(new XAttribute("IdComp", configuracion.IdCompania));
                newEl.Add(new XAttribute("IdUsr", configuracion.IdUsuario));
                newEl.Add(new XAttribute("Ruc", configuracion.Ruc));
                newEl.Add(new XAttribute("Ced", configuracion.CedulaAdicional));
                newEl.Add(new XAttribute("Paswd", configuracion.Contrasena));

                using (drabevo_FEEntities db = new drabevo_FEEntities())
                {
                    /*Registramos los datos recepcionado*/
                    lista = db.spCompaniasCredenciales_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();
                    // Null means the procedure ran and returned nothing. Callers must tell this
                    // apart from the empty list returned when the id was 0.
                    if (lista.Count == 0)
                    {
                        return null;
                    }
                }
            }
            return lista.ToList();
        }


        /// <summary>
        /// Modificar logo Credenciales
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="ImagenLogo"></param>
        /// <returns></returns>
        public Boolean LogoCredenciales_Actualizar(int IdCompania, string ImagenLogo)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // ImagenLogo is forwarded as the string the caller built, together with the
                // company id and the session user's Usuario and IP. No conversion or validation
                // happens here.
                db.spLogoCredenciales_Actualizar(IdCompania, ImagenLogo, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Modificar firma electronica
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="RucPdf"></param>
        /// <param name="CedulaPdf"></param>
        /// <param name="FirmaElectronica"></param>
        /// <param name="ClaveFirmaElectronica"></param>
        /// <param name="FechaCaducidadFirma"></param>
        /// <returns></returns>
        public Boolean FirmaElectronica_Actualizar(int IdCompania, string RucPdf, string CedulaPdf, string FirmaElectronica, string ClaveFirmaElectronica, DateTime FechaCaducidadFirma)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // The six caller values and the session user's Usuario and IP go to
                // spCredencialFirmaElectronica_Actualizar positionally. Swapping two string
                // parameters, such as RucPdf and CedulaPdf, would still compile but store each
                // value in the other's place.
                db.spCredencialFirmaElectronica_Actualizar(IdCompania, RucPdf, CedulaPdf, FirmaElectronica, ClaveFirmaElectronica, FechaCaducidadFirma, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        #endregion


        #region Configuracion

        /// <summary>
        /// Consulta configuracion cedenciales
        /// </summary>
        /// <param name="IdCompaniaCredencial"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spCompaniasCredenciales_Consultar_Result> CompaniasCredenciales_Consultar(int IdCompaniaCredencial, int IdCompania)
        {
            List<spCompaniasCredenciales_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Both ids are forwarded in the order credential id, then company id.
                lista = db.spCompaniasCredenciales_Consultar(IdCompaniaCredencial, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la configuracion de credenciales");
            }
        }


        #endregion

        #region Punto de emisión

        /// <summary>
        /// Listamos Punto de Eisión
        /// </summary>
        /// <param name="IdPuntoEmision"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spPuntoEmision_Consultar_Result> PuntoEmision_Consultar(int IdPuntoEmision, int IdCompania)
        {
            List<spPuntoEmision_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The emission-point id and the company id go to the procedure in that order,
                // unchanged.
                lista = db.spPuntoEmision_Consultar(IdPuntoEmision, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los punto de emisión");
            }
        }

        /// <summary>
        /// Modificar el estado del puntoEmision
        /// </summary>
        /// <param name="IdPuntoEmision"></param>
        /// <returns></returns>
        public Boolean PuntoEmision_ModificarEstado(int IdPuntoEmision)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // The state change is by id only. The resulting state is decided in
                // spPuntoEmision_ModificarEstado, and true comes back whenever the call does not
                // throw.
                db.spPuntoEmision_ModificarEstado(IdPuntoEmision, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Registrar o modifica el PuntoEmision
        /// </summary>
        /// <param name="puntoEmision"></param>
        /// <returns></returns>
        public Boolean PuntoEmision_Registrar(tblPuntoEmision puntoEmision)
        {
            // The PTEM root holds one R element. Unlike most other entities, the record id
            // attribute is IdPte rather than Id.
            XElement _el = new XElement("PTEM");
            XElement newEl = new XElement("R");
            _el.Add(newEl);


            // The IdComp attribute is filled from IdEstablecimiento, where NPuntoEmision puts the
            // company id; the create procedure adds the point to that company's first establishment.
            newEl.Add(new XAttribute("IdComp", puntoEmision.IdEstablecimiento));
            newEl.Add(new XAttribute("IdPte", puntoEmision.IdPuntoEmision));
            newEl.Add(new XAttribute("Pte", puntoEmision.PuntoEmision));
            newEl.Add(new XAttribute("Des", puntoEmision.Descripcion));
            newEl.Add(new XAttribute("Act", puntoEmision.Activo));
           

            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // The branch depends on IdPuntoEmision. 0 goes to spPuntoEmision_Crear and
                // anything else to spPuntoEmision_Modificar, both with the same XML text.
                if (puntoEmision.IdPuntoEmision == 0)
                {
                    db.spPuntoEmision_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
                else
                {
                    db.spPuntoEmision_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
            }
        }

        #endregion




        #region Establecimiento

        /// <summary>
        /// Listamos Establecimiento
        /// </summary>
        /// <param name="IdEstablecimiento"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spEstablecimiento_Consultar_Result> Establecimiento_Consultar(int IdEstablecimiento, int IdCompania)
        {
            List<spEstablecimiento_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The establishment id and the company id are forwarded in that order.
                lista = db.spEstablecimiento_Consultar(IdEstablecimiento, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los establecimiento");
            }
        }

        /// <summary>
        /// Modificar el estado del establecimiento
        /// </summary>
        /// <param name="IdEstablecimiento"></param>
        /// <returns></returns>
        public Boolean Establecimiento_ModificarEstado(int IdEstablecimiento)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // This is the same id-only state change as the other ModificarEstado methods.
                // Usuario and IP come from the session for the audit arguments.
                db.spEstablecimiento_ModificarEstado(IdEstablecimiento, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Registrar establecimiento
        /// </summary>
        /// <param name="establecimiento"></param>
        /// <returns></returns>
        public List<spEstablecimiento_Crear_Result> Establecimiento_Registrar(tblEstablecimiento establecimiento, int IdCompania, int IdConfiguracionCredenciales, string Establecimiento, string PuntoEmision)
        {
            // The list starts empty, so a nonzero IdEstablecimiento returns an empty list without
            // touching the database.
            List<spEstablecimiento_Crear_Result> lista = new List<spEstablecimiento_Crear_Result>();
            XElement _el = new XElement("EST");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
           
            // Only new establishments are sent. The code strings, the company and the credential
            // configuration id come from this method's parameters, not from the entity, so the
            // entity contributes only Activo and Descripcion.
            if (establecimiento.IdEstablecimiento == 0)
            {                
                // The XML carries the Act flag and the description (empty when none is given); the
                // codes and the company go as separate arguments.
                newEl.Add(new XAttribute("Act", establecimiento.Activo));
                newEl.Add(new XAttribute("Desc", establecimiento.Descripcion ?? ""));

                using (drabevo_FEEntities db = new drabevo_FEEntities())
                {
                    /*Registramos los datos recepcionado*/
                    lista = db.spEstablecimiento_Crear(_el.ToString(), IdCompania, IdConfiguracionCredenciales, Establecimiento, PuntoEmision, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();
                    // Null again signals a procedure call that returned no rows. Callers have to
                    // handle null, empty and filled lists as separate cases.
                    if (lista.Count == 0)
                    {
                        return null;
                    }
                }
            }         
            return lista.ToList();
        }

        /// <summary>
        /// Modificar establecimiento
        /// </summary>
        /// <param name="establecimiento"></param>
        /// <returns></returns>
        public List<spEstablecimiento_Modificar_Result> Establecimiento_Modificar(tblEstablecimiento establecimiento)
        {
            // EST root with one R element: the establishment id, its company, code and description.
            XElement _el = new XElement("EST");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
            newEl.Add(new XAttribute("Id", establecimiento.IdEstablecimiento));
            newEl.Add(new XAttribute("IdComp", establecimiento.IdCompania));
            newEl.Add(new XAttribute("Est", establecimiento.Establecimiento));
            newEl.Add(new XAttribute("Desc", establecimiento.Descripcion));
            // Act is sent as well, so a modify call can change the active flag along with the
            // other fields. Descripcion has no empty-string fallback here, unlike
            // Establecimiento_Registrar, so a null description makes the XAttribute constructor
            // throw.
            newEl.Add(new XAttribute("Act", establecimiento.Activo));

            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Returns the procedure's rows directly, so the result can be an empty list but
                // never null. There is no create branch: every call goes to
                // spEstablecimiento_Modificar, whatever the id.
                return db.spEstablecimiento_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP).ToList();
            }
        }


        #endregion


        #region Forma de pago
        /// <summary>
        /// Registrar o modifica la forma de pago
        /// </summary>
        /// <param name="formaPago"></param>
        /// <returns></returns>
        public bool FormaPago_Registrar(tblFormaPago formaPago)
        {
            List<spFormaPago_Crear_Result> lista = new List<spFormaPago_Crear_Result>();
            // The FRMP root holds one R element with Id, Cod, Desc and Act.
            XElement _el = new XElement("FRMP");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
            newEl.Add(new XAttribute("Id", formaPago.IdFormaPago));
            newEl.Add(new XAttribute("Cod", formaPago.Codigo));
            newEl.Add(new XAttribute("Desc", formaPago.Descripcion));
            newEl.Add(new XAttribute("Act", formaPago.Activo));

            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // IdFormaPago 0 creates and any other id modifies. The result sets of both
                // procedures are ignored, so the method reports true even if a procedure returned
                // rows describing a problem.
                if (formaPago.IdFormaPago == 0)
                {
                    db.spFormaPago_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
                else
                {
                    db.spFormaPago_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
            }
        }

        /// <summary>
        /// Modificar el estado de la forma de pago
        /// </summary>
        /// <param name="IdFormaPago"></param>
        /// <returns></returns>
        public bool FormaPago_ModificarEstado(int IdFormaPago)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // No XML is built here, just the id and the session user's Usuario and IP.
                db.spFormaPago_ModificarEstado(IdFormaPago, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);
                return true;
            }
        }

        /// <summary>
        /// Consulta forma de pago
        /// </summary>
        /// <param name="IdFormaPago"></param>
        /// <returns></returns>
        public List<spFormaPago_Consultar_Result> FormaPago_Consultar(int IdFormaPago)
        {
            List<spFormaPago_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Rows are read before the context is disposed. The single id filter is forwarded
                // unchanged.
                lista = db.spFormaPago_Consultar(IdFormaPago).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las formas de pagos");
            }
        }

        #endregion

        #region Recepcion tipos de comprobantes por compania

        /// <summary>
        /// Consultar recepcion de compania tipo comprobante
        /// </summary>
        /// <param name="IdRecepcionCompaniaTipoComprobante"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spRecepcionCompaniasTipoComprobante_Consultar_Result> RecepcionCompaniaTipoComprobante_Consultar(int IdRecepcionCompaniaTipoComprobante, int IdCompania)
        {
            List<spRecepcionCompaniasTipoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The filter is the reception configuration id plus the company id, in that order.
                lista = db.spRecepcionCompaniasTipoComprobante_Consultar(IdRecepcionCompaniaTipoComprobante, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las configuraciones de los tipos de comprobantes");
            }
        }


        /// <summary>
        /// Modificar el estado del RecepcionCompaniaTipoComprobante
        /// </summary>
        /// <param name="IdRecepcionCompaniaTipoComprobante"></param>
        /// <returns></returns>
        public Boolean RecepcionCompaniaTipoComprobante_ModificarEstado(int IdRecepcionCompaniaTipoComprobante)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // This is an id-only state change like the others. The result is not read and true
                // is returned once the call completes.
                db.spRecepcionCompaniasTipoComprobante_ModificarEstado(IdRecepcionCompaniaTipoComprobante, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Registrar recepcion compania tipo comprobante
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spRecepcionCompaniasTipoComprobante_Crear_Result> RecepcionCompaniaTipoComprobante_Registrar(int IdCompania)
        {
            List<spRecepcionCompaniasTipoComprobante_Crear_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Unlike the other writes, this passes only the session user's Usuario, with no
                // IP, and it keeps the rows spRecepcionCompaniasTipoComprobante_Crear returns. The
                // list it hands back may be empty.
                lista = db.spRecepcionCompaniasTipoComprobante_Crear(IdCompania, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario).ToList();

            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al crear la configuracion");
            }
        }

        #endregion



        #region Condicion tipos de comprobantes

        /// <summary>
        /// Consultar condicion tipo comprobante
        /// </summary>
        /// <param name="IdCondicionTipoComprobante"></param>
        /// <returns></returns>
        public List<spCondicionTipoComprobante_Consultar_Result> CondicionTipoComprobante_Consultar(int IdCondicionTipoComprobante)
        {
            List<spCondicionTipoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The single id is forwarded, and the rows are materialized before disposal.
                lista = db.spCondicionTipoComprobante_Consultar(IdCondicionTipoComprobante).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las configuraciones de los tipos de comprobantes");
            }
        }


        /// <summary>
        /// Modificar el estado del CondicionTipoComprobante
        /// </summary>
        /// <param name="IdCondicionTipoComprobante"></param>
        /// <returns></returns>
        public Boolean CondicionTipoComprobante_ModificarEstado(int IdCondicionTipoComprobante)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // State change by id. Usuario and IP come from the session.
                db.spCondicionTipoComprobante_ModificarEstado(IdCondicionTipoComprobante, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }

        /// <summary>
        /// Registrar condicion tipo comprobante
        /// </summary>
        /// <param name="condicion"></param>
        /// <returns></returns>
        public Boolean CondicionTipoComprobante_Registrar(tblCondicionTipoComprobante condicion)
        {
            // The CTC root holds one R element with Id, CndTpComp, Desc and Act attributes.
            XElement _el = new XElement("CTC");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
            newEl.Add(new XAttribute("Id", condicion.IdCondicionTipoComprobante));
            newEl.Add(new XAttribute("CndTpComp", condicion.CondicionTipoComprobante));
            newEl.Add(new XAttribute("Desc", condicion.Descripcion));
            newEl.Add(new XAttribute("Act", condicion.Activo));
            
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // A zero id creates through spCondicionTipoComprobante_Crear and any other id
                // modifies through spCondicionTipoComprobante_Modificar. Both get the same XML.
                if (condicion.IdCondicionTipoComprobante == 0)
                {
                    db.spCondicionTipoComprobante_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
                else
                {
                    db.spCondicionTipoComprobante_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);
                    return true;
                }


            }
        }

        #endregion





        /// <summary>
        /// Consultar opciones para configuracion por tipo del comprobante
        /// </summary>
        /// <param name="IdTipoComprobante"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spOpcionesTipoComprobante_Consultar_Result> OpcionesTipoComprobante_Consultar(int IdTipoComprobante, int IdCompania)
        {
            List<spOpcionesTipoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The type id goes first and the company id second, in the procedure's positional
                // order.
                lista = db.spOpcionesTipoComprobante_Consultar(IdTipoComprobante, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar las opciones de los tipos de comprobantes");
            }
        }

        /// <summary>
        /// Modificar configuracion recepcion por compania
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public Boolean RecepcionCompaniaTipoComprobante_Modificar(int IdCompania, string xml)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // The xml string is built by the caller and passed through. ToString on a string
                // returns the same text, and a null xml throws NullReferenceException at that
                // point, after the context has been opened.
                db.spRecepcionCompaniasTipoComprobante_Modificar(IdCompania, xml.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);
            }
            // The return sits after the using block, so the context is already disposed when true
            // goes back.
            return true;
        }

        /// <summary>
        /// Listar tipos de comprobantes
        /// </summary>
        /// <param name="IdTipoComprobante"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        public List<spCompaniasTipoComprobante_Consultar_Result> CompaniaTipoComprobante_Consultar(int IdTipoComprobante, int IdCompania = 0)
        {
            List<spCompaniasTipoComprobante_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // IdCompania defaults to 0, so a one-argument call sends 0 as the company filter
                // and leaves its meaning to the procedure.
                lista = db.spCompaniasTipoComprobante_Consultar(IdTipoComprobante, IdCompania).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los tipos de comprobantes por compania");
            }
        }

        /// <summary>
        /// Registrar tipos de comprobantes por compania
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public Boolean CompaniaTipoComprobante_Registrar(int IdCompania, string xml)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                 // The caller's XML string goes through untouched, next to the company id, with no
                 // ToString call in between.
                 db.spCompaniasTipoComprobante_Crear(IdCompania, xml, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);
            }
            return true;
        }

        /// <summary>
        /// Modificar configuracion tipos de comprobantes
        /// </summary>
        /// <param name="IdCompania"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public Boolean CompaniaTipoComprobante_Modificar(int IdCompania, string xml)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                 // The same shape as CompaniaTipoComprobante_Registrar, but aimed at the modify
                 // procedure. Creating or modifying is decided by which method the caller picks,
                 // not by an id check.
                 db.spCompaniasTipoComprobante_Modificar(IdCompania, xml, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);
            }
            return true;
        }





        #region Impuestos

        /// <summary>
        /// Consulta impuestos
        /// </summary>
        /// <param name="IdImpuesto"></param>
        /// <returns></returns>
        public List<spImpuesto_Consultar_Result> Impuesto_Consultar(int IdImpuesto)
        {
            List<spImpuesto_Consultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The impuesto id is forwarded unchanged, and the rows are read while the context
                // is open.
                lista = db.spImpuesto_Consultar(IdImpuesto).ToList();
            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los impuestos");
            }
        }

        /// <summary>
        /// Registrar impuesto
        /// </summary>
        /// <param name="impuesto"></param>
        /// <returns></returns>
        public Boolean Impuesto_Registrar(tblImpuesto impuesto)
        {
            // The IMP root uses the full words IdImpuesto, Impuesto and Descripcion as attribute
            // names, rather than the short keys of the other entities, while Act stays short.
            XElement _el = new XElement("IMP");
            XElement newEl = new XElement("R");
            _el.Add(newEl);
            newEl.Add(new XAttribute("IdImpuesto", impuesto.IdImpuesto));
            newEl.Add(new XAttribute("Impuesto", impuesto.Impuesto));
            newEl.Add(new XAttribute("Descripcion", impuesto.Descripcion));
            newEl.Add(new XAttribute("Act", impuesto.Activo));

            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // An IdImpuesto of 0 creates and any other value modifies. For example, 4 sends
                // IdImpuesto="4" to spImpuesto_Modificar.
                if (impuesto.IdImpuesto == 0)
                {
                    db.spImpuesto_Crear(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
                else
                {
                    db.spImpuesto_Modificar(_el.ToString(), ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                    return true;
                }
            }
        }

        /// <summary>
        /// Modifica el estado del impuesto
        /// </summary>
        /// <param name="IdImpuesto"></param>
        /// <returns></returns>
        public Boolean Impuesto_ModificarEstado(int IdImpuesto)
        {
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // The id goes with the session user's Usuario and IP. The procedure decides the
                // new state.
                db.spImpuesto_ModificarEstado(IdImpuesto, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).IP);

                return true;
            }
        }
        #endregion


        /// <summary>
        /// Obtener los datos del correo del establecimiento
        /// </summary>
        /// <param name="Ruc"></param>
        /// <param name="Establecimiento"></param>
        /// <returns></returns>
         public List<spCorreoEstablecimiento_Cambiar_Result> Establecimiento_Correo(string Ruc, string Establecimiento)
        {
            List<spCorreoEstablecimiento_Cambiar_Result> lista;

            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                // Ruc and the establishment code are forwarded as strings to
                // spCorreoEstablecimiento_Cambiar, and its rows are returned to the caller.
                lista = db.spCorreoEstablecimiento_Cambiar(Ruc, Establecimiento).ToList();

            }

            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al enviar el correo");
            }
        }


        /// <summary>
        /// Sends the current and new passwords and turns the first returned row into an
        /// "id|message" string. For example, IDUSUARIO 15 with MENSAJE "OK" yields "15|OK". Callers
        /// split on the pipe to get both parts.
        /// </summary>
        public string Usuario_CambiarPassword(int IdCompania, int IdUsuario, string PasswordActual, string PasswordNueva)
        {
            List<spUsuario_CambiarPassword_Result> lista;

            // The session user's Usuario is the last procedure argument. No IP is sent, unlike
            // most writes in this class.
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {

                /*Modificamos en la base la clave del usuario*/

                lista = db.spUsuario_CambiarPassword(IdCompania, IdUsuario, PasswordActual, PasswordNueva, ((LoggedUser)HttpContext.Current.Session["LoggedUser"]).Usuario).ToList();

            }

            if (lista != null)
            {
                // Only the first row is used and any further rows are ignored. A null MENSAJE in
                // that row would throw when ToString is called on it.
                if (lista.Count > 0)
                {
                    // The outer ToString is called on a string and returns it unchanged.
                    return (lista[0].IDUSUARIO.ToString() + "|" + lista[0].MENSAJE.ToString()).ToString();
                }
                else
                {
                    // With no rows, a fixed string in the same pipe-separated shape comes back, so
                    // callers can split on '|' in both cases.
                    return "9999|Error al modificar la clave del usuario";
                }

            }
            else
            {
                throw new Exception("Ocurrió un error al modificar la clave del usuario");
            }
        }


        #region TiposDocumentos

        /// <summary>
        /// Consulta tipos Documentos
        /// </summary>
        /// <param name="IdTipoDocumento"></param>
        /// <returns></returns>
        public List<spTipoDocumentoConsultar_Result> TipoDocumento_Consultar(int IdTipoDocumento)
        {
            /*Inicializamos la Listay consultamos los datos de la base segun lo filtrado*/
            List<spTipoDocumentoConsultar_Result> lista;
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // The rows are read into memory before the context is disposed, and the single id
                // filter is forwarded as given.
                lista = db.spTipoDocumentoConsultar(IdTipoDocumento).ToList();
            }
            /*Retornamos la lista*/
            if (lista != null)
            {
                return lista.ToList();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los tipos de documentos");
            }
        }


        #endregion
    }
}
