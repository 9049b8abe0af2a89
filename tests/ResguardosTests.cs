/*
 * Tests backup, restore, the import of the older files and the start-up upgrade, each in a program
 * started through ProgramHost. Each fact runs its steps on the main window's thread through
 * Driver.EnVentana and asserts on the texts returned. It also checks Driver.Errores, which holds
 * every message box's text as well as the exceptions. xUnit builds a new instance for each fact,
 * so each fact gets its own data folder, and Dispose deletes it. A second Start inside one fact
 * reuses that folder, which is how a restore or an upgrade is seen after a restart.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Once.Config;
using Once.Data;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// Backup, restore and the import of the older version's files, in the program started as Main does (ProgramHost),
    /// on a data folder of its own; a folder in it stands in for the removable drive that the Resguardos tab offers.
    /// The buttons' own ends (messages, restart) are left out: a restart is a second start of the host.
    /// </summary>
    public class ResguardosTests : IDisposable
    {
        /// <summary>
        /// A new temporary folder for each fact. It holds the program's data and, under "usb", the
        /// folder used as the drive.
        /// </summary>
        readonly string datos = Programa.Carpeta();

        public void Dispose() { if (Directory.Exists(datos)) Directory.Delete(datos, true); }

        ProgramHost Start()
        {
            var host = new ProgramHost(datos);
            // A start that shows any message box or raises any error fails the fact at once.
            Assert.True(host.Driver.Esperar() && host.Driver.Errores.Length == 0, string.Join("\n", host.Driver.Errores));
            return host;
        }

        // The drive: a folder under the data folder (ProgramHost gives it as XDG_DATA_HOME). Mono makes a DriveInfo
        // only for a mount point; its name is then the folder's path, as here.
        static DriveInfo Unidad()
        {
            // GetUninitializedObject skips DriveInfo's constructor, and only the private path
            // field is set. The call runs in the program's domain, where XDG_DATA_HOME is the
            // process variable that ProgramHost set.
            DriveInfo d = (DriveInfo)FormatterServices.GetUninitializedObject(typeof(DriveInfo));
            typeof(DriveInfo).GetField("path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d, Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "usb"));
            return d;
        }

        static string Clientes(frmPrincipal f)
        {
            // Client names in ID order, which is the order they were inserted, joined with ", ".
            return string.Join(", ", Logica.Lg.rc.ExecuteDataTable("SELECT Nombre FROM Clientes ORDER BY ID").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void BackupThenRestoreReturnsTheEarlierData()
        {
            using (ProgramHost host = Start())
            {
                // The lambda captures nothing from the test, so it can travel to the program's
                // domain as a serializable delegate. For the same reason, the drive is rebuilt
                // inside it through Unidad().
                Assert.Equal("Ana, Bruno", host.Driver.EnVentana<string>(f =>
                {
                    Logica.Lg.Update.InsertClientes("Ana", null, null, null, null, null, null, null);
                    Assert.True(LG.Lg.Update.MakeResguardo(Unidad(), Once.LogicaGlobal.TipoAplicacion.SelvoLix));
                    Logica.Lg.Update.InsertClientes("Bruno", null, null, null, null, null, null, null);
                    string antes = Clientes(f);
                    // "Ana, Bruno" is read before the restore. Whether Bruno is gone is checked
                    // only after a restart.
                    Assert.True(LG.Lg.Update.RestablecerResguardo(Unidad(), Once.LogicaGlobal.TipoAplicacion.SelvoLix));
                    return antes;
                }));
                Assert.Empty(host.Driver.Errores);
            }
            // The backup left exactly one zip in the drive's SelvoLixRes folder.
            Assert.Single(Directory.GetFiles(Path.Combine(datos, "usb", "SelvoLixRes"), "*.zip"));
            // A fresh start on the same folder reads the restored data, which holds only the
            // client backed up before Bruno was added.
            using (ProgramHost host = Start())
                Assert.Equal("Ana", host.Driver.EnVentana<string>(Clientes));
        }

        [Fact]
        public void ABrokenBackupIsNotRestoredAndTheDataStays()
        {
            using (ProgramHost host = Start())
            {
                Assert.Equal("False Ana", host.Driver.EnVentana<string>(f =>
                {
                    Logica.Lg.Update.InsertClientes("Ana", null, null, null, null, null, null, null);
                    string carpeta = Path.Combine(Unidad().Name, "SelvoLixRes");
                    Directory.CreateDirectory(carpeta);
                    // A text file named like the backup restore looks for, with today's short date
                    // and its separators turned into "-", so that dd/MM/yyyy becomes
                    // dd-MM-yyyy.zip.
                    File.WriteAllText(Path.Combine(carpeta, DateTime.Now.ToShortDateString().Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "-") + ".zip"), "no zip");
                    return LG.Lg.Update.RestablecerResguardo(Unidad(), Once.LogicaGlobal.TipoAplicacion.SelvoLix) + " " + Clientes(f);
                }));
                // The failed restore is expected to show exactly one message box and raise no
                // other error.
                Assert.StartsWith("message box: ", host.Driver.Errores.Single());
            }
        }

        // Step 743 takes the service details off the products of a services category, and leaves the others'.
        [Fact]
        public void TheStep743TakesTheServiceDetailsOffServiceProductsOnly()
        {
            using (ProgramHost host = Start())
                Assert.Equal("Baño", host.Driver.EnVentana<string>(f =>
                {
                    RuntimeConnection rc = Logica.Lg.rc;
                    rc.ExecuteNonQuery("INSERT INTO ProductosCategorias (Nombre, EsCategoriaServicios) VALUES ('Consultas', -1)");
                    object servicios = rc.ExecuteScalar("SELECT ID FROM ProductosCategorias WHERE Nombre = 'Consultas'");
                    rc.ExecuteNonQuery("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad, Cantidad) VALUES ('Consulta general', " + servicios + ", 16, 0)");
                    rc.ExecuteNonQuery("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad, Cantidad) VALUES ('Baño', 2, 16, 0)");
                    // Before the step runs, both products have service details with an average
                    // time of 30.
                    rc.ExecuteNonQuery("INSERT INTO ProductosServicios (IDProducto, TiempoPromedio) SELECT ID, 30 FROM Productos WHERE Nombre IN ('Consulta general', 'Baño')");
                    LG.Lg.Update.Update_743_102();
                    // Names of the two products that still have service details after the step.
                    return string.Join(" ", rc.ExecuteDataTable("SELECT Productos.Nombre FROM ProductosServicios INNER JOIN Productos ON ProductosServicios.IDProducto = Productos.ID " +
                        "WHERE Productos.Nombre IN ('Consulta general', 'Baño')").Rows.Cast<DataRow>().Select(r => r[0]));
                }));
        }

        static string Archivo(string nombre)
        {
            // Two folders above the test assembly's folder.
            return Path.Combine(Path.GetDirectoryName(typeof(ResguardosTests).Assembly.Location), "../..", nombre);
        }

        // The older files, written through the same OleDb stand-in that the import reads them with.
        static void ArchivosViejos(string carpeta)
        {
            Directory.CreateDirectory(carpeta);
            RuntimeConnection rc = null;
            // The first two lines and blank lines are skipped. A line starting with "-- " names
            // the next database file inside carpeta, and every other line is run on the file
            // opened last. The first line kept must therefore be such a name, or rc is still null.
            foreach (string linea in File.ReadAllLines(Archivo("ResguardosDrVet.sql")).Skip(2).Where(l => l.Trim() != ""))
                if (linea.StartsWith("-- "))
                {
                    // Closes the previous file before the next one is opened.
                    rc?.Close();
                    rc = new RuntimeConnection(CommonDB.GetConnectionString(Path.Combine(carpeta, linea.Substring(3)), "YOUR_DB_PASSWORD"));
                }
                else
                    rc.ExecuteNonQuery(linea);
            rc.Close();
        }

        [Fact]
        public void ImportMapsOlderClientsAndPetIntoTheNewTables()
        {
            using (ProgramHost host = Start())
            {
                Assert.Equal(new[] {
                    "Gómez, Laura | Centro / Norte | San Martín 120 | 4444-1111, 15-2222 | laura@correo.example | Cartel | 1 | False",
                    "Pérez, Jorge |  | Belgrano 45 | 4444-3333 |  | Cartel | 2 | True",
                    "Toby | Gómez, Laura | Boxer | Atigrado | Manso | Macho | 24.5 | 1 | Control anual | Dra. Ruiz",
                    "Veterinaria del Centro",
                    "Vacuna triple | Categoría eliminada | 1",
                    "Vacunación | Toby | 2014-05-10 09:30 | 2014-05-10 09:00" }, host.Driver.EnVentana<string[]>(Importar));
                Assert.Empty(host.Driver.Errores);
            }
        }

        // As the Restablecer button does: the newest folder of <drive>ResguardosDrVet, with a separator at the end.
        static string[] Importar(frmPrincipal f)
        {
            // A separator is added at the end of the path, as the Restablecer button adds it.
            string ruta = Path.Combine(Unidad().Name, "ResguardosDrVet", "05-08-2014") + Path.DirectorySeparatorChar;
            ArchivosViejos(ruta);
            // The agenda types, the second of which the imported appointments take.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO AgendaTipos (Nombre) VALUES ('Turno')");
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO AgendaTipos (Nombre) VALUES ('Control')");
            // The older files are written first and read here. A false return fails the fact.
            Assert.True(Logica.Lg.Update.ConvertirAlNuevoSelvoLix(ruta));
            RuntimeConnection rc = Logica.Lg.rc;
            // The array holds the client rows, the pet rows, the clinic's business name from
            // Config, the Vacuna triple product with its category and supply count, and the agenda
            // rows. The agenda's dates are written to the minute, so the expected text does not
            // depend on the culture.
            return rc.ExecuteDataTable("SELECT Clientes.Nombre, ListaRegiones.Nombre, Direccion, Telefonos, Emails, ClientesMarketing.Nombre, CodigoPersonalizado, FaltaEmail " +
                "FROM (((Clientes LEFT JOIN ListaRegiones ON Clientes.IDRegion = ListaRegiones.ID) LEFT JOIN ClientesAmpliado ON Clientes.ID = ClientesAmpliado.IDCliente) " +
                "LEFT JOIN ClientesMarketing ON ClientesAmpliado.IDMarketing = ClientesMarketing.ID) LEFT JOIN ClientesFlags ON Clientes.ID = ClientesFlags.IDCliente ORDER BY Clientes.ID")
                .Rows.Cast<DataRow>().Concat(rc.ExecuteDataTable("SELECT Mascotas.Nombre, Clientes.Nombre, MascotasRazas.Nombre, MascotasPelajesPelos.Nombre, MascotasCaracteres.Nombre, " +
                "MascotasSexos.Nombre, Mascotas.Peso, CodigoPersonalizado, MascotasClinicaExploracion.Texto, Usuarios.Nombre FROM ((((((((Mascotas INNER JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                "LEFT JOIN MascotasRazas ON Mascotas.IDRaza = MascotasRazas.ID) LEFT JOIN MascotasPelajesPelos ON Mascotas.IDPelajePelo = MascotasPelajesPelos.ID) " +
                "LEFT JOIN MascotasCaracteres ON Mascotas.IDCaracter = MascotasCaracteres.ID) LEFT JOIN MascotasSexos ON Mascotas.IDSexo = MascotasSexos.ID) " +
                "LEFT JOIN MascotasAmpliado ON Mascotas.ID = MascotasAmpliado.IDMascota) LEFT JOIN MascotasClinica ON Mascotas.ID = MascotasClinica.IDMascota) " +
                "LEFT JOIN MascotasClinicaExploracion ON MascotasClinica.ID = MascotasClinicaExploracion.IDMascotasClinica) LEFT JOIN Usuarios ON MascotasClinica.IDUsuario = Usuarios.ID").Rows.Cast<DataRow>())
                .Select(r => string.Join(" | ", r.ItemArray)).Concat(new[] { Once.Config.Config.Cfg.General.DatosVeterinaria.RazonSocial })
                .Concat(rc.ExecuteDataTable("SELECT Productos.Nombre, ProductosCategorias.Nombre, (SELECT COUNT(*) FROM Suministro WHERE Suministro.IDProducto = Productos.ID) " +
                "FROM Productos INNER JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID WHERE Productos.Nombre = 'Vacuna triple'").Rows.Cast<DataRow>()
                .Select(r => string.Join(" | ", r.ItemArray)))
                .Concat(rc.ExecuteDataTable("SELECT Descripcion, Mascotas.Nombre, FechaHora, Alarma FROM Agenda INNER JOIN Mascotas ON Agenda.IDMascota = Mascotas.ID").Rows.Cast<DataRow>()
                .Select(r => r[0] + " | " + r[1] + " | " + Convert.ToDateTime(r[2]).ToString("yyyy-MM-dd HH:mm") + " | " + Convert.ToDateTime(r[3]).ToString("yyyy-MM-dd HH:mm"))).ToArray();
        }

        // Restablecer in the settings window, on the drive given, answering Yes to its questions.
        static void Restablecer(frmPrincipal f, DriveInfo unidad)
        {
            // Opens the settings window on its Resguardos tab. Exactly one frmConfig is expected
            // to be open afterwards.
            f.ShowConfig("tabResguardos", "");
            frmConfig cfg = Application.OpenForms.OfType<frmConfig>().Single();
            ComboBox unidades = (ComboBox)cfg.Controls.Find("cmbResguardoDrives", true)[0];
            // The drive is added to the combo and chosen, as if the user had picked it.
            unidades.SelectedIndex = unidades.Items.Add(unidad);
            // This runs in the program's domain, so it sets the copy of the static that
            // CerrarMensajes reads there. The finally clears it even when the click throws, so
            // later message boxes are answered No again.
            Driver.ResponderSi = true;
            try { ((Button)cfg.Controls.Find("btnRestablecer", true)[0]).PerformClick(); }
            finally { Driver.ResponderSi = false; }
        }

        [Fact]
        public void AFailedRestoreAndARefusedImportLeaveTheProgramUsable()
        {
            using (ProgramHost host = Start())
            {
                // The expected texts are Ana still present after the failed restore, and both the
                // settings window and the main window enabled at the end.
                Assert.Equal(new[] { "Ana", "True True" }, host.Driver.EnVentana<string[]>(f =>
                {
                    Logica.Lg.Update.InsertClientes("Ana", null, null, null, null, null, null, null);
                    // A drive without backups.
                    Restablecer(f, Unidad());
                    string leidos = Clientes(f);
                    // The older version's files, refused: the installation already holds data.
                    ArchivosViejos(Path.Combine(Unidad().Name, "ResguardosDrVet", "05-08-2014"));
                    Restablecer(f, Unidad());
                    return new[] { leidos, Application.OpenForms.OfType<frmConfig>().Single().Enabled + " " + f.Enabled };
                }));
                // The questions, then the code's own messages.
                string[] mensajes = host.Driver.Errores;
                // Five message boxes in all. The second is the path error from the drive without
                // backups, and the last is the refusal to import into an installation that holds
                // data.
                Assert.Equal(5, mensajes.Length);
                Assert.StartsWith("message box: Could not find a part of the path", mensajes[1]);
                Assert.StartsWith("message box: Solo es posible actualizar una instancia vacía", mensajes[4]);
            }
        }

        [Fact]
        public void AnImportThatFailsLeavesTheProgramUsable()
        {
            using (ProgramHost host = Start())
            {
                Assert.Equal("True True", host.Driver.EnVentana<string>(f =>
                {
                    // An older backup folder without its files: the import throws.
                    Directory.CreateDirectory(Path.Combine(Unidad().Name, "ResguardosDrVet", "05-08-2014"));
                    // The exception from the import is swallowed here, because only the windows'
                    // state afterwards is checked.
                    try { Restablecer(f, Unidad()); } catch (Exception) { }
                    // Both windows must be enabled again after the failure.
                    return Application.OpenForms.OfType<frmConfig>().Single().Enabled + " " + f.Enabled;
                }));
            }
        }

        [Fact]
        public void StartUpgradesAnEarlierVersionStepByStepAndTheDataStillReads()
        {
            // The first start loads a dataset in the earlier version's layout and records version
            // 725 in the settings, so the next start sees an older version.
            using (ProgramHost host = Start())
                host.Driver.EnVentana<int>(f =>
                {
                    foreach (string linea in File.ReadAllLines(Archivo("ResguardosVersion725.sql")).Where(l => l.Trim() != "" && !l.StartsWith("--")))
                        Logica.Lg.rc.ExecuteNonQuery(linea);
                    Config.Cfg.Version = 725;
                    Config.Cfg.Save();
                    // The return value only fits EnVentana's Func signature.
                    return 0;
                });
            // The second start upgrades the data, and the version must then read 760.
            using (ProgramHost host = Start())
                Assert.Equal(new[] { "760", "Luna | Marta | Otitis externa | True", "8 | 4", "True True True False" }, host.Driver.EnVentana<string[]>(f =>
                {
                    RuntimeConnection rc = Logica.Lg.rc;
                    // The expected texts are the version, the clinic record joined across its
                    // tables, one single pair of digit settings for the receipt types, and that
                    // ClientesOSPagos, EstudiosCDetalle and Diagnosticos.IDTratamiento exist while
                    // MascotasEC.Diagnostico does not.
                    return new[] {
                        Config.Cfg.Version.ToString(),
                        string.Join(" | ", rc.ExecuteDataTable("SELECT Mascotas.Nombre, Clientes.Nombre, Diagnosticos.Nombre, EsEstudioComplementario " +
                            "FROM ((((Mascotas INNER JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) INNER JOIN MascotasClinica ON Mascotas.ID = MascotasClinica.IDMascota) " +
                            "INNER JOIN MascotasEC ON MascotasClinica.ID = MascotasEC.IDMascotasClinica) INNER JOIN Diagnosticos ON MascotasEC.IDDiagnostico = Diagnosticos.ID) " +
                            "INNER JOIN ProductosServicios ON MascotasEC.IDEstudio_ProductosServicios = ProductosServicios.IDProducto").Rows.Cast<DataRow>().Single().ItemArray),
                        string.Join(" | ", rc.ExecuteDataTable("SELECT DISTINCT DigitosPresentacionNumero, DigitosPresentacionSerie FROM ListaTiposComprobantes").Rows.Cast<DataRow>().Single().ItemArray),
                        string.Join(" ", rc.Tables.Exists("ClientesOSPagos"), rc.Tables.Exists("EstudiosCDetalle"), rc.Tables["Diagnosticos"].Fields.Exists("IDTratamiento"),
                            rc.Tables["MascotasEC"].Fields.Exists("Diagnostico")) };
                }));
        }
    }
}
