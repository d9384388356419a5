using System;
using System.IO;

namespace ServicioActUtils.ManejoArchivos
{
    /// <summary>
    /// Answers whether a catalog is one of the user's, and whether an update's file is already in
    /// the program's folder.
    /// </summary>
    public class BusquedaCatalogos
    {
        private string[] _Catalogos;

        public BusquedaCatalogos()
            : this("")
        {
        }

        /// <param name="catalogos">The user's catalog codes, separated by "##".</param>
        public BusquedaCatalogos(string catalogos)
        {
            _Catalogos = (catalogos ?? "").Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool BuscaCatalogo(string codigo)
        {
            return Array.IndexOf(_Catalogos, codigo) >= 0;
        }

        /// <summary>
        /// The path is taken relative to the program's folder, where the downloads land.
        /// </summary>
        public bool ArchivoEncontrado(string ruta)
        {
            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ruta));
        }
    }
}
