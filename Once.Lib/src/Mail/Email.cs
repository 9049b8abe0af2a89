using System;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;

namespace Once.Lib.Mail
{
    /// <summary>
    /// Envío de correo por SMTP (con SSL) o con el programa de correo del sistema.
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// Envía el mensaje desde la cuenta de data. Devuelve 1 si se envió, 2 ante un fallo general del servidor
        /// (típico de un firewall que bloquea el programa) y 0 ante cualquier otro error.
        /// </summary>
        public static int SendEmail(EmailData data, string subject, string body, string to)
        {
            try
            {
                using (SmtpClient smtp = new SmtpClient(data.Host, data.Port) { EnableSsl = true, Credentials = new NetworkCredential(data.User, data.Password) })
                using (MailMessage m = new MailMessage(data.User, to, subject, body))
                    smtp.Send(m);
                return 1;
            }
            catch (SmtpException ex)
            {
                return ex.StatusCode == SmtpStatusCode.GeneralFailure ? 2 : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Abre un mensaje nuevo en el programa de correo predeterminado (mailto:), con los destinatarios y las copias ocultas dados.
        /// </summary>
        public static void SendEmailViaDefaultInstalledSoft(string to, string bcc)
        {
            Common.Execute("mailto:" + to + (bcc != "" ? "?bcc=" + bcc : ""));
        }

        /// <summary>
        /// Permite al programa salir por el firewall de Windows; en otros sistemas no hace nada.
        /// </summary>
        public static void AuthorizeProgram(string nombre, string path)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            ProcessStartInfo psi = new ProcessStartInfo("netsh", "advfirewall firewall add rule name=\"" + nombre + "\" dir=out action=allow program=\"" + path + "\" enable=yes")
            {
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Hidden
            };
            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception) { } // el usuario no concedió permisos de administrador
        }

        public static EmailProvider GetEmailProvider(string email)
        {
            string d = Dominio(email);
            if (d == "gmail.com" || d == "googlemail.com") return EmailProvider.Google;
            if (d.StartsWith("hotmail.") || d.StartsWith("outlook.") || d.StartsWith("live.") || d == "msn.com") return EmailProvider.Microsoft;
            if (d.StartsWith("yahoo.") || d == "ymail.com") return EmailProvider.Yahoo;
            return EmailProvider.Other;
        }

        /// <summary>
        /// Servidor SMTP y puerto (587, STARTTLS) según el dominio de la dirección; para dominios propios, smtp.&lt;dominio&gt;.
        /// Sin dominio, el servidor queda vacío.
        /// </summary>
        public static Email_Server_Port GetServerPort(string email)
        {
            string dominio = Dominio(email);
            switch (GetEmailProvider(email))
            {
                case EmailProvider.Google: return new Email_Server_Port { Server = "smtp.gmail.com", Port = 587 };
                case EmailProvider.Microsoft: return new Email_Server_Port { Server = "smtp-mail.outlook.com", Port = 587 };
                case EmailProvider.Yahoo: return new Email_Server_Port { Server = "smtp.mail.yahoo.com", Port = 587 };
            }
            return new Email_Server_Port { Server = dominio == "" ? "" : "smtp." + dominio, Port = 587 };
        }

        private static string Dominio(string email)
        {
            int i = email == null ? -1 : email.LastIndexOf('@');
            return i < 0 ? "" : email.Substring(i + 1).Trim().ToLowerInvariant();
        }
    }
}
