using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Xunit;

namespace SelvoLix.Tests
{
    public class LogicaGlobalTests
    {
        private class Panel : AddPanel
        {
            public int inicializaciones, actualizaciones;
            public override void Inicializar() { base.Inicializar(); inicializaciones++; }
            public override void UpdateUI() { actualizaciones++; }
        }

        [Fact]
        public void AddFormShowsModulesByTitle()
        {
            // Windows such as frmMovimientos register modules under their titles and are then
            // asked for "Compras" or "Cobro deudas": the first module opens at once, another one
            // is initialised when first shown and only refreshed after that.
            using (AddForm form = new AddForm("Movimientos", null))
            {
                Panel ventas = new Panel(), compras = new Panel();
                form.Mascota = new Mascota(7, "Luna");
                form.AddModulo(new Modulo("Ventas", null, null, ventas, 9));
                form.AddModulo(new Modulo("Compras", null, null, compras, 11));
                Assert.Equal(1, ventas.inicializaciones);
                Assert.Equal(0, compras.inicializaciones);

                form.Show();
                form.MuestraModulo("Compras");
                form.MuestraModulo("Ventas");
                form.MuestraModulo("Compras");
                form.MuestraModulo("Pago acreedores");
                Assert.Equal(1, compras.inicializaciones);
                Assert.Equal(1, compras.actualizaciones);
                Assert.True(compras.Visible && !ventas.Visible);
                Assert.Same(compras, form.GetModulo("Compras"));
                Assert.Null(form.GetModulo("Pago acreedores"));
                Assert.Equal(7, compras.GetTablaEntidad().Id);
            }
        }
    }
}
