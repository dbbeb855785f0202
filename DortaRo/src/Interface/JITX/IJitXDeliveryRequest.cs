/*
 * Contract for a plug-in that sends a shop's pending JITX rows and reports success and failure
 * counts.
 */
using DortaRo.Interface;
using System.Data;
using System.Runtime.CompilerServices;

namespace DortaRo.Interface.JITX
{
    public interface IJitXDeliveryRequest : IOpenBase  
    {
             DataTable DeliveryRequestPL(DataRow drShop, DataTable dataTable, out int SuccessCount, out int FaileCount);
            
    }

}
