using midetor.App;
using midetor.BDC;
using midetor.Logic;
using midetor.DbAccess;

using DortaRo.Interface;

namespace DortaRo.OPClass
{
    /// <summary>
    /// Adds nothing yet; inherits IsVM and GetExecFunction.
    /// </summary>
    class OPTradeAmount : OpenBaseClass
    {
        public OPTradeAmount()
        {
        }
    }
}
