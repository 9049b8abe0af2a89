using System;

namespace Once.Lib.Mail
{
    /// <summary>
    /// Datos de la cuenta SMTP con la que se envían los correos.
    /// </summary>
    [Serializable]
    public class EmailData
    {
        public string Host { get; set; } = "";

        public int Port { get; set; }

        public string User { get; set; } = "";

        public string Password { get; set; } = "";
    }

    /// <summary>
    /// Servidor SMTP y puerto que corresponden a una dirección de correo.
    /// </summary>
    public class Email_Server_Port
    {
        public string Server { get; set; }

        public int Port { get; set; }
    }

    public enum EmailProvider
    {
        Other,
        Google,
        Microsoft,
        Yahoo
    }
}
