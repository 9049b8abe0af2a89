/*
 * Holds the settings as one object graph that is stored as a single string in the Cfg column of
 * the ConfigNew table. The static Cfg property loads that object the first time it is read,
 * creating the table and a default row when they are absent. After that it hands out the same
 * in-memory instance, and changes reach the table only when Save is called on it. Config groups
 * settings into section objects such as Visual, General and Agenda, and adds start dates,
 * subscription counters and activation data. Visual stores each gradient as separate From, To and
 * type fields and exposes them as Degrade values. Its LoadVisual method applies one of four named
 * colour themes to the shared configuration.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Once.Lib;
using Once.Data;
using System.IO.Compression;
using System.Windows.Forms;
using Once.LogicaGlobal;
using static Once.LogicaGlobal.LogicaGlobal;
using static Once.LogicaGlobal.LogicaGlobal.HoyClass;
namespace Once.Config
{
    /// <summary>
    /// [Serializable] marks Config for .NET serialization, and every section type it holds is
    /// marked the same way, because serializing an object graph requires each object in it to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class Config
    {
        /// <summary>
        /// Cached instance behind Cfg. It stays null until the first read of Cfg, and nothing in
        /// this class clears it afterwards.
        /// </summary>
        private static Config cfg;
        public static Config Cfg
        {
            get
            {
                // The load happens only on the first read and later reads return the same object.
                // Edits made through Cfg are therefore seen by every caller at once, but they are
                // kept only in memory until Save runs.
                if(cfg == null)
                {
                   cfg  = LoadConfigFromDatabase();
                }
                return cfg;
                
            }
        }
    /// <summary>
    /// Each new Config gets a fresh pre-activation number from
    /// Lg.Inicio.GenerarNumeroPreActivacion. The constructor does not read Cfg, so
    /// LoadConfigFromDatabase can build a default Config without re-entering itself.
    /// </summary>
    public Config(){NumeroPreActivacion = LogicaGlobal.LogicaGlobal.Lg.Inicio.GenerarNumeroPreActivacion();}
        /// <summary>
        /// Every section starts as a new default object, so a constructed Config has no null
        /// section unless a setter assigns null.
        /// </summary>
        private Visual visual = new Visual();
        private General general = new General();
        private Email email = new Email();
        /// <summary>
        /// Three separate ComunicacionGlobal instances are created, one each for clients, users and
        /// suppliers. By default, changing one therefore leaves the other two untouched.
        /// </summary>
        private ComunicacionGlobal comunicacionGlobalClientes = new ComunicacionGlobal();
        private ComunicacionGlobal comunicacionGlobalUsuarios = new ComunicacionGlobal();
        private ComunicacionGlobal comunicacionGlobalProveedores = new ComunicacionGlobal();
        private FinanzasCfg finanzas = new FinanzasCfg();
        private Automatizacion automatizacion = new Automatizacion();
        private Perfil perfil = new Perfil();
        private Clinica clinica = new Clinica();
        private Miscelaneos miscelaneos = new Miscelaneos();
        private Agenda agenda = new Agenda();
        public Visual Visual { get { return visual; } set { visual = value; } }
        public General General { get { return general; } set { general = value; } }
        public Email Email { get { return email; } set { email = value; } }
        public ComunicacionGlobal ComunicacionGlobalClientes { get { return comunicacionGlobalClientes; } set { comunicacionGlobalClientes = value; } }
        public ComunicacionGlobal ComunicacionGlobalUsuarios { get { return comunicacionGlobalUsuarios; } set { comunicacionGlobalUsuarios = value; } }
        public ComunicacionGlobal ComunicacionGlobalProveedores { get { return comunicacionGlobalProveedores; } set { comunicacionGlobalProveedores = value; } }
        public FinanzasCfg Finanzas { get { return finanzas; } set { finanzas = value; } }
        public Automatizacion Automatizacion { get { return automatizacion; } set { automatizacion = value; } }
        public Perfil Perfil { get { return perfil; } set { perfil = value; } }
        public Clinica Clinica { get { return clinica; } set { clinica = value; } }
        public Miscelaneos Miscelaneos { get { return miscelaneos; } set { miscelaneos = value; } }
        public Agenda Agenda { get { return agenda; } set { agenda = value; } }
        /// <summary>
        /// The version is stored as a plain integer with one decimal digit per version part.
        /// GetStringVersion turns it into dotted form.
        /// </summary>
        private int version = 700;
        public int Version { get { return version; } set { version = value; } }
        public string GetStringVersion()
        {
            string st = version.ToString();
            string get = "";
            if (st.Length == 3)
            {
                get = st.Substring(0, 1) + "." + st.Substring(1, 1) + "." + st.Substring(2, 1);
            }
            else if (st.Length == 4)
            {
                get = st.Substring(0, 1) + "." + st.Substring(1, 1) + "." + st.Substring(2, 1) + "." + st.Substring(3, 1);
            }
            return get;
        }
        /// <summary>
        /// The start timestamps read the clock at construction, and the last-start fields begin one
        /// day earlier. A Config built at 10:00 therefore records 10:00 of the previous day as its
        /// last start.
        /// </summary>
        private DateTime fechaHoraPrimerInicio = DateTime.Now;
        private DateTime fechaHoraUltimoInicio = DateTime.Now.AddDays(-1);
        private DateTime fechaHoraUltimoInicioAnterior = DateTime.Now.AddDays(-1);
        private DateTime fechaHoraUltimoInicioMes = DateTime.Now;
        private string numeroPreActivacion;
        private string numeroPreActivacionAnterior = "";
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so until it is set this value is earlier than
        /// any real date.
        /// </summary>
        private DateTime fechaHoraHastaSuscripcion = new DateTime();
        /// <summary>
        /// The subscription counters, the chosen plan and ContadorUso all start at zero.
        /// ContadorUso is a ulong, so it cannot hold a negative count.
        /// </summary>
        private int maximoAccesosSuscripcion = 0;
        private int accesosSuscripcionUsados = 0;
        private int planSuscripcionElegido = 0;
        private ulong contadorUso = 0;
        /// <summary>
        /// Format "N" yields 32 hexadecimal digits with no hyphens, and each new Config gets its
        /// own value.
        /// </summary>
        private string idSelvoLix = Guid.NewGuid().ToString("N");
        public DateTime FechaHoraPrimerInicio { get { return fechaHoraPrimerInicio; } set { fechaHoraPrimerInicio = value; } }
        public DateTime FechaHoraUltimoInicio { get { return fechaHoraUltimoInicio; } set { fechaHoraUltimoInicio = value; } }
        public DateTime FechaHoraUltimoInicioAnterior { get { return fechaHoraUltimoInicioAnterior; } set { fechaHoraUltimoInicioAnterior = value; } }
        public DateTime FechaHoraUltimoInicioMes { get { return fechaHoraUltimoInicioMes; } set { fechaHoraUltimoInicioMes = value; } }
        public string NumeroPreActivacion { get { return numeroPreActivacion; } set { numeroPreActivacion = value; } }
        public string NumeroPreActivacionAnterior { get { return numeroPreActivacionAnterior; } set { numeroPreActivacionAnterior = value; } }
        public DateTime FechaHoraHastaSuscripcion { get { return fechaHoraHastaSuscripcion; } set { fechaHoraHastaSuscripcion = value; } }
        public int MaximoAccesosSuscripcion { get { return maximoAccesosSuscripcion; } set { maximoAccesosSuscripcion = value; } }
        public int AccesosSuscripcionUsados { get { return accesosSuscripcionUsados; } set { accesosSuscripcionUsados = value; } }
        public int PlanSuscripcionElegido { get { return planSuscripcionElegido; } set { planSuscripcionElegido = value; } }
        public ulong ContadorUso { get { return contadorUso; } set { contadorUso = value; } }
        /// <summary>
        /// A null field is replaced by a newly generated GUID on the next read and then stored, so
        /// this getter never returns null.
        /// </summary>
        public string IDSelvoLix { get { if (idSelvoLix == null) { idSelvoLix = Guid.NewGuid().ToString("N"); } return idSelvoLix; } set { idSelvoLix = value; } }
        private bool usoEnRed = false;
        public bool UsoEnRed { get { return usoEnRed; } set { usoEnRed = value; } }
        private bool primeraActivacionRealizada = false;
        public bool PrimeraActivacionRealizada { get { return primeraActivacionRealizada; } set { primeraActivacionRealizada = value; } }
        private int toleranciaConexionAInternetParaDeterminarSuscripcion = 0;
        public int ToleranciaConexionAInternetParaDeterminarSuscripcion { get { return toleranciaConexionAInternetParaDeterminarSuscripcion; } set { toleranciaConexionAInternetParaDeterminarSuscripcion = value; } }
        // Variável que utilizamos para definir si han existido modificaciones en el reloj de la maquina del usuario
        private int atrasosRelojRegistrados = 0;
        public int AtrasosRelojRegistrados { get { return atrasosRelojRegistrados; } set { atrasosRelojRegistrados = value; } }
        private bool primeraConfiguracionRealizada = false;
        public bool PrimeraConfiguracionRealizada { get { return primeraConfiguracionRealizada; } set { primeraConfiguracionRealizada = value; } }
        /// <summary>
        /// Starts at the construction time, so a new Config holds its creation moment in
        /// UltimoResguardo until something assigns it.
        /// </summary>
        private DateTime ultimoResguardo = DateTime.Now;
        public DateTime UltimoResguardo { get { return ultimoResguardo; } set { ultimoResguardo = value; } }
        /// <summary>
        /// Public field rather than a property; it starts as an empty list and belongs to the
        /// Config object like the other fields.
        /// </summary>
        public List<Datos_Pizarra> pizarra = new List<Datos_Pizarra>();
        /// <summary>
        /// Returns the stored configuration. It first makes sure the ConfigNew table exists,
        /// building it from a ConfigNew instance, and that the table holds a row.
        /// </summary>
        private static Config LoadConfigFromDatabase()
        {
            if (!LogicaGlobal.LogicaGlobal.Lg.rc.Tables.Exists("ConfigNew"))
                LogicaGlobal.LogicaGlobal.Lg.rc.CreateTables(new ConfigNew());

            // When the table has no rows, a default Config is constructed, converted with
            // Common.GetBinarySerializableString and inserted into the Cfg column. The SELECT
            // below therefore always has a row to read.
            if (LogicaGlobal.LogicaGlobal.Lg.rc.Tables["ConfigNew"].RowsCount == 0)
            {
                Config cfg = new Config();
                LogicaGlobal.LogicaGlobal.Lg.rc.ExecuteNonQuery("INSERT INTO ConfigNew (Cfg) VALUES ('" + Common.GetBinarySerializableString(cfg) + "')");
            }

            // The scalar result is converted with ToString, passed to Common.GetObject and cast to
            // Config; an object that is not a Config makes the cast throw InvalidCastException.
            // The object returned here is what Cfg caches.
            return (Config)Common.GetObject((LogicaGlobal.LogicaGlobal.Lg.rc.ExecuteScalar("SELECT * FROM ConfigNew")).ToString());
        }
        public void Iniciar()
        { }
        /// <summary>
        /// Writes this instance back as a string into the Cfg column. The UPDATE has no WHERE
        /// clause, so every row of ConfigNew receives it. To persist edits made through the shared
        /// object, call Config.Cfg.Save().
        /// </summary>
        public void Save()
        {
            Lg.rc.ExecuteNonQuery("UPDATE ConfigNew SET Cfg = '" + Common.GetBinarySerializableString(this) + "'");
        }
    }
    /// <summary>
    /// Visual is stored inside Config, so it carries [Serializable] too.
    /// </summary>
    [Serializable]
    public class Visual
    {
        /// <summary>
        /// Azul has the value 0, so the enum's default value is Azul, and the tema field also
        /// starts as Azul.
        /// </summary>
        public enum TipoVisual
        {
            Azul = 0,
            AzulGenerico = 1,
            Celeste = 2,
            Negro = 3
        }
        private TipoVisual tema = TipoVisual.Azul;
        public TipoVisual Tema { get { return tema; } set { tema = value; } }
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no member; for that reason
        /// tipoBotones is initialized explicitly to DoctorVet.
        /// </summary>
        public enum TipoBotones
        {
            Generic = 1,
            DoctorVet = 2,
            Degrade2 = 3,
            Icono = 4,
            IconoMasLetras = 5,
            ImagenL = 6
        }
        private TipoBotones tipoBotones = TipoBotones.DoctorVet;
        /// <summary>
        /// The property is named TipoBotones1 because the nested enum already uses the name
        /// TipoBotones in this class.
        /// </summary>
        public TipoBotones TipoBotones1 { get { return tipoBotones; } set { tipoBotones = value; } }
        private Color barraSuperiorFrom = System.Drawing.Color.FromArgb(110, 136, 207);
        public Color BarraSuperiorFrom { get { return barraSuperiorFrom; } set { barraSuperiorFrom = value; } }
        private Color barraSuperiorTo = System.Drawing.Color.FromArgb(15, 51, 147);
        public Color BarraSuperiorTo { get { return barraSuperiorTo; } set { barraSuperiorTo = value; } }
        private Lib.Degrade.DegradeTypes barraSuperiorType = Lib.Degrade.DegradeTypes.Horizontal;
        public Lib.Degrade.DegradeTypes BarraSuperiorType { get { return barraSuperiorType; } set { barraSuperiorType = value; } }
        /// <summary>
        /// Every read builds a new Degrade from the three stored fields, and the setter splits an
        /// assigned Degrade back into those fields. To change the stored gradient, assign a whole
        /// Degrade here or set the separate From, To and Type properties.
        /// </summary>
        public Lib.Degrade BarraSuperior
        {
            get { return new Lib.Degrade(barraSuperiorFrom, barraSuperiorTo, barraSuperiorType); }
            set { barraSuperiorFrom = value.From; barraSuperiorTo = value.To; barraSuperiorType = value.DegradeType; }
        }
        private Color barraInferiorFrom = Color.FromArgb(240, 240, 240);
        public Color BarraInferiorFrom { get { return barraInferiorFrom; } set { barraInferiorFrom = value; } }
        private Color barraInferiorTo = Color.FromArgb(252, 252, 252);
        public Color BarraInferiorTo { get { return barraInferiorTo; } set { barraInferiorTo = value; } }
        private Lib.Degrade.DegradeTypes barraInferiorType = Lib.Degrade.DegradeTypes.Horizontal;
        public Lib.Degrade.DegradeTypes BarraInferiorType { get { return barraInferiorType; } set { barraInferiorType = value; } }
        /// <summary>
        /// Same read and write pattern as BarraSuperior, with light grey defaults.
        /// </summary>
        public Lib.Degrade BarraInferior
        {
            get { return new Lib.Degrade(barraInferiorFrom, barraInferiorTo, barraInferiorType); }
            set { barraInferiorFrom = value.From; barraInferiorTo = value.To; barraInferiorType = value.DegradeType; }
        }
        private Color panelMedioPrincipalFrom = Color.FromArgb(245, 245, 245);
        public Color PanelMedioPrincipalFrom { get { return panelMedioPrincipalFrom; } set { panelMedioPrincipalFrom = value; } }
        private Color panelMedioPrincipalTo = Color.FromArgb(255, 255, 255);
        public Color PanelMedioPrincipalTo { get { return panelMedioPrincipalTo; } set { panelMedioPrincipalTo = value; } }
        private Lib.Degrade.DegradeTypes panelMedioPrincipalType = Lib.Degrade.DegradeTypes.Diagonal_NO;
        public Lib.Degrade.DegradeTypes PanelMedioPrincipalType { get { return panelMedioPrincipalType; } set { panelMedioPrincipalType = value; } }
        /// <summary>
        /// PanelMedioPrincipal and PanelMedio start with identical colours and type but are stored
        /// in separate fields, so each can be changed alone.
        /// </summary>
        public Lib.Degrade PanelMedioPrincipal
        {
            get { return new Lib.Degrade(panelMedioPrincipalFrom, panelMedioPrincipalTo, panelMedioPrincipalType); }
            set { panelMedioPrincipalFrom = value.From; panelMedioPrincipalTo = value.To; panelMedioPrincipalType = value.DegradeType; }
        }
        private Color panelMedioFrom = Color.FromArgb(245, 245, 245);
        public Color PanelMedioFrom { get { return panelMedioFrom; } set { panelMedioFrom = value; } }
        private Color panelMedioTo = Color.FromArgb(255, 255, 255);
        public Color PanelMedioTo { get { return panelMedioTo; } set { panelMedioTo = value; } }
        private Lib.Degrade.DegradeTypes panelMedioType = Lib.Degrade.DegradeTypes.Diagonal_NO;
        public Lib.Degrade.DegradeTypes PanelMedioType { get { return panelMedioType; } set { panelMedioType = value; } }
        public Lib.Degrade PanelMedio
        {
            get { return new Lib.Degrade(panelMedioFrom, panelMedioTo, panelMedioType); }
            set { panelMedioFrom = value.From; panelMedioTo = value.To; panelMedioType = value.DegradeType; }
        }
        private Color lblSeccionFore = Color.FromArgb(128, 128, 255);
        public Color LblSeccionFore { get { return lblSeccionFore; } set { lblSeccionFore = value; } }
        /// <summary>
        /// The font is created when the Visual is constructed.
        /// </summary>
        private Font lblSeccionFont = new Font("Monotype Corsiva", 14.25F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic))));
        /// <summary>
        /// While lblSeccionFont is null, each read returns a new Font with the default family, size
        /// and style, without storing it. Callers therefore get a different object on every such
        /// read.
        /// </summary>
        public Font LblSeccionFont { get { if (lblSeccionFont == null) { return new Font("Monotype Corsiva", 14.25F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic)))); } return lblSeccionFont; } set { lblSeccionFont = value; } }
        /// <summary>
        /// With no initializer this starts as BorderStyle.None, the zero value of that enum.
        /// </summary>
        private BorderStyle pnlSeccionBorderStyle;
        public BorderStyle PnlSeccionBorderStyle { get { return pnlSeccionBorderStyle; } set { pnlSeccionBorderStyle = value; } }
        private FlatStyle btnFlatStyle = FlatStyle.Standard;
        public FlatStyle BtnFlatStyle { get { return btnFlatStyle; } set { btnFlatStyle = value; } }
        private Color accesoRapidoBack = Color.White;
        public Color AccesoRapidoBack { get { return accesoRapidoBack; } set { accesoRapidoBack = value; } }
        private Color accesoRapidoFore = Color.Black;
        public Color AccesoRapidoFore { get { return accesoRapidoFore; } set { accesoRapidoFore = value; } }
        /// <summary>
        /// ayudaBack and ayudaFore have no initializer, so they start as Color.Empty until
        /// LoadVisual or a setter assigns them.
        /// </summary>
        private Color ayudaBack;
        public Color AyudaBack { get { return ayudaBack; } set { ayudaBack = value; } }
        private Color ayudaFore;
        public Color AyudaFore { get { return ayudaFore; } set { ayudaFore = value; } }
        private Color generalFore = Color.Black;
        public Color GeneralFore { get { return generalFore; } set { generalFore = value; } }
        /// <summary>
        /// GeneralBack starts as Color.Transparent, unlike the other background colours, which
        /// start opaque.
        /// </summary>
        private Color generalBack = Color.Transparent;
        public Color GeneralBack { get { return generalBack; } set { generalBack = value; } }
        private Color lblResalteFore = Color.FromArgb(255, 255, 255);
        public Color LblResalteFore { get { return lblResalteFore; } set { lblResalteFore = value; } }
        private Color lblResalteBack = Color.FromArgb(0, 0, 200);
        public Color LblResalteBack { get { return lblResalteBack; } set { lblResalteBack = value; } }
        /// <summary>
        /// Public field rather than a property, starting as Color.Blue; LoadVisual never changes
        /// it.
        /// </summary>
        public Color miembroNuevo = Color.Blue;
        /// <summary>
        /// Applies a theme by assigning fixed colours and gradients to Config.Cfg.Visual, which is
        /// not necessarily the Visual this method is called on. Reading Cfg loads the stored
        /// configuration first if it is not loaded yet. Only the properties listed in a case
        /// change, the rest keep their current values, and nothing is written to the table until
        /// Save is called.
        /// </summary>
        public void LoadVisual(TipoVisual tipo)
        {
            switch (tipo)
            {
                // A value outside the four named members, such as (TipoVisual)7, reaches this
                // branch and leaves everything unchanged.
                default:
                    break;
                case TipoVisual.Azul:
                    {
                        // Azul restores the same BarraSuperior, LblSeccionFore, AccesoRapido and
                        // PanelMedioPrincipal values that the field initializers give.
                        Config.Cfg.Visual.Tema = TipoVisual.Azul;
                        Config.Cfg.Visual.BarraSuperior = new Lib.Degrade(Color.FromArgb(110, 136, 207), Color.FromArgb(15, 51, 147), Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.LblSeccionFore = Color.FromArgb(128, 128, 255);
                        Config.Cfg.Visual.AccesoRapidoBack = Color.White;
                        Config.Cfg.Visual.AccesoRapidoFore = Color.Black;
                        Config.Cfg.Visual.PanelMedioPrincipal = new Lib.Degrade(Color.FromArgb(245, 245, 245), Color.FromArgb(255, 255, 255), Degrade.DegradeTypes.Diagonal_NO);
                        Config.Cfg.Visual.AyudaBack = Color.Empty;
                        Config.Cfg.Visual.AyudaFore = Color.Black;
                        break;
                    }
                case TipoVisual.AzulGenerico:
                    {
                        // AzulGenerico keeps Azul's top gradient and main panel. It draws the
                        // quick-access background from the gradient's end colour and uses white
                        // text on it and on the section labels.
                        Config.Cfg.Visual.Tema = TipoVisual.AzulGenerico;
                        Config.Cfg.Visual.BarraSuperior = new Lib.Degrade(Color.FromArgb(110, 136, 207), Color.FromArgb(15, 51, 147), Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.LblSeccionFore = Color.White;
                        Config.Cfg.Visual.AccesoRapidoBack = Color.FromArgb(15, 51, 147);
                        Config.Cfg.Visual.AccesoRapidoFore = Color.White;
                        Config.Cfg.Visual.PanelMedioPrincipal = new Lib.Degrade(Color.FromArgb(245, 245, 245), Color.FromArgb(255, 255, 255), Degrade.DegradeTypes.Diagonal_NO);
                        Config.Cfg.Visual.AyudaBack = Color.Empty;
                        Config.Cfg.Visual.AyudaFore = Color.Black;
                        break;
                    }
                case TipoVisual.Celeste:
                    {
                        // Celeste is the only theme with its own top gradient colours. It makes
                        // the main panel plain white by building a Degrade whose From and To are
                        // equal.
                        Config.Cfg.Visual.Tema = TipoVisual.Celeste;
                        Config.Cfg.Visual.BarraSuperior = new Lib.Degrade(Color.FromArgb(1, 103, 204), Color.FromArgb(96, 197, 253), Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.LblSeccionFore = Color.White;
                        Config.Cfg.Visual.AccesoRapidoBack = Color.White;
                        Config.Cfg.Visual.AccesoRapidoFore = Color.Black;
                        Config.Cfg.Visual.PanelMedioPrincipal = new Lib.Degrade(Color.White, Color.White, Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.AyudaBack = Color.White;
                        Config.Cfg.Visual.AyudaFore = Color.Black;
                        break;
                    }
                case TipoVisual.Negro:
                    {
                        // Negro is the only case that also sets PanelMedio. After switching from
                        // Negro to another theme, PanelMedio stays black until something else
                        // assigns it.
                        Config.Cfg.Visual.Tema = TipoVisual.Negro;
                        Config.Cfg.Visual.BarraSuperior = new Lib.Degrade(Color.Black, Color.Black, Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.LblSeccionFore = Color.White;
                        Config.Cfg.Visual.AccesoRapidoBack = Color.Black;
                        Config.Cfg.Visual.AccesoRapidoFore = Color.White;
                        Config.Cfg.Visual.PanelMedioPrincipal = new Lib.Degrade(Color.Black, Color.Black, Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.PanelMedio = new Lib.Degrade(Color.Black, Color.Black, Degrade.DegradeTypes.Horizontal);
                        Config.Cfg.Visual.AyudaBack = Color.Black;
                        Config.Cfg.Visual.AyudaFore = Color.White;
                        break;
                    }
            }
        }
    }
}
