using System;
using System.Collections.Generic;
using System.Data;

namespace DortaRo.Common
{
    /// <summary>
    /// How DataHelper.ParseXml/ParseJson treat one node: a node with a table opens a row of it,
    /// mappingDic maps its child nodes to columns, parentCopyColumns are copied from the enclosing
    /// row, rowAction runs before the row is added; a Skip node is passed over with its children.
    /// </summary>
    public class MappingData
    {
        public Dictionary<string, string> mappingDic;
        public DataTable table;
        public Action<DataRow> rowAction;
        public string[] parentCopyColumns;
        public bool Skip;

        public static readonly MappingData SkipNodeData = new MappingData { Skip = true };
    }
}
