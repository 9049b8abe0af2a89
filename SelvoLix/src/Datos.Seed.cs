using System.Collections.Generic;
using System.Linq;
using SelvoLix.Properties;

namespace SelvoLix
{
    public partial class Datos
    {
        /// <summary>
        /// Datos iniciales de una base nueva (PrimerInicio). Los ID autonuméricos salen del orden de
        /// las filas: el código cuenta con Usuarios 1 = administrador, UsuariosPermisosModulos 1 a 18 =
        /// CodigoModulos, ListaTiposPagos 1 = Efectivo, ListaTiposComprobantes 1 = Factura A y 6 = Recibo,
        /// ProductosPreciosCalcular 1 a 3 = TiposPreciosProductos, ProductosUnidades 16 ("u", también índice 16 por
        /// nombre: el combo de los productos nuevos toma la unidad por su índice) y MascotasHospedajeTipos 1 y 2 = TiposHospedaje.
        /// </summary>
        public void Init()
        {
            ExtendedProperties.Clear();

            Nombres("UsuariosTipos", "Medico", "Cobrador", "Promotor");
            Nombres("Usuarios", "Admin");
            Nombres("UsuariosPermisosModulos", Resources.Datos_UsuariosPermisosModulos_clinica, "Usuarios", "Productos",
                Resources.Datos_UsuariosPermisosModulos_clinica_planificadas, Resources.Datos_UsuariosPermisosModulos_clinica_ec,
                Resources.Datos_UsuariosPermisosModulos_clinica_ei, "Agenda", "Hospedaje", Resources.Datos_UsuariosPermisosModulos_ventas,
                "Cobro deudas", "Compras", "Pago acreedores", "Proveedores", "Configuración", "Caja diaria", "Finanzas", "Listados",
                "Medicina prepaga");

            Nombres("ListaTiposPagos", "Efectivo", "Tarjeta", "Cheque", "Monedero electrónico", "A favor");
            // Nombre, DenominacionCorta, Serie, Numero (el último usado), UsarSerie, DigitosPresentacionNumero,
            // DigitosPresentacionSerie, MaximoNumero (0 = sin tope), EsComprobanteMovimiento.
            Filas("ListaTiposComprobantes",
                new[] { "Factura A", "FA", "1", "0", "-1", "8", "4", "0", "0" },
                new[] { "Factura B", "FB", "1", "0", "-1", "8", "4", "0", "0" },
                new[] { "Factura C", "FC", "1", "0", "-1", "8", "4", "0", "0" },
                new[] { "Ticket", "TK", "1", "0", "-1", "8", "4", "0", "0" },
                new[] { "Nota de crédito", "NC", "1", "0", "-1", "8", "4", "0", "0" },
                new[] { "Recibo", "RC", "1", "0", "-1", "8", "4", "0", "0" });

            Nombres("ProductosPreciosCalcular", "Fijo", "Costo + Porcentaje", "Costo + Impuesto + Porcentaje");
            Nombres("ProductosUnidades", "kg", "g", "mg", "l", "ml", "cm3", "m", "cm", "%", "comp.", "amp.", "fco.", "caja", "dosis", "h", "u", "gotas");
            // Nombre, IDServicioAsociadoAux, EsPlanificable, EsCategoriaServicios, PorcentajeGanancia, EsCategoriaAlimentos.
            Filas("ProductosCategorias",
                new[] { "Servicios", "NULL", "0", "-1", "0", "0" },
                new[] { "Accesorios", "NULL", "0", "0", "0", "0" },
                new[] { Resources.Datos_ProductosCategorias_Vacunas, "NULL", "-1", "0", "0", "0" },
                new[] { Resources.Datos_ProductosCategorias_Antiparasitarios, "NULL", "-1", "0", "0", "0" },
                new[] { Resources.Datos_ProductosCategorias_Anticonceptivos, "NULL", "-1", "0", "0", "0" },
                new[] { Resources.Datos_ProductosCategorias_Alimentos, "NULL", "-1", "0", "0", "-1" });

            // Un servicio inicial: al agregar un turno la agenda elige el primero de la lista de servicios.
            AddSQL("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad, IDPrecio1Calcular) VALUES ('Consulta', 1, 16, 1)");

            // Textos de los avisos automáticos por correo; los de planificadas van por categoría (3 a 5).
            string email = ((int)MensajeriaTextos.TiposMediosTareasDoctorVet.Email).ToString();
            var textos = new List<string[]>();
            foreach (string categoria in new[] { "3", "4", "5" })
                foreach (var tarea in new[] { MensajeriaTextos.TiposTareasDoctorVet.Planificadas, MensajeriaTextos.TiposTareasDoctorVet.PlanificadasEventualVencimientoX })
                    textos.Add(new[] { ((int)tarea).ToString(), email, categoria, Resources.Datos_Mensajeria_PlanificadasEmail, Resources.Datos_Mensajeria_Asunto });
            // Los avisos que no son de un producto llevan el asunto con que los escribe la importación de la versión anterior.
            textos.Add(new[] { ((int)MensajeriaTextos.TiposTareasDoctorVet.NuevosClientes).ToString(), email, "NULL", Resources.Datos_Mensajeria_NuevosClientes, Resources.Datos_Mensajeria_AsuntoAviso });
            textos.Add(new[] { ((int)MensajeriaTextos.TiposTareasDoctorVet.ExFrecuentes).ToString(), email, "NULL", Resources.Datos_Mensajeria_ExFrecuentes, Resources.Datos_Mensajeria_AsuntoAviso });
            textos.Add(new[] { ((int)MensajeriaTextos.TiposTareasDoctorVet.Deuda).ToString(), email, "NULL", Resources.Datos_Mensajeria_DeudaEmail, Resources.Datos_Mensajeria_AsuntoAviso });
            textos.Add(new[] { ((int)MensajeriaTextos.TiposTareasDoctorVet.CumpleañosCliente).ToString(), email, "NULL", Resources.Datos_Mensajeria_CumpleañosCliente, Resources.Datos_Mensajeria_AsuntoAviso });
            textos.Add(new[] { ((int)MensajeriaTextos.TiposTareasDoctorVet.CumpleañosMascota).ToString(), email, "NULL", Resources.Datos_Mensajeria_CumpleañosMascota, Resources.Datos_Mensajeria_AsuntoAviso });
            Filas("MensajeriaTextos", textos.ToArray());

            Nombres("MascotasEspecies", "Canino", "Felino", "Ave", "Roedor", "Reptil");
            Nombres("MascotasSexos", "Macho", "Macho Pedigree", "Macho Reproductor", "Macho Pedigree Reproductor", "Hembra", "Hembra Pedigree",
                "Hembra Reproductora", "Hembra Pedigree Reproductora", "Macho castrado", "Hembra castrada");
            Nombres("MascotasHospedajeTipos", "Reserva", "Hospedaje");

            // Catálogos que copia Hoy.PrimerInicio. Van como sentencias SQL: AddData no admite nombres de
            // tabla con "_", y estas filas no dependen del orden en que se inserten.
            foreach (string raza in new[] { "Mestizo", "Caniche", "Labrador retriever", "Ovejero alemán", "Golden retriever", "Beagle", "Boxer", "Dachshund", "Yorkshire terrier", "Bulldog francés" })
                AddSQL("INSERT INTO ___prePackedRazas (ES, IDEsp) VALUES ('" + raza + "', 1)");
            foreach (string raza in new[] { "Común europeo", "Siamés", "Persa", "Maine coon" })
                AddSQL("INSERT INTO ___prePackedRazas (ES, IDEsp) VALUES ('" + raza + "', 2)");
            PrePack("PelajesPelos", "Corto", "Largo", "Duro", "Rizado", "Negro", "Blanco", "Marrón", "Atigrado", "Tricolor");
            PrePack("Diagnosticos1", "Moquillo", "Parvovirosis", "Leptospirosis", "Rabia", "Hepatitis infecciosa canina", "Traqueobronquitis infecciosa",
                "Leucemia felina", "Inmunodeficiencia felina", "Panleucopenia felina", "Rinotraqueítis felina");
            PrePack("Sintomas", "Fiebre", "Vómitos", "Diarrea", "Tos", "Decaimiento", "Falta de apetito", "Secreción nasal", "Secreción ocular", "Convulsiones", "Prurito");
            PrePack("AntecedentesExOS", "Abortos", "Alergias", "Aparato digestivo", "Aparato respiratorio", "Cardiovascular", "Cesáreas", "Diabetes",
                "Displacia caderas", "Displacia codos", "Infectológicas", "Loonóticas", "Neurológicas", "Oftalmológicas", "Otras", "Otítis",
                "Preñez actual", "Renales", "Tiroideas", "Tumores");

            // Índices no únicos de los códigos que se buscan con FindScalar. Van como SQL porque las claves
            // IDX_ del DataSet se repiten al crear cada tabla, antes de que exista la indexada.
            foreach (string tabla in new[] { "ClientesAmpliado", "MascotasAmpliado" })
                AddSQL("CREATE INDEX IDX_" + tabla + "_CodigoPersonalizado ON " + tabla + " ([CodigoPersonalizado])");
        }

        void Nombres(string tabla, params string[] nombres)
        {
            Filas(tabla, nombres.Select(n => new[] { n }).ToArray());
        }

        /// <summary>
        /// AddData inserta los valores tal cual, así que aquí se duplican las comillas de los textos.
        /// </summary>
        void Filas(string tabla, params string[][] filas)
        {
            AddData(tabla, filas.Select(f => f.Select(v => (v ?? "").Replace("'", "''")).ToList()).ToList());
        }

        void PrePack(string catalogo, params string[] nombres)
        {
            foreach (string nombre in nombres)
                AddSQL("INSERT INTO ___prePacked" + catalogo + " (ES) VALUES ('" + nombre + "')");
        }
    }
}
