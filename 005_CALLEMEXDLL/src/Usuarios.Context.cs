namespace CALLEMEX.DLL
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// Contexto principal para la base de datos de Drabevo_FE.
    /// Incluye conjuntos de entidades y métodos para ejecutar procedimientos almacenados.
    /// </summary>
    public partial class drabevo_FEEntities : DbContext
    {
        /// <summary>
        /// Método para ejecutar el procedimiento almacenado para actualizar el token de contraseña.
        /// </summary>
        /// <param name="idUsuario">Id del usuario al que se le actualizará el token.</param>
        /// <param name="tokenPassword">Nuevo token de contraseña.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spLoginActualizarTokenPass_Result> spLoginActualizarTokenPass(Nullable<int> idUsuario, string tokenPassword)
        {
            // A null id still needs a parameter with a declared type. The typed overload binds a
            // database NULL, while a null value alone would leave Entity Framework unable to infer
            // the parameter type. This is why every argument below uses the same two-branch
            // pattern.
            var idUsuarioParam = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));

            // Only a null token takes the typed-NULL branch. An empty string is sent as a value
            // and reaches the procedure unchanged.
            var tokenPasswordParam = tokenPassword != null ?
                new ObjectParameter("TokenPassword", tokenPassword) :
                new ObjectParameter("TokenPassword", typeof(string));

            // ExecuteFunction runs the procedure as soon as it is called. The ObjectResult it
            // returns can be enumerated only once, so callers that need the rows more than once
            // must copy them first, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLoginActualizarTokenPass_Result>("spLoginActualizarTokenPass", idUsuarioParam, tokenPasswordParam);
        }

        /// <summary>
        /// Método para recuperar la contraseña mediante token.
        /// </summary>
        /// <param name="usuario">Nombre de usuario.</param>
        /// <param name="iP">IP del cliente.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spLoginRecuperarPass_Result> spLoginRecuperarPass(string usuario, string iP)
        {
            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // The client IP travels as plain text. It is forwarded unchanged, and no format check
            // happens on this side.
            var ipParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // Parameter names must match the procedure's parameter names. Entity Framework binds
            // them by name, so renaming a string here without changing the procedure breaks the
            // call at run time, not at compile time.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLoginRecuperarPass_Result>("spLoginRecuperarPass", usuarioParam, ipParam);
        }

        /// <summary>
        /// Método para consultar los datos del token de contraseña.
        /// </summary>
        /// <param name="tokenPassword">Token a consultar.</param>
        /// <param name="ip">IP del cliente.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spLoginTokenPassword_Consultar_Result> spLoginTokenPassword_Consultar(string tokenPassword, string ip)
        {
            var tokenPasswordParam = tokenPassword != null ?
                new ObjectParameter("TokenPassword", tokenPassword) :
                new ObjectParameter("TokenPassword", typeof(string));

            // This parameter is named "Ip", not "IP" as in the other methods. The name is passed
            // exactly as written, so it must keep matching the procedure's declaration.
            var ipParam = ip != null ?
                new ObjectParameter("Ip", ip) :
                new ObjectParameter("Ip", typeof(string));

            // The result type is mapped to the procedure's column set. Any column the procedure
            // adds or renames must also be reflected in spLoginTokenPassword_Consultar_Result, or
            // materialization fails.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLoginTokenPassword_Consultar_Result>("spLoginTokenPassword_Consultar", tokenPasswordParam, ipParam);
        }

        /// <summary>
        /// Método para consultar una nota de crédito en formato XML.
        /// </summary>
        /// <param name="version">Versión del comprobante.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotaCreditoXML_Consultar_Result> spNotaCreditoXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            // Version is an int while IdComprobante is a long. Each typed-NULL fallback must keep
            // the same CLR type as the value branch so the database parameter type does not change
            // between null and non-null calls.
            var versionParam = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // The procedure receives Version and IdComprobante in this order. Both are also bound
            // by name, so the argument order here only has to match the names.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotaCreditoXML_Consultar_Result>("spNotaCreditoXML_Consultar", versionParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar una nota de crédito.
        /// </summary>
        /// <param name="idNotaCredito">Id de la nota de crédito.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCredito_Consultar_Result> spNotasCredito_Consultar(Nullable<long> idNotaCredito, Nullable<long> idComprobante)
        {
            // The query methods below take an own id plus a parent id, and either may be null.
            // Sending NULL leaves that filter to the procedure, which decides whether NULL means
            // "no filter".
            var idNotaCreditoParam = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(long));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // Each row is materialized into spNotasCredito_Consultar_Result. If no document
            // matches, the result is empty rather than null.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCredito_Consultar_Result>("spNotasCredito_Consultar", idNotaCreditoParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar un adicional de una nota de crédito.
        /// </summary>
        /// <param name="idNotaCreditoAdicional">Id del adicional de la nota de crédito.</param>
        /// <param name="idNotaCredito">Id de la nota de crédito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoAdicional_Consultar_Result> spNotasCreditoAdicional_Consultar(Nullable<long> idNotaCreditoAdicional, Nullable<long> idNotaCredito)
        {
            var idNotaCreditoAdicionalParam = idNotaCreditoAdicional.HasValue ?
                new ObjectParameter("IdNotaCreditoAdicional", idNotaCreditoAdicional) :
                new ObjectParameter("IdNotaCreditoAdicional", typeof(long));

            var idNotaCreditoParam = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(long));

            // The first argument is the additional-data id and the second is the credit note id.
            // Both are longs, so swapping them compiles but queries the wrong rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoAdicional_Consultar_Result>("spNotasCreditoAdicional_Consultar", idNotaCreditoAdicionalParam, idNotaCreditoParam);
        }

        /// <summary>
        /// Método para consultar los detalles de una nota de crédito.
        /// </summary>
        /// <param name="idNotaCreditoDetalle">Id del detalle de la nota de crédito.</param>
        /// <param name="idNotaCredito">Id de la nota de crédito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoDetalle_Consultar_Result> spNotasCreditoDetalle_Consultar(Nullable<long> idNotaCreditoDetalle, Nullable<long> idNotaCredito)
        {
            var idNotaCreditoDetalleParam = idNotaCreditoDetalle.HasValue ?
                new ObjectParameter("IdNotaCreditoDetalle", idNotaCreditoDetalle) :
                new ObjectParameter("IdNotaCreditoDetalle", typeof(long));

            var idNotaCreditoParam = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(long));

            // Same shape as the other detail queries: the detail id first, the credit note id
            // second.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoDetalle_Consultar_Result>("spNotasCreditoDetalle_Consultar", idNotaCreditoDetalleParam, idNotaCreditoParam);
        }

        /// <summary>
        /// Método para consultar los impuestos de los detalles de una nota de crédito.
        /// </summary>
        /// <param name="idNotaCreditoDetalleImpuesto">Id del impuesto de los detalles de la nota de crédito.</param>
        /// <param name="idNotaCreditoDetalle">Id del detalle de la nota de crédito.</param>
        /// <param name="idNotaCredito">Id de la nota de crédito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoDetalleImpuesto_Consultar_Result> spNotasCreditoDetalleImpuesto_Consultar(Nullable<long> idNotaCreditoDetalleImpuesto, Nullable<long> idNotaCreditoDetalle, Nullable<long> idNotaCredito)
        {
            // This query takes three levels of ids: detail tax, detail and credit note. Any subset
            // may be null.
            var idNotaCreditoDetalleImpuestoParam = idNotaCreditoDetalleImpuesto.HasValue ?
                new ObjectParameter("IdNotaCreditoDetalleImpuesto", idNotaCreditoDetalleImpuesto) :
                new ObjectParameter("IdNotaCreditoDetalleImpuesto", typeof(long));

            var idNotaCreditoDetalleParam = idNotaCreditoDetalle.HasValue ?
                new ObjectParameter("IdNotaCreditoDetalle", idNotaCreditoDetalle) :
                new ObjectParameter("IdNotaCreditoDetalle", typeof(long));

            var idNotaCreditoParam = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(long));

            // The three parameters are passed from the narrowest id to the widest. Because they
            // are bound by name, that order needs no matching position in the procedure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoDetalleImpuesto_Consultar_Result>("spNotasCreditoDetalleImpuesto_Consultar", idNotaCreditoDetalleImpuestoParam, idNotaCreditoDetalleParam, idNotaCreditoParam);
        }

        /// <summary>
        /// Método para consultar los impuestos de una nota de crédito.
        /// </summary>
        /// <param name="idNotaCreditoImpuesto">Id del impuesto de la nota de crédito.</param>
        /// <param name="idNotaCredito">Id de la nota de crédito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoImpuesto_Consultar_Result> spNotasCreditoImpuesto_Consultar(Nullable<long> idNotaCreditoImpuesto, Nullable<long> idNotaCredito)
        {
            var idNotaCreditoImpuestoParam = idNotaCreditoImpuesto.HasValue ?
                new ObjectParameter("IdNotaCreditoImpuesto", idNotaCreditoImpuesto) :
                new ObjectParameter("IdNotaCreditoImpuesto", typeof(long));

            var idNotaCreditoParam = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(long));

            // The tax-row id comes first and the credit note id second. Both are longs, so a
            // transposition compiles silently.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoImpuesto_Consultar_Result>("spNotasCreditoImpuesto_Consultar", idNotaCreditoImpuestoParam, idNotaCreditoParam);
        }

        /// <summary>
        /// Método para consultar una nota de crédito recibida.
        /// </summary>
        /// <param name="version">Versión del comprobante.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoRecibidas_Consultar_Result> spNotasCreditoRecibidas_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParam = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // This query has the same parameter shape as the XML query but calls a separate
            // procedure with its own result type.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoRecibidas_Consultar_Result>("spNotasCreditoRecibidas_Consultar", versionParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar una nota de crédito en formato XML.
        /// </summary>
        /// <param name="version">Versión del comprobante.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasCreditoXML_Consultar_Result> spNotasCreditoXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            // This method shares its parameters with spNotaCreditoXML_Consultar but calls a
            // different procedure name. The two are not interchangeable unless the procedures
            // return the same columns.
            var versionParam = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasCreditoXML_Consultar_Result>("spNotasCreditoXML_Consultar", versionParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar una nota de débito.
        /// </summary>
        /// <param name="idNotaDebito">Id de la nota de débito.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasDebito_Consultar_Result> spNotasDebito_Consultar(Nullable<long> idNotaDebito, Nullable<long> idComprobante)
        {
            var idNotaDebitoParam = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(long));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // The debit note queries follow the same null-to-typed-NULL rule as the credit note
            // ones.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebito_Consultar_Result>("spNotasDebito_Consultar", idNotaDebitoParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar el adicional de una nota de débito.
        /// </summary>
        /// <param name="idNotaDebitoAdicional">Id del adicional de la nota de débito.</param>
        /// <param name="idNotaDebito">Id de la nota de débito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasDebitoAdicional_Consultar_Result> spNotasDebitoAdicional_Consultar(Nullable<long> idNotaDebitoAdicional, Nullable<long> idNotaDebito)
        {
            var idNotaDebitoAdicionalParam = idNotaDebitoAdicional.HasValue ?
                new ObjectParameter("IdNotaDebitoAdicional", idNotaDebitoAdicional) :
                new ObjectParameter("IdNotaDebitoAdicional", typeof(long));

            var idNotaDebitoParam = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(long));

            // The additional-data id comes first and the debit note id second. Both are longs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoAdicional_Consultar_Result>("spNotasDebitoAdicional_Consultar", idNotaDebitoAdicionalParam, idNotaDebitoParam);
        }

        /// <summary>
        /// Método para consultar los impuestos de una nota de débito.
        /// </summary>
        /// <param name="idNotaDebitoImpuesto">Id del impuesto de la nota de débito.</param>
        /// <param name="idNotaDebito">Id de la nota de débito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasDebitoImpuesto_Consultar_Result> spNotasDebitoImpuesto_Consultar(Nullable<long> idNotaDebitoImpuesto, Nullable<long> idNotaDebito)
        {
            var idNotaDebitoImpuestoParam = idNotaDebitoImpuesto.HasValue ?
                new ObjectParameter("IdNotaDebitoImpuesto", idNotaDebitoImpuesto) :
                new ObjectParameter("IdNotaDebitoImpuesto", typeof(long));

            var idNotaDebitoParam = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(long));

            // The tax-row id comes first and the debit note id second.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoImpuesto_Consultar_Result>("spNotasDebitoImpuesto_Consultar", idNotaDebitoImpuestoParam, idNotaDebitoParam);
        }

        /// <summary>
        /// Método para consultar el motivo de una nota de débito.
        /// </summary>
        /// <param name="idNotaDebitoMotivo">Id del motivo de la nota de débito.</param>
        /// <param name="idNotaDebito">Id de la nota de débito.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spNotasDebitoMotivo_Consultar_Result> spNotasDebitoMotivo_Consultar(Nullable<long> idNotaDebitoMotivo, Nullable<long> idNotaDebito)
        {
            var idNotaDebitoMotivoParam = idNotaDebitoMotivo.HasValue ?
                new ObjectParameter("IdNotaDebitoMotivo", idNotaDebitoMotivo) :
                new ObjectParameter("IdNotaDebitoMotivo", typeof(long));

            var idNotaDebitoParam = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(long));

            // The reason-row id comes first and the debit note id second.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoMotivo_Consultar_Result>("spNotasDebitoMotivo_Consultar", idNotaDebitoMotivoParam, idNotaDebitoParam);
        }

        /// <summary>
        /// Método para consultar parámetros.
        /// </summary>
        /// <param name="idParametro">Id del parámetro a consultar.</param>
        /// <param name="idTipoParametro">Id del tipo de parámetro a consultar.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spParametros_Consultar_Result> spParametros_Consultar(Nullable<int> idParametro, Nullable<int> idTipoParametro)
        {
            // Parameter ids are int, unlike the long document ids above. The typed-NULL branches
            // use typeof(int) to match.
            var idParametroParam = idParametro.HasValue ?
                new ObjectParameter("IdParametro", idParametro) :
                new ObjectParameter("IdParametro", typeof(int));

            var idTipoParametroParam = idTipoParametro.HasValue ?
                new ObjectParameter("IdTipoParametro", idTipoParametro) :
                new ObjectParameter("IdTipoParametro", typeof(int));

            // A NULL on both ids hands the filtering decision entirely to the procedure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spParametros_Consultar_Result>("spParametros_Consultar", idParametroParam, idTipoParametroParam);
        }

        /// <summary>
        /// Método para crear nuevos parámetros.
        /// </summary>
        /// <param name="datos">Esta variable es una cadena de texto XML con la siguiente estructura:
        /// [codigo, descripcion, dato, requerido, orden, idTipoParametro]</param>
        /// <param name="usuario">Usuario que realiza la operación.</param>
        /// <param name="iP">Dirección IP del usuario que realiza la operación.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<Nullable<decimal>> spParametros_Crear(string datos, string usuario, string iP)
        {
            // Datos carries the whole XML document as one string. Its structure is checked by the
            // procedure, not here.
            var datosParam = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The procedure returns a single nullable decimal column. A database NULL arrives as a
            // null element, not as zero.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<decimal>>("spParametros_Crear", datosParam, usuarioParam, iPParam);
        }

        /// <summary>
        /// Método para modificar parámetros.
        /// </summary>
        /// <param name="datos">Esta variable es una cadena de texto XML con la siguiente estructura: [Id, codigo,descripcion,dato,requerido,orden,idTipoParametro]</param>
        /// <param name="usuario">Usuario que realiza la operación.</param>
        /// <param name="iP">Dirección IP del usuario que realiza la operación.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual int spParametros_Modificar(string datos, string usuario, string iP)
        {
            var datosParam = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The non-generic ExecuteFunction returns the affected-row count the provider reports,
            // not a result set. That count depends on how the procedure reports rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spParametros_Modificar", datosParam, usuarioParam, iPParam);
        }

        /// <summary>
        /// Procedimiento almacenado para consultar los perfiles.
        /// </summary>
        /// <param name="idPerfil">id del perfil particular a consultar. En caso de necesitar todos los perfiles se debe enviar null</param>
        /// <param name="activo">true=cogen solo los perfiles que están activos, false=excluye los perfiles que no están activos. Si se envía Null, se consultarán tanto los perfiles activos como no activos</param>
        /// <returns></returns>
        public virtual ObjectResult<spPerfiles_Consultar_Result> spPerfiles_Consultar(Nullable<int> idPerfil, Nullable<bool> activo)
        {
            // A null IdPerfil asks for every profile, as the summary states.
            var idPerfilParam = idPerfil.HasValue ?
                new ObjectParameter("IdPerfil", idPerfil) :
                new ObjectParameter("IdPerfil", typeof(int));

            // A null Activo is sent as a typed bool NULL, which the procedure treats as "active
            // and inactive". False is a different filter, not the same as null.
            var activoParam = activo.HasValue ?
                new ObjectParameter("Activo", activo) :
                new ObjectParameter("Activo", typeof(bool));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spPerfiles_Consultar_Result>("spPerfiles_Consultar", idPerfilParam, activoParam);
        }

        /// <summary>
        /// Método para crear nuevos perfiles.
        /// </summary>
        /// <param name="datos">Parámetro con el xml del perfil a crear. La estructura debe ser código|descripcion con el formato de xml [codigo,descripcion]</param>
        /// <param name="roles">Parámetro con el xml de los permisos del perfil. Estructura [idPermiso] </param>
        /// <param name="usuario">Usuario que realiza la operación.</param>
        /// <param name="iP">Dirección IP del usuario que realiza la operación.</param>
        /// <returns></returns>
        public virtual int spPerfiles_Crear(string datos, string roles, string usuario, string iP)
        {
            // Datos and Roles are two separate XML strings: the profile fields, and the list of
            // permission ids.
            var datosParam = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var rolesParam = roles != null ?
                new ObjectParameter("Roles", roles) :
                new ObjectParameter("Roles", typeof(string));

            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The return value is the reported row count. Since one call may write the profile and
            // several permission rows, the number is not simply one per profile.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spPerfiles_Crear", datosParam, rolesParam, usuarioParam, iPParam);
        }

        /// <summary>
        /// Método para modificar perfiles.
        /// </summary>
        /// <param name="datos">Parámetro con el xml del perfil a modificar. La estructura debe ser código|descripcion con el formato de xml [codigo,descripcion]</param>
        /// <param name="roles">Parámetro con el xml de los permisos del perfil. Estructura [idPermiso]</param>
        /// <param name="usuario">Usuario que realiza la operación.</param>
        /// <param name="iP">Dirección IP del usuario que realiza la operación.</param>
        /// <returns></returns>
        public virtual int spPerfiles_Modificar(string datos, string roles, string usuario, string iP)
        {
            var datosParam = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            // Roles is sent as given. A null value becomes a database NULL, which is distinct from
            // an XML string that lists no permissions.
            var rolesParam = roles != null ?
                new ObjectParameter("Roles", roles) :
                new ObjectParameter("Roles", typeof(string));

            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The four parameters are bound by name and go to a single procedure call. Whether the
            // profile and its permissions change together is decided inside the procedure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spPerfiles_Modificar", datosParam, rolesParam, usuarioParam, iPParam);
        }

        /// <summary>
        /// Método para modificar el estado de un perfil.
        /// </summary>
        /// <param name="idPerfil">Id del perfil a modificar.</param>
        /// <param name="usuario">Usuario que realiza la operación.</param>
        /// <param name="iP">Dirección IP del usuario que realiza la operación.</param>
        /// <returns></returns>
        public virtual int spPerfiles_ModificarEstado(Nullable<int> idPerfil, string usuario, string iP)
        {
            // The method sends only the profile id, the user and the IP, with no target state. The
            // procedure itself decides the new state.
            var idPerfilParam = idPerfil.HasValue ?
                new ObjectParameter("IdPerfil", idPerfil) :
                new ObjectParameter("IdPerfil", typeof(int));

            var usuarioParam = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParam = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The result is the reported affected-row count, as for the other non-query calls.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spPerfiles_ModificarEstado", idPerfilParam, usuarioParam, iPParam);
        }

        /// <summary>
        /// Procedimiento almacenado para consultar las provincias.
        /// </summary>
        /// <param name="idProvincia">Id de la provincia a consultar. Si no se quiere dar filtro se debe de enviar null</param>
        /// <param name="activo">Se puede enviar true=provincias activas, false=provincias no activas.Si no quiere dar filtro de este tipo se debe enviar null</param>
        /// <returns></returns>
        public virtual ObjectResult<spProvincias_Consultar_Result> spProvincias_Consultar(Nullable<int> idProvincia, Nullable<bool> activo)
        {
            var idProvinciaParam = idProvincia.HasValue ?
                new ObjectParameter("IdProvincia", idProvincia) :
                new ObjectParameter("IdProvincia", typeof(int));

            // As with profiles, null means no active filter, while false selects only inactive
            // provinces.
            var activoParam = activo.HasValue ?
                new ObjectParameter("Activo", activo) :
                new ObjectParameter("Activo", typeof(bool));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spProvincias_Consultar_Result>("spProvincias_Consultar", idProvinciaParam, activoParam);
        }

        /// <summary>
        /// Método para consultar una retención.
        /// </summary>
        /// <param name="idRetencion">Id de la retención.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spRetenciones_Consultar_Result> spRetenciones_Consultar(Nullable<long> idRetencion, Nullable<long> idComprobante)
        {
            // The withholding queries use long ids with the same null-to-typed-NULL rule as the
            // other document queries.
            var idRetencionParam = idRetencion.HasValue ?
                new ObjectParameter("IdRetencion", idRetencion) :
                new ObjectParameter("IdRetencion", typeof(long));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetenciones_Consultar_Result>("spRetenciones_Consultar", idRetencionParam, idComprobanteParam);
        }

        /// <summary>
        /// Método para consultar los adicionales de una retención.
        /// </summary>
        /// <param name="idRetencionAdicional">Id del adicional de la retención.</param>
        /// <param name="idRetencion">Id de la retención.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spRetencionesAdicional_Consultar_Result> spRetencionesAdicional_Consultar(Nullable<long> idRetencionAdicional, Nullable<long> idRetencion)
        {
            var idRetencionAdicionalParam = idRetencionAdicional.HasValue ?
                new ObjectParameter("IdRetencionAdicional", idRetencionAdicional) :
                new ObjectParameter("IdRetencionAdicional", typeof(long));

            var idRetencionParam = idRetencion.HasValue ?
                new ObjectParameter("IdRetencion", idRetencion) :
                new ObjectParameter("IdRetencion", typeof(long));

            // The additional-data id comes first and the withholding id second. Both are longs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetencionesAdicional_Consultar_Result>("spRetencionesAdicional_Consultar", idRetencionAdicionalParam, idRetencionParam);
        }

        /// <summary>
        /// Método para consultar las impuestos de una retención.
        /// </summary>
        /// <param name="idRetencionImpuesto">Id del impuesto de la retención.</param>
        /// <param name="idRetencion">Id de la retención.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spRetencionesImpuesto_Consultar_Result> spRetencionesImpuesto_Consultar(Nullable<long> idRetencionImpuesto, Nullable<long> idRetencion)
        {
            var idRetencionImpuestoParam = idRetencionImpuesto.HasValue ?
                new ObjectParameter("IdRetencionImpuesto", idRetencionImpuesto) :
                new ObjectParameter("IdRetencionImpuesto", typeof(long));

            var idRetencionParam = idRetencion.HasValue ?
                new ObjectParameter("IdRetencion", idRetencion) :
                new ObjectParameter("IdRetencion", typeof(long));

            // The tax-row id comes first and the withholding id second.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetencionesImpuesto_Consultar_Result>("spRetencionesImpuesto_Consultar", idRetencionImpuestoParam, idRetencionParam);
        }

        /// <summary>
        /// Método para consultar una retención en formato XML.
        /// </summary>
        /// <param name="version">Versión del comprobante.</param>
        /// <param name="idComprobante">Id del comprobante.</param>
        /// <returns>Resultados del procedimiento almacenado.</returns>
        public virtual ObjectResult<spRetencionesXML_Consultar_Result> spRetencionesXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParam = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParam = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // Version is int and IdComprobante is long, matching the other XML queries.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetencionesXML_Consultar_Result>("spRetencionesXML_Consultar", versionParam, idComprobanteParam);
        }
    }
}
