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
            Imprimir("Autorizacion", proceso.AutorizacionComprobantes());
            Imprimir("Envio", proceso.EnvioComprobantes());
            return 0;
        }

        private static void Imprimir(string paso, Resultados resultado)
        {
            Console.WriteLine(paso + ": " + resultado.Estado + Environment.NewLine + resultado.Mensaje);
        }
    }
}
