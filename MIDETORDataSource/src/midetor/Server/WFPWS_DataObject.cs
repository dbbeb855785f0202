using System.Data;
using MIDETORPublic;

namespace midetor.Server
{
    /// <summary>
    /// Instance form of the binary calls of the static facade WFPWS_DataSource, as DortaRo's VM
    /// mode uses them. The transport and keys are the facade's shared ones.
    /// </summary>
    public class WFPWS_DataObject
    {
        public string setServerUrl(string value, int linktype)
        {
            return WFPWS_DataSource.setServerUrl(value, linktype);
        }

        public byte[] MIDETOR_SYS_BytesSQL(RunSqlType type, string Objname, byte[] updt, int TaskID, MIDETORPublic.BytesQuery.ParaList list, string UserName, out string err)
        {
            return WFPWS_DataSource.MIDETOR_SYS_BytesSQL(type, Objname, updt, TaskID, list, UserName, out err);
        }

        /// <summary>
        /// WorkType.Query is the only kind there is; the call is the facade's MIDETOR_SYS_ExeWTSQL.
        /// </summary>
        public DataSet MIDETOR_SYS_ExeWTSQL(RunSqlType type, WorkType work, string Objname, int TaskID, MIDETORPublic.BytesQuery.ParaList list, string UserName, out string err)
        {
            return WFPWS_DataSource.MIDETOR_SYS_ExeWTSQL(type, Objname, TaskID, list, UserName, out err);
        }
    }
}
