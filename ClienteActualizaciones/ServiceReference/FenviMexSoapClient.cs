namespace ClienteActualizaciones.ServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FenviMexSoapClient : System.ServiceModel.ClientBase<FenviMexSoap>, FenviMexSoap {
        
        public FenviMexSoapClient() {
        }
        
        public FenviMexSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FenviMexSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FenviMexSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FenviMexSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListadoCompletoActualizacionesResponse FenviMexSoap.ListadoCompletoActualizaciones(ListadoCompletoActualizacionesRequest request) {
            return base.Channel.ListadoCompletoActualizaciones(request);
        }
        
        public System.Xml.XmlElement ListadoCompletoActualizaciones() {
            ListadoCompletoActualizacionesRequest inValue = new ListadoCompletoActualizacionesRequest();
            inValue.Body = new ListadoCompletoActualizacionesRequestBody();
            ListadoCompletoActualizacionesResponse retVal = ((FenviMexSoap)(this)).ListadoCompletoActualizaciones(inValue);
            return retVal.Body.ListadoCompletoActualizacionesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarArchivosResponse FenviMexSoap.EnviarArchivos(EnviarArchivosRequest request) {
            return base.Channel.EnviarArchivos(request);
        }
        
        public ArrayOfAnyType EnviarArchivos(System.Xml.XmlElement doc) {
            EnviarArchivosRequest inValue = new EnviarArchivosRequest();
            inValue.Body = new EnviarArchivosRequestBody();
            inValue.Body.doc = doc;
            EnviarArchivosResponse retVal = ((FenviMexSoap)(this)).EnviarArchivos(inValue);
            return retVal.Body.EnviarArchivosResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RecibirGestorXMLResponse FenviMexSoap.RecibirGestorXML(RecibirGestorXMLRequest request) {
            return base.Channel.RecibirGestorXML(request);
        }
        
        public bool RecibirGestorXML(System.Xml.XmlElement doc) {
            RecibirGestorXMLRequest inValue = new RecibirGestorXMLRequest();
            inValue.Body = new RecibirGestorXMLRequestBody();
            inValue.Body.doc = doc;
            RecibirGestorXMLResponse retVal = ((FenviMexSoap)(this)).RecibirGestorXML(inValue);
            return retVal.Body.RecibirGestorXMLResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ElevarVersionResponse FenviMexSoap.ElevarVersion(ElevarVersionRequest request) {
            return base.Channel.ElevarVersion(request);
        }
        
        public bool ElevarVersion(System.Xml.XmlElement nodeActualizacion, int nVersiones) {
            ElevarVersionRequest inValue = new ElevarVersionRequest();
            inValue.Body = new ElevarVersionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            inValue.Body.nVersiones = nVersiones;
            ElevarVersionResponse retVal = ((FenviMexSoap)(this)).ElevarVersion(inValue);
            return retVal.Body.ElevarVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CambiarUbicacionActualizacionResponse FenviMexSoap.CambiarUbicacionActualizacion(CambiarUbicacionActualizacionRequest request) {
            return base.Channel.CambiarUbicacionActualizacion(request);
        }
        
        public bool CambiarUbicacionActualizacion(System.Xml.XmlElement nodeActualizacion) {
            CambiarUbicacionActualizacionRequest inValue = new CambiarUbicacionActualizacionRequest();
            inValue.Body = new CambiarUbicacionActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            CambiarUbicacionActualizacionResponse retVal = ((FenviMexSoap)(this)).CambiarUbicacionActualizacion(inValue);
            return retVal.Body.CambiarUbicacionActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CambiarObligatoriaActualizacionResponse FenviMexSoap.CambiarObligatoriaActualizacion(CambiarObligatoriaActualizacionRequest request) {
            return base.Channel.CambiarObligatoriaActualizacion(request);
        }
        
        public bool CambiarObligatoriaActualizacion(System.Xml.XmlElement nodeActualizacion) {
            CambiarObligatoriaActualizacionRequest inValue = new CambiarObligatoriaActualizacionRequest();
            inValue.Body = new CambiarObligatoriaActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            CambiarObligatoriaActualizacionResponse retVal = ((FenviMexSoap)(this)).CambiarObligatoriaActualizacion(inValue);
            return retVal.Body.CambiarObligatoriaActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EdicionActualizacionResponse FenviMexSoap.EdicionActualizacion(EdicionActualizacionRequest request) {
            return base.Channel.EdicionActualizacion(request);
        }
        
        public bool EdicionActualizacion(System.Xml.XmlElement nodeActualizacion) {
            EdicionActualizacionRequest inValue = new EdicionActualizacionRequest();
            inValue.Body = new EdicionActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            EdicionActualizacionResponse retVal = ((FenviMexSoap)(this)).EdicionActualizacion(inValue);
            return retVal.Body.EdicionActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EdicionArchivosResponse FenviMexSoap.EdicionArchivos(EdicionArchivosRequest request) {
            return base.Channel.EdicionArchivos(request);
        }
        
        public bool EdicionArchivos(System.Xml.XmlElement nodeActualizacion) {
            EdicionArchivosRequest inValue = new EdicionArchivosRequest();
            inValue.Body = new EdicionArchivosRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            EdicionArchivosResponse retVal = ((FenviMexSoap)(this)).EdicionArchivos(inValue);
            return retVal.Body.EdicionArchivosResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DisminuirVersionResponse FenviMexSoap.DisminuirVersion(DisminuirVersionRequest request) {
            return base.Channel.DisminuirVersion(request);
        }
        
        public bool DisminuirVersion(System.Xml.XmlElement nodeActaulizacion, int nVersiones) {
            DisminuirVersionRequest inValue = new DisminuirVersionRequest();
            inValue.Body = new DisminuirVersionRequestBody();
            inValue.Body.nodeActaulizacion = nodeActaulizacion;
            inValue.Body.nVersiones = nVersiones;
            DisminuirVersionResponse retVal = ((FenviMexSoap)(this)).DisminuirVersion(inValue);
            return retVal.Body.DisminuirVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListadoArchivosActualizacionResponse FenviMexSoap.ListadoArchivosActualizacion(ListadoArchivosActualizacionRequest request) {
            return base.Channel.ListadoArchivosActualizacion(request);
        }
        
        public ArrayOfAnyType ListadoArchivosActualizacion(System.Xml.XmlElement nodeActualizacion) {
            ListadoArchivosActualizacionRequest inValue = new ListadoArchivosActualizacionRequest();
            inValue.Body = new ListadoArchivosActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            ListadoArchivosActualizacionResponse retVal = ((FenviMexSoap)(this)).ListadoArchivosActualizacion(inValue);
            return retVal.Body.ListadoArchivosActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListadoArchivosCarpetaActualizacionResponse FenviMexSoap.ListadoArchivosCarpetaActualizacion(ListadoArchivosCarpetaActualizacionRequest request) {
            return base.Channel.ListadoArchivosCarpetaActualizacion(request);
        }
        
        public ArrayOfAnyType ListadoArchivosCarpetaActualizacion(System.Xml.XmlElement nodeActualizacion) {
            ListadoArchivosCarpetaActualizacionRequest inValue = new ListadoArchivosCarpetaActualizacionRequest();
            inValue.Body = new ListadoArchivosCarpetaActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            ListadoArchivosCarpetaActualizacionResponse retVal = ((FenviMexSoap)(this)).ListadoArchivosCarpetaActualizacion(inValue);
            return retVal.Body.ListadoArchivosCarpetaActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrearActualizacionResponse FenviMexSoap.CrearActualizacion(CrearActualizacionRequest request) {
            return base.Channel.CrearActualizacion(request);
        }
        
        public bool CrearActualizacion(System.Xml.XmlElement nodeActualizacion) {
            CrearActualizacionRequest inValue = new CrearActualizacionRequest();
            inValue.Body = new CrearActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            CrearActualizacionResponse retVal = ((FenviMexSoap)(this)).CrearActualizacion(inValue);
            return retVal.Body.CrearActualizacionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EliminarActualizacionResponse FenviMexSoap.EliminarActualizacion(EliminarActualizacionRequest request) {
            return base.Channel.EliminarActualizacion(request);
        }
        
        public bool EliminarActualizacion(System.Xml.XmlElement nodeActualizacion) {
            EliminarActualizacionRequest inValue = new EliminarActualizacionRequest();
            inValue.Body = new EliminarActualizacionRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            EliminarActualizacionResponse retVal = ((FenviMexSoap)(this)).EliminarActualizacion(inValue);
            return retVal.Body.EliminarActualizacionResult;
        }
        
        public bool RecuperaBackupListadoActualizaciones() {
            return base.Channel.RecuperaBackupListadoActualizaciones();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProtocoloResponse FenviMexSoap.Protocolo(ProtocoloRequest request) {
            return base.Channel.Protocolo(request);
        }
        
        public string Protocolo() {
            ProtocoloRequest inValue = new ProtocoloRequest();
            inValue.Body = new ProtocoloRequestBody();
            ProtocoloResponse retVal = ((FenviMexSoap)(this)).Protocolo(inValue);
            return retVal.Body.ProtocoloResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditarFicherosSobreescrituraResponse FenviMexSoap.EditarFicherosSobreescritura(EditarFicherosSobreescrituraRequest request) {
            return base.Channel.EditarFicherosSobreescritura(request);
        }
        
        public bool EditarFicherosSobreescritura(System.Xml.XmlElement nodeActualizacion) {
            EditarFicherosSobreescrituraRequest inValue = new EditarFicherosSobreescrituraRequest();
            inValue.Body = new EditarFicherosSobreescrituraRequestBody();
            inValue.Body.nodeActualizacion = nodeActualizacion;
            EditarFicherosSobreescrituraResponse retVal = ((FenviMexSoap)(this)).EditarFicherosSobreescritura(inValue);
            return retVal.Body.EditarFicherosSobreescrituraResult;
        }
    }
}
