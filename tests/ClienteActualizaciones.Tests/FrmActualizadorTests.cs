/*
 * Drives FrmActualizador end to end. Each test writes the server's list, and sometimes a local
 * list and space.ini, then opens the form and clicks where needed. It then checks the grid, the
 * captions of the message boxes and the files left behind. The constructor starts a fresh server
 * on a per-test temp folder and clears local leftovers; Dispose stops both and deletes every file
 * a test listed. All tests share one port and files in the base folder, so the assembly attribute
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ServicioActUtils.Modelo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClienteActualizaciones.Tests
{
    /// <summary>
    /// The updater's jobs, through FrmActualizador as Program starts it, against the server
    /// replacement on the port that App.config names. Run with MONO_IOMAP=all, as the README says.
    /// </summary>
    public class FrmActualizadorTests : IDisposable
    {
        private const int PUERTO = 8090;
        /// <summary>
        /// A new folder under the temp path for each test instance; it is given to the server as
        /// its data folder, and Dispose removes it with everything in it.
        /// </summary>
        private readonly string _Datos = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _Carpeta = AppDomain.CurrentDomain.BaseDirectory;
        // named as the program names it; the test host's base folder has no trailing separator
        private readonly string _Space = AppDomain.CurrentDomain.BaseDirectory + "space.ini";
        /// <summary>
        /// Holds the caption of each message box the timer answered, in order, so tests can compare
        /// it with lists such as { "Atención", "Error en descarga" }.
        /// </summary>
        private readonly List<string> _Mensajes = new List<string>();
        /// <summary>
        /// Local paths a test expects the form to write; Dispose deletes each one, and File.Delete
        /// does not throw for a path that was never created.
        /// </summary>
        private readonly List<string> _Descargados = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, and a message box runs its own modal loop,
        /// so every 50 ms a tick can close a box that Show or PerformClick is still waiting on.
        /// </summary>
        private readonly Timer _Respuestas = new Timer { Interval = 50 };
        private ServidorActualizaciones.ServidorActualizaciones _Servidor;
        /// <summary>
        /// The server rereads this file at every listing call, so a test may write it after the
        /// constructor has already started the server.
        /// </summary>
        private readonly string _ListadoServidor;

        public FrmActualizadorTests()
        {
            Directory.CreateDirectory(_Datos);
            _ListadoServidor = Path.Combine(_Datos, ServidorActualizaciones.ServidorActualizaciones.ARCHIVO_LISTADO);
            // Any relative path that this class or the form uses now resolves in the test host's
            // base folder.
            Environment.CurrentDirectory = _Carpeta;
            // Each test starts with no local list and no space.ini, so one test's leftovers can't
            // change the next one's result.
            File.Delete(FrmActualizador.ARCHIVO_XML);
            File.Delete(_Space);
            // Started last, once _Datos exists; Listado_SinServidor disposes it early to make the
            // connection fail.
            _Servidor = new ServidorActualizaciones.ServidorActualizaciones(PUERTO, _Datos);
        }

        public void Dispose()
        {
            // The timer goes first, so no tick clicks anything while the rest is torn down.
            _Respuestas.Dispose();
            _Servidor.Dispose();
            Directory.Delete(_Datos, true);
            _Descargados.ForEach(File.Delete);
            File.Delete(_Space);
            File.Delete(FrmActualizador.ARCHIVO_XML);
        }

        /// <summary>
        /// Builds one &lt;Actualizacion&gt;: archivo fills Archivo and the text after "Texto ",
        /// while codigo fills Catalogo_Texto, Catalogo and Codigo. string.Format writes descargado
        /// as "True" or "False".
        /// </summary>
        private static string Entrada(string archivo, string version, string codigo, string obligatoria, int tipo, string escrituraSpace, string archivos, bool descargado)
        {
            return string.Format("<Actualizacion><Actualizacion_Texto>Texto {0}</Actualizacion_Texto><Archivo>{0}</Archivo><Version>{1}</Version>" +
                "<Catalogo_Texto>{2}</Catalogo_Texto><Catalogo>{2}</Catalogo><Codigo>{2}</Codigo><Obligatoria>{3}</Obligatoria><Tipo>{4}</Tipo>" +
                "<TagSpace></TagSpace><EscrituraSpace>{5}</EscrituraSpace><Archivos>{6}</Archivos><Ruta></Ruta><Descargado>{7}</Descargado></Actualizacion>",
                archivo, version, codigo, obligatoria, tipo, escrituraSpace, archivos, descargado);
        }

        private static void Listado(string ruta, params string[] entradas)
        {
            // Used both for the server's list and for the form's local ARCHIVO_XML; with no
            // entries it writes an empty list.
            File.WriteAllText(ruta, "<Actualizaciones>" + string.Concat(entradas) + "</Actualizaciones>");
        }

        private void ArchivoEnServidor(string ruta)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_Datos, ruta)));
            // The content names the server path, so a test can check which server file ended up in
            // which local path.
            File.WriteAllText(Path.Combine(_Datos, ruta), "contenido " + ruta);
        }

        /// <summary>Shows the form as Application.Run would, answering each message box with OK.</summary>
        private FrmActualizador Abrir(string catalogos)
        {
            _Respuestas.Tick += (s, e) =>
            {
                // Boxes are picked by type name and visibility; ToList copies them first, because
                // the clicks close them and change OpenForms.
                foreach (Form mensaje in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    _Mensajes.Add(mensaje.Text);
                    // Only the button captioned OK is pressed, so every box is answered as
                    // accepted.
                    mensaje.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            };
            _Respuestas.Start();
            // Built after the timer starts, because a box may come up while the form loads;
            // Listado_SinNadaQueDescargar gets its box from Abrir alone.
            FrmActualizador form = new FrmActualizador(catalogos);
            form.Show();
            return form;
        }

        private static T Control<T>(Form form, string nombre) where T : Control
        {
            // Find also searches nested controls; indexing [0] throws when no control has that
            // name.
            return (T)form.Controls.Find(nombre, true)[0];
        }

        private static List<ActualizacionDO> Filas(Form form)
        {
            // The grid is expected to be bound to a List<ActualizacionDO>; the cast throws for any
            // other data source.
            return (List<ActualizacionDO>)Control<DataGridView>(form, "dgvActualizaciones").DataSource;
        }

        [Fact]
        public void Listado_PrimeraVez_MuestraLosCatalogosDelUsuarioYLasObligatorias()
        {
            // Only COC is the user's catalogue, GEN is mandatory (SI) and ARM is neither, so two
            // rows are expected.
            Listado(_ListadoServidor,
                Entrada("Cocinas.txt", "1.0", "COC", "NO", 1, "NO", "", false),
                Entrada("General.txt", "1.0", "GEN", "SI", 1, "SI", "", false),
                Entrada("Armarios.txt", "1.0", "ARM", "NO", 1, "NO", "", false));

            using (FrmActualizador form = Abrir("COC"))
            {
                DataGridView grid = Control<DataGridView>(form, "dgvActualizaciones");
                Assert.Equal(new[] { "Actualización", "Versión", "Actualizado", "Descargar" },
                    grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.Equal(new[] { "Cocinas.txt", "General.txt" }, Filas(form).Select(a => a.Archivo));
                Assert.Equal("NO", grid.Rows[0].Cells["DescargadoTexto"].Value);
                // The mandatory row is expected to be read-only and the user's own catalogue row
                // editable.
                Assert.Equal(new[] { false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.ReadOnly));
                Assert.True(Filas(form).All(a => a.Descargar));
            }
            // After the form is disposed, the local list must hold just the two entries that were
            // shown, not ARM.
            XmlDocument guardado = new XmlDocument();
            guardado.Load(FrmActualizador.ARCHIVO_XML);
            Assert.Equal(2, guardado.GetElementsByTagName("Actualizacion").Count);
            Assert.Empty(_Mensajes);
        }

        [Fact]
        public void Listado_MasTarde_OfreceLasSubidasQuitaLasRetiradasYAnyadeLasNuevas()
        {
            // All four entries are marked as downloaded locally; Banos.acr is the one the server
            // list below no longer has.
            Listado(FrmActualizador.ARCHIVO_XML,
                Entrada("Cocinas.txt", "1.0", "COC", "NO", 1, "NO", "", true),
                Entrada("Banos.acr", "1.0", "BAN", "NO", 2, "SI", "", true),
                Entrada("ServicioActUtils.dll", "1.0", "COC", "NO", 1, "NO", "", true),
                Entrada("Puertas.acr", "9", "COC", "NO", 2, "SI", "", true));
            // Banos.acr is a key in two sections, and Otro.txt belongs to no listed entry.
            File.WriteAllLines(_Space, new[] { "[OnAppStartAfter]", "Otro.txt=", "[OnObjectPlaceAfter]", "Banos.acr=", "Puertas.acr=", "[OnSceneGenericFinishesAfter]", "Banos.acr=" });
            Listado(_ListadoServidor,
                Entrada("Cocinas.txt", "1.1", "COC", "NO", 1, "NO", "", false),
                Entrada("ServicioActUtils.dll", "1.0", "COC", "NO", 1, "NO", "", false),
                Entrada("Nueva.txt", "1.0", "BAN", "NO", 1, "NO", "", false),
                Entrada("Puertas.acr", "10", "COC", "NO", 2, "SI", "", false));

            // COC##BAN names both catalogues, so Nueva.txt under BAN is offered too.
            using (FrmActualizador form = Abrir("COC##BAN"))
            {
                List<ActualizacionDO> filas = Filas(form);
                // Local entries keep their order, Banos.acr is gone and the new Nueva.txt comes
                // last.
                Assert.Equal(new[] { "Cocinas.txt", "ServicioActUtils.dll", "Puertas.acr", "Nueva.txt" }, filas.Select(a => a.Archivo));
                Assert.Equal(new[] { "1.1", "1.0", "10", "1.0" }, filas.Select(a => a.Version));
                // Only ServicioActUtils.dll is left unticked, being already downloaded at 1.0 on
                // both sides. Puertas.acr going from "9" to "10" must count as an update, which an
                // ordinal string comparison would not give, since "10" sorts before "9".
                Assert.Equal(new[] { true, false, true, true }, filas.Select(a => a.Descargar));
                Assert.Equal("SI", filas[1].DescargadoTexto);
            }
            // Every Banos.acr key is gone from both sections, the sections themselves stay, and
            // other files' keys are kept.
            Assert.Equal(new[] { "[OnAppStartAfter]", "Otro.txt=", "[OnObjectPlaceAfter]", "Puertas.acr=", "[OnSceneGenericFinishesAfter]" }, File.ReadAllLines(_Space));
        }

        [Fact]
        public void Listado_SinNadaQueDescargar_AvisaYCierra()
        {
            // The local and server lists agree on their only entry, already downloaded at 1.0.
            Listado(FrmActualizador.ARCHIVO_XML, Entrada("ServicioActUtils.dll", "1.0", "COC", "NO", 1, "NO", "", true));
            Listado(_ListadoServidor, Entrada("ServicioActUtils.dll", "1.0", "COC", "NO", 1, "NO", "", false));

            FrmActualizador form = Abrir("COC");

            Assert.Equal(new[] { "Atención" }, _Mensajes);
            // Either outcome counts as the form having closed after the warning.
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void Listado_SinServidor_AvisaDelErrorDeConexion()
        {
            // With the listener closed, nothing answers on the port when the form asks for the
            // list.
            _Servidor.Dispose();

            using (FrmActualizador form = Abrir("COC"))
            {
                Assert.Equal(new[] { "Error de conexión" }, _Mensajes);
                Assert.EndsWith("IMPOSIBLE CONECTAR. CIERRE LA APLICACIÓN E INTENTELO MÁS TARDE", form.Text);
            }
        }

        [Fact]
        public void Descargar_BajaLosArchivosLosAnotaYEscribeSpaceIni()
        {
            // Textures are expected under CARPETA_TEXTURAS in the application folder, keeping the
            // sub folders given in the Archivos list.
            string texturas = Path.Combine(Application.StartupPath, FrmActualizador.CARPETA_TEXTURAS, "PruebaTex");
            _Descargados.AddRange(new[] { Path.Combine(Application.StartupPath, "PruebaTexto.txt"), Path.Combine(Application.StartupPath, "PruebaAcri.acr"),
                Path.Combine(texturas, "a.png"), Path.Combine(texturas, "sub", "b.png") });
            Listado(_ListadoServidor,
                Entrada("PruebaTexto.txt", "1.0", "COC", "NO", 1, "NO", "", false),
                Entrada("PruebaAcri.acr", "2.0", "COC", "NO", 2, "SI", "", false),
                Entrada("Texturas", "1.0", "COC", "NO", 3, "NO", "PruebaTex\\a.png##PruebaTex\\sub\\b.png", false),
                Entrada("PruebaSinMarcar.acr", "1.0", "COC", "NO", 2, "SI", "", false));
            // On the server, copies sit under Texturas/ with "/" separators, while the list names
            // the textures with "\"; the stub reads a "\" in a request path as "/".
            new[] { "PruebaTexto.txt", "PruebaAcri.acr", "Texturas/PruebaTex/a.png", "Texturas/PruebaTex/sub/b.png" }.ToList().ForEach(ArchivoEnServidor);

            using (FrmActualizador form = Abrir("COC"))
            {
                // The last row is unticked before downloading, so it must stay undownloaded and
                // out of space.ini.
                Filas(form)[3].Descargar = false;
                Control<Button>(form, "btnDescargar").PerformClick();

                Assert.Equal(new[] { "Atención" }, _Mensajes);
                Assert.Equal("Descarga completa", Control<Label>(form, "lDescargando").Text);
                // 4 equals one text file, one acr file and the two texture files; the unticked row
                // adds nothing.
                Assert.Equal(4, Control<ProgressBar>(form, "pbDescargando").Value);
            }
            // Each local file holds the content of the server copy it came from; for example,
            // _Descargados[3] came from Texturas/PruebaTex/sub/b.png.
            Assert.Equal("contenido PruebaAcri.acr", File.ReadAllText(_Descargados[1]));
            Assert.Equal("contenido Texturas/PruebaTex/sub/b.png", File.ReadAllText(_Descargados[3]));
            // Dispose deletes only the listed files, so the texture folder the download created is
            // removed here.
            Directory.Delete(Path.Combine(Application.StartupPath, FrmActualizador.CARPETA_TEXTURAS), true);

            XmlDocument guardado = new XmlDocument();
            guardado.Load(FrmActualizador.ARCHIVO_XML);
            // Descargado is saved for each entry in list order, and the unticked fourth entry
            // stays False.
            Assert.Equal(new[] { "True", "True", "True", "False" }, guardado.GetElementsByTagName("Descargado").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("2.0", guardado.GetElementsByTagName("Version")[1].InnerText);
            string[] space = File.ReadAllLines(_Space);
            // The acr entry with EscrituraSpace SI is expected as a key on five lines of
            // space.ini; the type 1 file with NO and the unticked acr should appear on none.
            Assert.Equal(5, space.Count(l => l == "PruebaAcri.acr="));
            Assert.DoesNotContain("PruebaTexto.txt=", space);
            Assert.DoesNotContain("PruebaSinMarcar.acr=", space);
        }

        [Fact]
        public void Descargar_ErrorDeRed_GuardaLoBajadoYDejaSalir()
        {
            _Descargados.Add(Path.Combine(Application.StartupPath, "PruebaTexto.txt"));
            // PruebaFalta.txt is never put on the server, so its request gets the stub's 404 after
            // PruebaTexto.txt has come down.
            Listado(_ListadoServidor,
                Entrada("PruebaTexto.txt", "1.0", "COC", "NO", 1, "NO", "", false),
                Entrada("PruebaFalta.txt", "1.0", "COC", "NO", 1, "NO", "", false));
            ArchivoEnServidor("PruebaTexto.txt");

            using (FrmActualizador form = Abrir("COC"))
            {
                Control<Button>(form, "btnDescargar").PerformClick();

                Assert.Equal(new[] { "Atención", "Error en descarga" }, _Mensajes);
                // After the error box, Salir must still be enabled so the user can leave.
                Assert.True(Control<Button>(form, "btnSalir").Enabled);
            }
            XmlDocument guardado = new XmlDocument();
            guardado.Load(FrmActualizador.ARCHIVO_XML);
            // The file fetched before the failure is recorded as downloaded, and the failed one is
            // not.
            Assert.Equal(new[] { "True", "False" }, guardado.GetElementsByTagName("Descargado").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void Descargar_RechazaUnArchivoFueraDeLaCarpeta()
        {
            // The archivo name climbs one folder up with "..\"; a matching file is put on the
            // server so the entry has something to fetch.
            Listado(_ListadoServidor, Entrada("..\\PruebaFuera.txt", "1.0", "COC", "NO", 1, "NO", "", false));
            ArchivoEnServidor("PruebaFuera.txt");

            using (FrmActualizador form = Abrir("COC"))
            {
                Control<Button>(form, "btnDescargar").PerformClick();
            }

            Assert.Equal(new[] { "Atención", "Error en descarga" }, _Mensajes);
            // Nothing may be written in StartupPath's parent folder; the download is expected to
            // end in the error box instead.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "..", "PruebaFuera.txt")));
        }
    }
}
