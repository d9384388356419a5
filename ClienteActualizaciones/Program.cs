using System;
using System.Windows.Forms;

namespace ClienteActualizaciones
{
    static class Program
    {
        /// <summary>
        /// The first argument names the user's catalogs, separated by "##".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmActualizador(args.Length > 0 ? args[0] : ""));
        }
    }
}
