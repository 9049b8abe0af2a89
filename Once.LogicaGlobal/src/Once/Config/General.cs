/*
 * Holds the program's adjustable settings as plain serializable classes. General covers how
 * planned items are entered, list sorting, boarding kennels and ration times, and owns a
 * DatosVeterinaria record. The other classes cover email, enabled communication channels, finances
 * and invoice layout, reminder automation, customer profiling thresholds, clinical session
 * options, the speech voice and agenda notices. Each setting is a private field whose initializer
 * gives the default, exposed by a property whose setter stores the value without any check.
 * Besides the small CabezaFacturaImpresionOBJ constructor, only FinanzasCfg and Miscelaneos do
 * work when built: the first seeds the invoice header and footer lists, the second calls
 * Speech_GetFirstVoiceName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Once.LogicaGlobal;
using Once.LogicaGlobal.Properties;

namespace Once.Config {
	/// <summary>
	/// Configuración General del programa; solo la relativa a filtros, formas de 
	/// mostrar esto o lo otro, etc. NO la que necesariamente debe estar en BD
	/// </summary>
	[Serializable]
	public class General {
		/// <summary>
		/// The default is ActualSiNo, not ActualProxima, which is the enum's first member and the
		/// value an uninitialized field would take.
		/// </summary>
		private Once.LogicaGlobal.PlanificadasModoIngreso modoDeIngresoPlanificadas = Once.LogicaGlobal.PlanificadasModoIngreso.ActualSiNo;
        public Once.LogicaGlobal.PlanificadasModoIngreso ModoDeIngresoPlanificadas {
            get { return modoDeIngresoPlanificadas; }
            set { modoDeIngresoPlanificadas = value; }
        }

        /// <summary>
        /// Starts from the generated resource string g_Todos, so the default text is read from the
        /// resources when the instance is created, not fixed in code.
        /// </summary>
        private string planificadasCategoriaSeleccionada = Once.LogicaGlobal.Properties.Resources.g_Todos;
        public string PlanificadasCategoriaSeleccionada {
			get { return planificadasCategoriaSeleccionada; }
			set { planificadasCategoriaSeleccionada = value; }
		}

		private string planificadasOrdenColumna = "";
		public string PlanificadasOrdenColumna {
			get { return planificadasOrdenColumna; }
			set { planificadasOrdenColumna = value; }
		}

		/// <summary>
		/// Ascending is the first ListSortDirection member, so this initializer restates the value
		/// the field would have anyway; a newly created instance sorts ascending.
		/// </summary>
		private ListSortDirection planificadasOrdenColumnaDireccion = ListSortDirection.Ascending;
		public ListSortDirection PlanificadasOrdenColumnaDireccion {
			get { return planificadasOrdenColumnaDireccion; }
			set { planificadasOrdenColumnaDireccion = value; }
		}

		/// <summary>
		/// The kennel count defaults to 15. The int setter accepts zero or negative numbers, and
		/// nothing here rejects them.
		/// </summary>
		private int hospedajeCantidadCaniles = 15;
		public int HospedajeCantidadCaniles {
			get { return hospedajeCantidadCaniles; }
			set { hospedajeCantidadCaniles = value; }
		}

		/// <summary>
		/// DateTime.Parse on a time-only string such as "10:30" fills in the current date. For this
		/// ration time and the three below, only TimeOfDay carries the setting; the date part is
		/// whatever day the instance was built.
		/// </summary>
		private DateTime hospedajePrimeraRacion = DateTime.Parse("10:30");
		public DateTime HospedajePrimeraRacion {
			get { return hospedajePrimeraRacion; }
			set { hospedajePrimeraRacion = value; }
		}

		/// <summary>
		/// The defaults run in ascending order, 10:30, 18:30, 20:30 and 22:30. The setters do not
		/// keep that order, so a later ration may be set earlier than a previous one.
		/// </summary>
		private DateTime hospedajeSegundaRacion = DateTime.Parse("18:30");
		public DateTime HospedajeSegundaRacion {
			get { return hospedajeSegundaRacion; }
			set { hospedajeSegundaRacion = value; }
		}

		private DateTime hospedajeTerceraRacion = DateTime.Parse("20:30");
		public DateTime HospedajeTerceraRacion {
			get { return hospedajeTerceraRacion; }
			set { hospedajeTerceraRacion = value; }
		}

		private DateTime hospedajeCuartaRacion = DateTime.Parse("22:30");
		public DateTime HospedajeCuartaRacion {
			get { return hospedajeCuartaRacion; }
			set { hospedajeCuartaRacion = value; }
		}

		/// <summary>
		/// Created eagerly, so a new General always starts with a non-null DatosVeterinaria. The
		/// setter still stores null if given one.
		/// </summary>
		private DatosVeterinaria datosVeterinaria = new DatosVeterinaria();
		public DatosVeterinaria DatosVeterinaria {
			get { return datosVeterinaria; }
			set { datosVeterinaria = value; }
		}

	    /// <summary>
	    /// There is no initializer, so prepaid medicine starts disabled (false).
	    /// </summary>
	    private bool usarMedicinaPrepaga;
	    public bool UsarMedicinaPrepaga {
	        get { return usarMedicinaPrepaga; }
	        set { usarMedicinaPrepaga = value; }
	    }
	}

	[Serializable]
	public class DatosVeterinaria {

		public enum UnidadesMedida { KgCentigrado, LbsFarenheit }

		public DatosVeterinaria() {
		}

		private string razonSocial = "";
		public string RazonSocial {
			get { return razonSocial; }
			set { razonSocial = value; }
		}

		private string propietario = "";
		public string Propietario {
			get { return propietario; }
			set { propietario = value; }
		}

		private string telefonos = "";
		public string Telefonos {
			get { return telefonos; }
			set { telefonos = value; }
		}

		private string direccion = "";
		public string Direccion {
			get { return direccion; }
			set { direccion = value; }
		}

		/// <summary>
		/// There is no initializer, so the unit defaults to KgCentigrado, the first UnidadesMedida
		/// member.
		/// </summary>
		private UnidadesMedida unidadDeMedida;
		public UnidadesMedida UnidadDeMedida {
			get { return unidadDeMedida; }
			set { unidadDeMedida = value; }
		}

		private string emails = "";
		public string Emails {
			get { return emails; }
			set { emails = value; }
		}
	}

	[Serializable]
	public class Email {
		public enum ProveedoresEmail { Microsoft, Yahoo, Google, Otro }
		public enum EmailType { SmtpNet, MSMapi }
		/// <summary>
		/// There is no initializer, so tipoEmail starts as SmtpNet, the first EmailType member.
		/// </summary>
		private EmailType tipoEmail;
		public EmailType TipoEmail {
			get { return tipoEmail; }
			set { tipoEmail = value; }
		}

	    private bool reglaFirewallAplicada = false;
	    public bool ReglaFirewallAplicada {
	        get { return reglaFirewallAplicada; }
	        set { reglaFirewallAplicada = value; }
	    }

		/// <summary>
		/// Created eagerly, so a new Email carries an EmailData from the start; replacing it
		/// through the setter swaps the whole object.
		/// </summary>
		private Once.Lib.Mail.EmailData emailData = new Once.Lib.Mail.EmailData();
		public Once.Lib.Mail.EmailData EmailData {
			get { return emailData; }
			set { emailData = value; }
		}
	}

	/// <summary>
	/// Qué habilito o desabilito globalmente en SelvoLix. Luego cada cliente tiene sus propias
	/// preferencias
	/// </summary>
	[Serializable]
	public class ComunicacionGlobal {
		/// <summary>
		/// Of the seven channel flags in this class, only Email starts true. This one and the other
		/// five default to false because they have no initializer.
		/// </summary>
		private bool planificadasTarea;
		public bool PlanificadasTarea {
			get { return planificadasTarea; }
			set { planificadasTarea = value; }
		}

		private bool email = true;
		public bool Email {
			get { return email; }
			set { email = value; }
		}

		private bool sms;
		public bool Sms {
			get { return sms; }
			set { sms = value; }
		}

		private bool llamada;
		public bool Llamada {
			get { return llamada; }
			set { llamada = value; }
		}

		private bool carta;
		public bool Carta {
			get { return carta; }
			set { carta = value; }
		}

		private bool llamadaIP;
		public bool LlamadaIP {
			get { return llamadaIP; }
			set { llamadaIP = value; }
		}

		private bool whatsApp;
		public bool WhatsApp {
			get { return whatsApp; }
			set { whatsApp = value; }
		}
	}

	[Serializable]
	public class FinanzasCfg {
		public enum ColoresProductos { Vencido, BajoMinimo, SinExistencia, Servicio }

		public enum FinanzasVenderAPerfiladosDeudores { Preguntar, NoVender, Nada }

		public enum FormasDeActuarLuegoVenta { Preguntar, AbrirDirectamente, Nada }

		private bool mantenerClienteLuegoGuardar = true;
		public bool MantenerClienteLuegoGuardar {
			get { return mantenerClienteLuegoGuardar; }
			set { mantenerClienteLuegoGuardar = value; }
		}

		/// <summary>
		/// There is no initializer, so the policy starts at Preguntar, the first
		/// FinanzasVenderAPerfiladosDeudores member (value 0).
		/// </summary>
		private FinanzasVenderAPerfiladosDeudores venderAPerfiladosDeudores;
		public FinanzasVenderAPerfiladosDeudores VenderAPerfiladosDeudores {
			get { return venderAPerfiladosDeudores; }
			set { venderAPerfiladosDeudores = value; }
		}

		private bool finanzasVenderConCantidadCero;
		public bool FinanzasVenderConCantidadCero {
			get { return finanzasVenderConCantidadCero; }
			set { finanzasVenderConCantidadCero = value; }
		}

		/// <summary>
		/// Color.FromArgb with three arguments yields a fully opaque color (alpha 255), and every
		/// color in this class is built that way. This field and ColorProductoServicio share the
		/// default (128, 128, 255) but are separate fields, so changing one leaves the other
		/// unchanged.
		/// </summary>
		private System.Drawing.Color productosServicios = System.Drawing.Color.FromArgb(128, 128, 255);
		public System.Drawing.Color ProductosServicios {
			get { return productosServicios; }
			set { productosServicios = value; }
		}

		private bool guardarUltimoPrecioVenta;
		public bool GuardarUltimoPrecioVenta {
			get { return guardarUltimoPrecioVenta; }
			set { guardarUltimoPrecioVenta = value; }
		}

		/// <summary>
		/// There is no initializer, so the after-sale behaviour starts at Preguntar, the first
		/// FormasDeActuarLuegoVenta member.
		/// </summary>
		private FormasDeActuarLuegoVenta formasDeActuarLuegoVenta;
		public FormasDeActuarLuegoVenta FormasDeActuarLuegoVenta1 {
			get { return formasDeActuarLuegoVenta; }
			set { formasDeActuarLuegoVenta = value; }
		}

		private int tipoPagoDefecto = 1; // default -> 1 = efecfivo
		public int TipoPagoDefecto {
			get { return tipoPagoDefecto; }
			set { tipoPagoDefecto = value; }
		}

		/// <summary>
		/// The receipt type ids here are plain ints. The setters do not check them against any list
		/// of types, so an unknown id is stored as given.
		/// </summary>
		private int idTipoComprobanteDefecto = 3;
		public int IDTipoComprobanteDefecto {
			get { return idTipoComprobanteDefecto; }
			set { idTipoComprobanteDefecto = value; }
		}

		private int idTipoComprobanteDefectoCobroDeuda = 6; // default -> 6 = Recibo
		public int IDTipoComprobanteDefectoCobroDeuda {
			get { return idTipoComprobanteDefectoCobroDeuda; }
			set { idTipoComprobanteDefectoCobroDeuda = value; }
		}

		private int idTipoComprobanteDefectoCompra = 1; // default -> 1 = Factura A
		public int IDTipoComprobanteDefectoCompra {
			get { return idTipoComprobanteDefectoCompra; }
			set { idTipoComprobanteDefectoCompra = value; }
		}

		private bool agregarDeudaAVenta;
		public bool AgregarDeudaAVenta {
			get { return agregarDeudaAVenta; }
			set { agregarDeudaAVenta = value; }
		}

		private bool emitirComprobanteEnVentas;
		public bool EmitirComprobanteEnVentas {
			get { return emitirComprobanteEnVentas; }
			set { emitirComprobanteEnVentas = value; }
		}

		/// <summary>
		/// There is no initializer, so requiring payment starts off, like the other uninitialized
		/// bool settings in this class.
		/// </summary>
		private bool exigirPagoEnVentasOCompras;
		public bool ExigirPagoEnVentasOCompras {
			get { return exigirPagoEnVentasOCompras; }
			set { exigirPagoEnVentasOCompras = value; }
		}

		private bool guardarUltimoCostoCompra;
		public bool GuardarUltimoCostoCompra {
			get { return guardarUltimoCostoCompra; }
			set { guardarUltimoCostoCompra = value; }
		}

		private System.Drawing.Color colorProductoVencido = System.Drawing.Color.FromArgb(128, 64, 64);
		public System.Drawing.Color ColorProductoVencido {
			get { return colorProductoVencido; }
			set { colorProductoVencido = value; }
		}

		private System.Drawing.Color colorProductoBajoMinimo = System.Drawing.Color.FromArgb(255, 255, 0);
		public System.Drawing.Color ColorProductoBajoMinimo {
			get { return colorProductoBajoMinimo; }
			set { colorProductoBajoMinimo = value; }
		}

		private System.Drawing.Color colorProductoSinExistencia = System.Drawing.Color.FromArgb(255, 0, 0);
		public System.Drawing.Color ColorProductoSinExistencia {
			get { return colorProductoSinExistencia; }
			set { colorProductoSinExistencia = value; }
		}

		private System.Drawing.Color colorProductoServicio = System.Drawing.Color.FromArgb(128, 128, 255);
		public System.Drawing.Color ColorProductoServicio {
			get { return colorProductoServicio; }
			set { colorProductoServicio = value; }
		}

		private System.Drawing.Color colorCajaDiariaContado = System.Drawing.Color.FromArgb(0, 128, 255);
		public System.Drawing.Color ColorCajaDiariaContado {
			get { return colorCajaDiariaContado; }
			set { colorCajaDiariaContado = value; }
		}

		private System.Drawing.Color colorCajaDiariaVentasPagos = System.Drawing.Color.FromArgb(0, 128, 0);
		public System.Drawing.Color ColorCajaDiariaVentasPagos {
			get { return colorCajaDiariaVentasPagos; }
			set { colorCajaDiariaVentasPagos = value; }
		}

		private System.Drawing.Color colorCajaDiariaCancelado = System.Drawing.Color.FromArgb(64, 64, 0);
		public System.Drawing.Color ColorCajaDiariaCancelado {
			get { return colorCajaDiariaCancelado; }
			set { colorCajaDiariaCancelado = value; }
		}

		private System.Drawing.Color colorCajaDiariaCuentaCorrienta = System.Drawing.Color.FromArgb(192, 192, 192);
		public System.Drawing.Color ColorCajaDiariaCuentaCorrienta {
			get { return colorCajaDiariaCuentaCorrienta; }
			set { colorCajaDiariaCuentaCorrienta = value; }
		}

		private System.Drawing.Color cajaCajaDiariaCuota = System.Drawing.Color.FromArgb(128, 255, 255);
		public System.Drawing.Color CajaCajaDiariaCuota {
			get { return cajaCajaDiariaCuota; }
			set { cajaCajaDiariaCuota = value; }
		}

		private System.Drawing.Color cajaDiariaCompras = System.Drawing.Color.FromArgb(255, 128, 0);
		public System.Drawing.Color CajaDiariaCompras {
			get { return cajaDiariaCompras; }
			set { cajaDiariaCompras = value; }
		}

		private System.Drawing.Color colorCajaDiariaComprasPagos = System.Drawing.Color.FromArgb(128, 0, 128);
		public System.Drawing.Color ColorCajaDiariaComprasPagos {
			get { return colorCajaDiariaComprasPagos; }
			set { colorCajaDiariaComprasPagos = value; }
		}

		/// <summary>
		/// One invoice layout entry: Texto holds the label, and Valor_Asociacion holds the
		/// bracketed token kept beside it. Both properties can be changed freely after
		/// construction.
		/// </summary>
		[Serializable]
		public class CabezaFacturaImpresionOBJ {
			public string Texto { get; set; }
			public string Valor_Asociacion { get; set; }

			public CabezaFacturaImpresionOBJ(string texto, string valor_asociacion) {
				Texto = texto;
				Valor_Asociacion = valor_asociacion;
			}
		}

		/// <summary>
		/// There is no setter, so callers change the header by editing the returned list in place.
		/// If the field is ever null, the getter puts a new empty list there and returns it, so
		/// callers never get null. A list recreated this way lacks the five default entries the
		/// constructor adds.
		/// </summary>
		private List<CabezaFacturaImpresionOBJ> parteSuperiorFactura = new List<CabezaFacturaImpresionOBJ>();
		public List<CabezaFacturaImpresionOBJ> ParteSuperiorFactura {
			get {
				if (parteSuperiorFactura == null) {
					parteSuperiorFactura = new List<CabezaFacturaImpresionOBJ>();
				}
				return parteSuperiorFactura;
			}
		}

		/// <summary>
		/// Same null-recovering getter as the header list. A recreated footer list starts empty,
		/// without the default thank-you line.
		/// </summary>
		private List<CabezaFacturaImpresionOBJ> parteInferiorFactura = new List<CabezaFacturaImpresionOBJ>();
		public List<CabezaFacturaImpresionOBJ> ParteInferiorFactura {
			get {
				if (parteInferiorFactura == null) {
					parteInferiorFactura = new List<CabezaFacturaImpresionOBJ>();
				}
				return parteInferiorFactura;
			}
		}

		/// <summary>
		/// Field initializers run before this body, so both lists already exist and are empty when
		/// the entries are added. Each new instance gets exactly five header pairs, from the
		/// invoice number to the customer mail, and one footer pair whose token is empty, so the
		/// defaults are never duplicated.
		/// </summary>
		public FinanzasCfg() {
			parteSuperiorFactura.Add(new CabezaFacturaImpresionOBJ("Número factura:", "<N>"));
			parteSuperiorFactura.Add(new CabezaFacturaImpresionOBJ("Fecha:", "<F1>"));
			parteSuperiorFactura.Add(new CabezaFacturaImpresionOBJ("Nombre:", "<Clientes.Nombre>"));
			parteSuperiorFactura.Add(new CabezaFacturaImpresionOBJ("Dirección:", "<Clientes.Direccion>"));
			parteSuperiorFactura.Add(new CabezaFacturaImpresionOBJ("Correo:", "<Clientes.Emails>"));
			parteInferiorFactura.Add(new CabezaFacturaImpresionOBJ("Gracias por tu compra", ""));
		}
	}

	[Serializable]
	public class Automatizacion {
		public enum TiposAutomatizacionRecordatorios { SinPreguntar, Preguntar, NoEnviar }

		private bool enviarRecordatoriosPlanificadas = true;
		public bool EnviarRecordatoriosPlanificadas {
			get { return enviarRecordatoriosPlanificadas; }
			set { enviarRecordatoriosPlanificadas = value; }
		}

		private bool enviarRecordatoriosDiferenciadoEventualVencimientoX;
		public bool EnviarRecordatoriosDiferenciadoEventualVencimientoX {
		    get { return enviarRecordatoriosDiferenciadoEventualVencimientoX; }
		    set { enviarRecordatoriosDiferenciadoEventualVencimientoX = value; }
		}

		/// <summary>
		/// ushort keeps this count between 0 and 65535, and a negative value cannot be assigned
		/// without an explicit cast. It defaults to 2, while the matching flag above starts false.
		/// </summary>
		private ushort planificadasDiferenciadoEventualVencimientoX = 2;
		public ushort PlanificadasDiferenciadoEventualVencimientoX {
		    get { return planificadasDiferenciadoEventualVencimientoX; }
		    set { planificadasDiferenciadoEventualVencimientoX = value; }
		}

		private bool enviarRecordatoriosLuegoDeEventualVencimientoX = true;
		public bool EnviarRecordatoriosLuegoDeEventualVencimientoX {
			get { return enviarRecordatoriosLuegoDeEventualVencimientoX; }
			set { enviarRecordatoriosLuegoDeEventualVencimientoX = value; }
		}

		/// <summary>
		/// Reminders default to 1 day ahead. Zero is also accepted, because the setter does no
		/// check.
		/// </summary>
		private ushort diasAntesRecordatorios = 1;
		public ushort DiasAntesRecordatorios {
			get { return diasAntesRecordatorios; }
			set { diasAntesRecordatorios = value; }
		}

		/// <summary>
		/// Declared as uint with a default of 45, so it can never be negative. Large values up to
		/// about 4.29 billion are stored unchanged.
		/// </summary>
		private uint deudaXTiempo = 45;
		public uint DeudaXTiempo {
			get { return deudaXTiempo; }
			set { deudaXTiempo = value; }
		}

		private bool enviarRecordatoriosCumpleañosMascotas = true;
		public bool EnviarRecordatoriosCumpleañosMascotas {
			get { return enviarRecordatoriosCumpleañosMascotas; }
			set { enviarRecordatoriosCumpleañosMascotas = value; }
		}

		private bool enviarRecordatoriosCumpleañosMascotasDestacadas = true;
		public bool EnviarRecordatoriosCumpleañosMascotasDestacadas {
			get { return enviarRecordatoriosCumpleañosMascotasDestacadas; }
			set { enviarRecordatoriosCumpleañosMascotasDestacadas = value; }
		}

		private bool enviarRecordatoriosCumpleañosClientes = true;
		public bool EnviarRecordatoriosCumpleañosClientes {
			get { return enviarRecordatoriosCumpleañosClientes; }
			set { enviarRecordatoriosCumpleañosClientes = value; }
		}

		private bool enviarRecordatoriosCumpleañosClientesDestacado = true;
		public bool EnviarRecordatoriosCumpleañosClientesDestacado {
			get { return enviarRecordatoriosCumpleañosClientesDestacado; }
			set { enviarRecordatoriosCumpleañosClientesDestacado = value; }
		}

		/// <summary>
		/// Cumpleaños Proveedores y Usuarios
		/// </summary>
		private bool enviarRecordatoriosCumpleañosProveedores = true;
		public bool EnviarRecordatoriosCumpleañosProveedores {
			get { return enviarRecordatoriosCumpleañosProveedores; }
			set { enviarRecordatoriosCumpleañosProveedores = value; }
		}

		private bool enviarRecordatoriosCumpleañosUsuarios = true;
		public bool EnviarRecordatoriosCumpleañosUsuarios {
			get { return enviarRecordatoriosCumpleañosUsuarios; }
			set { enviarRecordatoriosCumpleañosUsuarios = value; }
		}

		/// <summary>
		/// Explicitly set to Preguntar, the middle member. Without this initializer the field would
		/// be SinPreguntar, the first member.
		/// </summary>
		private TiposAutomatizacionRecordatorios tipoAutomatizacionRecordatorios = TiposAutomatizacionRecordatorios.Preguntar;
		public TiposAutomatizacionRecordatorios TipoAutomatizacionRecordatorios {
			get { return tipoAutomatizacionRecordatorios; }
			set { tipoAutomatizacionRecordatorios = value; }
		}

		/// <summary>
		/// The threshold defaults to 14. The companion MascotasMuchosAñosMarcarDeceso flag starts
		/// false, and setting one property never changes the other.
		/// </summary>
		private ushort mascotasMuchosAños = 14;
		public ushort MascotasMuchosAños {
			get { return mascotasMuchosAños; }
			set { mascotasMuchosAños = value; }
		}

		private bool mascotasMuchosAñosMarcarDeceso;
		public bool MascotasMuchosAñosMarcarDeceso {
		    get { return mascotasMuchosAñosMarcarDeceso; }
		    set { mascotasMuchosAñosMarcarDeceso = value; }
		}

		private bool enviarRecordatoriosNuevosClientes = true;
		public bool EnviarRecordatoriosNuevosClientes {
			get { return enviarRecordatoriosNuevosClientes; }
			set { enviarRecordatoriosNuevosClientes = value; }
		}

		private bool enviarRecordatoriosDeuda = true;
		public bool EnviarRecordatoriosDeuda {
			get { return enviarRecordatoriosDeuda; }
			set { enviarRecordatoriosDeuda = value; }
		}

		private bool enviarRecordatoriosDeudaContinuarEnviando = true;
		public bool EnviarRecordatoriosDeudaContinuarEnviando {
			get { return enviarRecordatoriosDeudaContinuarEnviando; }
			set { enviarRecordatoriosDeudaContinuarEnviando = value; }
		}

		/// <summary>
		/// The interval defaults to 7 and is stored apart from
		/// EnviarRecordatoriosDeudaContinuarEnviando, so changing the interval does not turn that
		/// flag on or off.
		/// </summary>
		private ushort enviarRecordatoriosDeudaContinuarEnviandoCadaXDias = 7;
		public ushort EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias {
			get { return enviarRecordatoriosDeudaContinuarEnviandoCadaXDias; }
			set { enviarRecordatoriosDeudaContinuarEnviandoCadaXDias = value; }
		}

		private bool enviarRecordatoriosExFrecuentes = true;
		public bool EnviarRecordatoriosExFrecuentes {
			get { return enviarRecordatoriosExFrecuentes; }
			set { enviarRecordatoriosExFrecuentes = value; }
		}
	}

	/// <summary>
	/// Los parámetros que se usan para determinar cuáles son Buenos compradores, Frecuentes, Deudores, etc
	/// Cada clínica tiene sus características y comportamientos, y los consultores luego pueden aplicar acordes a tal clínica,
	/// eso sería una configuración
	/// </summary>
	[Serializable]
	public class Perfil {
		private int buenCompradorMinimoRegistros = 4;
		public int BuenCompradorMinimoRegistros {
			get { return buenCompradorMinimoRegistros; }
			set { buenCompradorMinimoRegistros = value; }
		}

		/// <summary>
		/// The percentage thresholds are plain ints defaulting to 75. Nothing limits them to 0–100,
		/// and the minimum-record counts also accept zero or negatives.
		/// </summary>
		private int buenCompradorPorcentaje = 75;
		public int BuenCompradorPorcentaje {
			get { return buenCompradorPorcentaje; }
			set { buenCompradorPorcentaje = value; }
		}

		/// <summary>
		/// Defaults to zero, unlike the other Perfil thresholds, which all start above zero.
		/// </summary>
		private int buenCompradorTotalVenta = 0;
		public int BuenCompradorTotalVenta {
			get { return buenCompradorTotalVenta; }
			set { buenCompradorTotalVenta = value; }
		}

		private int frecuenteMinimoRegistros = 3;
		public int FrecuenteMinimoRegistros {
			get { return frecuenteMinimoRegistros; }
			set { frecuenteMinimoRegistros = value; }
		}

		private int frecuenteDias = 45;
		public int FrecuenteDias {
			get { return frecuenteDias; }
			set { frecuenteDias = value; }
		}

		private int algunasVecesOlvidaCitasMinimoRegistros = 2;
		public int AlgunasVecesOlvidaCitasMinimoRegistros {
			get { return algunasVecesOlvidaCitasMinimoRegistros; }
			set { algunasVecesOlvidaCitasMinimoRegistros = value; }
		}

		private int algunasVecesOlvidaCitasPorcentaje = 75;
		public int AlgunasVecesOlvidaCitasPorcentaje {
			get { return algunasVecesOlvidaCitasPorcentaje; }
			set { algunasVecesOlvidaCitasPorcentaje = value; }
		}

		private int demoraDeudasMinimoRegistros = 2;
		public int DemoraDeudasMinimoRegistros {
			get { return demoraDeudasMinimoRegistros; }
			set { demoraDeudasMinimoRegistros = value; }
		}

		private int demoraDeudasPorcentaje = 75;
		public int DemoraDeudasPorcentaje {
			get { return demoraDeudasPorcentaje; }
			set { demoraDeudasPorcentaje = value; }
		}

		private int deudorMinimoRegistros = 1;
		public int DeudorMinimoRegistros {
			get { return deudorMinimoRegistros; }
			set { deudorMinimoRegistros = value; }
		}

		/// <summary>
		/// A debtor starts at 1 record and 120 days by default. Both are plain ints, so any value
		/// is kept.
		/// </summary>
		private int deudorDiasDeuda = 120;
		public int DeudorDiasDeuda {
			get { return deudorDiasDeuda; }
			set { deudorDiasDeuda = value; }
		}

		private bool mostrarInfo = true;
		public bool MostrarInfo {
			get { return mostrarInfo; }
			set { mostrarInfo = value; }
		}
		/// <summary>
		/// Unlike the invoice lists in FinanzasCfg, this list has a setter and no null guard in its
		/// getter, so a null assigned here is handed back as null.
		/// </summary>
		private List<int> categoriasBuenCompradorSeleccionadas = new List<int>();
		public List<int> CategoriasBuenCompradorSeleccionadas {
			get { return categoriasBuenCompradorSeleccionadas; }
			set { categoriasBuenCompradorSeleccionadas = value; }
		}
	}

	[Serializable]
	public class Clinica {
		/// <summary>
		/// Of the five new-session options, only NuevaSesionClinicaAgregarEdad starts true. Date
		/// and time, weight, user and last visit start false.
		/// </summary>
		private bool nuevaSesionClinicaAgregarFechaHora;
		public bool NuevaSesionClinicaAgregarFechaHora {
			get { return nuevaSesionClinicaAgregarFechaHora; }
			set { nuevaSesionClinicaAgregarFechaHora = value; }
		}

		private bool nuevaSesionClinicaAgregarEdad = true;
		public bool NuevaSesionClinicaAgregarEdad {
			get { return nuevaSesionClinicaAgregarEdad; }
			set { nuevaSesionClinicaAgregarEdad = value; }
		}

		private bool nuevaSesionClinicaAgregarPeso;
		public bool NuevaSesionClinicaAgregarPeso {
			get { return nuevaSesionClinicaAgregarPeso; }
			set { nuevaSesionClinicaAgregarPeso = value; }
		}

		private bool nuevaSesionClinicaAgregarUsuario;
		public bool NuevaSesionClinicaAgregarUsuario {
			get { return nuevaSesionClinicaAgregarUsuario; }
			set { nuevaSesionClinicaAgregarUsuario = value; }
		}

		private bool nuevaSesionClinicaAgregarUltimaVisita;
		public bool NuevaSesionClinicaAgregarUltimaVisita {
			get { return nuevaSesionClinicaAgregarUltimaVisita; }
			set { nuevaSesionClinicaAgregarUltimaVisita = value; }
		}

		/// <summary>
		/// Clinical records are saved automatically by default, while closing the clinic on save
		/// starts off.
		/// </summary>
		private bool guardarAutomaticamenteHistoriasClinicas = true;
		public bool GuardarAutomaticamenteHistoriasClinicas {
			get { return guardarAutomaticamenteHistoriasClinicas; }
			set { guardarAutomaticamenteHistoriasClinicas = value; }
		}

		private bool cerrarClinicaAlGuardar;
		public bool CerrarClinicaAlGuardar {
			get { return cerrarClinicaAlGuardar; }
			set { cerrarClinicaAlGuardar = value; }
		}
	}

	/// <summary>
	/// Definir esto aquí está buenísimo porque la mayoría tienen que ver con Comportamiento del sistema, y no con un cliente en particular
	/// </summary>
	[Serializable]
	public class Miscelaneos {
		/// <summary>
		/// En el constructor se asigna el nombre de la primera voz instalada en el sistema
		/// </summary>
		public Miscelaneos() {
			// Field initializers run before a constructor body, so this assignment replaces the
			// initializer's value of textToVoiceName. Whatever the call returns becomes the
			// default, and any exception it throws escapes the constructor, so creating a
			// Miscelaneos then fails.
			textToVoiceName = Once.LogicaGlobal.LogicaGlobal.Lg.Speech_GetFirstVoiceName(); // el nombre de la primer voz que encuentre
		}

		private string textToVoiceName = "";
		public string TextToVoiceName {
			get { return textToVoiceName; }
			set { textToVoiceName = value; }
		}
	}

	[Serializable]
	public class Agenda {
		/// <summary>
		/// All four agenda options start true: the 15 notice, the 30 notice, the on-the-hour notice
		/// and spoken notifications.
		/// </summary>
		private bool notificarCitaTareaEn15 = true;
		public bool NotificarCitaTareaEn15 {
			get { return notificarCitaTareaEn15; }
			set { notificarCitaTareaEn15 = value; }
		}

		private bool notificarCitaTareaEn30 = true;
		public bool NotificarCitaTareaEn30 {
			get { return notificarCitaTareaEn30; }
			set { notificarCitaTareaEn30 = value; }
		}

		private bool notificarCitaTareaEnLaHora = true;
		public bool NotificarCitaTareaEnLaHora {
			get { return notificarCitaTareaEnLaHora; }
			set { notificarCitaTareaEnLaHora = value; }
		}

		private bool habilitarSpeechNotificaciones = true;
		public bool HabilitarSpeechNotificaciones {
			get { return habilitarSpeechNotificaciones; }
			set { habilitarSpeechNotificaciones = value; }
		}
	}
}
