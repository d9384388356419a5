/*
 * Shows the updates that the server web service lists for this installation, lets the user choose
 * which ones to fetch, downloads them into the application folder, and keeps a local XML record
 * and space.ini in step. On load, the server list is merged with the saved ARCHIVO_XML record, or
 * a new record is built from the server list alone. The merge matches entries by Archivo, compares
 * their versions and filters by the catalog string given to the constructor; the result is saved
 * at once and bound to the grid through XMLReader. The grid's list of ActualizacionDO objects is
 * shared state: the download loop reads each row's Descargar flag from it and writes Descargado
 * back. Downloading first closes two named processes, then for each update it fetches the files,
 * marks the node, saves the XML and rewrites the space.ini entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ServicioActUtils.Extensions;
using ServicioActUtils.ManejoArchivos;
using ServicioActUtils.Modelo;
using ClienteActualizaciones.ServiceReference;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Threading;

namespace ClienteActualizaciones
{
    public partial class FrmActualizador : Form
    {
        /// <summary>
        /// The local record is read and saved through relative paths, which resolve against the
        /// current working directory. FinalizarXml saves it after every change, so it reflects each
        /// finished download even if a later one fails.
        /// </summary>
        public const string ARCHIVO_XML = "Actualizador.xml";
        public const string ARCHIVO_XML_TEMP = "Actualizador_Temp.xml";
        /// <summary>
        /// Type "3" updates write their files into this subfolder of the startup path; the same
        /// prefix is used when checking whether such an update is already present.
        /// </summary>
        public const string CARPETA_TEXTURAS = "Textures";

        /// <summary>
        /// These are space.ini sections. Type "1" entries use only the first one, and type "2"
        /// entries get a key in all five, both in ProcesoSpace and in BorrarNodoSpace.
        /// </summary>
        private const string SECCION_ONAPPSTARTAFTER = "OnAppStartAfter";
        private const string SECCION_ONOBJECTCOMPONENTSBEFORE = "OnObjectComponentsBefore";
        private const string SECCION_ONOBJECTPLACEAFTER = "OnObjectPlaceAfter";
        private const string SECCION_ONOBJECTATTRIBUTSDLGVALIDATION = "OnObjectAttributsDlgValidation";
        private const string SECCION_ONOBJECTFINISHESAFTER = "OnObjectFinishesAfter";
        private const string SECCION_ONSCENEGENERICFINISHESAFTER = "OnSceneGenericFinishesAfter";


        /// <summary>
        /// Holds the merged client list; the download loop reads and changes it, and it is saved to
        /// ARCHIVO_XML after each update.
        /// </summary>
        private XmlDocument _DocCliente;
        /// <summary>
        /// The server list is wrapped in a document of its own so its nodes can be searched and
        /// imported into the client document.
        /// </summary>
        private XmlDocument _DocSrv;
        private FenviMexSoapClient _ServicioWeb;
        /// <summary>
        /// This catalog string is passed to BusquedaCatalogos to decide which non-mandatory server
        /// updates apply.
        /// </summary>
        private string _Catalogos;
        /// <summary>
        /// Created anew for each update in the download loop and disposed after it.
        /// </summary>
        private WebClient _WebClient;

        /// <summary>
        /// InitializeComponent must run first because it creates lDestino; the service client is
        /// created here but is not called until Load.
        /// </summary>
        public FrmActualizador(string catalogos)
            : base()
        {

            InitializeComponent();

            _Catalogos = catalogos;

            _ServicioWeb = new FenviMexSoapClient();

            _DocCliente = new XmlDocument();
            _DocSrv = new XmlDocument();
            lDestino.Text = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Runs the whole preparation in order: fetch, merge, save, build columns, bind. Any
        /// exception leaves the form open with no data bound and an error suffix added to its
        /// title.
        /// </summary>
        private void FrmActualizador_Load(object sender, EventArgs e)
        {
            //este es el xml que conseguimos del servidor
            XmlDocument docSrvActualizaciones = new XmlDocument();
            XmlNode nodeSrv = null;
            XMLReader xmlreader = null;

            try
            {
                nodeSrv = _ServicioWeb.ListadoCompletoActualizaciones();
                // ImportNode with deep set to true copies the returned tree into a document this
                // form owns, because a node that belongs to another document can't be appended
                // directly.
                docSrvActualizaciones.AppendChild(docSrvActualizaciones.ImportNode(nodeSrv, true));

                _DocSrv = docSrvActualizaciones;

                //este es el xml con el que nos quedaremos
                _DocCliente = CargaActualizaciones();

                // The reader is built on the merged document, so the grid shows the merged state
                // rather than the raw server list.
                xmlreader = new XMLReader(_DocCliente);

                // Saves the merged list right away, adding the XML declaration if it is missing.
                FinalizarXml(_DocCliente);

                dgvActualizaciones.AutoGenerateColumns = false;

                // With AutoGenerateColumns off, the columns must exist before DataSource is set;
                // each one binds by a DataPropertyName equal to its Name.
                AnyadeColumnaDataGrid(dgvActualizaciones, 150, "Obligatoria", true);
                AnyadeColumnaDataGrid(dgvActualizaciones, 150, "Archivo", true);
                AnyadeColumnaDataGrid(dgvActualizaciones, 150, "Catalogo", true);
                AnyadeColumnaDataGrid(dgvActualizaciones, 396, "Actualizacion", "Actualización", true);
                AnyadeColumnaDataGrid(dgvActualizaciones, 55, "Version", "Versión", true);
                AnyadeColumnaDataGrid(dgvActualizaciones, 85, "DescargadoTexto", "Actualizado", true);

                AnyadeColumnaDataGridCB(dgvActualizaciones, 100, "Descargar");

                dgvActualizaciones.Columns["Descargar"].ReadOnly = false;

                // The first three columns added, Obligatoria, Archivo and Catalogo, stay bound but
                // are hidden.
                dgvActualizaciones.Columns[0].Visible = false;
                dgvActualizaciones.Columns[1].Visible = false;
                dgvActualizaciones.Columns[2].Visible = false;

                dgvActualizaciones.DataSource = xmlreader.LeerActualizaciones();

                bool tieneAlgoQueDescargar = false;
                // Rows are indexed in the same order as the bound list, so row i corresponds to
                // list item i.
                IList<ActualizacionDO> lstActualizaciones = (IList<ActualizacionDO>)dgvActualizaciones.DataSource;
                for (int i = 0; i < lstActualizaciones.Count; i++)
                {
                    // Mandatory rows ("si" in any letter case) become read-only, so the user
                    // cannot untick their Descargar box.
                    dgvActualizaciones.Rows[i].ReadOnly = lstActualizaciones[i].Obligatoria.ToLower() == "si";

                    if (!lstActualizaciones[i].Descargado)
                    {
                        tieneAlgoQueDescargar = true;
                    }
                }

                // When every entry is already marked as downloaded, the form closes without
                // offering anything.
                if (!tieneAlgoQueDescargar)
                {
                    MessageBox.Show("No hay ninguna actualización disponible", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LiberarRecursos();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error de conexión", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Text += " IMPOSIBLE CONECTAR. CIERRE LA APLICACIÓN E INTENTELO MÁS TARDE";
            }
        }

        /// <summary>
        /// The three text-column overloads differ only in whether they set ReadOnly and HeaderText;
        /// all of them centre the header and bind by Name.
        /// </summary>
        private void AnyadeColumnaDataGrid(DataGridView dgv, int width, string name)
        {
            DataGridViewColumn dgvc = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvc.Width = width;
            dgvc.Name = name;
            dgvc.DataPropertyName = dgvc.Name;
            dgvc.HeaderCell.Style = cellStyle;
            dgv.Columns.Add(dgvc);
        }

        private void AnyadeColumnaDataGrid(DataGridView dgv, int width, string name, bool readOnly)
        {
            DataGridViewColumn dgvc = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvc.Width = width;
            dgvc.Name = name;
            dgvc.DataPropertyName = dgvc.Name;
            dgvc.ReadOnly = readOnly;
            dgvc.HeaderCell.Style = cellStyle;
            dgv.Columns.Add(dgvc);
        }

        private void AnyadeColumnaDataGrid(DataGridView dgv, int width, string name, string hText, bool readOnly)
        {
            DataGridViewColumn dgvc = new DataGridViewTextBoxColumn();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvc.Width = width;
            dgvc.Name = name;
            dgvc.DataPropertyName = dgvc.Name;
            dgvc.ReadOnly = readOnly;
            dgvc.HeaderText = hText;
            dgvc.HeaderCell.Style = cellStyle;
            dgv.Columns.Add(dgvc);
        }


        /// <summary>
        /// Check box variant, used for the editable Descargar column that is bound to each row's
        /// Descargar flag.
        /// </summary>
        private void AnyadeColumnaDataGridCB(DataGridView dgv, int width, string name)
        {
            DataGridViewColumn dgvc = new DataGridViewCheckBoxColumn();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvc.Width = width;
            dgvc.Name = name;
            dgvc.DataPropertyName = dgvc.Name;
            dgvc.HeaderCell.Style = cellStyle;
            dgv.Columns.Add(dgvc);
        }

        /// <summary>
        /// Confirms with the user and closes the running applications, counts files for the
        /// progress bar, then downloads each selected update, marking and saving after each one.
        /// Nothing happens if MatarProcesosKdInsitu returns false.
        /// </summary>
        private void btnDescargar_Click(object sender, EventArgs e)
        {
            string urlDescarga = Properties.Settings.Default.UrlDescargas;
            SpaceIni spaceIni = new SpaceIni();

            if (MatarProcesosKdInsitu())
            {
                try
                {
                    XmlNodeList xmlnodelist = _DocCliente.GetElementsByTagName("Actualizacion");

                    // The first pass only counts, so the progress bar maximum is known before any
                    // download; through ComprobarConListadoCliente it also refreshes each row's
                    // Descargado from the XML.
                    int contador = 0;
                    string[] arrayTextures;
                    int i;
                    FileInfo pathTexture;

                    foreach (XmlNode tmpNode in xmlnodelist)
                    {
                        if (ComprobarConListadoCliente(tmpNode) == true)
                        {
                            if (tmpNode["Tipo"].InnerText == "3")
                            {
                                // A type "3" entry counts one step per texture: Archivos
                                // "a.jpg##b\c.jpg##" gives 2, because empty pieces are removed.
                                contador = contador + tmpNode["Archivos"].InnerText.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).Length;
                            }
                            else
                            {
                                contador++;
                            }
                        }
                    }

                    ProgresoDescarga(true, contador);

                    // The second pass applies the same ComprobarConListadoCliente test as the
                    // count, so exactly one progress step is taken per counted file.
                    xmlnodelist = _DocCliente.GetElementsByTagName("Actualizacion");

                    foreach (XmlNode node in xmlnodelist)
                    {
                        if (ComprobarConListadoCliente(node) == true)
                        {
                            _WebClient = new WebClient();
                            if (node["Tipo"].InnerText != "3")
                            {
                                // A non-texture update is a single file. Its URL is UrlDescargas
                                // followed by Archivo, and it is saved under the startup path once
                                // RutaDentroDeCarpeta has checked that it stays inside.
                                _WebClient.DownloadFile(new Uri(urlDescarga + node["Archivo"].InnerText), RutaDentroDeCarpeta(Application.StartupPath, node["Archivo"].InnerText));
                                ActualizandoLabel(++pbDescargando.Value, pbDescargando.Maximum);
                            }
                            else
                            {

                                arrayTextures = node["Archivos"].InnerText.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                                for (i = 0; i < arrayTextures.Length; i++)
                                {
                                    // Each texture is resolved under the startup path's Textures
                                    // folder, and its folder is created when missing, since
                                    // texture entries can contain subfolders.
                                    pathTexture = new FileInfo(RutaDentroDeCarpeta(Application.StartupPath + "\\" + CARPETA_TEXTURAS, arrayTextures[i]));
                                    if (!Directory.Exists(pathTexture.Directory.FullName))
                                    {
                                        Directory.CreateDirectory(pathTexture.Directory.FullName);
                                    }

                                    // The texture URL joins UrlDescargas, the update's Archivo as
                                    // a folder, and the texture path with its backslashes turned
                                    // into slashes.
                                    _WebClient.DownloadFile(new Uri(string.Format("{0}{1}\\{2}", urlDescarga, node["Archivo"].InnerText, arrayTextures[i].Replace("\\", "/"))), pathTexture.FullName);
                                    // Lets the form repaint the progress between the synchronous
                                    // downloads.
                                    Application.DoEvents();
                                    ActualizandoLabel(++pbDescargando.Value, pbDescargando.Maximum);
                                }
                            }
                            _WebClient.Dispose();

                            // Marking and saving after each update means that an exception in a
                            // later update still leaves the earlier ones recorded as Descargado in
                            // ARCHIVO_XML.
                            MarcarDescargado(node["Archivo"].InnerText, node["Version"].InnerText, _DocCliente, node);
                            FinalizarXml(_DocCliente);

                            // ProcesoSpace walks the whole document every time; repeating it is
                            // harmless because IniWrite replaces an existing key instead of adding
                            // a second one.
                            ProcesoSpace(spaceIni, AppDomain.CurrentDomain.BaseDirectory + "space.ini", _DocCliente);

                        }
                    }

                    FinDescarga("Descarga completa", _DocCliente);
                }
                catch (Exception ex)
                {
                    // A failure stops the remaining updates; Salir is re-enabled here because
                    // ProgresoDescarga disabled it.
                    MessageBox.Show(ex.Message, "Error en descarga");
                    btnSalir.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Resolves rutaRelativa under carpetaBase and refuses any result outside it. Example: with
        /// base C:\App, the relative path ..\x.dll resolves to C:\x.dll, which does not start with
        /// C:\App\, so an IOException is thrown.
        /// </summary>
        private static string RutaDentroDeCarpeta(string carpetaBase, string rutaRelativa)
        {
            string baseCompleta = Path.GetFullPath(carpetaBase);
            // The trailing separator stops a sibling such as C:\App2\x.dll from passing the prefix
            // test against C:\App.
            if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseCompleta += Path.DirectorySeparatorChar;
            }

            string rutaCompleta = Path.GetFullPath(baseCompleta + rutaRelativa);
            if (!rutaCompleta.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("La ruta {0} no está dentro de {1}", rutaRelativa, baseCompleta));
            }

            return rutaCompleta;
        }

        private void ActualizandoLabel(int voyPor, int de)
        {
            label3.Text = string.Format("Actualizando {0} de {1}", voyPor, de);
        }

        /// <summary>
        /// Finds the grid row whose Archivo matches the node, copies the node's Descargado into
        /// that row, and returns the row's Descargar flag. With no matching row it returns true, so
        /// such a node is downloaded; if several rows share an Archivo, the last one decides.
        /// </summary>
        private bool ComprobarConListadoCliente(XmlNode tmpNode)
        {
            bool descarga = true;
            
            List<ActualizacionDO> actualizaciones = (List<ActualizacionDO>)dgvActualizaciones.DataSource;

            // refleja en el data grid el estado (descargado o no) de la actualizacion en curso
            for (int i=0; i<actualizaciones.Count; i++)
            {
                ActualizacionDO actualizacionDO = actualizaciones[i];
                if (actualizacionDO.Archivo == tmpNode["Archivo"].InnerText)
                {
                    actualizacionDO.Descargado = Strings.ToBoolean(tmpNode["Descargado"].InnerText);
                    descarga = actualizacionDO.Descargar;
                    dgvActualizaciones.DataSource = actualizaciones;
                }
            }

            return descarga;
        }

        private void btnCondiciones_Click(object sender, EventArgs e)
        {
            FrmLicencia licencia = new FrmLicencia();
            licencia.ShowDialog();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            LiberarRecursos();
            this.Close();
        }


        /// <summary>
        /// With no saved record, the list comes from the server alone; otherwise the saved list is
        /// merged with the server's list.
        /// </summary>
        private XmlDocument CargaActualizaciones()
        {
            XmlDocument docActualizaciones = new XmlDocument();
            bool existeFichero = File.Exists(ARCHIVO_XML);

            if (existeFichero == false)
            {
                docActualizaciones = GeneraXmlActualizaciones();
            }
            else
            {
                docActualizaciones.Load(ARCHIVO_XML);
                docActualizaciones = GeneraXmlActualizacionesComparado(docActualizaciones);
            }

            return docActualizaciones;
        }

        /// <summary>
        /// Builds an empty Actualizaciones root and lets BuscarNuevasActualizaciones fill it from
        /// the server list.
        /// </summary>
        private XmlDocument GeneraXmlActualizaciones()
        {
            XmlDocument docActualizaciones = new XmlDocument();
            XmlNodeList nodeListServidor = _DocSrv.GetElementsByTagName("Actualizacion");

            docActualizaciones.AppendChild(docActualizaciones.CreateElement("", "Actualizaciones", ""));
            BuscarNuevasActualizaciones(docActualizaciones, nodeListServidor);

            return docActualizaciones;
        }

        /// <summary>
        /// Keeps each saved entry whose Archivo is on the server at the same or a higher version,
        /// taking the server's node in its place. Saved entries that are missing from the server,
        /// or newer than it, are dropped and their space.ini keys are removed. New applicable
        /// server entries are appended afterwards.
        /// </summary>
        private XmlDocument GeneraXmlActualizacionesComparado(XmlDocument docCliente)
        {
            XmlDocument docActualizaciones = new XmlDocument();//doc comparado final como resultado

            bool encontrado;
            
            int indice;
            string ruta = null;

            docActualizaciones.AppendChild(docActualizaciones.CreateElement("", "Actualizaciones", ""));

            foreach (XmlNode nodeCliente in docCliente.GetElementsByTagName("Actualizacion") )
            {
                XmlNode nodeTmp = null;
                encontrado = false;
                foreach (XmlNode nodeSrv in _DocSrv.GetElementsByTagName("Actualizacion"))
                {

                    // Example: a saved 1.9 against a server 1.10 matches, because
                    // CompararVersiones returns -1; a saved 2.0 against a server 1.10 does not.
                    if (nodeCliente["Archivo"].InnerText.Equals(nodeSrv["Archivo"].InnerText) && CompararVersiones(nodeCliente["Version"].InnerText, nodeSrv["Version"].InnerText) <= 0)
                    {
                        //importar el nodo que estoy evaluando en uno temporal
                        nodeTmp = docActualizaciones.ImportNode(nodeSrv, true);

                        BusquedaCatalogos busquedaCatalogos = new BusquedaCatalogos();
                        // Descargado becomes true only when busquedaCatalogos finds the file and
                        // the two version strings are exactly equal, so an older saved version
                        // shows as not downloaded.
                        if (nodeTmp["Tipo"].InnerText != "3")
                        {
                            //en este caso comprabaremos la exitencias en los catalogos
                            nodeTmp["Descargado"].InnerText = Booleans.ToString(busquedaCatalogos.ArchivoEncontrado(nodeTmp["Archivo"].InnerText) && nodeCliente["Version"].InnerText.CompareTo(nodeSrv["Version"].InnerText) == 0);
                            
                        }
                        else
                        {
                            //comprobacion tipo3
                            indice = nodeTmp["Archivos"].InnerText.IndexOf("##");
                            // A type "3" entry is checked through its first texture only: Archivos
                            // "a.jpg##b.jpg" gives Textures\a.jpg, and with no "##" the whole
                            // value is used.
                            ruta = CARPETA_TEXTURAS + "\\" + (indice >= 0 ? nodeTmp["Archivos"].InnerText.Substring(0, indice) : nodeTmp["Archivos"].InnerText);
                            nodeTmp["Descargado"].InnerText = Booleans.ToString(busquedaCatalogos.ArchivoEncontrado(ruta) && nodeCliente["Version"].InnerText.CompareTo(nodeSrv["Version"].InnerText) == 0);
                        }

                        docActualizaciones["Actualizaciones"].AppendChild(nodeTmp);
                        encontrado = true;
                        // Only the first matching server node is kept.
                        break;
                    }
                    
                }

                if (encontrado == false)
                {
                    // Entries no longer on the server lose their space.ini keys and are not copied
                    // to the new list.
                    BorrarNodoSpace(nodeCliente);
                }
            }

            // Server entries kept above are skipped at this point by the Archivo duplicate check.
            BuscarNuevasActualizaciones(docActualizaciones, _DocSrv.GetElementsByTagName("Actualizacion"));

            return docActualizaciones;
        }

        //compara las versiones por partes, como números cuando ambas lo son: "9" es menor que "10"
        private static int CompararVersiones(string version1, string version2)
        {
            string[] partes1 = version1.Split('.');
            string[] partes2 = version2.Split('.');
            int resultado = 0;
            long numero1, numero2;

            // Stops at the first part that differs; the sign of the result follows CompareTo.
            for (int i = 0; i < Math.Max(partes1.Length, partes2.Length) && resultado == 0; i++)
            {
                // Missing parts count as "0", so "1.2" equals "1.2.0". A non-numeric part on
                // either side falls back to comparing those two parts as strings.
                string parte1 = i < partes1.Length ? partes1[i] : "0";
                string parte2 = i < partes2.Length ? partes2[i] : "0";
                resultado = long.TryParse(parte1, out numero1) && long.TryParse(parte2, out numero2) ? numero1.CompareTo(numero2) : parte1.CompareTo(parte2);
            }

            return resultado;
        }

        /// <summary>
        /// Appends each server entry that applies and isn't already present by Archivo. An entry
        /// applies when BuscaCatalogo accepts its Codigo or its Obligatoria is exactly "SI"; other
        /// entries are skipped.
        /// </summary>
        private void BuscarNuevasActualizaciones(XmlDocument xmldActualizaciones, XmlNodeList NodeList)
        {

            BusquedaCatalogos busquedaCatalogos = new BusquedaCatalogos(_Catalogos); 
            XmlNode nodoTmp = null;
            bool encontrado = false;

            foreach (XmlNode nodeSrv in NodeList)
            {
                encontrado = false;
                nodoTmp = null;

                if (busquedaCatalogos.BuscaCatalogo(nodeSrv["Codigo"].InnerText))
                {
                    //la bajo
                    nodoTmp = xmldActualizaciones.ImportNode(nodeSrv, true);
                }
                else if (nodeSrv["Obligatoria"].InnerText.Equals("SI"))
                {
                    //la bajo
                    nodoTmp = xmldActualizaciones.ImportNode(nodeSrv, true);
                }

                if (nodoTmp == null)
                {
                    continue;
                }

                // The duplicate check scans the target document each time, so server entries that
                // repeat an Archivo also collapse to the first one.
                foreach (XmlNode tmp in xmldActualizaciones.GetElementsByTagName("Actualizacion"))
                {
                    if (nodoTmp["Archivo"].InnerText.Equals(tmp["Archivo"].InnerText))
                    {
                        encontrado = true;
                        break;
                    }
                }

                if (encontrado == false)
                {
                    xmldActualizaciones["Actualizaciones"].AppendChild(nodoTmp);
                }

            }
        }

        /// <summary>
        /// Inserts an XML declaration before the root when the first child is not one, then always
        /// saves to ARCHIVO_XML, overwriting it with whatever document was passed.
        /// </summary>
        public static void FinalizarXml(XmlDocument xml)
        {
            if (!(xml.FirstChild is XmlDeclaration))
            {
                xml.InsertBefore(xml.CreateXmlDeclaration("1.0", "iso-8859-1", "yes"), xml.DocumentElement);
            }
            xml.Save(ARCHIVO_XML);
        }

        /// <summary>
        /// Sets up the bar for contador steps starting from zero. Salir stays disabled while
        /// downloading until FinDescarga or the error handler enables it again.
        /// </summary>
        private void ProgresoDescarga(bool bDescargar, int contador)
        {
            pbDescargando.Visible = bDescargar;
            pbDescargando.Minimum = 0;
            pbDescargando.Maximum = contador;
            pbDescargando.Value = 0;
            pbDescargando.Step = 1;
            lDescargando.Visible = bDescargar;
            label3.Visible = bDescargar;
            btnSalir.Enabled = !bDescargar;
        }

        /// <summary>
        /// Ends a successful run: hides the progress, hides Descargar so it can't run again, and
        /// saves the document once more.
        /// </summary>
        private void FinDescarga(string mensaje, XmlDocument doc)
        {
            pbDescargando.Visible = false;
            lDescargando.Text = mensaje;
            tProgressBar.Stop();
            btnDescargar.Visible = false;
            btnSalir.Enabled = true;
            label3.Visible = false;
            FinDescargaTemp(doc);
        }

        /// <summary>
        /// Sets Descargado to true and Version to sVersion on every entry whose Archivo equals
        /// sArchivo. The three tag lists are matched by index, so each Actualizacion must have
        /// exactly one Archivo, Version and Descargado element, and no other element may use those
        /// names.
        /// </summary>
        public void MarcarDescargado(string sArchivo, string sVersion, XmlDocument docLocal, XmlNode tmpNode)
        {
            XmlNodeList nodeListDescargado = docLocal.GetElementsByTagName("Descargado");
            XmlNodeList nodeListArchivo = docLocal.GetElementsByTagName("Archivo");
            XmlNodeList nodeListVersion = docLocal.GetElementsByTagName("Version");

            for (int i = 0; i < nodeListArchivo.Count; i++)
            {
                if (sArchivo == nodeListArchivo[i].InnerText)
                {
                    nodeListDescargado[i].InnerText = Booleans.ToString(true);
                    nodeListVersion[i].InnerText = sVersion;
                }
            }

            // Applies the same change to the matching bound grid objects.
            List<ActualizacionDO> actualizaciones = (List<ActualizacionDO>)dgvActualizaciones.DataSource;

            for (int i = 0; i < actualizaciones.Count; i++)
            {
                ActualizacionDO actualizacionDO = actualizaciones[i];
                if (actualizacionDO.Archivo == tmpNode["Archivo"].InnerText)
                {
                    actualizacionDO.Descargado = true;
                }
            }
        }

        /// <summary>
        /// Rebinds the grid to a fresh reading of docLocal, which replaces the current list along
        /// with any Descargar choices made in it.
        /// </summary>
        public void ActualizarDatagrid(XmlDocument docLocal)
        {
            XMLReader xmlreader = new XMLReader(docLocal);
            dgvActualizaciones.DataSource = xmlreader.LeerActualizaciones();
        }

        private static void FinDescargaTemp(XmlDocument doc)
        {
            if (doc != null)
            {
                FinalizarXml(doc);
            }
        }

        /// <summary>
        /// Asks the user to save their work first. Cancel exits the whole application and returns
        /// false; OK keeps trying to close both processes, waits half a second and returns true.
        /// </summary>
        private bool MatarProcesosKdInsitu()
        {
            bool kitchenDrawCerrado = true;
            bool insituCerrado = true;

            DialogResult result = MessageBox.Show("Se va a cerrar la aplicación. Guarde sus cambios antes de continuar.", "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

            if (result == DialogResult.Cancel)
            {
                Application.Exit();
                return false;
            }
            else
            {
                // The loop only ends once both processes are closed; every failed pass shows a
                // message, so the user can close the application by hand before the next try.
                do
                {
                    insituCerrado = MatarAplicacion("Insitu", "cp");
                    kitchenDrawCerrado = MatarAplicacion("KitchenDraw", "kd_app");
                }
                while (kitchenDrawCerrado == false || insituCerrado == false);
            }

            // The short pause gives the killed processes time to exit before their files are
            // overwritten.
            Thread.Sleep(500);
            if (insituCerrado == false)
            {
                return false;
            }

            return kitchenDrawCerrado;
        }

        /// <summary>
        /// Kills the first process named nombreProceso and returns true if that worked or if none
        /// was running. With no process, aprocess stays null and the catch runs, but the empty
        /// array still makes the result true and no message is shown.
        /// </summary>
        private bool MatarAplicacion(string aplicacion, string nombreProceso)
        {

            Process[] arrprocess = Process.GetProcessesByName(nombreProceso);
            Process aprocess = null;
            bool result = true;

            if (arrprocess.Length > 0)
            {
                aprocess = arrprocess[0];
            }

            try
            {
                aprocess.Kill();
            }
            catch
            {
                if (arrprocess.Length > 0)
                {
                    MessageBox.Show(string.Format("No se pudo cerrar automáticamente {0}. Debe cerrar la aplicación para que se realicen las actualizaciones", aplicacion), "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                result = false;
            }

            return result == true || arrprocess.Length == 0;
        }

        private void FrmActualizador_FormClosed(object sender, FormClosedEventArgs e)
        {
            LiberarRecursos();
        }

        /// <summary>
        /// Drops both documents and disposes the service client; after this the form must not load
        /// or download again.
        /// </summary>
        private void LiberarRecursos()
        {
            _DocSrv = null;
            _DocCliente = null;
            ((IDisposable)_ServicioWeb).Dispose();
        }

        /// <summary>
        /// For each downloaded entry whose EscrituraSpace is "SI", writes the key Archivo with an
        /// empty value into the sections for its type: one section for "1", five for "2", none for
        /// "3" or any other type.
        /// </summary>
        public static void ProcesoSpace(SpaceIni spaceIni, string rutaSpace, XmlDocument docCliente)
        {
            string seccion;
            string key;
            string valor;

            foreach (XmlNode node in docCliente.GetElementsByTagName("Actualizacion"))
            {
                //si se ha descargado el cambio hacemos una actualizacion del archivo de Space
                if (node["EscrituraSpace"].InnerText.Equals("SI") && Strings.ToBoolean(node["Descargado"].InnerText))
                {
                    switch (node["Tipo"].InnerText)
                    {
                        case "1":
                            //Archivos Texto Despiece
                            seccion = SECCION_ONAPPSTARTAFTER;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);
                            break;
                        case "2":
                            //Archivos ACRI Despiece
                            seccion = SECCION_ONOBJECTCOMPONENTSBEFORE;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);

                            seccion = SECCION_ONOBJECTPLACEAFTER;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);

                            seccion = SECCION_ONOBJECTATTRIBUTSDLGVALIDATION;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);

                            seccion = SECCION_ONOBJECTFINISHESAFTER;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);

                            seccion = SECCION_ONSCENEGENERICFINISHESAFTER;
                            key = node["Archivo"].InnerText;
                            valor = "";
                            spaceIni.IniWrite(rutaSpace, seccion, key, valor);
                            break;
                        case "3":
                            //Texturas
                            break;
                        default:
                            break;

                    }
                    
                }
            }
        }

        /// <summary>
        /// Removes the keys that ProcesoSpace writes for this entry from space.ini in the base
        /// directory. Unlike ProcesoSpace, it ignores EscrituraSpace and Descargado.
        /// </summary>
        public static void BorrarNodoSpace(XmlNode nodeCliente)
        {
            string seccion;
            string key;


            string rutaSpace = AppDomain.CurrentDomain.BaseDirectory + "space.ini";
            SpaceIni spaceIni = new SpaceIni();

            switch (nodeCliente["Tipo"].InnerText)
            {
                case "1":
                    seccion = SECCION_ONAPPSTARTAFTER;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);
                    break;
                case "2":
                    seccion = SECCION_ONOBJECTCOMPONENTSBEFORE;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);

                    seccion = SECCION_ONOBJECTPLACEAFTER;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);

                    seccion = SECCION_ONOBJECTATTRIBUTSDLGVALIDATION;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);

                    seccion = SECCION_ONOBJECTFINISHESAFTER;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);

                    seccion = SECCION_ONSCENEGENERICFINISHESAFTER;
                    key = nodeCliente["Archivo"].InnerText;
                    spaceIni.IniDeleteKey(rutaSpace, seccion, key);
                    break;
                default:
                    break;
            }
        }
    }
}
