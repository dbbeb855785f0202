/*
 * Forwards the order model it is given to the inherited business class constructor and adds no
 * methods of its own.
 */
using System.Windows.Forms;
using TALVENO.MODEL;
using PelnoTix.Localhost.DAL;

namespace PelnoTix.Localhost.BLL
{
    public class WFPUSER_T0304LocalhostBLL : TALVENO.Localhost.BLL.WFPUSER_T0304LocalhostBLL
    {
        private WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();

        public WFPUSER_T0304LocalhostBLL(WFPUSER_T0404Model modelt0404)
            : base(modelt0404)
        {
        }       
    }
}
