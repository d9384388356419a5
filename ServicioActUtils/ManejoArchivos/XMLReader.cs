/*
 * Converts update entries between XML and ActualizacionDO objects. A reader holds one XmlDocument,
 * either loaded from a path or copied from a caller's document. LeerActualizaciones turns each
 * Actualizacion element in it into an object through the static LeerActualizacionDeNodo.
 * GenerarNodoActualizacion goes the other way: it fills a text template with escaped values and
 * parses the result into a standalone node. Both directions use the same element names, and the
 * Descargado text that is written can be read back by Strings.ToBoolean.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using ServicioActUtils.Extensions;
using ServicioActUtils.Modelo;

namespace ServicioActUtils.ManejoArchivos
{
    public class XMLReader
    {
        private XmlDocument _Actualizaciones;

        public XMLReader()
        {
            _Actualizaciones = new XmlDocument();
        }

        public XMLReader(string rutaArchivo)
        {
            _Actualizaciones = new XmlDocument();
            // External resources are not resolved, and the setting is made before Load so that it
            // applies to this file.
            _Actualizaciones.XmlResolver = null;
            _Actualizaciones.Load(rutaArchivo);
        }

        public XMLReader(XmlDocument doc)
        {
            // Clone is deep, so later edits to the caller's document do not reach this reader.
            _Actualizaciones = (XmlDocument)doc.Clone();
        }

        public IList<ActualizacionDO> LeerActualizaciones(bool force = false)
        {
            // Matches every descendant named exactly Actualizacion at any depth; child names such
            // as Actualizacion_Texto are different tags and do not match.
            XmlNodeList nodos = _Actualizaciones.GetElementsByTagName("Actualizacion");
            List<ActualizacionDO> actualizaciones = new List<ActualizacionDO>();

            foreach (XmlNode nodo in nodos)
            {
                ActualizacionDO actualizacion = LeerActualizacion((XmlElement)nodo);
                // Force marks every entry for download, overriding the Descargar value derived
                // from Descargado.
                if (force)
                {
                    actualizacion.Descargar = true;
                }
                actualizaciones.Add(actualizacion);
            }
            return actualizaciones;
        }

        public ActualizacionDO LeerActualizacion(XmlElement xmlElement)
        {
            return LeerActualizacionDeNodo(xmlElement);
        }

        public static ActualizacionDO LeerActualizacionDeNodo(XmlElement xmlElement)
        {
            ActualizacionDO actualizacion = new ActualizacionDO();
            // These children are required: when one is missing, the indexer returns null and
            // InnerText throws NullReferenceException. Only the first match among all descendants
            // is used.
            actualizacion.Actualizacion = xmlElement.GetElementsByTagName("Actualizacion_Texto")[0].InnerText;
            actualizacion.CatalogoTexto = xmlElement.GetElementsByTagName("Catalogo_Texto")[0].InnerText;
            actualizacion.Version = xmlElement.GetElementsByTagName("Version")[0].InnerText;
            actualizacion.Archivo = xmlElement.GetElementsByTagName("Archivo")[0].InnerText;
            actualizacion.Catalogo = xmlElement.GetElementsByTagName("Catalogo")[0].InnerText;
            actualizacion.Codigo = xmlElement.GetElementsByTagName("Codigo")[0].InnerText;
            actualizacion.Obligatoria = xmlElement.GetElementsByTagName("Obligatoria")[0].InnerText;
            actualizacion.Ruta = xmlElement.GetElementsByTagName("Ruta")[0].InnerText;
            // Only "true" or "false", in any case, is accepted; other text throws
            // ArgumentOutOfRangeException. An entry that has not been downloaded is marked to be
            // downloaded.
            actualizacion.Descargado = Strings.ToBoolean(xmlElement.GetElementsByTagName("Descargado")[0].InnerText);
            actualizacion.Descargar = !actualizacion.Descargado;

            // The two descriptions are optional and are left unset when absent.
            if (xmlElement.GetElementsByTagName("Actualizacion_Desc")[0] != null)
            {
                actualizacion.ActualizacionDescripcionCorta = xmlElement.GetElementsByTagName("Actualizacion_Desc")[0].InnerText;
            }
            if (xmlElement.GetElementsByTagName("Actualizacion_DescLong")[0] != null)
            {
                actualizacion.ActualizacionDescripcionLarga = xmlElement.GetElementsByTagName("Actualizacion_DescLong")[0].InnerText;
            }

            int tipo;
            // A non-numeric Tipo leaves tipo at 0, so the entry gets the enum value 0 instead of
            // an error.
            int.TryParse(xmlElement.GetElementsByTagName("Tipo")[0].InnerText, out tipo);
            actualizacion.Tipo = (ActualizacionDO.TipoActualizacion)tipo;
            actualizacion.ListadoArchivosTipo3 = xmlElement.GetElementsByTagName("Archivos")[0].InnerText;
            actualizacion.EscrituraSpace = xmlElement.GetElementsByTagName("EscrituraSpace")[0].InnerText;
            actualizacion.TagSpace = xmlElement.GetElementsByTagName("TagSpace")[0].InnerText;

            // Catalogos and FilesNotOverwrite are optional and checked by count; FilesNotOverwrite
            // is only written for protocol 3 and above.
            XmlNodeList catalogos = xmlElement.GetElementsByTagName("Catalogos");
            if (catalogos.Count > 0)
            {
                actualizacion.Catalogos = catalogos[0].InnerText;
            }

            XmlNodeList ficherosNoSobreescritura = xmlElement.GetElementsByTagName("FilesNotOverwrite");
            if (ficherosNoSobreescritura.Count > 0)
            {
                actualizacion.FicherosNoSobreescritura = ficherosNoSobreescritura[0].InnerText;
            }
            return actualizacion;
        }

        public XmlNode GenerarNodoActualizacion(ActualizacionDO act, string protocolo = "1")
        {
            XmlDocument documento = new XmlDocument();
            documento.XmlResolver = null;
            int tipo = (int)act.Tipo;
            int numeroProtocolo;
            // An unparseable protocolo leaves numeroProtocolo at 0, so "abc" is treated like "1"
            // and no FilesNotOverwrite element is written.
            int.TryParse(protocolo, out numeroProtocolo);

            // Placeholder 13 sits inside the opening tag and receives the attribute text, which is
            // either empty or a leading space plus protocolo="...". Indexes follow the order of
            // the value arrays below, not the order of the elements.
            string plantilla = "<Actualizacion{13}>" + Environment.NewLine +
                "   <Actualizacion_Texto>{0}</Actualizacion_Texto>" + Environment.NewLine +
                "   <Archivo>{1}</Archivo>" + Environment.NewLine +
                "   <Version>{2}</Version>" + Environment.NewLine +
                "   <Catalogo_Texto>{3}</Catalogo_Texto>" + Environment.NewLine +
                "   <Catalogo>{4}</Catalogo> " + Environment.NewLine +
                "   <Codigo>{5}</Codigo> " + Environment.NewLine +
                "   <Obligatoria>{6}</Obligatoria> " + Environment.NewLine +
                "   <Tipo>{7}</Tipo>" + Environment.NewLine +
                "   <TagSpace>{8}</TagSpace>" + Environment.NewLine +
                "   <EscrituraSpace>{9}</EscrituraSpace>" + Environment.NewLine +
                "   <Archivos>{10}</Archivos>" + Environment.NewLine +
                "   <Ruta>{11}</Ruta>" + Environment.NewLine +
                "   <Descargado>{12}</Descargado>" + Environment.NewLine +
                "   <Actualizacion_Desc>{14}</Actualizacion_Desc>" + Environment.NewLine +
                "   <Actualizacion_DescLong>{15}</Actualizacion_DescLong>" + Environment.NewLine +
                "   <Catalogos>{16}</Catalogos>" + Environment.NewLine;

            if (numeroProtocolo >= 3)
            {
                plantilla = plantilla + "   <FilesNotOverwrite>{17}</FilesNotOverwrite>" + Environment.NewLine;
            }
            plantilla += "</Actualizacion>";

            // The attribute comes from act.Protocolo, while the choice of FilesNotOverwrite comes
            // from the protocolo argument. The value "1" writes no attribute.
            string atributoProtocolo = act.Protocolo != "1" ? " protocolo=\"" + SecurityElement.Escape(act.Protocolo) + "\"" : "";
            string xml = "";
            // The value array must cover every placeholder: protocol 3 and above needs 18 values
            // for {0}..{17}, and lower protocols need 17. A missing index makes string.Format
            // throw FormatException, outside the try below.
            if (numeroProtocolo >= 3)
            {
                xml = string.Format(plantilla, EscaparValores(new object[]
                {
                    act.Actualizacion, act.Archivo, act.Version, act.CatalogoTexto, act.Catalogo, act.Codigo,
                    act.Obligatoria, tipo.ToString(), act.TagSpace, act.EscrituraSpace, act.ListadoArchivosTipo3,
                    act.Ruta, act.Descargado, atributoProtocolo, act.ActualizacionDescripcionCorta,
                    act.ActualizacionDescripcionLarga, act.Catalogos, act.FicherosNoSobreescritura
                }));
            }
            else
            {
                xml = string.Format(plantilla, EscaparValores(new object[]
                {
                    act.Actualizacion, act.Archivo, act.Version, act.CatalogoTexto, act.Catalogo, act.Codigo,
                    act.Obligatoria, tipo.ToString(), act.TagSpace, act.EscrituraSpace, act.ListadoArchivosTipo3,
                    act.Ruta, act.Descargado, atributoProtocolo, act.ActualizacionDescripcionCorta,
                    act.ActualizacionDescripcionLarga, act.Catalogos
                }));
            }

            // Markup that fails to parse is reported to the caller, naming the entry.
            try
            {
                documento.LoadXml(xml);
            }
            catch (Exception ex)
            {
                throw new XmlException("No se pudo generar el nodo de la actualización " + act.Archivo, ex);
            }
            // The node belongs to the new local document, so inserting it into another document
            // needs ImportNode on the target.
            return documento.SelectSingleNode("Actualizacion");
        }

        /// <summary>
        /// Escapes the texts that go into the markup; placeholder 13 is the protocolo attribute,
        /// markup itself, whose value is escaped where it is built.
        /// </summary>
        private static object[] EscaparValores(object[] valores)
        {
            // Works in place on the caller's array and returns it. Null entries are not strings
            // and stay null, which string.Format writes as empty text; Descargado is a bool and is
            // written as True or False.
            for (int i = 0; i < valores.Length; i++)
            {
                if (i != 13 && valores[i] is string)
                {
                    valores[i] = SecurityElement.Escape((string)valores[i]);
                }
            }
            return valores;
        }
    }
}
