/*
 * Runs one pass of the ProcesoSRI cycle in a fixed order: distribution, reception, authorization
 * of six comprobante types, then sending. Each step's Estado and Mensaje are printed to the
 * console as the step finishes.
 */
using System;
using CALLEMEX.FESyncDLL;

namespace CALLEMEX.FESync
{
    /// <summary>
    /// The sync batch: runs one cycle of ProcesoSRI and prints what each step reports.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            ProcesoSRI proceso = new ProcesoSRI();
            Imprimir("Distribuir", proceso.DistribuirComprobantes());
            Imprimir("Recepcion", proceso.RecepcionComprobantes());
            Imprimir("Autorizacion facturas", proceso.AutorizacionFacturas());
            Imprimir("Autorizacion notas de credito", proceso.AutorizacionNotasCredito());
            Imprimir("Autorizacion notas de debito", proceso.AutorizacionNotasDebito());
            Imprimir("Autorizacion guias de remision", proceso.AutorizacionGuiasRemision());
            Imprimir("Autorizacion retenciones", proceso.AutorizacionRetenciones());
            Imprimir("Autorizacion liquidaciones de compra", proceso.AutorizacionLiquidacionesCompra());
            Imprimir("Envio", proceso.EnvioComprobantes());
            // Returns 0 whenever every step returns, so a failed step shows only in its printed
            // Estado and Mensaje, never in the exit code.
            return 0;
        }

        private static void Imprimir(string paso, Resultados resultado)
        {
            // Estado stays on the step's line and Mensaje starts on the next one.
            Console.WriteLine(paso + ": " + resultado.Estado + Environment.NewLine + resultado.Mensaje);
        }
    }
}
