
/*
 * Subclass adding nothing; inherits OpenBaseClass's configuration reading unchanged.
 */
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    class OPTradeAmount : OpenBaseClass
    {
        public OPTradeAmount()
        {
        }
    }
}
