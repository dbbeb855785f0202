/*
 * A TreeView that remembers between runs the checked state of its first node and that node's
 * direct children. ReadSelectedInfo builds a config key from the form's product name, form name
 * and tree name, then loads the saved XML and adds the rebuilt nodes. Dispose saves the current
 * state back under the same key. Because only ReadSelectedInfo sets the key, saving does nothing
 * unless it was called first. Deeper levels are neither saved nor restored.
 */
namespace bririTra.DEF_Control
{
    using DortaRo.Common;
    using System;
    using System.Windows.Forms;
    using System.Xml;

    class DEF_TreeView : TreeView
    {

        #region 保存节点勾叉状态

        private string configName;

        //重写Control的Dispose方法来保存节点选中状态
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SaveSelectedNode();
            }
            base.Dispose(disposing);
        }

        protected void SaveSelectedNode()
        {
            try
            {
                TreeView tv = this;
                if (tv == null || tv.Nodes.Count == 0) return;

                // The key must carry the SelectedNodeName suffix that ReadSelectedInfo adds.
                if (string.IsNullOrEmpty(configName) || !configName.Contains("SelectedNodeName")) return;

                TreeNode rootNode = tv.Nodes[0];
                XmlDocument xDoc = new XmlDocument();
                // Element names are node names with _X in front. A name such as 1001, which can't
                // start an XML element name, is written as _X1001, and SubPrefix strips the prefix
                // on load.
                XmlNode xNode = xDoc.CreateElement(_prefix + rootNode.Name);
                xDoc.AppendChild(xNode);
                xNode.Attributes.Append(CreateXmlAttribute(xDoc, "text", rootNode.Text));
                // bool.ToString writes True or False. Loading compares in lower case.
                xNode.Attributes.Append(CreateXmlAttribute(xDoc, "checked", rootNode.Checked.ToString()));
                foreach (TreeNode tn in rootNode.Nodes)
                {
                    XmlNode xChildNode = xDoc.CreateElement(_prefix + tn.Name);
                    xChildNode.Attributes.Append(CreateXmlAttribute(xDoc, "text", tn.Text));
                    xChildNode.Attributes.Append(CreateXmlAttribute(xDoc, "checked", tn.Checked.ToString()));
                    xNode.AppendChild(xChildNode);
                }
                // Stored under configName. Any exception while saving is swallowed, so Dispose
                // still reaches base.Dispose.
                midetor.classlibrary.MIDETORConfig.SetReloadXmlUIStyle(configName, xDoc.InnerXml, "");
            }
            catch { }
        }

        public void ReadSelectedInfo()
        {
            try
            {
                TreeView tv = this;
                if (tv == null) return;

                Form InFrom = tv.FindForm();
                if (InFrom != null)
                {
                    configName = InFrom.ProductName + "_" + InFrom.Name;
                }
                // Without a form, configName keeps its current value. On a first call, a tree
                // named tvShop gets the key _tvShop_SelectedNodeName.
                configName = configName + "_" + tv.Name + "_SelectedNodeName";

                string val = midetor.classlibrary.MIDETORConfig.GetXmlUIStyleValue(configName);
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, the loaded XML resolves no external entities or DTDs.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(val);

                XmlNode rxNode = xDoc.FirstChild;
                TreeNode tn = new TreeNode();
                tn.Name = SubPrefix(rxNode.Name);
                tn.Text = GetAttributeValue(rxNode, "text");
                tn.Checked = GetAttributeValue(rxNode, "checked").ToLower() == "true";
                TreeNode rn = tn;
                foreach (XmlNode xNode in rxNode.ChildNodes)
                {
                    TreeNodeCollection childs = rn.Nodes;
                    tn = new TreeNode();
                    tn.Name = SubPrefix(xNode.Name);
                    tn.Text = GetAttributeValue(xNode, "text");
                    tn.Checked = GetAttributeValue(xNode, "checked").ToLower() == "true";
                    childs.Add(tn);
                }
                // Nodes are added to whatever the tree already holds, so a second call adds the
                // saved tree again. Missing or malformed XML lands in the empty catch and leaves
                // the tree unchanged.
                tv.Nodes.Add(rn);

            }
            catch { }
        }

        public string SubPrefix(string data)
        {
            if (data.StartsWith(_prefix)) data = data.Substring(_prefix.Length);
            return data;
        }

        public XmlAttribute CreateXmlAttribute(XmlDocument xDoc, string attrName, string attrValue)
        {

            XmlAttribute xa = xDoc.CreateAttribute(attrName);
            xa.Value = attrValue;
            return xa;
        }


        public string GetAttributeValue(XmlNode xNode, string attrName)
        {
            foreach (XmlAttribute xa in xNode.Attributes)
            {
                if (xa.Name == attrName)
                    return xa.Value;
            }
            // A missing attribute yields "", so an absent checked value reads as false.
            return "";
        }

        private string _prefix = "_X";

        #endregion
    }
}
