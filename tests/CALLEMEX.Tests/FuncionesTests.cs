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
        }
    }
}
