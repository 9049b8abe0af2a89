/*
 * Declares, inside LogicaGlobal, a delegate type matching any method that takes one Control and
 * returns nothing, so such methods can be passed and invoked through it.
 */
using System.Drawing.Imaging;
using System.Resources;
using System.Net.Mail; 
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.IO.Compression;
using Once;
using Microsoft.Win32;
using Once.LogicaGlobal; 
 
using Once.Data;
using Once.Lib;
using Once.Config;


using LogicaGlobal = Once.LogicaGlobal.LogicaGlobal;

namespace Once.LogicaGlobal
{  
    public partial class LogicaGlobal
    {
        public delegate void AddControlToTblSuperiorDelegate(Control notif);
    }
}
