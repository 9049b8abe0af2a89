/*
 * Sends one GET request reporting a payment, with the configured ID, the email user and a fixed
 * plan value in its query string.
 */
using Once.Config;
using System;

namespace SelvoLix
{
    partial class Logica
    {
        internal partial class UpdateClass
        {
            void PutPagoSelvoLixATresMeses()
            {
                // Every failure, timeouts included, is swallowed, so callers never learn the
                // outcome.
                try
                {
                    System.Net.HttpWebRequest r = System.Net.WebRequest.Create("http://www.vendor.example/selvolix/putPagoSelvoLix.php?IDSelvoLix=" + Config.Cfg.IDSelvoLix + "&email=" + Config.Cfg.Email.EmailData.User + "&plan=60") as System.Net.HttpWebRequest;
                    r.Timeout = 10 * 1000;
                    r.GetResponse();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
