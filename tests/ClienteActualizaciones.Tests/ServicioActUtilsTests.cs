/*
 * Tests the ServicioActUtils helpers with no form or server involved. They cover XMLReader reading
 * and writing list entries, the file-list and boolean helpers, SpaceIni editing an ini file and
 * BusquedaCatalogos matching catalogue codes. Each test builds its input in memory or in a temp
 * file, and removes the file at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ServicioActUtils.Extensions;
using ServicioActUtils.ManejoArchivos;
using ServicioActUtils.Modelo;
using Xunit;

namespace ClienteActualizaciones.Tests
{
    public class ServicioActUtilsTests
    {
        /// <summary>
        /// Has every element, including the optional short and long descriptions, Catalogos and
        /// FilesNotOverwrite; it is already downloaded and of Tipo 2.
        /// </summary>
        private const string ENTRADA_COMPLETA = "<Actualizacion><Actualizacion_Texto>Cocinas</Actualizacion_Texto><Archivo>Cocinas.txt</Archivo>" +
            "<Version>1.2</Version><Catalogo_Texto>Cocinas</Catalogo_Texto><Catalogo>CatCocinas</Catalogo><Codigo>COC</Codigo>" +
            "<Obligatoria>NO</Obligatoria><Tipo>2</Tipo><TagSpace>Tag</TagSpace><EscrituraSpace>SI</EscrituraSpace><Archivos></Archivos>" +
            "<Ruta></Ruta><Descargado>True</Descargado><Actualizacion_Desc>Corta</Actualizacion_Desc>" +
            "<Actualizacion_DescLong>Larga</Actualizacion_DescLong><Catalogos>COC##BAN</Catalogos><FilesNotOverwrite>a.ini</FilesNotOverwrite></Actualizacion>";
        /// <summary>
        /// Leaves out the optional elements, writes Descargado in lower case, and is a type 3 entry
        /// whose Archivos joins two files with ##.
        /// </summary>
        private const string ENTRADA_MINIMA = "<Actualizacion><Actualizacion_Texto>Texturas</Actualizacion_Texto><Archivo>Tex</Archivo>" +
            "<Version>1.0</Version><Catalogo_Texto>Cocinas</Catalogo_Texto><Catalogo>CatCocinas</Catalogo><Codigo>COC</Codigo>" +
            "<Obligatoria>SI</Obligatoria><Tipo>3</Tipo><TagSpace></TagSpace><EscrituraSpace>NO</EscrituraSpace><Archivos>a.png##b.png</Archivos>" +
            "<Ruta></Ruta><Descargado>false</Descargado></Actualizacion>";

        [Fact]
        public void XMLReader_LeeElListadoConYSinLosElementosOpcionales()
        {
            string ruta = Path.GetTempFileName();
            File.WriteAllText(ruta, "<Actualizaciones>" + ENTRADA_COMPLETA + ENTRADA_MINIMA + "</Actualizaciones>");

            // Entries come back in file order, so [0] is the full entry and [1] the minimal one.
            IList<ActualizacionDO> leidas = new XMLReader(ruta).LeerActualizaciones();

            ActualizacionDO completa = leidas[0];
            // Catalogo comes from <Catalogo>, not <Catalogo_Texto>; Catalogos and
            // FicherosNoSobreescritura come from Catalogos and FilesNotOverwrite.
            Assert.Equal(new[] { "Cocinas", "Cocinas.txt", "1.2", "CatCocinas", "COC", "Corta", "Larga", "COC##BAN", "a.ini" },
                new[] { completa.Actualizacion, completa.Archivo, completa.Version, completa.Catalogo, completa.Codigo,
                    completa.ActualizacionDescripcionCorta, completa.ActualizacionDescripcionLarga, completa.Catalogos, completa.FicherosNoSobreescritura });
            Assert.Equal(ActualizacionDO.TipoActualizacion.ArchivosAcriDespiece, completa.Tipo);
            Assert.True(completa.Descargado);
            // An entry already downloaded is expected to be left unticked for download, while the
            // minimal one, not downloaded, is ticked.
            Assert.False(completa.Descargar);

            ActualizacionDO minima = leidas[1];
            // A missing optional element leaves its property null, not empty.
            Assert.Null(minima.ActualizacionDescripcionCorta);
            Assert.Null(minima.Catalogos);
            Assert.Null(minima.FicherosNoSobreescritura);
            Assert.Equal("a.png##b.png", minima.ListadoArchivosTipo3);
            Assert.True(minima.Descargar);

            // With true, every entry is ticked, even the one already downloaded.
            Assert.All(new XMLReader(ruta).LeerActualizaciones(true), a => Assert.True(a.Descargar));
            File.Delete(ruta);
        }

        [Fact]
        public void GenerarNodoActualizacion_SegunElProtocolo()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ENTRADA_COMPLETA);
            ActualizacionDO act = XMLReader.LeerActualizacionDeNodo(doc.DocumentElement);

            // Without a protocol argument, the node leaves out FilesNotOverwrite and the protocolo
            // attribute but keeps Catalogos.
            XmlNode protocolo1 = new XMLReader().GenerarNodoActualizacion(act);
            Assert.Null(protocolo1["FilesNotOverwrite"]);
            Assert.Null(protocolo1.Attributes["protocolo"]);
            Assert.Equal("COC##BAN", protocolo1["Catalogos"].InnerText);

            // Both the entry's Protocolo and the argument are "3"; the node then carries
            // FilesNotOverwrite and a protocolo attribute of "3".
            act.Protocolo = "3";
            XmlNode protocolo3 = new XMLReader().GenerarNodoActualizacion(act, "3");
            Assert.Equal("a.ini", protocolo3["FilesNotOverwrite"].InnerText);
            Assert.Equal("3", protocolo3.Attributes["protocolo"].Value);
        }

        [Fact]
        public void GenerarNodoActualizacion_EscapaLosTextos()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ENTRADA_MINIMA);
            ActualizacionDO act = XMLReader.LeerActualizacionDeNodo(doc.DocumentElement);
            act.Actualizacion = "Puertas & tiradores <nuevos>";
            // Protocolo holds an ampersand and quotes, which must reach the attribute unchanged.
            act.Protocolo = "2 & \"3\"";

            XmlNode nodo = new XMLReader().GenerarNodoActualizacion(act);

            // Reading the node back gives the original text, so the & and the angle brackets were
            // escaped when the node was written.
            Assert.Equal("Puertas & tiradores <nuevos>", XMLReader.LeerActualizacionDeNodo((XmlElement)nodo).Actualizacion);
            // The attribute is expected here even though no protocol argument was passed, and its
            // value is act.Protocolo.
            Assert.Equal("2 & \"3\"", nodo.Attributes["protocolo"].Value);
        }

        [Fact]
        public void CheckFileOrExtensionInList_NombreExactoOFinal()
        {
            List<string> lista = new List<string> { "", ".dll", "config.ini" };

            // config.ini matches by its whole name and c:\x\a.dll by its .dll ending; a.exe
            // matches neither.
            Assert.True(lista.CheckFileOrExtensionInList("config.ini"));
            Assert.True(lista.CheckFileOrExtensionInList("c:\\x\\a.dll"));
            Assert.False(lista.CheckFileOrExtensionInList("a.exe"));
        }

        [Fact]
        public void ToBoolean_FallaConUnTextoQueNoEsBooleano()
        {
            Assert.True(Strings.ToBoolean("TRUE"));
            // "TRUE" in capitals gives true, while "SI" is not taken as a boolean and throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Strings.ToBoolean("SI"));
        }

        [Fact]
        public void SpaceIni_EscribeSustituyeYBorraSinTocarElResto()
        {
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            SpaceIni spaceIni = new SpaceIni();

            // The file does not exist before this first write. Sections appear in the order first
            // written, keys in order within each, and an empty value is written as "key=".
            spaceIni.IniWrite(ini, "OnAppStartAfter", "a.txt", "");
            spaceIni.IniWrite(ini, "OnObjectPlaceAfter", "b.acr", "1");
            spaceIni.IniWrite(ini, "OnAppStartAfter", "c.txt", "");
            // Writing b.acr again replaces its value in place instead of adding a second line.
            spaceIni.IniWrite(ini, "OnObjectPlaceAfter", "b.acr", "2");
            Assert.Equal(new[] { "[OnAppStartAfter]", "a.txt=", "c.txt=", "[OnObjectPlaceAfter]", "b.acr=2" }, File.ReadAllLines(ini));

            spaceIni.IniDeleteKey(ini, "OnAppStartAfter", "a.txt");
            // Deleting b.acr from a section that lacks it changes nothing, not even its key in the
            // other section.
            spaceIni.IniDeleteKey(ini, "OnAppStartAfter", "b.acr");
            Assert.Equal(new[] { "[OnAppStartAfter]", "c.txt=", "[OnObjectPlaceAfter]", "b.acr=2" }, File.ReadAllLines(ini));
            File.Delete(ini);
        }

        [Fact]
        public void BusquedaCatalogos_CatalogosDelUsuarioYArchivosDescargados()
        {
            BusquedaCatalogos busqueda = new BusquedaCatalogos("COC##BAN");
            Assert.True(busqueda.BuscaCatalogo("BAN"));
            // Codes match whole, so "CO" is not found although "COC" starts with it.
            Assert.False(busqueda.BuscaCatalogo("CO"));

            // ServicioActUtils.dll, the library under test, is expected to be found, and an
            // invented name is not.
            Assert.True(busqueda.ArchivoEncontrado("ServicioActUtils.dll"));
            Assert.False(busqueda.ArchivoEncontrado("NoDescargado.txt"));
        }
    }
}
