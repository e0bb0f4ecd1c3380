using CALLEMEX.Web.Funciones;
using Xunit;

namespace CALLEMEX.Tests
{
    public class FuncionesTests
    {
        [Fact]
        public void FnValidaCedula_AceptaCedulaValidaYRechazaDigitoVerificadorErrado()
        {
            Assert.True(Funciones.FnValidaCedula("1710034065"));
            Assert.False(Funciones.FnValidaCedula("1710034064"));
            // The credentials page passes the first ten characters of the RUC: "171003406-5" leaves nine digits.
            Assert.False(Funciones.FnValidaCedula("171003406-"));
        }
    }
}
