namespace Once.Logicas.TableDef
{
    /// <summary>
    /// Nombres de tablas y columnas de la base, para armar SQL y rótulos sin escribirlos a mano.
    /// MascotasEC.Diagnostico y EstudiosCItems.Valor solo se usan como claves de rótulos.
    /// </summary>
    public static class Once60TableDef
    {
        public class Columna
        {
            public Columna(string columnName) { ColumnName = columnName; }

            public string ColumnName { get; private set; }

            public string TableDotColumnName(string tableName)
            {
                return tableName + "." + ColumnName;
            }
        }

        public static class AccesosAFicha
        {
            public const string TableName = "AccesosAFicha";
            public static readonly Columna TablaEntidad = new Columna("TablaEntidad"), ValorEntidad = new Columna("ValorEntidad"), FechaHora = new Columna("FechaHora");
        }

        public static class Clientes
        {
            public const string TableName = "Clientes";
            public static readonly Columna ID = new Columna("ID");
        }

        public static class Diagnosticos
        {
            public const string TableName = "Diagnosticos";
            public static readonly Columna IDTratamiento = new Columna("IDTratamiento");
        }

        public static class EstudiosCItems
        {
            public const string TableName = "EstudiosCItems";
            public static readonly Columna ID = new Columna("ID"), Item = new Columna("Item"), IDUnidad = new Columna("IDUnidad"),
                Minimo = new Columna("Minimo"), Maximo = new Columna("Maximo"), Valor = new Columna("Valor");
        }

        public static class Mascotas
        {
            public const string TableName = "Mascotas";
            public static readonly Columna ID = new Columna("ID");
        }

        public static class MascotasEC
        {
            public const string TableName = "MascotasEC";
            public static readonly Columna IDEstudio_ProductosServicios = new Columna("IDEstudio_ProductosServicios"), Diagnostico = new Columna("Diagnostico"),
                Notas = new Columna("Notas");
        }

        public static class MascotasECDetalle
        {
            public const string TableName = "MascotasECDetalle";
            public static readonly Columna IDMascotasEC = new Columna("IDMascotasEC"), IDEstudiosCItem = new Columna("IDEstudiosCItem"), Valor = new Columna("Valor");
        }

        public static class MascotasEI
        {
            public const string TableName = "MascotasEI";
            public static readonly Columna IDEstudio_ProductosServicios = new Columna("IDEstudio_ProductosServicios"), IDDiagnostico = new Columna("IDDiagnostico"),
                Notas = new Columna("Notas");
        }

        public static class Productos
        {
            public const string TableName = "Productos";
            public static readonly Columna ID = new Columna("ID"), Nombre = new Columna("Nombre");
        }

        public static class ProductosUnidades
        {
            public const string TableName = "ProductosUnidades";
            public static readonly Columna ID = new Columna("ID"), Nombre = new Columna("Nombre");
        }

        public static class Recursos
        {
            public const string TableName = "Recursos";
            public static readonly Columna ID = new Columna("ID"), TablaEntidad = new Columna("TablaEntidad"), IDEntidad = new Columna("IDEntidad"),
                Ruta = new Columna("Ruta"), Descripcion = new Columna("Descripcion");
        }

        public static class Suministro
        {
            public const string TableName = "Suministro";
            public static readonly Columna ID = new Columna("ID"), IDCliente = new Columna("IDCliente"), IDMascota = new Columna("IDMascota"),
                IDProducto = new Columna("IDProducto"), FechaTentativa = new Columna("FechaTentativa"), FechaSuministro = new Columna("FechaSuministro");
        }

        public static class SuministroTemporal
        {
            public const string TableName = "SuministroTemporal";
            public static readonly Columna IDSuministro = new Columna("IDSuministro"), CadenciaDia = new Columna("CadenciaDia"),
                ConsumoDia = new Columna("ConsumoDia"), FechaInicio = new Columna("FechaInicio");
        }
    }
}
