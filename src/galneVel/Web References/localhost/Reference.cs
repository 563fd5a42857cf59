/*
 * SOAP client proxy for a web service with one operation, RegisterGarrinoApplication, which sends
 * one string and returns one string using document/literal wrapped messages.
 */
namespace galneVel.localhost {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service1() {
            // Default endpoint; callers can set Url before calling to reach another server.
            this.Url = "http://localhost/RegistrationWS/service1.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterGarrinoApplication", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterGarrinoApplication(string request) {
            // Invoke sends the request synchronously and blocks until the reply arrives; the first
            // result element is the returned string.
            object[] results = this.Invoke("RegisterGarrinoApplication", new object[] {
                        request});
            return ((string)(results[0]));
        }
    }
}
