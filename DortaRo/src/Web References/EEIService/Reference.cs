using System.Web.Services;
using System.Web.Services.Protocols;

namespace DortaRo.EEIService
{
    /// <summary>
    /// Client of the express-exchange service (EEIService.asmx) that takes the orders waiting for
    /// shipment (同步待发货单). Its address is the setting DortaRo_EEIService_EEIService.
    /// </summary>
    [WebServiceBinding(Name = "EEIServiceSoap", Namespace = "http://tempuri.org/")]
    public class EEIService : SoapHttpClientProtocol
    {
        public EEIService()
        {
            Url = Properties.Settings.Default.DortaRo_EEIService_EEIService;
        }

        /// <summary>Sends the orders (XmlMake.CreateWait_Trade) of a source; returns the service's reply.</summary>
        [SoapDocumentMethod("http://tempuri.org/ImportOrderToExp", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ImportOrderToExp(string source, string orders)
        {
            return (string)Invoke("ImportOrderToExp", new object[] { source, orders })[0];
        }
    }
}
