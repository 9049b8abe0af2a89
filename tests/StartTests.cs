using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Once.Config;
using Once.Data;
using Once.LogicaGlobal.Template;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The program started as Main does (ProgramHost), on an empty data folder of its own. The checks
    /// run in the program's domain, on its window thread, and hand back what they found wrong.
    /// </summary>
    public class StartTests : IDisposable
    {
        readonly string datos = Programa.Carpeta();

        public void Dispose() { if (Directory.Exists(datos)) Directory.Delete(datos, true); }

        // Started, with the main window loaded and the daily start tasks ended, without error.
        ProgramHost Start()
        {
            var host = new ProgramHost(datos);
            try
            {
                bool listo = host.Driver.Esperar();
                Assert.True(listo && host.Driver.Errores.Length == 0, string.Join("\n", host.Driver.Errores) + "\nwindows: " + host.Driver.Ventanas());
                return host;
            }
            catch
            {
                host.Dispose();
                throw;
            }
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseAndTheSecondOpensIt()
        {
            string huella;
            using (ProgramHost host = Start())
            {
                Assert.True(File.Exists(Path.Combine(datos, "SelvoLix/SelvoLix/db.accdb")));
                Assert.Equal(new string[0], host.Driver.EnVentana<string[]>(Esquema));
                huella = host.Driver.EnVentana<string>(Huella);
                Assert.Empty(host.Driver.Errores);
            }
            using (ProgramHost host = Start())
            {
                Assert.Equal(huella, host.Driver.EnVentana<string>(Huella));
                Assert.Empty(host.Driver.Errores);
            }
        }

        [Fact]
        public void EachSectionButtonShowsItsModule()
        {
            using (ProgramHost host = Start())
            {
                Assert.Equal(new string[0], host.Driver.EnVentana<string[]>(Secciones));
                Assert.True(host.Driver.Cerrar(), "the program did not end when its window closed");
                Assert.Empty(host.Driver.Errores);
            }
        }

        static int Filas(string tabla) { return Convert.ToInt32(Logica.Lg.rc.ExecuteScalar("SELECT COUNT(*) FROM [" + tabla + "]")); }

        // Every table of Datos, its relations as Mind maps them, the seed rows, the lookup tables that
        // Hoy.PrimerInicio copies from ___prePacked*, the version and the trial of a first start.
        static string[] Esquema(frmPrincipal f)
        {
            var faltas = new List<string>();
            RuntimeConnection rc = Logica.Lg.rc;
            Datos ds = new Datos();
            ds.Init();
            foreach (DataTable t in ds.Tables)
                if (!(t.TableName.StartsWith("__") ? CommonDB.ExistsTable(rc.Connection, t.TableName) : rc.Tables.Exists(t.TableName)))
                    faltas.Add("table " + t.TableName);
            foreach (DataRelation r in ds.Relations)
                if (!rc.Tables.Exists(r.ChildTable.TableName) || !rc.Tables[r.ChildTable.TableName][r.ChildColumns[0].ColumnName].GetRelatedFields()
                    .Any(x => x.Field.FullName == r.ParentTable.TableName + "." + r.ParentColumns[0].ColumnName))
                    faltas.Add("relation " + r.RelationName);
            foreach (var semilla in (Dictionary<string, List<List<string>>>)ds.ExtendedProperties["DATOS"])
                if (Filas(semilla.Key.Substring(4)) != semilla.Value.Count)
                    faltas.Add("seed rows of " + semilla.Key.Substring(4));
            if ((string)rc.Tables["Usuarios"].FindScalar(1, "Nombre") != "Admin")
                faltas.Add("user 1");
            foreach (string[] copia in new[] { new[] { "MascotasRazas", "Razas" }, new[] { "MascotasPelajesPelos", "PelajesPelos" },
                new[] { "Diagnosticos", "Diagnosticos1", "AntecedentesExOS" }, new[] { "X_Diagnosticos_DiagnosticosClases", "Diagnosticos1" },
                new[] { "Sintomas", "Sintomas" }, new[] { "X_Sintomas_Diagnosticos", "X_Sintomas_Diagnosticos" }, new[] { "EstudiosCDetalle", "EstudiosCDetalle" } })
                if (Filas(copia[0]) != copia.Skip(1).Sum(p => Filas("___prePacked" + p)))
                    faltas.Add("lookup table " + copia[0]);
            foreach (string tabla in new[] { "MascotasRazas", "MascotasPelajesPelos", "Diagnosticos", "DiagnosticosClases", "Sintomas" })
                if (Filas(tabla) == 0)
                    faltas.Add("empty lookup table " + tabla);
            if (Config.Cfg.Version != int.Parse(Application.ProductVersion) || Application.ProductVersion != "760")
                faltas.Add("version " + Config.Cfg.Version);
            if (LG.Lg.Inicio.SuscripcionVencida || Config.Cfg.FechaHoraHastaSuscripcion != DateTime.Today.AddMonths(2) || Config.Cfg.MaximoAccesosSuscripcion != 70)
                faltas.Add("trial");
            return faltas.ToArray();
        }

        // The database's own id and the rows of every table: a second start finds them as they were.
        static string Huella(frmPrincipal f)
        {
            return Config.Cfg.IDSelvoLix + string.Concat(new Datos().Tables.Cast<DataTable>().Select(t => " " + t.TableName + "=" + Filas(t.TableName)));
        }

        // The window opens on Hoy; each section button (not the encyclopedia's, which opens a browser) shows
        // the module named by its text. (The title is set on activation, which needs a window manager.)
        static string[] Secciones(frmPrincipal f)
        {
            var faltas = new List<string>();
            Button[] botones = f.Controls.Find("flowButtons", true)[0].Controls.OfType<Button>().Where(b => b.Name != "btnEnciclopedia").ToArray();
            if (botones.Length != 6 || f.GetModulo((string)botones[0].Tag)?.Visible != true)
                faltas.Add("window with " + botones.Length + " sections, not on " + botones[0].Tag);
            foreach (Button b in botones)
            {
                b.PerformClick();
                AddPanelPrincipal modulo = f.GetModulo((string)b.Tag);
                if (!b.Visible || modulo == null || !modulo.Visible)
                    faltas.Add("section " + b.Tag);
            }
            return faltas.ToArray();
        }
    }
}
