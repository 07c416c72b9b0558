/*
 * Client proxy for a remote SOAP service whose operations take file paths, template names, XML or
 * SQL text as strings. Each public method packs its arguments into an object array in declared
 * order, calls Invoke synchronously with the operation name, and for string-returning operations
 * casts the first element of the reply. The endpoint URL is read from application configuration
 * when the proxy is constructed, so every new instance targets the configured service until Url is
 * changed.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ServiceTool;

namespace ServiceTool
{
    /// <summary>
    /// The binding name and namespace here, and the action and request/response namespaces on each
    /// method, must match what the service's description declares for messages to be accepted.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ToolService", Namespace="http://tools.example/")]
    public class WebServiceHelper : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public WebServiceHelper()
        {
            // Url comes from the OfficeExtensions app setting, read once per instance.
            this.Url = System.Configuration.ConfigurationManager.AppSettings["OfficeExtensions"];
        }
        
        /// <summary>
        /// Wrapped, literal document style sends the arguments as child elements named after the
        /// parameters, inside an element named for the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/WordToImage", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WordToImage(string FilePath)
        {
            object[] results = this.Invoke("WordToImage", new object[] {
                        FilePath});
            // Invoke returns the reply values with the return value first, so results[0] holds the
            // string result.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/LockDoc", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LockDoc(string FilePath, bool LockWindow)
        {
            // Void operations discard Invoke's result; errors reported by the service surface as a
            // SoapException thrown from Invoke.
            this.Invoke("LockDoc", new object[] {
                        FilePath,
                        LockWindow});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/BuildExcelReport", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BuildExcelReport(string TemplateFileName, string SaveAsFilePath, string XmlSource)
        {
            // Array position pairs each value with its parameter, so the order must match the
            // method signature.
            this.Invoke("BuildExcelReport", new object[] {
                        TemplateFileName,
                        SaveAsFilePath,
                        XmlSource});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/BuildWordContent", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BuildWordContent(string strTemplateFilePath, string outFileName, string sourceContent)
        {
            object[] results = this.Invoke("BuildWordContent", new object[] {
                        strTemplateFilePath,
                        outFileName,
                        sourceContent});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/GetXMLSourceNames", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetXMLSourceNames(string TemplateFileName)
        {
            // Sends only the template file name and returns the service's string reply unchanged.
            object[] results = this.Invoke("GetXMLSourceNames", new object[] {
                        TemplateFileName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tools.example/UpdateXmlData", RequestNamespace="http://tools.example/", ResponseNamespace="http://tools.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateXmlData(string vConnect, string vSQL, bool FullData)
        {
            // All three values travel as-is in the request body, and the string reply is returned
            // without parsing.
            object[] results = this.Invoke("UpdateXmlData", new object[] {
                        vConnect,
                        vSQL,
                        FullData});
            return ((string)(results[0]));
        }
    }
}
