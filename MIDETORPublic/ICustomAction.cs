using System.Windows.Forms;

namespace MIDETORPublic
{
    /// <summary>
    /// A plug-in action that the main program hosts: it sets the session values (DBSwitch,
    /// UserName), the action's work table, MainForm and Owner, calls Initialize with the work
    /// table's parameters, then DoAction.
    /// </summary>
    public interface ICustomAction
    {
        string DBSwitch { set; }
        string UserName { set; }
        string MIDETORWorkTableName { set; }
        Form MainForm { set; }
        Form Owner { set; }
        bool Initialize(params MIDETORParameter[] workTableParameters);
        bool DoAction();
    }

    /// <summary>A work-table parameter the host hands to an action: sent as 'Name','Value'.</summary>
    public class MIDETORParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
