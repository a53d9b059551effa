using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Common;

namespace AhpApp
{
    public static class Program
    {
        /// <summary>
        /// Sets the UI culture (zh-CN, or the one after --lang), decides the edition from the licence
        /// and shows the main window.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--lang");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(i >= 0 && i + 1 < args.Length ? args[i + 1] : "zh-CN");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(DecideLicenseType()));
        }

        /// <summary>
        /// The edition the licence leaves the program in: the licence type of a paid licence file whose
        /// serial passes its check, else -1, the free edition (the trial, or no licence at all).
        /// </summary>
        public static int DecideLicenseType()
        {
            try
            {
                ZNoFreeLicense paid = new ZNoFreeLicense();
                ZNoFreeLicense.CS(LicenseInterpret.strVersion, paid.LicType, paid.SN);
                return paid.LicType;
            }
            catch (Exception)
            {
            }
            try
            {
                // The trial keeps its own countdown; whatever it answers, it gives the free edition.
                new ZLicense().Done();
            }
            catch (Exception)
            {
            }
            return -1;
        }
    }
}
