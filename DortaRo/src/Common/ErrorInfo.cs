/*
 * Holds an error record with one publicly settable identifier; the English message, Chinese
 * message and solution properties are private, so only code inside this class can reach them.
 */
using System.Transactions;
using System.Web;
using System.Drawing.Imaging;

using System.Net.NetworkInformation;


using System.IO.Compression;
using System.Security.Cryptography;

using System.Web.Services.Protocols;

using midetor;
using DortaRo.Common;
using ElogsCBase;
using WFPCSBase;
using MIDETORPublic;
using MIDETORSecurity;
using Newtonsoft.Json;

namespace DortaRo.Common
{
    /// <summary>
    /// With no access modifier, the class is internal and visible only within this assembly.
    /// </summary>
    class ErrorInfo
    {

        public string ErrorId { get; set; }
        private string ErrorENGmsg { get; set; }
        private string ErrorCHSMsg { get; set; }
        private string ErrorSolve { get; set; }

    }
}
