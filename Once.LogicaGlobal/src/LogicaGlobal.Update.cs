using System;
using System.IO;
using Once.Lib;
using System.Data;
using Once.Config;
using System.IO.Compression;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public class UpdateClass
        {
            public bool MakeResguardo(DriveInfo drive, TipoAplicacion tipoAplicacion)
            {
                try
                {
                    //Cerramos la conexión a la base:
                    LogicaGlobal.Lg.rc.Close();

                    //Fecha de hoy:
                    string hoy = DateTime.Now.ToShortDateString().Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "-");

                    //Carpeta resguardo:
                    string destDir = "";

                    if (tipoAplicacion == TipoAplicacion.SelvoLix)
                        destDir = Path.Combine(drive.Name, "SelvoLixRes") + Path.DirectorySeparatorChar;
                    else
                        destDir = Path.Combine(drive.Name, "DoctorGesRes") + Path.DirectorySeparatorChar;

                    if (!Directory.Exists(destDir))
                        Directory.CreateDirectory(destDir);

                    //Directorio donde reside la BD:
                    string drDir = LogicaGlobal.Lg.Inicio.GetAppDataDir();

                    //Directorio donde iremos a copiar los archivos para hacer el resguardo:
                    //**Nota, no se porque demonios la función ZipFile no funciona con
                    //      carpetas en otras unidades... no me copia los archivos. Entonces,
                    //      hacemos primero el zip en la carpeta de BD y después lo copiamos
                    //      a destDir.

                    string tempResDir = GenerarTempResActual(drDir);

                    //Generar archivo zip:
                    string zipPath = drDir + hoy + ".zip";

                    if (File.Exists(zipPath))
                        File.Delete(zipPath);                        

                    ZipFile.CreateFromDirectory(tempResDir, zipPath);

                    //Copiamos el archivo zip al drive de destino:
                    string zipPathDest = destDir + hoy + ".zip";

                    File.Copy(zipPath, zipPathDest, true);

                    //Borramos todos los archivos de tempResDir:
                    Directory.Delete(tempResDir, true);
                    File.Delete(zipPath);

                    //Reconectamos la base de datos:
                    LogicaGlobal.Lg.rc.OpenConnection();

                    return true;
                }
                catch (Exception ex)
                {
                    // The database is opened again before the message, whose repaint reads it.
                    LogicaGlobal.Lg.rc.OpenConnection();
                    DisplayMessages.Informacion(ex.Message);

                    return false;
                }
            }

            private string GenerarTempResActual(string drDir)
            {
                //Directorio temporal para resguardar la db actual:
                string tempResDir = drDir + "temp_res\\";

                //LIMPIAMOS CARPETAS temporales:
                if (Directory.Exists(tempResDir))
                    Directory.Delete(tempResDir, true);

                //Creamos carpetas temporales de resguardo:
                Directory.CreateDirectory(tempResDir);

                //Copiamos los archivos:
                File.Copy(drDir + "db.accdb", tempResDir + "db.accdb");

                if (Directory.Exists(drDir + "rc\\"))
                    Once.Lib.IO.DirectoryCopy(drDir + "rc\\", tempResDir + "rc\\", true);

                if (Directory.Exists(drDir + "rec\\"))
                    Once.Lib.IO.DirectoryCopy(drDir + "rec\\", tempResDir + "rec\\", true);

                return tempResDir;
            }


            public bool RestablecerResguardo(DriveInfo drive, TipoAplicacion tipoAplicacion)
            {
                string tempResDir = null;
                try
                {
                    //Cerramos la conexión a la base:
                    LogicaGlobal.Lg.rc.Close();

                    //Carpeta resguardo:
                    string destDir = "";

                    if (tipoAplicacion == TipoAplicacion.SelvoLix)
                        destDir = Path.Combine(drive.Name, "SelvoLixRes") + Path.DirectorySeparatorChar;
                    else
                        destDir = Path.Combine(drive.Name, "DoctorGesRes") + Path.DirectorySeparatorChar;

                    //Obtenemos las carpetas q se encuentran en destDir:
                    string[] dirList = Directory.GetFiles(destDir);

                    if (dirList.Length == 0)
                    {
                        LogicaGlobal.Lg.rc.OpenConnection();
                        DisplayMessages.Informacion(Properties.Resources.frmConfig_ResguardosNoExiste);

                        return false;
                    }

                    //buscamos el dir con fecha más reciente:
                    string fechaMasReciente = dirList[0].Replace(destDir, "").Replace(".zip", "");

                    foreach (string dir in dirList)
                    {
                        if (DateTime.Parse(dir.Replace(destDir, "").Replace(".zip", "")) > DateTime.Parse(fechaMasReciente))
                            fechaMasReciente = dir.Replace(destDir, "").Replace(".zip", "");
                    }

                    string sourceDir = destDir + fechaMasReciente + ".zip";

                    //Directorio donde reside la BD:
                    string drDir = LogicaGlobal.Lg.Inicio.GetAppDataDir();

                    //Hacemos un backup antes de clickear el botón para el futuro caso
                    //que tmb el resguardo que estamos instalando esté corrupto:
                    tempResDir = GenerarTempResActual(drDir);

                    //Limpiamos lo que estamos por reemplazar:
                    File.Delete(drDir + "db.accdb");

                    if (Directory.Exists(drDir + "rc\\"))
                        Directory.Delete(drDir + "rc\\", true);

                    if (Directory.Exists(drDir + "rec\\"))
                        Directory.Delete(drDir + "rec\\", true);

                    //Copiamos los archivos:
                    ZipFile.ExtractToDirectory(sourceDir, drDir);

                    //Borramos carpeta temporal para que no ocupe lugar inecesariamente:
                    Directory.Delete(tempResDir, true);

                    // Until the restart the restored database stays open: under Mono the message that follows
                    // repaints every window, and the owners' grid reads the database as it paints.
                    LogicaGlobal.Lg.rc.OpenConnection();

                    return true;
                }
                catch (Exception ex)
                {
                    // A restore that fails once the current data is cleared puts back the copy taken before.
                    if (tempResDir != null && File.Exists(tempResDir + "db.accdb"))
                    {
                        string drDir = LogicaGlobal.Lg.Inicio.GetAppDataDir();
                        File.Copy(tempResDir + "db.accdb", drDir + "db.accdb", true);
                        foreach (string carpeta in new string[] { "rc\\", "rec\\" })
                        {
                            if (Directory.Exists(drDir + carpeta))
                                Directory.Delete(drDir + carpeta, true);
                            if (Directory.Exists(tempResDir + carpeta))
                                Once.Lib.IO.DirectoryCopy(tempResDir + carpeta, drDir + carpeta, true);
                        }
                    }
                    LogicaGlobal.Lg.rc.OpenConnection();
                    Lib.DisplayMessages.Informacion(ex.Message);

                    return false;
                }
            }

            // From now on, if needed, reference updates copying this function in a new one with
            // the new ver number and the needed changes.
            public void Update_743_102()
            {
                //F Update de base 102 a 743 - Deleteamos los productos correspondientes a la categoría de servicios.
                //  Es necesario sacarlo para mostrar correctamente la lista de productos y servicios relacionados entre sí.
                string sql = "SELECT * FROM Productos LEFT JOIN ProductosCategorias " +
                             "ON Productos.IDCategoria = ProductosCategorias.ID " +
                             "WHERE ProductosCategorias.EsCategoriaServicios = -1";

                foreach (System.Data.DataRow row in LogicaGlobal.Lg.rc.ExecuteDataTable(sql).Rows)
                {
                    if (row["EsCategoriaServicios"] != DBNull.Value && bool.Parse(row["EsCategoriaServicios"].ToString()))
                    {
                        LogicaGlobal.Lg.rc.ExecuteNonQuery("DELETE FROM ProductosServicios WHERE ProductosServicios.IDProducto = " + row["Productos.ID"].ToString());
                    }
                }
            }

            // From now on, if needed, reference updates copying this function in a new one with
            // the new ver number and the needed changes.
            public void Update_749()
            {
                //ProductosIVM
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.CantidadU", "es", "Cantidad en unidad compleja");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.Costo", "es", "Costo");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.IDPrecio1Calcular", "es", "Precios de venta - Modo de cálculo");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.Precio1Impuesto", "es", "Precios de venta - Impuesto");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.Precio1Impuesto", "es", "Precios de venta - Impuesto");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.Precio1Porcentaje", "es", "Precios de venta - Porcentaje de ganancia");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.Precio1", "es", "Precios finales de venta al público");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos.CantidadMinima", "es", "Otros");

                //ClientesIVM
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesAmpliado.IDTipoIdentificacionRegional", "es", "Identificación regional");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesAmpliado.IDMarketing", "es", "Datos personales");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesAmpliado.Empresa", "es", "Datos laborales y fiscales");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesAmpliado.Calle", "es", "Dirección detallada");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesAmpliado.IDCobrador", "es", "Otros");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesMediosComunicacion.IDCliente", "es", "Medios de comunicación alternativos");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_Title("Productos", "es", "Productos y servicios");
                LogicaGlobal.Lg.rc.Config.SetLocalizationTable_Group_SubTitle("Productos", "es", "Por favor, completa los campos y presiona sobre ''Guardar''.");
            }
        }
    }
}
