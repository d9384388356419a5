/*
 * Holds one update entry as string properties, plus two flags and a Tipo. Descargado marks an
 * entry as already fetched, and Descargar marks it as chosen to fetch. DescargadoTexto turns
 * Descargado into the SI/NO text the grid shows.
 */
namespace ServicioActUtils.Modelo
{
    /// <summary>
    /// One update entry of the list, as XMLReader reads it and the updater's grid shows it.
    /// </summary>
    public class ActualizacionDO
    {
        /// <summary>
        /// Values 1 to 3 match the numeric &lt;Tipo&gt; in the list XML; a &lt;Tipo&gt; of 2 is
        /// read as ArchivosAcriDespiece.
        /// </summary>
        public enum TipoActualizacion
        {
            ArchivosTextoDespiece = 1,
            ArchivosAcriDespiece = 2,
            Texturas = 3
        }

        public ActualizacionDO()
        {
            // Every entry starts at protocol "1" until something sets Protocolo;
            // GenerarNodoActualizacion tests show FilesNotOverwrite and the protocolo attribute
            // left out at that default.
            Protocolo = "1";
        }

        public string Actualizacion { get; set; }
        public string CatalogoTexto { get; set; }
        public string Version { get; set; }
        public string Archivo { get; set; }
        public string Catalogo { get; set; }
        public string Codigo { get; set; }
        public string Obligatoria { get; set; }
        public string Ruta { get; set; }
        public string ActualizacionDescripcionCorta { get; set; }
        public string ActualizacionDescripcionLarga { get; set; }
        public string ListadoArchivosTipo3 { get; set; }
        public string EscrituraSpace { get; set; }
        public string TagSpace { get; set; }
        public string Catalogos { get; set; }
        public string FicherosNoSobreescritura { get; set; }
        public string Protocolo { get; set; }
        public bool Descargado { get; set; }
        public bool Descargar { get; set; }
        public TipoActualizacion Tipo { get; set; }

        public string DescargadoTexto
        {
            // Only true gives "SI"; false gives "NO", as the grid test expects for a fresh server
            // entry.
            get { return Descargado ? "SI" : "NO"; }
        }
    }
}
