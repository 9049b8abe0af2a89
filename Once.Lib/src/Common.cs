using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Rutinas generales: validaciones, formularios, imágenes, serialización y reflexión.
    /// </summary>
    public static class Common
    {
        #region Validaciones

        public static bool IsNumeric(object valor)
        {
            double d;
            return valor != null && double.TryParse(valor.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out d);
        }

        public static bool IsDate(object valor)
        {
            DateTime d;
            return valor != null && DateTime.TryParse(valor.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
        }

        public static bool IsEmail(string email)
        {
            return email != null && Regex.IsMatch(email.Trim(), @"^[^@\s,;]+@[^@\s,;]+\.[^@\s,;]+$");
        }

        /// <summary>
        /// Una o más direcciones separadas por comas; una lista vacía no es válida.
        /// </summary>
        public static bool IsCommaSeparatedEmailList(string emails)
        {
            if (emails == null || emails.Trim() == "") return false;
            foreach (string email in emails.Split(','))
                if (!IsEmail(email)) return false;
            return true;
        }

        public static bool IsBirthDay(DateTime nacimiento)
        {
            return nacimiento.Day == DateTime.Today.Day && nacimiento.Month == DateTime.Today.Month;
        }

        /// <summary>
        /// Edad en texto: años y meses, o días cuando no llega a un mes.
        /// </summary>
        public static string GetEdad(DateTime nacimiento, DateTime fecha)
        {
            int meses = (fecha.Year - nacimiento.Year) * 12 + fecha.Month - nacimiento.Month;
            if (fecha.Day < nacimiento.Day) meses--;
            if (meses < 1)
            {
                int dias = (int)(fecha.Date - nacimiento.Date).TotalDays;
                return dias + (dias == 1 ? " día" : " días");
            }
            int años = meses / 12;
            meses = meses % 12;
            string txtMeses = meses + (meses == 1 ? " mes" : " meses");
            if (años == 0) return txtMeses;
            string txtAños = años + (años == 1 ? " año" : " años");
            return meses == 0 ? txtAños : txtAños + " y " + txtMeses;
        }

        #endregion

        #region Formularios y controles

        /// <summary>
        /// Ubica el formulario en el centro de centerTo (o de la pantalla), dentro del área de trabajo.
        /// </summary>
        public static void CenterForm(Form centerTo, Form form)
        {
            Rectangle area = centerTo != null ? centerTo.Bounds : Screen.PrimaryScreen.WorkingArea;
            Rectangle trabajo = Screen.FromRectangle(area).WorkingArea;
            int x = area.Left + (area.Width - form.Width) / 2;
            int y = area.Top + (area.Height - form.Height) / 2;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(Math.Max(trabajo.Left, Math.Min(x, trabajo.Right - form.Width)),
                                      Math.Max(trabajo.Top, Math.Min(y, trabajo.Bottom - form.Height)));
        }

        /// <summary>
        /// Posición del control relativa al área cliente de su formulario.
        /// </summary>
        public static Point GetControlPos(Control control)
        {
            Form form = control.FindForm();
            if (form == null) return control.Location;
            return form.PointToClient(control.PointToScreen(Point.Empty));
        }

        public static DialogResult InputBox(string title, string prompt, ref string value)
        {
            using (Form form = new Form())
            {
                Label label = new Label { Text = prompt, AutoSize = true, Location = new Point(9, 12) };
                TextBox textBox = new TextBox { Text = value, Location = new Point(12, 36), Width = 372, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
                Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(228, 72) };
                Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(309, 72) };
                form.Text = title;
                form.ClientSize = new Size(396, 107);
                form.Controls.AddRange(new Control[] { label, textBox, btnOk, btnCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;

                DialogResult result = form.ShowDialog();
                value = textBox.Text;
                return result;
            }
        }

        /// <summary>
        /// Asigna el Text de cada control (e ítem de ToolStrip) con el recurso "prefijo + Name", si existe.
        /// </summary>
        public static void SetTextResources(Control control, ResourceManager resources, string prefix)
        {
            foreach (Control c in control.Controls)
            {
                string text = c.Name != "" ? resources.GetString(prefix + c.Name) : null;
                if (text != null) c.Text = text;
                if (c is ToolStrip) SetTextResources(((ToolStrip)c).Items, resources, prefix);
                SetTextResources(c, resources, prefix);
            }
        }

        private static void SetTextResources(ToolStripItemCollection items, ResourceManager resources, string prefix)
        {
            foreach (ToolStripItem item in items)
            {
                string text = item.Name != "" ? resources.GetString(prefix + item.Name) : null;
                if (text != null) item.Text = text;
                if (item is ToolStripDropDownItem) SetTextResources(((ToolStripDropDownItem)item).DropDownItems, resources, prefix);
            }
        }

        public static void DoubleBufferedDataGridView(DataGridView grd, bool valor)
        {
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grd, valor, null);
        }

        public static string GetDateTimeShortCustomFormatForDateTimePicker()
        {
            DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
            return f.ShortDatePattern + " " + f.ShortTimePattern;
        }

        public static string GetTimeShortCustomFormatForDateTimePicker()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        }

        /// <summary>
        /// Abre un archivo, programa o dirección web con el programa asociado del sistema. Fuera de Windows,
        /// sin argumentos, lo abre el programa del escritorio (xdg-open, del paquete xdg-utils).
        /// </summary>
        public static void Execute(string path, string arguments = "")
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix && arguments == "")
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo(path, arguments) { UseShellExecute = true });
        }

        #endregion

        #region Imágenes

        /// <summary>
        /// Copia reducida de la imagen que entra en ancho x alto sin deformarla. El archivo no queda bloqueado.
        /// </summary>
        public static Bitmap CreateThumbnail(string path, int ancho, int alto)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image img = Image.FromStream(ms))
                return CreateThumbnail(img, ancho, alto);
        }

        public static Bitmap CreateThumbnail(Image img, int ancho, int alto)
        {
            double escala = Math.Min((double)ancho / img.Width, (double)alto / img.Height);
            Bitmap bmp = new Bitmap(Math.Max(1, (int)(img.Width * escala)), Math.Max(1, (int)(img.Height * escala)));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }

        /// <summary>
        /// Imagen cuadrada de diametro x diametro con la imagen centrada, recortada en un círculo y fondo transparente.
        /// </summary>
        public static Image CropImageToCircle2(Image img, int diametro)
        {
            Bitmap bmp = new Bitmap(diametro, diametro);
            double escala = Math.Max((double)diametro / img.Width, (double)diametro / img.Height);
            int w = (int)Math.Ceiling(img.Width * escala), h = (int)Math.Ceiling(img.Height * escala);
            using (Graphics g = Graphics.FromImage(bmp))
            using (GraphicsPath circulo = new GraphicsPath())
            {
                circulo.AddEllipse(0, 0, diametro - 1, diametro - 1);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SetClip(circulo);
                g.DrawImage(img, (diametro - w) / 2, (diametro - h) / 2, w, h);
            }
            return bmp;
        }

        public static void ConvertirAJpeg(Bitmap bmp, string path)
        {
            bmp.Save(path, ImageFormat.Jpeg);
        }

        public static void ConvertirAGif(Bitmap bmp, string path)
        {
            bmp.Save(path, ImageFormat.Gif);
        }

        #endregion

        #region Objetos

        /// <summary>
        /// Serializa un objeto [Serializable] en un texto Base64, apto para un literal SQL o un archivo de texto.
        /// </summary>
        public static string GetBinarySerializableString(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Inverso de GetBinarySerializableString.
        /// </summary>
        public static object GetObject(string serializado)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(serializado)))
                return new BinaryFormatter().Deserialize(ms);
        }

        /// <summary>
        /// Copia al destino cada propiedad pública de origen que el destino tenga con el mismo nombre, escribible y de tipo compatible.
        /// Las que el destino rechaza (p. ej. un color transparente) se omiten.
        /// </summary>
        public static void CopyPropertys(object origen, object destino)
        {
            if (origen == null || destino == null) return;
            foreach (PropertyInfo po in origen.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!po.CanRead || po.GetIndexParameters().Length > 0) continue;
                foreach (PropertyInfo pd in destino.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (pd.Name != po.Name || !pd.CanWrite || pd.GetIndexParameters().Length > 0 || !pd.PropertyType.IsAssignableFrom(po.PropertyType)) continue;
                    try
                    {
                        pd.SetValue(destino, po.GetValue(origen, null), null);
                    }
                    catch (TargetInvocationException) { }
                    break;
                }
            }
        }

        /// <summary>
        /// Primer elemento de la lista cuya propiedad (o campo) indicada vale valor; los textos se comparan sin mayúsculas. Null si no hay.
        /// </summary>
        public static object SearchInList(IList lista, string propiedad, object valor)
        {
            foreach (object item in lista)
            {
                if (item == null) continue;
                PropertyInfo p = item.GetType().GetProperty(propiedad);
                object v = p != null ? p.GetValue(item, null) : item.GetType().GetField(propiedad).GetValue(item);
                if (Equals(v, valor) || (v is string && valor is string && string.Equals((string)v, (string)valor, StringComparison.OrdinalIgnoreCase)))
                    return item;
            }
            return null;
        }

        #endregion
    }
}
