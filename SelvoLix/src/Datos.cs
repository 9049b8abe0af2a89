/*
 * Datos is a DataSet whose constructor builds the whole schema from compact column strings: Tabla
 * passes each list to Definir, which parses the type codes into DataColumns and primary keys, and
 * Relaciones then links the tables through Relacion. Every table must exist before Relaciones
 * runs, because Relacion looks both tables up by name and reads the parent's PrimaryKey. The typed
 * properties and ListaTiposComprobantesDataTable expose the tables that are requested by name. The
 * IDataSetInfo methods store checks, indexes, seed rows and SQL in ExtendedProperties under
 * prefixed keys for RuntimeConnection.CreateTables to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Once.Data;

namespace SelvoLix
{
    /// <summary>
    /// Esquema de la base de datos: todas las tablas con sus tipos, claves y relaciones. PrimerInicio
    /// llama a Init (datos iniciales, índices) y crea todo con CreateTables; UpdateClass toma tablas
    /// sueltas (new Datos().ClientesAmpliado) y relaciones (CreateRelations) para las actualizaciones.
    /// Las relaciones se llaman Padre_Hija (con un número si se repiten) y pasan a ser el nombre de la
    /// restricción FOREIGN KEY en la base.
    /// </summary>
    public partial class Datos : DataSet, IDataSetInfo
    {
        /// <summary>
        /// Tables are added in the order written and Relaciones is the last step; adding two tables
        /// with the same name makes Tables.Add throw.
        /// </summary>
        public Datos() : base("Datos")
        {
            //Propietarios
            Tabla("Clientes", "ID", "Nombre T!", "IDRegion L", "Direccion T", "Telefonos T", "Emails T", "IdentificacionRegional T40",
                "Notas M", "FechaIngreso D", "FechaNacimiento D");
            // "IDCliente L*" makes IDCliente an Int32 and the whole primary key, so there is at
            // most one ClientesAmpliado row per client and its relation to Clientes gets a
            // cascading constraint.
            Tabla("ClientesAmpliado", "IDCliente L*", "IDTipoIdentificacionRegional L", "ValorIdentificacionRegional T", "IDMarketing L",
                "FechaNacimiento D", "IDEstadoCivil L", "Empresa T", "Cargo T", "TelefonosLaborales T", "PaginaWeb T", "IDTipoFiscal L",
                "ValorFiscal T", "ListaPrecios L", "Calle T", "Numero T", "Entre T", "Y T", "Barrio T", "Manzana T", "Casa T", "Torre T",
                "Piso T", "Departamento T", "Zona T", "CodigoZona T", "IDCobrador L", "IDVendedor L", "IDPromotor L", "Notas M",
                "CodigoPersonalizado T");
            Tabla("ClientesComunicacion", "IDCliente L*", "PlanificadasTarea B", "Email B", "Sms B", "Llamada B", "Carta B", "WhatsApp B", "LlamadaIP B");
            // "Deuda $=0" is split at the equals sign: the type is $, so the column is Decimal,
            // and "0" becomes its default value of 0.
            Tabla("ClientesFlags", "IDCliente L*", "EsBuenComprador B", "EsFrecuente B", "Deuda $=0", "DeudasDemoradas L", "DeudasNoDemoradas L",
                "FaltaEmail B", "FaltaTelefono B", "FaltaDireccion B", "FaltaWhatsApp B", "EsDemoraDeudas B", "FechaHoraUltimoPagoDeuda D");
            // A bare "ID" has no type part, so Definir treats it as C: an auto-increment Int32
            // primary key starting at 1. "IDCliente L!" is an Int32 that refuses null.
            Tabla("ClientesHistorial", "ID", "IDCliente L!", "IDUsuario L", "Fecha D", "RtfCode M", "Texto M");
            Tabla("ClientesMarketing", "ID", "Nombre T!");
            Tabla("ClientesMediosComunicacion", "ID", "IDCliente L!", "Nombre T");
            Tabla("ClientesBancos", "ID", "IDCliente L!", "IDBanco L", "NumeroCuenta T", "IDTipoCuenta L", "CodigoBancarioUnico T");
            Tabla("ClientesTarjetas", "ID", "IDCliente L!", "IDTarjeta L", "Numero T", "CodigoSeguridad T");
            // IDPlan carries "!", so every ClientesOS row must name a plan, while the form of
            // payment may stay null.
            Tabla("ClientesOS", "IDCliente L*", "IDPlan L!", "Grupo T", "NumeroSolicitud T", "FechaHastaVigencia D", "IDFormaPago L", "FechaInicio D");
            Tabla("ClientesOSPlanes", "ID", "Nombre T!", "Monto F", "Vigencia L");
            Tabla("ClientesOSFormasPago", "ID", "Nombre T!");
            Tabla("ClientesOSPagos", "ID", "IDCliente L!", "Fecha D", "Monto $", "IDUsuario L", "FechaHora D", "IDTipoPago L", "Pago $",
                "IDTipoComprobante L", "Comprobante T", "Cancelado B");
            // No relation is defined for this table; TablaEntidad and ValorEntidad are plain text
            // and integer columns that nothing links to a parent.
            Tabla("AccesosAFicha", "ID", "TablaEntidad T", "ValorEntidad L", "FechaHora D");

            //Listas
            Tabla("ListaRegiones", "ID", "Nombre T!", "Cp T", "PrefijoTelefonico T");
            // These six lists share the same shape: an auto-increment ID and a non-null Nombre of
            // up to 255 characters.
            foreach (string lista in new[] { "ListaTiposIdentificacion", "ListaEstadosCiviles", "ListaTiposFiscales", "ListaBancos", "ListaTarjetas", "ListaTiposPagos" })
                Tabla(lista, "ID", "Nombre T!");
            // Added as its own subclass rather than through Tabla, so the ListaTiposComprobantes
            // property can cast the table back to that type.
            Tables.Add(new ListaTiposComprobantesDataTable());

            //Usuarios
            Tabla("Usuarios", "ID", "Nombre T!", "IDRegion L", "Direccion T", "Telefonos T", "Emails T", "Contraseña T", "IDTipo L", "Notas M",
                "IDPeriodoLaboral L", "FechaNacimiento D");
            // Each of these single-name tables gets ID as its only key column, which is what
            // Relacion reads as the parent side.
            Tabla("UsuariosTipos", "ID", "Nombre T!");
            Tabla("UsuariosComunicacion", "IDUsuario L*", "Email B", "Sms B", "Llamada B", "Carta B", "WhatsApp B", "LlamadaIP B");
            // IDUsuario and IDModulo are both required, but the key is only the ID column, so the
            // pair itself is not a key.
            Tabla("UsuariosPermisos", "ID", "IDUsuario L!", "IDModulo L!", "Ver B", "Nuevo B", "Modificar B", "Eliminar B");
            Tabla("UsuariosPermisosModulos", "ID", "Nombre T!");

            //Mascotas
            Tabla("Mascotas", "ID", "IDCliente L!", "Nombre T!", "IDRaza L", "IDPelajePelo L", "IDCaracter L", "Nacimiento D", "Peso F", "IDSexo L",
                "Deceso B", "Chip T", "Notas M", "FechaIngreso D");
            // Keyed by IDMascota alone, so it holds at most one row per pet; the same pattern is
            // used by MascotasFlags.
            Tabla("MascotasAmpliado", "IDMascota L*", "IDHabitat L", "IDDieta L", "IDAltura L", "SeñasParticulares M", "CodigoPersonalizado T");
            Tabla("MascotasFlags", "IDMascota L*", "IDUltimoAlimentoConsumido L");
            // Nine more ID plus Nombre lists, defined in one loop.
            foreach (string lista in new[] { "MascotasEspecies", "MascotasPelajesPelos", "MascotasCaracteres", "MascotasSexos", "MascotasHabitats",
                "MascotasDietas", "MascotasAlturas", "MascotasHospedajeTipos", "MascotasAntecedentesFamiliaresSujetos" })
                Tabla(lista, "ID", "Nombre T!");
            // IDEspecie may be null; it is linked to MascotasEspecies in Relaciones.
            Tabla("MascotasRazas", "ID", "Nombre T!", "IDEspecie L");
            // The pet link goes to MascotasAmpliado rather than Mascotas, whose key column is also
            // IDMascota; patologia, sujeto and pet are all required.
            Tabla("MascotasAntecedentesFamiliares", "ID", "IDMascota L!", "IDSujeto L!", "IDPatologia L!", "Notas M");
            // Canil is a plain Int32; only IDMascota and IDTipo are related to other tables.
            Tabla("MascotasHospedaje", "ID", "IDMascota L!", "FechaInicio D", "FechaFin D", "IDTipo L", "Canil L");

            //Clínica
            Tabla("MascotasClinica", "ID", "IDMascota L!", "IDUsuario L!", "Fecha D!");
            // Keyed by the clinic visit id, so there is at most one exploration per visit, and it
            // cascades with the visit.
            Tabla("MascotasClinicaExploracion", "IDMascotasClinica L*", "Temperatura F", "Peso F", "RtfCode M", "Texto M");
            // MascotasEC and MascotasEI share one shape and are each keyed by the visit id, so a
            // visit has at most one record of each kind.
            Tabla("MascotasEC", "IDMascotasClinica L*", "IDEstudio_ProductosServicios L!", "IDDiagnostico L", "Notas M");
            Tabla("MascotasEI", "IDMascotasClinica L*", "IDEstudio_ProductosServicios L!", "IDDiagnostico L", "Notas M");
            // Each result is stored as text in Valor, one row per item of the study.
            Tabla("MascotasECDetalle", "ID", "IDMascotasEC L!", "IDEstudiosCItem L!", "Valor T");
            // Minimo and Maximo are Double and may be null.
            Tabla("EstudiosCItems", "ID", "Item T!", "IDUnidad L", "Minimo F", "Maximo F");
            Tabla("EstudiosCDetalle", "ID", "IDProducto L!", "IDEstudiosCItems L!");
            // IDTratamiento may be null; it points to Tratamientos through Relaciones.
            Tabla("Diagnosticos", "ID", "Nombre T!", "IDTratamiento L");
            foreach (string lista in new[] { "DiagnosticosClases", "Sintomas", "Tratamientos" })
                Tabla(lista, "ID", "Nombre T!");
            // Link tables with their own ID key; both foreign ids are required, and the pair
            // itself is not a key.
            Tabla("X_Diagnosticos_DiagnosticosClases", "ID", "IDDiagnostico L!", "IDDiagnosticoClase L!");
            Tabla("X_Sintomas_Diagnosticos", "ID", "IDSintoma L!", "IDDiagnostico L!");
            // Only the user, the product and FechaTentativa are required; pet, client and
            // FechaSuministro may stay null.
            Tabla("Suministro", "ID", "IDUsuario L!", "IDMascota L", "IDCliente L", "IDProducto L!", "FechaTentativa D!", "FechaSuministro D");
            // PlanStr is a memo column, so its MaxLength is -1 and it has no length limit.
            Tabla("SuministroPlan", "ID", "Nombre T", "PlanStr M", "IDEspecieAux L", "EdadIdealHastaAux T");
            // Una fila por suministro pendiente, que se reapunta al siguiente; los tres datos se guardan como texto.
            Tabla("SuministroTemporal", "IDSuministro L*", "CadenciaDia T", "ConsumoDia T", "FechaInicio T");

            //Productos
            Tabla("Productos", "ID", "Nombre T!", "IDCategoria L!", "Cantidad $!=0", "IDUnidad L!", "CantidadU $!=0", "Costo $!=0",
                "Precio1 $!=0", "Precio2 $!=0", "Precio3 $!=0", "Precio4 $!=0",
                "Precio1Impuesto F!=0", "Precio2Impuesto F!=0", "Precio3Impuesto F!=0", "Precio4Impuesto F!=0", "CantidadMinima $!=0",
                "CodigoProveedor T", "CodigoBarras T",
                "Precio1Porcentaje F!=0", "Precio2Porcentaje F!=0", "Precio3Porcentaje F!=0", "Precio4Porcentaje F!=0",
                "IDPrecio1Calcular L", "IDPrecio2Calcular L", "IDPrecio3Calcular L", "IDPrecio4Calcular L",
                "PrecioUnidadCompleja $!=0", "Vence B", "Notas M");
            // The B columns default to false, so a new category is neither plannable nor a service
            // or food category until set.
            Tabla("ProductosCategorias", "ID", "Nombre T!", "IDServicioAsociadoAux L", "EsPlanificable B", "EsCategoriaServicios B",
                "PorcentajeGanancia F", "EsCategoriaAlimentos B");
            // "L=0" gives TiempoPromedio a default of 0; keyed by IDProducto, so a product has at
            // most one services row.
            Tabla("ProductosServicios", "IDProducto L*", "TiempoPromedio L=0", "IDUsuarioComunmenteAsignado L", "RutaIconoAgenda T",
                "RutaIconoAgendaChico T", "EsEstudioComplementario B", "EsEstudioPorImagen B");
            Tabla("ProductosUnidades", "ID", "Nombre T!");
            Tabla("ProductosPreciosCalcular", "ID", "Nombre T!");
            // "Cantidad $!" is required but has no default, unlike the "$!=0" columns in
            // Productos.
            Tabla("ProductosVencimientos", "ID", "IDProducto L!", "Cantidad $!", "FechaElaboracion D", "FechaVencimiento D!");
            // IDUnidad may be null even though the product itself is required.
            Tabla("UsoInterno", "ID", "IDUsuario L!", "FechaHora D!", "IDProducto L!", "Cantidad $!", "IDUnidad L");

            //Ventas, compras y pagos
            Tabla("Ventas", "ID", "IDCliente L", "IDMascota L", "IDUsuario L!", "FechaHora D!", "SubTotal $!", "DescuentoRecargo $!", "Total $!",
                "IDTipoComprobante L", "NumeroComprobante L", "NumeroComprobanteSerie L", "Facturado B", "Cancelado B");
            // Unidad is stored as text on each detail line, while Precio and Cantidad are required
            // Decimal values.
            Tabla("VentasDetalle", "ID", "IDVenta L!", "IDProducto L!", "Precio $!", "Cantidad $!", "Unidad T", "Impuesto $", "DescuentoRecargo $", "SubTotal $");
            // IDTipoPago and Pago are required on every payment; IDTipoComprobante may be null.
            Tabla("VentasPagos", "ID", "IDVenta L!", "IDUsuario L!", "FechaHora D!", "IDTipoPago L!", "Pago $!", "IDTipoComprobante L", "Comprobante T", "Cancelado B");
            // IDProveedor may be null, so a purchase can be saved without a supplier.
            Tabla("Compras", "ID", "IDProveedor L", "IDUsuario L!", "FechaHora D!", "SubTotal $!", "DescuentoRecargo $!", "Total $!",
                "IDTipoComprobante L", "Comprobante T", "Cancelado B");
            // Same column layout as VentasDetalle, linked to Compras instead of Ventas.
            Tabla("ComprasDetalle", "ID", "IDCompra L!", "IDProducto L!", "Precio $!", "Cantidad $!", "Unidad T", "Impuesto $", "DescuentoRecargo $", "SubTotal $");
            // Same layout as VentasPagos, linked to Compras instead of Ventas.
            Tabla("ComprasPagos", "ID", "IDCompra L!", "IDUsuario L!", "FechaHora D!", "IDTipoPago L!", "Pago $!", "IDTipoComprobante L", "Comprobante T", "Cancelado B");
            // Has the same contact columns as Clientes and Usuarios, plus its own fiscal and
            // representative fields.
            Tabla("Proveedores", "ID", "Nombre T!", "IDRegion L", "Direccion T", "Telefonos T", "Emails T", "IDTipoFiscal L", "ValorFiscal T",
                "PaginaWeb T", "Representantes T", "Notas M", "FechaNacimiento D");
            // Keyed by IDProveedor, so there is one row of contact flags per supplier.
            Tabla("ProveedoresComunicacion", "IDProveedor L*", "Email B", "Sms B", "Llamada B", "Carta B", "WhatsApp B", "LlamadaIP B");

            //Agenda, tareas y recursos
            Tabla("Agenda", "ID", "Descripcion M", "FechaHora D!", "Alarma D", "IDUsuario L!", "IDTipo L", "IDServicio L", "IDMascota L",
                "IDCliente L", "Realizado B", "CierrePerfil B");
            // Linked as the parent of Agenda.IDTipo.
            Tabla("AgendaTipos", "ID", "Nombre T!");
            // IDEntidad is text and ValorEntidad an integer; neither has a relation, so they are
            // not checked against any table.
            Tabla("TareasDoctorVet", "ID", "TablaEntidad T", "IDEntidad T", "ValorEntidad L", "FechaHoraCreacion D", "FechaHoraEjecucion D",
                "TiposTareasDoctorVet L", "TiposMediosTareasDoctorVet L", "IDMensajeriaTextos L", "Texto M", "Asunto T", "TipoNoEjecucion L");
            // Both type columns are required Int32 values; their values are listed in the nested
            // MensajeriaTextos enums below.
            Tabla("MensajeriaTextos", "ID", "TiposTareasDoctorVet L!", "TiposMediosTareasDoctorVet L!", "IDCategoriaAux L", "Texto M", "Asunto T");
            // Only IDTipo is related; TablaEntidad and IDEntidad are not tied to any table.
            Tabla("Recursos", "ID", "TablaEntidad T", "IDEntidad L", "Ruta T", "Descripcion T", "IDTipo L", "Numero L");
            // Linked as the parent of Recursos.IDTipo.
            Tabla("RecursosTipos", "ID", "Nombre T!");

            // Catálogos que Hoy.PrimerInicio copia a sus tablas (INSERT ... SELECT); no se mapean (empiezan con "__").
            Tabla("___prePackedRazas", "ES T", "IDEsp L");
            // These catalogue tables have no C or * column, so Definir gives them no primary key
            // and they cannot be a parent in Relacion.
            Tabla("___prePackedPelajesPelos", "ES T");
            // One text column ES per row.
            Tabla("___prePackedDiagnosticos1", "ES T");
            // One text column ES per row.
            Tabla("___prePackedSintomas", "ES T");
            // Two plain Int32 columns, without a key or relations.
            Tabla("___prePackedX_Sintomas_Diagnosticos", "IDSintoma L", "IDDiagnostico L");
            // One text column ES per row.
            Tabla("___prePackedAntecedentesExOS", "ES T");
            // Two plain Int32 columns, without a key or relations.
            Tabla("___prePackedEstudiosCDetalle", "IDProducto L", "IDEstudiosCItems L");

            // Runs last because every Relacion call needs both of its tables already in Tables.
            Relaciones();
        }

        /// <summary>
        /// Each call links the parent's first key column to one or more child columns; the parent
        /// must therefore have a primary key.
        /// </summary>
        void Relaciones()
        {
            // Named ListaRegiones_Clientes; without a constraint, because IDRegion is not part of
            // the key of Clientes.
            Relacion("ListaRegiones", "Clientes", "IDRegion");
            // Cascades, because IDCliente is the primary key of ClientesAmpliado.
            Relacion("Clientes", "ClientesAmpliado", "IDCliente");
            Relacion("ListaTiposIdentificacion", "ClientesAmpliado", "IDTipoIdentificacionRegional");
            Relacion("ClientesMarketing", "ClientesAmpliado", "IDMarketing");
            Relacion("ListaEstadosCiviles", "ClientesAmpliado", "IDEstadoCivil");
            Relacion("ListaTiposFiscales", "ClientesAmpliado", "IDTipoFiscal");
            // Three columns give three relations: the first is named Usuarios_ClientesAmpliado;
            // for the second that name is taken, so i = 1 gives Usuarios_ClientesAmpliado1; for
            // the third, 1 is taken too and i = 2 gives Usuarios_ClientesAmpliado2.
            Relacion("Usuarios", "ClientesAmpliado", "IDCobrador", "IDVendedor", "IDPromotor");
            Relacion("Clientes", "ClientesComunicacion", "IDCliente");
            Relacion("Clientes", "ClientesFlags", "IDCliente");
            Relacion("Clientes", "ClientesHistorial", "IDCliente");
            Relacion("Usuarios", "ClientesHistorial", "IDUsuario");
            Relacion("Clientes", "ClientesMediosComunicacion", "IDCliente");
            Relacion("Clientes", "ClientesBancos", "IDCliente");
            Relacion("ListaBancos", "ClientesBancos", "IDBanco");
            Relacion("Clientes", "ClientesTarjetas", "IDCliente");
            Relacion("ListaTarjetas", "ClientesTarjetas", "IDTarjeta");
            Relacion("Clientes", "ClientesOS", "IDCliente");
            Relacion("ClientesOSPlanes", "ClientesOS", "IDPlan");
            Relacion("ClientesOSFormasPago", "ClientesOS", "IDFormaPago");
            Relacion("Clientes", "ClientesOSPagos", "IDCliente");
            Relacion("Usuarios", "ClientesOSPagos", "IDUsuario");
            Relacion("ListaTiposPagos", "ClientesOSPagos", "IDTipoPago");
            // The parent is the ListaTiposComprobantesDataTable, whose key is its auto-increment
            // ID.
            Relacion("ListaTiposComprobantes", "ClientesOSPagos", "IDTipoComprobante");

            Relacion("ListaRegiones", "Usuarios", "IDRegion");
            Relacion("UsuariosTipos", "Usuarios", "IDTipo");
            Relacion("Usuarios", "UsuariosComunicacion", "IDUsuario");
            Relacion("Usuarios", "UsuariosPermisos", "IDUsuario");
            Relacion("UsuariosPermisosModulos", "UsuariosPermisos", "IDModulo");

            // Named Clientes_Mascotas, the one name that Relacion makes cascade although IDCliente
            // is not in the key of Mascotas.
            Relacion("Clientes", "Mascotas", "IDCliente");
            Relacion("MascotasRazas", "Mascotas", "IDRaza");
            Relacion("MascotasPelajesPelos", "Mascotas", "IDPelajePelo");
            Relacion("MascotasCaracteres", "Mascotas", "IDCaracter");
            Relacion("MascotasSexos", "Mascotas", "IDSexo");
            Relacion("MascotasEspecies", "MascotasRazas", "IDEspecie");
            // Cascades, because IDMascota is the key of MascotasAmpliado.
            Relacion("Mascotas", "MascotasAmpliado", "IDMascota");
            Relacion("MascotasHabitats", "MascotasAmpliado", "IDHabitat");
            Relacion("MascotasDietas", "MascotasAmpliado", "IDDieta");
            Relacion("MascotasAlturas", "MascotasAmpliado", "IDAltura");
            Relacion("Mascotas", "MascotasFlags", "IDMascota");
            // The last food eaten is a product id, so MascotasFlags points to Productos.
            Relacion("Productos", "MascotasFlags", "IDUltimoAlimentoConsumido");
            // The parent's key is IDMascota, so this child hangs from the extended pet row rather
            // than from Mascotas.
            Relacion("MascotasAmpliado", "MascotasAntecedentesFamiliares", "IDMascota");
            Relacion("MascotasAntecedentesFamiliaresSujetos", "MascotasAntecedentesFamiliares", "IDSujeto");
            // The pathology column points to Diagnosticos.
            Relacion("Diagnosticos", "MascotasAntecedentesFamiliares", "IDPatologia");
            Relacion("Mascotas", "MascotasHospedaje", "IDMascota");
            Relacion("MascotasHospedajeTipos", "MascotasHospedaje", "IDTipo");

            Relacion("Mascotas", "MascotasClinica", "IDMascota");
            Relacion("Usuarios", "MascotasClinica", "IDUsuario");
            Relacion("MascotasClinica", "MascotasClinicaExploracion", "IDMascotasClinica");
            // Both study tables get the same three relations, so their names are Parent_MascotasEC
            // and Parent_MascotasEI.
            foreach (string estudio in new[] { "MascotasEC", "MascotasEI" })
            {
                // Cascades, because IDMascotasClinica is the key of each study table.
                Relacion("MascotasClinica", estudio, "IDMascotasClinica");
                // A study is a product (its name and its ProductosServicios flags join through Productos): version 743 put this relation
                // in place of the one to ProductosServicios, and flags products that have no ProductosServicios row.
                Relacion("Productos", estudio, "IDEstudio_ProductosServicios");
                // The diagnosis is optional in both study tables, so no constraint is added.
                Relacion("Diagnosticos", estudio, "IDDiagnostico");
            }
            // Without a constraint, because IDMascotasEC is not the key of MascotasECDetalle,
            // whose key is its own ID.
            Relacion("MascotasEC", "MascotasECDetalle", "IDMascotasEC");
            // Each detail row points to one item definition.
            Relacion("EstudiosCItems", "MascotasECDetalle", "IDEstudiosCItem");
            // An item's unit comes from the products' unit list.
            Relacion("ProductosUnidades", "EstudiosCItems", "IDUnidad");
            // Links a product to the item definitions of its study.
            Relacion("Productos", "EstudiosCDetalle", "IDProducto");
            Relacion("EstudiosCItems", "EstudiosCDetalle", "IDEstudiosCItems");
            // Diagnosticos is the child here, so treatments are the parent side.
            Relacion("Tratamientos", "Diagnosticos", "IDTratamiento");
            // Links the classes to each diagnosis.
            Relacion("Diagnosticos", "X_Diagnosticos_DiagnosticosClases", "IDDiagnostico");
            Relacion("DiagnosticosClases", "X_Diagnosticos_DiagnosticosClases", "IDDiagnosticoClase");
            // Links symptoms to the diagnoses.
            Relacion("Sintomas", "X_Sintomas_Diagnosticos", "IDSintoma");
            Relacion("Diagnosticos", "X_Sintomas_Diagnosticos", "IDDiagnostico");
            // Supply records point to users, pets, clients and products, with only users and
            // products required.
            Relacion("Usuarios", "Suministro", "IDUsuario");
            Relacion("Mascotas", "Suministro", "IDMascota");
            Relacion("Clientes", "Suministro", "IDCliente");
            Relacion("Productos", "Suministro", "IDProducto");
            // The species link is auxiliary and may be null.
            Relacion("MascotasEspecies", "SuministroPlan", "IDEspecieAux");
            // Cascades, because IDSuministro is the key of SuministroTemporal, so its temporary
            // row goes with the supply record.
            Relacion("Suministro", "SuministroTemporal", "IDSuministro");

            // ProductosCategorias.IDServicioAsociadoAux queda sin relación: la versión 710 quitó
            // ProductosServicios_ProductosCategorias.
            Relacion("ProductosCategorias", "Productos", "IDCategoria");
            // Links each product to its unit.
            Relacion("ProductosUnidades", "Productos", "IDUnidad");
            // Four columns give ProductosPreciosCalcular_Productos and then the names ending in 1,
            // 2 and 3.
            Relacion("ProductosPreciosCalcular", "Productos", "IDPrecio1Calcular", "IDPrecio2Calcular", "IDPrecio3Calcular", "IDPrecio4Calcular");
            // Cascades, because IDProducto is the key of ProductosServicios.
            Relacion("Productos", "ProductosServicios", "IDProducto");
            Relacion("Usuarios", "ProductosServicios", "IDUsuarioComunmenteAsignado");
            // Several expiry rows can belong to one product, since the key is their own ID.
            Relacion("Productos", "ProductosVencimientos", "IDProducto");
            Relacion("Usuarios", "UsoInterno", "IDUsuario");
            Relacion("Productos", "UsoInterno", "IDProducto");
            Relacion("ProductosUnidades", "UsoInterno", "IDUnidad");

            // Client and pet are both nullable on Ventas, so sales need not belong to either.
            Relacion("Clientes", "Ventas", "IDCliente");
            Relacion("Mascotas", "Ventas", "IDMascota");
            Relacion("Usuarios", "Ventas", "IDUsuario");
            Relacion("ListaTiposComprobantes", "Ventas", "IDTipoComprobante");
            // Without a constraint, because IDVenta is not part of the detail key.
            Relacion("Ventas", "VentasDetalle", "IDVenta");
            Relacion("Productos", "VentasDetalle", "IDProducto");
            Relacion("Ventas", "VentasPagos", "IDVenta");
            Relacion("Usuarios", "VentasPagos", "IDUsuario");
            Relacion("ListaTiposPagos", "VentasPagos", "IDTipoPago");
            Relacion("ListaTiposComprobantes", "VentasPagos", "IDTipoComprobante");
            // Links purchases to their supplier.
            Relacion("Proveedores", "Compras", "IDProveedor");
            Relacion("Usuarios", "Compras", "IDUsuario");
            Relacion("ListaTiposComprobantes", "Compras", "IDTipoComprobante");
            Relacion("Compras", "ComprasDetalle", "IDCompra");
            Relacion("Productos", "ComprasDetalle", "IDProducto");
            Relacion("Compras", "ComprasPagos", "IDCompra");
            Relacion("Usuarios", "ComprasPagos", "IDUsuario");
            Relacion("ListaTiposPagos", "ComprasPagos", "IDTipoPago");
            Relacion("ListaTiposComprobantes", "ComprasPagos", "IDTipoComprobante");
            Relacion("ListaRegiones", "Proveedores", "IDRegion");
            Relacion("ListaTiposFiscales", "Proveedores", "IDTipoFiscal");
            // Cascades, because IDProveedor is the key of ProveedoresComunicacion.
            Relacion("Proveedores", "ProveedoresComunicacion", "IDProveedor");

            Relacion("Usuarios", "Agenda", "IDUsuario");
            Relacion("AgendaTipos", "Agenda", "IDTipo");
            // The agenda service column points to Productos.
            Relacion("Productos", "Agenda", "IDServicio");
            Relacion("Mascotas", "Agenda", "IDMascota");
            Relacion("Clientes", "Agenda", "IDCliente");
            // Links each task to the text it uses.
            Relacion("MensajeriaTextos", "TareasDoctorVet", "IDMensajeriaTextos");
            // Links message texts to product categories through the auxiliary category column.
            Relacion("ProductosCategorias", "MensajeriaTextos", "IDCategoriaAux");
            // Recursos gets only its type relation; the entity columns stay unlinked.
            Relacion("RecursosTipos", "Recursos", "IDTipo");
        }

        #region Tablas que el código pide por nombre

        /// <summary>
        /// These properties read Tables by name each time, and the constructor creates every one of
        /// them, so they return the same table objects.
        /// </summary>
        public DataTable AccesosAFicha { get { return Tables["AccesosAFicha"]; } }
        public DataTable ClientesAmpliado { get { return Tables["ClientesAmpliado"]; } }
        public DataTable ClientesOSPagos { get { return Tables["ClientesOSPagos"]; } }
        public DataTable Diagnosticos { get { return Tables["Diagnosticos"]; } }
        public DataTable EstudiosCDetalle { get { return Tables["EstudiosCDetalle"]; } }
        /// <summary>
        /// The cast holds because the constructor adds this table as a
        /// ListaTiposComprobantesDataTable.
        /// </summary>
        public ListaTiposComprobantesDataTable ListaTiposComprobantes { get { return (ListaTiposComprobantesDataTable)Tables["ListaTiposComprobantes"]; } }
        public DataTable MascotasAmpliado { get { return Tables["MascotasAmpliado"]; } }
        public DataTable MascotasEC { get { return Tables["MascotasEC"]; } }
        public DataTable MascotasEI { get { return Tables["MascotasEI"]; } }
        public DataTable ProductosServicios { get { return Tables["ProductosServicios"]; } }

        /// <summary>
        /// La tabla de tipos de comprobante, que UpdateClass también crea o completa por sí sola.
        /// </summary>
        public class ListaTiposComprobantesDataTable : DataTable
        {
            /// <summary>
            /// Uses the same static Definir as Tabla; "Serie L!=0" and "Numero L!=0" are required
            /// integers that start at 0.
            /// </summary>
            public ListaTiposComprobantesDataTable() : base("ListaTiposComprobantes")
            {
                Definir(this, "ID", "Nombre T!", "DenominacionCorta T", "Serie L!=0", "Numero L!=0", "UsarSerie B",
                    "DigitosPresentacionNumero L", "DigitosPresentacionSerie L", "MaximoNumero L=0", "EsComprobanteMovimiento B");
            }
        }

        /// <summary>
        /// Valores que se guardan en MensajeriaTextos.TiposTareasDoctorVet y .TiposMediosTareasDoctorVet:
        /// los de los enumerados de Once.LogicaGlobal con los que se buscan los textos.
        /// </summary>
        public static class MensajeriaTextos
        {
            /// <summary>
            /// Each member copies the value of a Once.LogicaGlobal.TiposTareasDoctorVet member, so
            /// a cast between the two enums keeps the same number.
            /// </summary>
            public enum TiposTareasDoctorVet
            {
                Planificadas = global::Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Categorias_Producto,
                PlanificadasEventualVencimientoX = global::Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX,
                Deuda = global::Once.LogicaGlobal.TiposTareasDoctorVet.AvisoDeuda,
                NuevosClientes = global::Once.LogicaGlobal.TiposTareasDoctorVet.AgradecimientoNuevosClientes,
                ExFrecuentes = global::Once.LogicaGlobal.TiposTareasDoctorVet.AvisoExFrecuente,
                CumpleañosCliente = global::Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente,
                CumpleañosMascota = global::Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota
            }

            /// <summary>
            /// Email is the only medium, with the same value as in Once.LogicaGlobal.
            /// </summary>
            public enum TiposMediosTareasDoctorVet
            {
                Email = global::Once.LogicaGlobal.TiposMediosTareasDoctorVet.Email
            }
        }

        #endregion

        #region Definición

        /// <summary>
        /// Builds the table, lets Definir add its columns and key, and adds it to the DataSet in
        /// one step.
        /// </summary>
        void Tabla(string nombre, params string[] columnas)
        {
            Tables.Add(Definir(new DataTable(nombre), columnas));
        }

        /// <summary>
        /// Agrega las columnas a la tabla. Cada una es "Nombre Tipo[largo][!][*][=defecto]": C autonumérico
        /// (clave primaria, también "ID" solo), L Int32, T texto (255 o el largo dado), M memo, D fecha,
        /// B sí/no (falso por defecto), $ moneda (Decimal), F Double; ! no admite nulos, * es parte de la
        /// clave primaria (tablas 1 a 1 con la clave de su padre).
        /// </summary>
        static DataTable Definir(DataTable t, params string[] columnas)
        {
            // Collects the C and * columns in definition order; that order becomes the order of
            // the primary key columns.
            var pk = new List<DataColumn>();
            foreach (string definicion in columnas)
            {
                // Splits on spaces, so a column name cannot contain one; "ID" yields a single part
                // and is read as type C.
                string[] partes = definicion.Split(' ');
                string tipo = partes.Length > 1 ? partes[1] : "C";
                // Example "Cantidad $!=0": tipo is "$!=0", the equals sign is at 2, defecto
                // becomes "0" and tipo becomes "$!".
                int igual = tipo.IndexOf('=');
                string defecto = igual < 0 ? null : tipo.Substring(igual + 1);
                if (igual >= 0)
                    tipo = tipo.Substring(0, igual);

                DataColumn c = new DataColumn(partes[0]);
                // Only the first character selects the type; the rest carries the length and the !
                // and * flags.
                switch (tipo[0])
                {
                    // Starts at 1; since the step is left unset, ADO.NET numbers 1, 2, 3.
                    case 'C': c.DataType = typeof(int); c.AutoIncrement = true; c.AutoIncrementSeed = 1; pk.Add(c); break;
                    case 'L': c.DataType = typeof(int); break;
                    // Example "T40" gives "40" and a length of 40; "T!" leaves an empty string and
                    // falls back to 255; any other text makes int.Parse throw.
                    case 'T': string largo = tipo.Substring(1).TrimEnd('!', '*'); c.MaxLength = largo == "" ? 255 : int.Parse(largo); break;
                    // Leaves the default string type; -1 means no length limit.
                    case 'M': c.MaxLength = -1; break;
                    case 'D': c.DataType = typeof(DateTime); break;
                    // Booleans default to false unless the definition adds its own default.
                    case 'B': c.DataType = typeof(bool); c.DefaultValue = false; break;
                    case '$': c.DataType = typeof(decimal); break;
                    case 'F': c.DataType = typeof(double); break;
                    // An unknown type letter throws ArgumentException carrying the whole
                    // definition.
                    default: throw new ArgumentException(definicion);
                }
                if (defecto != null)
                    c.DefaultValue = Convert.ChangeType(defecto, c.DataType, System.Globalization.CultureInfo.InvariantCulture);
                // The check runs on tipo after the default is cut off, so the text of a default
                // cannot set this flag.
                if (tipo.Contains("!"))
                    c.AllowDBNull = false;
                // The * flag adds the column to the key; key columns do not accept nulls once the
                // key is set.
                if (tipo.Contains("*"))
                    pk.Add(c);
                t.Columns.Add(c);
            }
            // A table without C or * columns is left with an empty PrimaryKey.
            if (pk.Count > 0)
                t.PrimaryKey = pk.ToArray();
            return t;
        }

        /// <summary>
        /// Relaciona la clave primaria del padre con cada columna dada de la hija, sin restricción en el
        /// DataSet (sin cascadas en la base).
        /// </summary>
        void Relacion(string padre, string hija, params string[] columnasHija)
        {
            // Each child column gets its own relation, all to the same parent key column.
            foreach (string columna in columnasHija)
            {
                // Builds Parent_Child and, while that name is taken, tries Parent_Child1,
                // Parent_Child2 and so on until one is free.
                string nombre = padre + "_" + hija;
                for (int i = 1; Relations.Contains(nombre); i++)
                    nombre = padre + "_" + hija + i;
                // Con restricción (borrado en cascada) las filas 1 a 1, cuya clave es la del padre, que se borran con él como
                // pide DeleteTypes.Delete, y las mascotas con su propietario (Propietarios borra antes sus fotos).
                DataColumn hijaColumna = Tables[hija].Columns[columna];
                // Child tables without a key have an empty PrimaryKey array, so IndexOf returns -1
                // and only the special name can cascade.
                bool cascada = Array.IndexOf(Tables[hija].PrimaryKey, hijaColumna) >= 0 || nombre == "Clientes_Mascotas";
                // PrimaryKey[0] is used, so a parent without a key makes this line throw
                // IndexOutOfRangeException.
                Relations.Add(new DataRelation(nombre, Tables[padre].PrimaryKey[0], hijaColumna, cascada));
            }
        }

        #endregion

        #region IDataSetInfo

        /// <summary>
        /// Las claves que lee RuntimeConnection.CreateTables de las propiedades extendidas del DataSet:
        /// CHK_Tabla_Campo, IDX_Tabla_Campo, DATOS (ADD_Tabla -> filas) y SQL....
        /// </summary>
        public void AddCheckConstraint(string table, string field, string check)
        {
            // One entry per table and field; a second check for the same pair replaces the first.
            ExtendedProperties["CHK_" + table + "_" + field] = check;
        }

        public void AddNotUniqueIndex(string table, string field)
        {
            // Stores the field name under IDX_Table_Field, so a repeated call only rewrites the
            // same entry.
            ExtendedProperties["IDX_" + table + "_" + field] = field;
        }

        /// <summary>
        /// Las filas se insertan en el orden dado, con los valores de las columnas no autonuméricas en
        /// su orden (una fila puede traer menos valores); los textos van sin escapar.
        /// </summary>
        public void AddData(string table, List<List<string>> rows)
        {
            // The DATOS dictionary is created on the first call only.
            if (!ExtendedProperties.ContainsKey("DATOS"))
                ExtendedProperties["DATOS"] = new Dictionary<string, List<List<string>>>();
            var datos = (Dictionary<string, List<List<string>>>)ExtendedProperties["DATOS"];
            // On the first call the caller's list is stored itself; later calls for the same table
            // append to that same list object.
            if (datos.ContainsKey("ADD_" + table))
                datos["ADD_" + table].AddRange(rows);
            else
                datos["ADD_" + table] = rows;
        }

        public void AddSQL(string sqlSentence)
        {
            // The number is the current count of all extended properties: with none stored the key
            // is SQL0; after one check and one SQL entry the next key is SQL2.
            ExtendedProperties["SQL" + ExtendedProperties.Count] = sqlSentence;
        }

        public DataSet GetDataSet()
        {
            // The schema object itself is returned.
            return this;
        }

        #endregion
    }
}
