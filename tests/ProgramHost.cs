using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SelvoLix.Tests
{
    /// <summary>
    /// Starts SelvoLix.exe as Main does, in an AppDomain of its own (fresh statics, so a clean program each
    /// time), on the data folder given: Mono puts LocalUserAppDataPath under XDG_DATA_HOME.
    /// </summary>
    sealed class ProgramHost : IDisposable
    {
        static readonly string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ProgramHost).Assembly.Location),
            "../../../SelvoLix/bin/Debug/SelvoLix.exe"));
        readonly AppDomain domain;
        public readonly Driver Driver;

        public ProgramHost(string datos)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", datos);
            domain = AppDomain.CreateDomain("SelvoLix", null, new AppDomainSetup {
                ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" });
            Driver = (Driver)domain.CreateInstanceFromAndUnwrap(typeof(Driver).Assembly.Location, typeof(Driver).FullName);
            Driver.Iniciar(exe);
        }

        /// <summary>
        /// Closes the program's windows and unloads its domain.
        /// </summary>
        public void Dispose()
        {
            Driver.Cerrar();
            try { AppDomain.Unload(domain); } catch (CannotUnloadAppDomainException) { }
        }
    }

    /// <summary>
    /// One program started for a whole test class, on a data folder of its own that goes with it.
    /// </summary>
    public class Programa : IDisposable
    {
        readonly string datos = Carpeta();
        internal readonly ProgramHost Host;

        /// <summary>
        /// A new temporary folder's path, named with letters alone: the program takes its version's digits out of its data path.
        /// </summary>
        internal static string Carpeta() => Path.Combine(Path.GetTempPath(),
            "selvolix-" + string.Concat(Guid.NewGuid().ToString("N").Select(c => (char)('a' + Convert.ToInt32(c.ToString(), 16)))));

        public Programa()
        {
            Host = new ProgramHost(datos);
            if (!Host.Driver.Esperar())
            {
                // A program left running would keep the test runner from ending.
                string errores = Host.Driver.Ventanas() + "\n" + string.Join("\n", Host.Driver.Errores);
                Dispose();
                throw new InvalidOperationException("the program did not start, windows open: " + errores);
            }
        }

        public void Dispose()
        {
            Host.Dispose();
            if (Directory.Exists(datos)) Directory.Delete(datos, true);
        }
    }

    /// <summary>
    /// Lives in the program's domain: runs Main on an STA thread, collects the exceptions that reach
    /// Application.ThreadException or no handler, and closes (and reports) every message box shown.
    /// The subscription window that the start opens during the trial is answered with its default
    /// choice, to go on trying.
    /// </summary>
    public class Driver : MarshalByRefObject
    {
        readonly List<string> errores = new List<string>();
        Thread programa;

        public override object InitializeLifetimeService() { return null; }

        public void Iniciar(string exe)
        {
            Application.ThreadException += (s, e) => Error(e.Exception.ToString());
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Error(e.ExceptionObject.ToString());
            programa = new Thread(() => { try { AppDomain.CurrentDomain.ExecuteAssembly(exe); } catch (Exception e) { Error(e.ToString()); } });
            programa.SetApartmentState(ApartmentState.STA);
            programa.Start();
            new Thread(CerrarMensajes) { IsBackground = true }.Start();
        }

        void Error(string texto) { lock (errores) errores.Add(texto); }

        public string[] Errores { get { lock (errores) return errores.ToArray(); } }

        static Form[] Formularios()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); } catch (InvalidOperationException) { return new Form[0]; }
        }

        /// <summary>
        /// Set in the program's domain by a test that answers Yes to the questions asked; otherwise they are closed (No).
        /// </summary>
        internal static bool ResponderSi;

        // Mono's MessageBox is a form holding its text in msgbox_text.
        void CerrarMensajes()
        {
            var vistos = new HashSet<Form>();
            for (; ; Thread.Sleep(100))
                foreach (Form f in Formularios())
                {
                    FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (texto != null && f.IsHandleCreated && vistos.Add(f))
                    {
                        Error("message box: " + texto.GetValue(f));
                        f.BeginInvoke(new Action(() => { if (ResponderSi) f.DialogResult = DialogResult.Yes; else f.Close(); }));
                    }
                    else if (f is Once.LogicaGlobal.frmSuscripcion && Principal == null && f.Visible && vistos.Add(f))
                        f.BeginInvoke(new Action(((Button)f.Controls.Find("btnContinuar", false)[0]).PerformClick));
                }
        }

        /// <summary>
        /// Waits for the main window to have loaded and the daily start tasks to have ended (they end by
        /// starting the 3-second timer); false when the program ended first or after two minutes.
        /// </summary>
        public bool Esperar()
        {
            FieldInfo timer = typeof(Logica).GetField("timerGeneral", BindingFlags.NonPublic | BindingFlags.Instance);
            for (DateTime fin = DateTime.Now.AddMinutes(2); DateTime.Now < fin && programa.IsAlive; Thread.Sleep(200))
                if (Principal != null && Principal.Visible && ((System.Timers.Timer)timer.GetValue(Logica.Lg)).Enabled)
                    return true;
            return false;
        }

        internal frmPrincipal Principal { get { return Formularios().OfType<frmPrincipal>().FirstOrDefault(); } }

        public string Ventanas() { return string.Join(", ", Formularios().Select(f => f.GetType().Name + " '" + f.Text + "'")); }

        /// <summary>
        /// Runs the given code on the window's thread, in this domain (a static lambda travels as a
        /// serializable delegate).
        /// </summary>
        public T EnVentana<T>(Func<frmPrincipal, T> accion)
        {
            frmPrincipal f = Principal;
            return (T)f.Invoke(accion, f);
        }

        /// <summary>
        /// Closes every window (the main one ends the program through Application.Exit); true once Main has returned.
        /// </summary>
        public bool Cerrar()
        {
            foreach (Form f in Formularios().Reverse())
                f.BeginInvoke(new Action(f.Close));
            return programa.Join(TimeSpan.FromSeconds(30));
        }
    }
}
