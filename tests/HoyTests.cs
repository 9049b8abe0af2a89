/*
 * These tests check the once-a-day start tasks, the agenda notices and the Hoy board. Each test
 * starts its own program through ProgramHost on a fresh data folder and deletes that folder in
 * Dispose. NuevoDia moves the last start back a day and polls until the program's own timer has
 * finished the daily tasks. Clientes seeds clients, a pet, a supply due tomorrow, a reminder
 * template and an old unpaid sale. Tareas and Recordatorio read back the tasks those steps create.
 * Correo is an in-process SMTP listener, and its accept switch decides whether a reminder is sent
 * or its login refused. Every call into the program goes through host.Driver.EnVentana on the
 * window thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Once.Config;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;
using Pizarra = Once.LogicaGlobal.LogicaGlobal.HoyClass.TiposAvisosPizarra;

namespace SelvoLix.Tests
{
    /// <summary>
    /// Hoy: the once-a-day start tasks (reminder tasks, their e-mails), the agenda notices and the board,
    /// on the program started as Main does. A new day is the program's own: its 3-second timer finds the
    /// last start on an earlier date.
    /// </summary>
    public class HoyTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own data folder.
        /// </summary>
        readonly string datos = Programa.Carpeta();

        /// <summary>
        /// Deletes the folder with all its contents. Nothing is deleted if the folder was never
        /// created.
        /// </summary>
        public void Dispose() { if (Directory.Exists(datos)) Directory.Delete(datos, true); }

        ProgramHost Start()
        {
            // Esperar reports whether the program came up.
            var host = new ProgramHost(datos);
            bool listo = host.Driver.Esperar();
            // A failed start disposes the host before the assertion throws, so no program is left
            // running.
            if (!listo || host.Driver.Errores.Length > 0)
                host.Dispose();
            Assert.True(listo && host.Driver.Errores.Length == 0, string.Join("\n", host.Driver.Errores));
            return host;
        }

        static void Hasta(Func<bool> condicion, int segundos = 60)
        {
            // The condition is checked before the first sleep and then every 300 ms. The test
            // fails with "timed out" once the deadline passes.
            for (DateTime fin = DateTime.Now.AddSeconds(segundos); !condicion(); Thread.Sleep(300))
                Assert.True(DateTime.Now < fin, "timed out");
        }

        // The last start goes back a day; the tasks end with the timer running again. A consent question
        // on the way is answered with its first option ("yes, send them").
        static void NuevoDia(ProgramHost host)
        {
            // Moving the last start back a day is what makes the program's timer treat the next
            // tick as a new day.
            host.Driver.EnVentana<bool>(f => { Config.Cfg.FechaHoraUltimoInicio = DateTime.Now.AddDays(-1); return true; });
            Hasta(() => host.Driver.EnVentana<bool>(f => {
                // Each poll answers any visible question form by clicking its first radio option.
                // BeginInvoke makes the click run after this poll returns rather than inside it.
                foreach (DoctorGesDiceForm d in Application.OpenForms.OfType<DoctorGesDiceForm>().Where(d => d.IsHandleCreated && d.Visible))
                    d.BeginInvoke(new Action(() => d.Controls.Find("flowOpciones", true)[0].Controls.OfType<RadioButton>().First().PerformClick()));
                // Reads the program's private timerGeneral. The tasks are finished only once that
                // timer is enabled again.
                var timer = (System.Timers.Timer)typeof(Logica).GetField("timerGeneral", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Logica.Lg);
                // Done when the last start is today, the timer is running and the board may be
                // shown.
                return Config.Cfg.FechaHoraUltimoInicio.Date == DateTime.Today && timer.Enabled && LG.Lg.esPosibleMostrarPizarra;
            }));
        }

        // Ana (e-mail enabled) with Toby, born on this day, whose planned service is due tomorrow (reminders
        // go out a day ahead), a template for that reminder, and Bruno, who owes most of a sale of 60 days ago.
        static bool Clientes(frmPrincipal f)
        {
            Logica.UpdateClass u = Logica.Lg.Update;
            // The address set here is where Correo later expects the reminder to arrive.
            int ana = Convert.ToInt32(u.InsertClientes("Ana", null, null, "555-1001", "ana@example.org", null, null, DateTime.Today.AddYears(-1)));
            u.InsertClientesComunicacion(ana, true, true, false, false, false, false, false);
            int toby = Convert.ToInt32(u.InsertMascotas(ana, "Toby", null, null, null, DateTime.Today.AddYears(-3), null, null, false, null, "T-1", null, DateTime.Today.AddYears(-1)));
            // The supply is due tomorrow, matching the date the reminder text must show.
            LG.Lg.Clinica.InsertMascotasSuministro(1, toby, 1, DateTime.Today.AddDays(1), null);
            // The template's placeholders are filled as the reminder test checks: <P> with the
            // client's name, <F> with the date, <U> with the service and <M> with the pet.
            LG.Lg.Mensajeria.InsertMensajeriaTextos((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Email, 1,
                "Hola <P>: el <F> toca <U> para <M>.", "Recordatorio de <U> para <M>");
            int bruno = Convert.ToInt32(u.InsertClientes("Bruno", null, null, "555-2002", "bruno@example.org", null, null, DateTime.Today.AddYears(-1)));
            u.InsertClientesComunicacion(bruno, true, true, false, false, false, false, false);
            // A sale of 100 dated 60 days ago.
            int venta = Convert.ToInt32(LG.Lg.Finanzas.InsertVentas(bruno, 1, DateTime.Today.AddDays(-60), 100, 0, 100, null, null, null, false, false, null));
            // Only 10 is paid, so the client owes 90. That debt is what yields the AvisoDeuda task
            // and the Deudores notice.
            LG.Lg.Finanzas.InsertVentasPagos(venta, 1, DateTime.Today.AddDays(-60), 1, 10, null, null);
            return true;
        }

        static bool SinEnviar(frmPrincipal f)
        {
            // With sending turned off, the new day only creates the tasks.
            Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios = Automatizacion.TiposAutomatizacionRecordatorios.NoEnviar;
            return true;
        }

        static string[] Tareas(frmPrincipal f)
        {
            // Each task becomes its table and task type, so the assertions compare plain strings.
            return Logica.Lg.rc.ExecuteDataTable("SELECT * FROM TareasDoctorVet ORDER BY ID").Rows.Cast<DataRow>()
                .Select(r => r["TablaEntidad"] + " " + (TiposTareasDoctorVet)Convert.ToInt32(r["TiposTareasDoctorVet"])).ToArray();
        }

        [Fact]
        public void ANewDayCreatesEachKindOfReminderOnce()
        {
            string[] tareas;
            using (ProgramHost host = Start())
            {
                host.Driver.EnVentana<bool>(Clientes);
                host.Driver.EnVentana<bool>(SinEnviar);
                NuevoDia(host);
                tareas = host.Driver.EnVentana<string[]>(Tareas);
                // One task of each kind, compared after sorting so that creation order does not
                // matter.
                Assert.Equal(new[] { "Clientes AvisoDeuda", "Mascotas Recordatorio_Cumpleaños_Mascota", "Suministro Recordatorio_Categorias_Producto" }, tareas.OrderBy(t => t));
                Assert.Empty(host.Driver.Errores);
            }
            // A second start on the same day runs none of them again.
            using (ProgramHost host = Start())
                Assert.Equal(tareas, host.Driver.EnVentana<string[]>(Tareas));
        }

        // The newest supply reminder: its subject, text, execution time and reason for not being sent.
        static string[] Recordatorio(frmPrincipal f)
        {
            // The newest Suministro task by ID. Rows[0] throws if there is none.
            DataRow r = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Suministro' ORDER BY ID DESC").Rows[0];
            return new[] { r["Asunto"].ToString(), r["Texto"].ToString(), r["FechaHoraEjecucion"].ToString(),
                r["TipoNoEjecucion"] == DBNull.Value ? "" : ((TiposNoEjecucionTareaDoctorVet)Convert.ToInt32(r["TipoNoEjecucion"])).ToString() };
        }

        [Fact]
        public void AConsentedReminderIsSentByEmailOrMarkedNotSent()
        {
            using (ProgramHost host = Start())
            {
                host.Driver.EnVentana<bool>(Clientes);
                NuevoDia(host);
                // Before any mail settings exist, the reminder must be marked EmailNoConfigurado.
                Assert.Equal("EmailNoConfigurado", host.Driver.EnVentana<string[]>(Recordatorio)[3]);

                // The listener now accepts logins, so the next day's reminder should be delivered.
                host.Driver.EnVentana<bool>(f => Correo.Iniciar(true));
                NuevoDia(host);
                // Sending runs after the task is written, so the test waits for an execution time
                // to appear.
                Hasta(() => host.Driver.EnVentana<string[]>(Recordatorio)[2] != "");
                string[] tarea = host.Driver.EnVentana<string[]>(Recordatorio);
                Assert.Equal("Recordatorio de Consulta para Toby", tarea[0]);
                // The date is written in the machine's short date format.
                Assert.Equal("Hola Ana: el " + DateTime.Today.AddDays(1).ToShortDateString() + " toca Consulta para Toby.", tarea[1]);
                Assert.Equal("", tarea[3]);
                // The last message to this recipient whose subject starts with "Recordatorio". It
                // must carry the task's subject and text.
                string[] mensaje = host.Driver.EnVentana<string[]>(f => Correo.Recibidos.Last(m => m[0] == "ana@example.org" && m[1].StartsWith("Recordatorio")));
                Assert.Equal(new[] { "ana@example.org", tarea[0], tarea[1] }, mensaje);

                // With logins refused, the reminder must get no execution time and be marked
                // ErrorDeLogin_Host.
                host.Driver.EnVentana<bool>(f => Correo.Iniciar(false));
                NuevoDia(host);
                Hasta(() => host.Driver.EnVentana<string[]>(Recordatorio)[3] != "");
                Assert.Equal(new[] { "", "ErrorDeLogin_Host" }, host.Driver.EnVentana<string[]>(Recordatorio).Skip(2));
                Assert.Empty(host.Driver.Errores);
            }
        }

        [Fact]
        public void AnAgendaEntryRaisesItsNotificationOnTime()
        {
            using (ProgramHost host = Start())
            {
                // The agenda keeps minutes: the entry goes at the next full minute at least 5 s away.
                DateTime hora = host.Driver.EnVentana<DateTime>(f => {
                    // 65 s ahead, truncated to the minute, is always at least about 5 s away. For
                    // example, 10:00:54.9 becomes 10:01:59.9 and then 10:01:00, 5.1 s later.
                    DateTime h = DateTime.Now.AddSeconds(65);
                    h = h.Date.AddHours(h.Hour).AddMinutes(h.Minute);
                    LG.Lg.Agenda.InsertOUpdateTurnoTarea(1, "1", h);
                    return h;
                });
                // The notice must not be there before its time.
                Assert.False(host.Driver.EnVentana<bool>(f => f.Controls.Find("AvisosPrincipal_EnLaHora", true).Any()));
                Hasta(() => host.Driver.EnVentana<bool>(f => f.Controls.Find("AvisosPrincipal_EnLaHora", true).Any()), 90);
                // The notice may appear up to one second before the entry's minute, but no
                // earlier.
                Assert.True(DateTime.Now >= hora.AddSeconds(-1));
                Assert.Equal("Agenda: Consulta. .", host.Driver.EnVentana<string>(f => f.Controls.Find("AvisosPrincipal_EnLaHora", true)[0].Controls.Find("label1", true)[0].Text));
                Assert.Empty(host.Driver.Errores);
            }
        }

        static string[] Tablero(frmPrincipal f)
        {
            // Each board panel becomes its notice type, its listing type when it has one, and its
            // message.
            return f.Controls.OfType<global::SelvoLix.Hoy.Hoy>().Single().Controls.Find("tblHoy", true)[0].Controls.OfType<PanelHoy>()
                .Select(p => p.datosPizarra.tipoAviso + (p.datosPizarra.tipoListado == null ? "" : " " + p.datosPizarra.tipoListado) + ": " + p.lblMensaje.Text).ToArray();
        }

        [Fact]
        public void TheBoardShowsTheDaysItemsAndOpensTheirListings()
        {
            using (ProgramHost host = Start())
            {
                string[] tablero = host.Driver.EnVentana<string[]>(Tablero);
                // A fresh program shows these three notices in this order.
                Assert.Equal(new[] { Pizarra.DiaDeLaFecha, Pizarra.AyudaPrimerUsuario, Pizarra.PrimeraConfiguracion }.Select(p => p.ToString()),
                    tablero.Select(t => t.Substring(0, t.IndexOf(':'))));
                // The messages must match Config's board list, item by item.
                Assert.Equal(host.Driver.EnVentana<string[]>(f => Config.Cfg.pizarra.Select(d => d.aviso).ToArray()), tablero.Select(t => t.Substring(t.IndexOf(": ") + 2)));

                host.Driver.EnVentana<bool>(Clientes);
                host.Driver.EnVentana<bool>(SinEnviar);
                NuevoDia(host);
                // After the new day, the board counts the one client who still owes money.
                Assert.Contains("TipoListado Deudores: Hay 1 clientes con deuda.", host.Driver.EnVentana<string[]>(Tablero));
                Assert.Equal("Deudores", host.Driver.EnVentana<string>(f => {
                    PanelHoy deudores = f.Controls.OfType<global::SelvoLix.Hoy.Hoy>().Single().Controls.Find("tblHoy", true)[0].Controls.OfType<PanelHoy>()
                        .Single(p => Equals(p.datosPizarra.tipoListado, LG.ListadosClass.TiposListados.Deudores));
                    // The protected OnClick is invoked by reflection to act as a click on the
                    // notice's label.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(deudores.lblMensaje, new object[] { EventArgs.Empty });
                    AddPanelPrincipal reportes = f.GetModulo(Properties.Resources.frmPrincipal_btnReportes);
                    ComboBox listados = (ComboBox)reportes.Controls.Find("cmbListados", true)[0];
                    // The Reportes module must be visible with Deudores selected in its listing
                    // combo.
                    return reportes.Visible ? ((Once.Lib.ComboList.ComboBoxItem)listados.SelectedItem).ItemData.ToString() : "Reportes not shown";
                }));
                Assert.Empty(host.Driver.Errores);
            }
        }
    }

    /// <summary>
    /// An SMTP listener in the program's domain, on this machine, offering STARTTLS as the program's
    /// client asks for SSL; it takes each message or refuses the login.
    /// </summary>
    static class Correo
    {
        /// <summary>
        /// Each message is kept as recipient, subject and text. Additions are made under a lock
        /// because every connection has its own thread.
        /// </summary>
        public static readonly List<string[]> Recibidos = new List<string[]>();
        static TcpListener escucha;
        static bool aceptar;

        const string Certificado =
            "MIIJSQIBAzCCCQ8GCSqGSIb3DQEHAaCCCQAEggj8MIII+DCCA68GCSqGSIb3DQEHBqCCA6AwggOcAgEAMIIDlQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQYwDgQIkwA7IGSLQY4CAggAgIIDaGpWAU+CYtoilia9XcM1ZbYHz3FBNFQ+Q42qedfKw05ibBC44RgdcAze/0Bqa82PZ7VDDLnXFkAJBpWabYX4+f0Nab06PtelizVJLZXNDmRIjgAMPMMR4jIlVRkbsAf5m1JJhiIoCTV+yww4iXdvgVm+zFJCbhBRc3Kanbg1VpCbMfHkfrEyqnwblhjCZtR0vNstGE4zQqtbdz5SJCP5JYu4PFUqmWeHob0z9gO3c+naKX0PfTHS/rluDi/UDAKyHd8LqWLZo1PDYSooOEhiR147DNt/ImaBJUvXtXon1kT8/Pc9/y+PmcwaQ+L6YTS3pzv7RkNX6R7q6emwyerKKV94Tm/KeGN7moQm0RovhQ9cu+NZN2KiumZT3bqr3V4b3dY3XOV/MHe576FueTL6df/a4QZLnIUkpTRuTP0Jx5OeMr1608rKfeCQ0dDRCGiuzDrd4ju4bz+BdXKn+IyAFVdTc9rPXrrHRjMUCJkScdgjE+RKB8R+yuYJper0a0DNPtLJ4PmMuMES8uMLe11/eBWtZ5WerXqoBOkxt3jXucKEE4/hmSMPJpXwlEkGyJVGbWdL1ZfN/dtn1ZoxKy7OkOk4414SADiRX6ZX6HXJGseyYOUZP3+yRxB0UVFVBXJlZahHpSuIisuUBCAMXG5C7+WFRzy7ZLq0qRnwV6aYS5tJQw2l/4SWCJiw9Zaeq6TS37UBDGo4AkgHPuQHuvehHDDPVtgk2Qxo1PS2cStS4qpOu5aC39mbve6I85Kjy2sawEpcqbda3hCyGlfN8qX1SNgQKcHSStZ/fRuWeebVb3d29//IVlK5qadXJTnz7sONOBuJmFM0R1oTv94ZZ12hasFTWIHSPbXlaOkrc+mAq9HnnFlGv4CTbRcWBmyq/FBoHI7As5ZF2xRLMaFECznisUUIm2FJmO7NRtbfldMTERcHgoSSFUH/iqj2YEfuAlDR8yNGcAO99wy4qaHyuqx4Pjm/NtBMgpobmAh0dzauDy1UbmaJhJ9BV1e/4oJkAqSHY1vI26JVQhqUcxBnK+rYuy/CsoUrDnDPsMncEggfoHV1sCRfENoxvkywV7zR0WPXrxwuHmNIdVczr5f+djoNqh0hOUumssK510YhVeAtDO9xLoky3LX9qaPr/bETOacQ2kFDA5xv5xgEMIIFQQYJKoZIhvcNAQcBoIIFMgSCBS4wggUqMIIFJgYLKoZIhvcNAQwKAQKgggTuMIIE6jAcBgoqhkiG9w0BDAEDMA4ECIaZ0iq1AbjCAgIIAASCBMi/4gDzNUTSdxVqjdPaRpJiA8dGl3POnOUjWGHzY9YCclHzEi5Xj9cdFeZIXOlMJVzAs3ho0KG9NoX5KtCRzypevZuRjDnXoIRC7ps+ZrzSX2FuVfZyLhopySwMv9OCCfXjXv1eeDqCxDFMkn4Bk7jDr7uBtGubmmG9Vzr2bU5hWnrQFrVf3/lRabD9Jpwi8+ik0rO0KRZxHc7LwPGcmHniI9ZBw13dEGiTAuZX4QBMF5E9ZvDNB8t+ceknih/+WsveXR/M68dcvdvPh4F0kDltdr+aqEcnVGPzpdjyMsYIwVyKIfwabIn8Alig7bt2fi3uVObvL3jjcqljaS0LJQeFk2STiyXAlD1yXkLnSffUHSkY9b2IM/BWhO08SD8hKONAQtCJg9qxOMxF9205jPzUW+UZD+5r33D08cD/3KGQXmhY28OeKOftx+iM+i13QCE9VgRdzuM7MmzPVFaVrqMDQbMUxmfI9qjNY3JpcC3uRL5hjjU9WF+dfcdNfTABNdN2Dkl230wFYF+IJAEpZheEOB0h/129lNYZ1xD3VFXyCbfBjXpZKRPzmQCkdWt5FLlELnF7//KrCP3D/gUx656t1Tr8SCj9uFMoBC/sxJGteEQ2N7MdJCr9o3aGhxvIbXVC9fuD2f3XWTDOeF4+ZwdO8UH5d4YDHmraeFhVQDA7zB9j2cWVVs41390T/xgIuj22XfP835lTbWEMxWxmxQz3QmVoU5xDtFoEcHspKW+yovhvFEFVHTepVgYV7EbAi5jcxtxMkIOsgL9+op4Vi2fkUaMc4T4G4YhZv6Ic4lSlQ08ldGZe49KldqYErEDCbFCouUdFuaODUIvBiX0K3SaHFRIxx0pgWreM0YC/SzGAUvLn+rWfD8ZkkDJwT6eN27F7ZwJfaEPZtfpAIuEZDaXJh6apYk6Jga6D4Chfp8kDOnw3emnMfhCS3WgM/IyN+Xs3O+uR8Mrg9iYEj8HIbbRBJSr3tU4NhPJbBGmHgn50zfoYvD6gTyyh/KUh6mc2xNDGbDkPVDY3yiP+Br+PJ+p/gmvKQFum/Up7Yv5+Qg90bwqmZaVrgvw2RiMbeShBy2XHcvCMW1S2zdWLkWWWPLDCPzcNKRTDG3m37+uRGugQk8g23hNRvAs6WqdMY/1y+jaYfgA9A/gGGo0R2fRBGKNfuGEUrTMZXFxphbeL8UePYfMnFWhr71OxZa4I5gtbUMtGvh8iaiLcp6gAZvXqB0ful5CztpoxQevjPcvSuUdw5U3cF6fkpqHWqrzHaOjv+ooWL0IwL+sH/ZzJnOyNxY1uFP+k7ZhW9Ed0QYSdXXI3NTmeUZwfNH8vSY++lcDJcD9vS6RRLGxHHnwnONuLNWnrUucnpAvcAJW5BjnHfkP9wWHYcsXhS1cIHZRfPrldpWIDVplUffQwJuIIec8XRfOoDDPc2p0HyH5IvTND1pEVjpiAiDrM+XMunFOgeq4QKPjliUCKyqM7AjWyonTt7YW2e2IQ1o09uFmPA8y/4x02ygKEM/q7aNi64+n2d4S0sNP01sAQH+Kxmm1zeTgy+uCNW6MpsSpcDKd8d9lbzVNGo5YpCdZ5hYpN1BVHpV6HbOTWw304dtEeJCxwM2oRFM+YcneKZEG32kExJTAjBgkqhkiG9w0BCRUxFgQUJL9xvI8VHgwRFsidlutC48JWOvQwMTAhMAkGBSsOAwIaBQAEFJwGdbiFfK+RT1QDYaY2u5941LirBAiyGOVrnM8AzQICCAA=";

        /// <summary>
        /// The first call opens a listener on a loopback port the system picks and starts the
        /// accept thread. Later calls only change aceptar and rewrite the mail settings.
        /// </summary>
        public static bool Iniciar(bool aceptarMensajes)
        {
            aceptar = aceptarMensajes;
            if (escucha == null)
            {
                escucha = new TcpListener(IPAddress.Loopback, 0);
                escucha.Start();
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                // Each connection is served on its own background thread, so none of them keeps
                // the process alive.
                new Thread(() => { for (; ; ) { TcpClient c = escucha.AcceptTcpClient(); new Thread(() => Atender(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
            }
            // Points the program's mail settings at the listener's port and saves them, so the
            // next reminder run uses them.
            Config.Cfg.Email.EmailData = new Once.Lib.Mail.EmailData { Host = "127.0.0.1", Port = ((IPEndPoint)escucha.LocalEndpoint).Port, User = "vet@example.org", Password = "clave" };
            Config.Cfg.Save();
            return true;
        }

        /// <summary>
        /// A line-by-line SMTP dialogue. Only the commands the program's client sends get specific
        /// answers.
        /// </summary>
        static void Atender(TcpClient c)
        {
            Stream s = c.GetStream();
            StreamReader r = new StreamReader(s, Encoding.ASCII);
            Action<string> w = t => { byte[] b = Encoding.ASCII.GetBytes(t + "\r\n"); s.Write(b, 0, b.Length); s.Flush(); };
            string to = null;
            w("220 listo");
            for (string l; (l = r.ReadLine()) != null; )
            {
                string u = l.ToUpperInvariant();
                // EHLO advertises STARTTLS before the switch to SSL and AUTH after it, which
                // pushes the client through TLS before it logs in.
                if (u.StartsWith("EHLO")) { w("250-listo"); w(s is SslStream ? "250 AUTH LOGIN PLAIN" : "250 STARTTLS"); }
                else if (u.StartsWith("STARTTLS"))
                {
                    w("220 adelante");
                    SslStream ssl = new SslStream(s);
                    // The certificate held in Certificado is loaded here for the server side of
                    // the handshake.
                    ssl.AuthenticateAsServer(new X509Certificate2(Convert.FromBase64String(Certificado), ""));
                    // The reader is rebuilt on the SSL stream so that later lines are read
                    // decrypted.
                    s = ssl; r = new StreamReader(s, Encoding.ASCII);
                }
                else if (u.StartsWith("AUTH LOGIN")) { w("334 VXNlcm5hbWU6"); r.ReadLine(); w("334 UGFzc3dvcmQ6"); r.ReadLine(); w(aceptar ? "235 ok" : "535 login refused"); }
                else if (u.StartsWith("AUTH PLAIN")) w(aceptar ? "235 ok" : "535 login refused");
                else if (u.StartsWith("RCPT TO:")) { to = l.Substring(8).Trim('<', '>', ' '); w("250 ok"); }
                else if (u.StartsWith("DATA"))
                {
                    w("354 fin con .");
                    var lineas = new List<string>();
                    // The message body runs up to a line holding only a dot.
                    for (string d; (d = r.ReadLine()) != "."; ) lineas.Add(d);
                    lock (Recibidos) Recibidos.Add(Mensaje(to, lineas));
                    w("250 ok");
                }
                else if (u.StartsWith("QUIT")) { w("221 adios"); break; }
                else w("250 ok");
            }
            c.Close();
        }

        // The recipient, subject and text, decoded as the client encodes them (base64 or quoted-printable).
        static string[] Mensaje(string to, List<string> lineas)
        {
            // The first empty line separates the headers from the body.
            int vacia = lineas.IndexOf("");
            string cabecera = string.Join("\n", lineas.Take(vacia));
            // Base64 lines are joined with no separator so they decode as one string. Other bodies
            // keep their CRLF line breaks.
            string cuerpo = string.Join(cabecera.Contains("base64") ? "" : "\r\n", lineas.Skip(vacia + 1));
            // Only the first line of the Subject header is read.
            string asunto = lineas.Take(vacia).First(l => l.StartsWith("Subject: ")).Substring(9);
            if (asunto.StartsWith("=?"))
            {
                // An encoded word splits on '?' into =, charset, B or Q, and text, so p[2] is the
                // encoding and p[3] the text. In the Q form '_' stands for a space.
                string[] p = asunto.Split('?');
                asunto = p[2].ToUpperInvariant() == "B" ? Encoding.UTF8.GetString(Convert.FromBase64String(p[3])) : Imprimible(p[3].Replace('_', ' '));
            }
            cuerpo = cabecera.Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(cuerpo))
                : cabecera.Contains("quoted-printable") ? Imprimible(cuerpo.Replace("=\r\n", "")) : cuerpo;
            return new[] { to, asunto, cuerpo };
        }

        /// <summary>
        /// Each "=" followed by a hex digit and one more character becomes one byte, and every
        /// other character becomes its own byte. The bytes are read as UTF-8, so "=C3=B3" gives
        /// "ó".
        /// </summary>
        static string Imprimible(string t)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < t.Length; i++)
                if (t[i] == '=' && i + 2 < t.Length && Uri.IsHexDigit(t[i + 1])) { bytes.Add(Convert.ToByte(t.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.Add((byte)t[i]);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
