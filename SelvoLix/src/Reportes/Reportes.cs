using System;
using System.Data;

namespace SelvoLix.Reportes
{
    /// <summary>
    /// Tablas de datos de los reportes (.rdlc): una por origen de datos, con las columnas que el programa carga en ella.
    /// </summary>
    public class Reportes : DataSet
    {
        /// <summary>
        /// Origen FacturaRpt de FacturasA4.rdlc: los renglones de una venta (LogicaGlobal.FinanzasClass.GetFactura).
        /// </summary>
        public class FacturaDataTable : DataTable
        {
            public FacturaDataTable() : base("Factura")
            {
                Columnas(this, typeof(decimal), "TotalGeneral", "EntradaGeneral", "SaldoGeneral", "RecargoDescuentoGeneral");
                Columnas(this, typeof(string), "Codigo", "Producto");
                Columnas(this, typeof(decimal), "Cantidad", "Precio", "SubTotal", "Descuento", "Total");
            }
        }

        /// <summary>
        /// Origen Productos_Cantidad de Productos_Cantidad.rdlc: el stock (Listados.GetProductos_Cantidad).
        /// </summary>
        public class Productos_CantidadDataTable : DataTable
        {
            public Productos_CantidadDataTable() : base("Productos_Cantidad")
            {
                Columnas(this, typeof(string), "Nombre", "Categoria", "CodigoBarras", "CodigoProveedor");
                Columnas(this, typeof(decimal), "Cantidad");
                Columnas(this, typeof(string), "Unidad");
                Columnas(this, typeof(decimal), "CantidadU");
                Columnas(this, typeof(string), "CantidadFinal");
            }
        }

        /// <summary>
        /// Cabecera de la historia clínica: propietario y mascota (Logica.ClinicaClass.GetHistoriasClinicasSelvoLix_RPT).
        /// </summary>
        public class ClinicaDataTable : DataTable
        {
            public ClinicaDataTable() : base("Clinica")
            {
                Columnas(this, typeof(int), "ID");
                Columnas(this, typeof(string), "Cliente", "Region", "Direccion", "Telefonos", "Emails", "Mascota", "Raza", "Especie", "PelajePelo", "Caracter");
                Columnas(this, typeof(DateTime), "Nacimiento");
                Columnas(this, typeof(double), "Peso");
                Columnas(this, typeof(string), "Sexo", "OtrosDatos", "AntecedentesFamiliares");
            }
        }

        /// <summary>
        /// Entradas fechadas de la historia clínica, unidas a la cabecera por ID.
        /// </summary>
        public class Clinica2DataTable : DataTable
        {
            public Clinica2DataTable() : base("Clinica2")
            {
                Columnas(this, typeof(int), "ID");
                Columnas(this, typeof(DateTime), "Fecha");
                Columnas(this, typeof(string), "Usuario", "Texto");
            }
        }

        private static void Columnas(DataTable tabla, Type tipo, params string[] nombres)
        {
            foreach (string nombre in nombres)
                tabla.Columns.Add(nombre, tipo);
        }
    }
}
