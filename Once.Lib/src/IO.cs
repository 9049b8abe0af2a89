using System;
using System.IO;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Rutinas de archivos y directorios.
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// Directorio del ejecutable, terminado en separador, para anteponerlo a rutas relativas.
        /// </summary>
        public static string AppPath()
        {
            return Application.StartupPath + Path.DirectorySeparatorChar;
        }

        public static bool IsExistingFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Indica si el programa corre desde Archivos de programa, donde el usuario no puede escribir.
        /// </summary>
        public static bool StarupDirectoryIsInProgramFiles()
        {
            foreach (Environment.SpecialFolder carpeta in new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 })
            {
                string programFiles = Environment.GetFolderPath(carpeta);
                if (programFiles != "" && Application.StartupPath.StartsWith(programFiles, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copia los archivos del directorio (y, si se pide, sus subdirectorios), reemplazando los existentes.
        /// </summary>
        public static void DirectoryCopy(string origen, string destino, bool copiarSubdirectorios)
        {
            DirectoryInfo dir = new DirectoryInfo(origen);
            Directory.CreateDirectory(destino);
            foreach (FileInfo archivo in dir.GetFiles())
                archivo.CopyTo(Path.Combine(destino, archivo.Name), true);
            if (copiarSubdirectorios)
                foreach (DirectoryInfo subdir in dir.GetDirectories())
                    DirectoryCopy(subdir.FullName, Path.Combine(destino, subdir.Name), true);
        }
    }
}
