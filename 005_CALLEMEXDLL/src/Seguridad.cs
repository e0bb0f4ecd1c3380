/*
 * Wraps two lookups on drabevo_FEEntities, one for user roles and one for signature records. Each
 * creates a fresh context, materializes the rows with ToList, returns a copy and throws an
 * Exception if the list is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace CALLEMEX.DLL
{
    public class Seguridad
    {
        /// <summary>
        /// Both filters default to 0, so calling Usuarios_ConsultarRoles() sends 0 for idUsuario
        /// and 0 for idPerfil.
        /// </summary>
        public List<spUsuarios_ConsultarRoles_Result> Usuarios_ConsultarRoles(int idUsuario = 0, int idPerfil = 0)
        {
            List<spUsuarios_ConsultarRoles_Result> respuesta = new drabevo_FEEntities().spUsuarios_ConsultarRoles(idUsuario, idPerfil).ToList<spUsuarios_ConsultarRoles_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spUsuarios_ConsultarRoles_Result>();
            }
            else
            {
                throw new Exception("Ha ocurrido un error consultando los roles del usuario...");
            }
        }

        /// <summary>
        /// Unlike the roles lookup, both ids are required here and have no defaults.
        /// </summary>
        public List<spFirmas_Consultar_Result> Firmas_Consultar(int IdFirma, int IdCompania)
        {
            List<spFirmas_Consultar_Result> respuesta = new drabevo_FEEntities().spFirmas_Consultar(IdFirma, IdCompania).ToList<spFirmas_Consultar_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spFirmas_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ha ocurrido un error consultando la firma");
            }
        }
    }
}
