using System;
using System.IO;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Registro de errores y de comandos SQL en archivos de texto dentro de dir.
    /// </summary>
    public static class Log
    {
        public enum ErrorType
        {
            Message,
            SystemMessage,
            SystemInformation,
            Warning,
            Error,
            ErrorApplication,
            Exception,
            Critical,
            Fatal
        }

        /// <summary>
        /// Directorio de los archivos de registro; si no se asigna, el del ejecutable.
        /// </summary>
        public static string dir;

        public static void AppendError(ErrorType type, long number, string description, string source, string trace, long userID = -1)
        {
            Append("error.log", type + "\t" + number + "\tuser " + userID + "\t" + description + "\t" + source + "\t" + trace);
        }

        public static void AppendSqlCommand(string command, long recordsAffected, long userID)
        {
            Append("sql.log", "user " + userID + "\trows " + recordsAffected + "\t" + command);
        }

        private static void Append(string archivo, string linea)
        {
            string carpeta = string.IsNullOrEmpty(dir) ? Application.StartupPath : dir;
            Directory.CreateDirectory(carpeta);
            File.AppendAllText(Path.Combine(carpeta, archivo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + linea + Environment.NewLine);
        }
    }
}
