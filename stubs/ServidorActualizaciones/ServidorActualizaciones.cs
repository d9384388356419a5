// Stand-in for the update server, which can't be had here: it is not the real service, only a
// small replacement so that the updater can be tried and tested on this machine.
// It answers the one SOAP 1.1 call the updater makes, ListadoCompletoActualizaciones, with the
// <Actualizaciones> list read from the data folder's Actualizaciones.xml at each call, and serves
// the data folder's files under /descargas/ (a "\" in the path is taken as "/").
// Usage: mono ServidorActualizaciones.exe <port> <data folder>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ServidorActualizaciones
{
    /// <summary>
    /// Runs an HttpListener on localhost and handles each request in Atender, which calls
    /// BeginGetContext again before answering so the next request can be taken meanwhile, and
    /// returns quietly when EndGetContext fails once Dispose has closed the listener. Every POST
    /// goes to ResponderSoap whatever its path, where an unknown SOAPAction gets a soap:Fault with
    /// status 500; other requests get the file's bytes or 404, any exception gives 500 with its
    /// message, and Responder closes each connection after one response.
    /// </summary>
    public class ServidorActualizaciones : IDisposable
    {
        public const string ARCHIVO_LISTADO = "Actualizaciones.xml";
        public const string RUTA_DESCARGAS = "/descargas/";
        private const string NS_SERVICIO = "http://servicioweb.example/";
        private const string NS_SOAP = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener _Listener = new HttpListener();
        private readonly string _CarpetaDatos;

        public ServidorActualizaciones(int puerto, string carpetaDatos)
        {
            _CarpetaDatos = Path.GetFullPath(carpetaDatos);
            _Listener.Prefixes.Add(string.Format("http://localhost:{0}/", puerto));
            _Listener.Start();
            _Listener.BeginGetContext(Atender, null);
        }

        public static void Main(string[] args)
        {
            using (new ServidorActualizaciones(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("Servidor de actualizaciones en http://localhost:{0}/ sirviendo {1}. Ctrl+C para parar.", args[0], args[1]);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        private void Atender(IAsyncResult resultado)
        {
            HttpListenerContext contexto;
            try
            {
                contexto = _Listener.EndGetContext(resultado);
                _Listener.BeginGetContext(Atender, null);
            }
            catch (Exception)
            {
                return; // stopped
            }

            try
            {
                string ruta = Uri.UnescapeDataString(contexto.Request.Url.AbsolutePath).Replace('\\', '/');
                string archivo = ruta.StartsWith(RUTA_DESCARGAS) ? Path.Combine(_CarpetaDatos, ruta.Substring(RUTA_DESCARGAS.Length)) : null;
                if (contexto.Request.HttpMethod == "POST")
                {
                    ResponderSoap(contexto, (contexto.Request.Headers["SOAPAction"] ?? "").Trim('"'));
                }
                else if (archivo != null && File.Exists(archivo))
                {
                    Responder(contexto, 200, "application/octet-stream", File.ReadAllBytes(archivo));
                }
                else
                {
                    Responder(contexto, 404, "text/plain", Encoding.UTF8.GetBytes("No encontrado"));
                }
            }
            catch (Exception ex)
            {
                Responder(contexto, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        private void ResponderSoap(HttpListenerContext contexto, string accion)
        {
            XmlDocument respuesta = new XmlDocument();
            XmlElement cuerpo = (XmlElement)respuesta.AppendChild(respuesta.CreateElement("soap", "Envelope", NS_SOAP))
                .AppendChild(respuesta.CreateElement("soap", "Body", NS_SOAP));
            int estado = 200;

            if (accion == NS_SERVICIO + "ListadoCompletoActualizaciones")
            {
                XmlDocument listado = new XmlDocument();
                listado.Load(Path.Combine(_CarpetaDatos, ARCHIVO_LISTADO));
                cuerpo.AppendChild(respuesta.CreateElement("ListadoCompletoActualizacionesResponse", NS_SERVICIO))
                    .AppendChild(respuesta.CreateElement("ListadoCompletoActualizacionesResult", NS_SERVICIO))
                    .AppendChild(respuesta.ImportNode(listado.DocumentElement, true));
            }
            else
            {
                estado = 500;
                XmlElement fallo = (XmlElement)cuerpo.AppendChild(respuesta.CreateElement("soap", "Fault", NS_SOAP));
                fallo.AppendChild(respuesta.CreateElement("faultcode")).InnerText = "soap:Client";
                fallo.AppendChild(respuesta.CreateElement("faultstring")).InnerText = "Operación no disponible: " + accion;
            }

            Responder(contexto, estado, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(respuesta.OuterXml));
        }

        private static void Responder(HttpListenerContext contexto, int estado, string tipo, byte[] contenido)
        {
            contexto.Response.StatusCode = estado;
            contexto.Response.ContentType = tipo;
            contexto.Response.KeepAlive = false;
            contexto.Response.ContentLength64 = contenido.Length;
            contexto.Response.OutputStream.Write(contenido, 0, contenido.Length);
            contexto.Response.Close();
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }
}
