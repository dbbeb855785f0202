/*
 * A code-picking dialog. The caller assigns a DataTable and, optionally, a comma-separated list of
 * objname values. On load, the table becomes a checkable tree (nested by objid/parentid when both
 * columns exist, flat otherwise), the listed values are pre-checked, and the search box gets
 * autocomplete from objjc. Checked nodes are copied into the right-hand list by the arrow button,
 * a node double-click or Enter. OK joins that list into CodeTexts and CodeValues. Each node's Tag
 * holds its DataRow, which the list items and the final values are built from.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MIDETORPublic;
using MIDETORPublic.Data;

namespace midetor.classlibrary.BASC
{
	public class frmSelector : Form
	{
		private string m_CodeValues;
		private string m_CodeTexts;
		private DataTable m_DataSource;

		private Button btnOK;
		private Button btnCancel;
		private TreeView tvwAllCodes;
		private ListBox lstSelectedCodes;
		private Button btnToRight;
		private Button btnToLeft;
		private TextBox textBox1;
		private Button btnQuery;
		private Label lblResult;

		public frmSelector()
		{
			InitializeComponent();
			m_CodeValues = null;
			m_DataSource = null;
			m_CodeTexts = null;
		}

		private void InitializeComponent()
		{
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.tvwAllCodes = new TreeView();
			this.lstSelectedCodes = new ListBox();
			this.btnToRight = new Button();
			this.btnToLeft = new Button();
			this.textBox1 = new TextBox();
			this.btnQuery = new Button();
			this.lblResult = new Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(348, 300);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(429, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tvwAllCodes
			// 
			this.tvwAllCodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tvwAllCodes.CheckBoxes = true;
			this.tvwAllCodes.HideSelection = false;
			this.tvwAllCodes.Location = new Point(6, 29);
			this.tvwAllCodes.Name = "tvwAllCodes";
			this.tvwAllCodes.Size = new Size(223, 256);
			this.tvwAllCodes.TabIndex = 2;
			this.tvwAllCodes.AfterCheck += new TreeViewEventHandler(this.tvwAllCodes_AfterCheck);
			this.tvwAllCodes.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvwAllCodes_NodeMouseDoubleClick);
			// 
			// lstSelectedCodes
			// 
			this.lstSelectedCodes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lstSelectedCodes.FormattingEnabled = true;
			this.lstSelectedCodes.ItemHeight = 12;
			this.lstSelectedCodes.Location = new Point(292, 29);
			this.lstSelectedCodes.Name = "lstSelectedCodes";
			this.lstSelectedCodes.SelectionMode = SelectionMode.MultiExtended;
			this.lstSelectedCodes.Size = new Size(225, 256);
			this.lstSelectedCodes.TabIndex = 5;
			// 
			// btnToRight
			// 
			this.btnToRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnToRight.Location = new Point(235, 87);
			this.btnToRight.Name = "btnToRight";
			this.btnToRight.Size = new Size(45, 23);
			this.btnToRight.TabIndex = 3;
			this.btnToRight.Text = "==&>";
			this.btnToRight.UseVisualStyleBackColor = true;
			this.btnToRight.Click += new EventHandler(this.btnToRight_Click);
			// 
			// btnToLeft
			// 
			this.btnToLeft.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnToLeft.Location = new Point(235, 126);
			this.btnToLeft.Name = "btnToLeft";
			this.btnToLeft.Size = new Size(45, 23);
			this.btnToLeft.TabIndex = 6;
			this.btnToLeft.Text = "&<==";
			this.btnToLeft.UseVisualStyleBackColor = true;
			this.btnToLeft.Click += new EventHandler(this.btnToLeft_Click);
			// 
			// textBox1
			// 
			this.textBox1.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.textBox1.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.textBox1.Location = new Point(6, 5);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(109, 21);
			this.textBox1.TabIndex = 0;
			this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new Point(121, 3);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new Size(69, 23);
			this.btnQuery.TabIndex = 1;
			this.btnQuery.Text = "查询(&S)";
			this.btnQuery.UseVisualStyleBackColor = true;
			this.btnQuery.Click += new EventHandler(this.butQuery_Click);
			// 
			// lblResult
			// 
			this.lblResult.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblResult.AutoSize = true;
			this.lblResult.Location = new Point(292, 8);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new Size(53, 12);
			this.lblResult.TabIndex = 4;
			this.lblResult.Text = "选择结果";
			// 
			// frmSelector
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(529, 335);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnQuery);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnToLeft);
			this.Controls.Add(this.btnToRight);
			this.Controls.Add(this.lstSelectedCodes);
			this.Controls.Add(this.tvwAllCodes);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.Name = "frmSelector";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "代码选择";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public string CodeTexts
		{
			get { return m_CodeTexts; }
		}

		public string CodeValues
		{
		    get { return m_CodeValues; }
		    set { m_CodeValues = value; }
		}

		public DataTable DataSource
		{
			set { m_DataSource = value; }
		}

		/// <summary>
		/// Order matters: the tree must exist before checkByValues can find nodes in it, so
		/// DataSource and CodeValues have to be set before the form is shown.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			bindDataSource(m_DataSource);
			checkByValues(m_CodeValues);
			setSuggest();
		}

		/// <summary>
		/// Each comma-separated value is matched case-insensitively against objname, and unmatched
		/// values are ignored. Setting Checked here is done in code, so AfterCheck does not cascade
		/// the check to children.
		/// </summary>
		private void checkByValues(string values)
		{
			if (string.IsNullOrEmpty(values))
				return;

			string[] vals = values.Split(new char[] { ',' });
			for (int i = 0; i < vals.Length; i++)
			{
				TreeNode tn = findNodes(tvwAllCodes.Nodes, vals[i]);
				if (tn != null)
				{
					tn.Checked = true;
					DataRow drTemp = tn.Tag as DataRow;
					addToListBox(drTemp, tn);
				}
			}

		}

		/// <summary>
		/// Depth-first search that returns the first node in preorder whose row's objname matches,
		/// or null if none does.
		/// </summary>
		private TreeNode findNodes(TreeNodeCollection nodes, string value)
		{

			foreach (TreeNode tn in nodes)
			{
				DataRow dr = tn.Tag as DataRow;
				if (dr != null && string.Compare(dr["objname"].ToString(), value, true) == 0)
				{
					return tn;
				}
				TreeNode tn1 = findNodes(tn.Nodes, value);
				if (tn1 != null)
					return tn1;
			}
			return null;
		}

		private void bindDataSource(DataTable dataTable)
		{
			try
			{
				tvwAllCodes.BeginUpdate();
				tvwAllCodes.Nodes.Clear();

				// Sorting uses objorder when that column exists and objjc otherwise; the flat
				// branch below ignores it and keeps table row order.
				string orderBy = "objjc asc";
				if (m_DataSource != null && m_DataSource.Columns.Contains("objorder"))
				{
                    orderBy = "objorder asc";
				}

				// Without both objname and objjc the tree is left empty.
				if (m_DataSource != null
					&& m_DataSource.Columns.Contains("objname")
					&& m_DataSource.Columns.Contains("objjc"))
				{
					if (m_DataSource.Columns.Contains("objid") && m_DataSource.Columns.Contains("parentid"))
					{
						DataRow[] drs = null;
                        // Rows with parentid 0 become the roots.
                        drs = m_DataSource.Select("parentid=0", orderBy);
						foreach (DataRow dr in drs)
						{
							TreeNode tn = new TreeNode(dr["objjc"].ToString());
                            addSubNodes(tn, dr["objid"], orderBy);
							tn.Tag = dr;
							tvwAllCodes.Nodes.Add(tn);
						}
					}
					else
					{
						foreach (DataRow dr in m_DataSource.Rows)
						{
							TreeNode tn1 = tvwAllCodes.Nodes.Add(dr["objjc"].ToString());
							tn1.Tag = dr;
						}
					}

				}
			}
			finally
			{
				tvwAllCodes.EndUpdate();
			}

		}

		private void addSubNodes(TreeNode parentNode, object objid, string orderBy)
		{
			DataRow[] drs = null;
			// An objid of 0 would select the root rows again and recurse without end, so such a
			// node gets no children.
			if (objid.ToString() != "0")
			{
                drs = m_DataSource.Select("parentid=" + objid.ToString(), orderBy);
				foreach (DataRow dr in drs)
				{
					TreeNode tn = new TreeNode(dr["objjc"].ToString());
                    addSubNodes(tn, dr["objid"], orderBy);
					tn.Tag = dr;
					parentNode.Nodes.Add(tn);
				}
			}
		}

		private void tvwAllCodes_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only checks made by the user cascade. Checks set in code, including those made by
			// checkSubNodes, report Unknown and stop here, which keeps the cascade from
			// re-entering itself.
			if (e.Action == TreeViewAction.Unknown)
				return;
			checkSubNodes(e.Node);
		}

		private void checkSubNodes(TreeNode node)
		{
			foreach (TreeNode tn in node.Nodes)
			{
				tn.Checked = node.Checked;
				if (tn.Nodes.Count > 0)
				{
					checkSubNodes(tn);
				}
			}

		}

		private void btnToRight_Click(object sender, EventArgs e)
		{
			sendToRight();
		}

		private void sendToRight()
		{
			// The list is rebuilt from the current checked state in tree preorder, so entries
			// removed with the left button come back if their nodes are still checked.
			lstSelectedCodes.Items.Clear();
			foreach (TreeNode tn in tvwAllCodes.Nodes)
			{
				if (tn.Checked)
				{
					DataRow dr = tn.Tag as DataRow;
					addToListBox(dr, tn);
				}
				addChildNode(tn);
			}
		}

		private void addChildNode(TreeNode node)
		{
			foreach (TreeNode tn in node.Nodes)
			{
				if (tn.Checked)
				{
					DataRow dr = tn.Tag as DataRow;
					addToListBox(dr, tn);
				}
				addChildNode(tn);
			}
		}

		private void addToListBox(DataRow dr, TreeNode tn)
		{
			if (dr != null)
			{
				StringBuilder sb = new StringBuilder();
				// Indents by two spaces per tree level; btnOK_Click strips exactly Level*2
				// characters, so the two must stay in step.
				sb.Append(' ', tn.Level * 2);
				sb.Append(dr["objjc"]);
				K_V item = new K_V(sb.ToString(),
					dr["objname"].ToString(),
					tn);
				if (!lstSelectedCodes.Items.Contains(item))
				{
					lstSelectedCodes.Items.Add(item);
				}
			}
		}

		private void btnToLeft_Click(object sender, EventArgs e)
		{
			// Removing from the highest selected index down keeps the lower indices valid.
			for (int i = lstSelectedCodes.SelectedIndices.Count - 1; i > -1; i--)
			{
				lstSelectedCodes.Items.RemoveAt(lstSelectedCodes.SelectedIndices[i]);
			}
		}

		private void setSuggest()
		{
			AutoCompleteStringCollection sourest = new AutoCompleteStringCollection();
			if (m_DataSource != null)
			{
				foreach (DataRow dr in m_DataSource.Rows)
				{
					sourest.Add(dr["objjc"].ToString());
				}
			}
			textBox1.AutoCompleteCustomSource = sourest;
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				btnQuery.PerformClick();
			}
		}

		private void butQuery_Click(object sender, EventArgs e)
		{
			string content = textBox1.Text;
			if (!string.IsNullOrEmpty(content))
			{
				foreach (TreeNode tn in tvwAllCodes.Nodes)
				{
					// Top-level nodes match case-insensitively and end the search; deeper levels
					// go through selectNode, which compares case-sensitively.
					if (string.Compare(tn.Text, content, true) == 0)
					{
						tvwAllCodes.SelectedNode = tn;
						tvwAllCodes.SelectedNode.EnsureVisible();
						break;
					}
					selectNode(tn, content);
				}
			}
		}

		private void selectNode(TreeNode ptn, string content)
		{
			foreach (TreeNode tn in ptn.Nodes)
			{
				if (string.Compare(tn.Text, content) == 0)
				{
					tvwAllCodes.SelectedNode = tn;
					break;
				}
				selectNode(tn, content);
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. Example: items "A" at level 0 and "  B" at level
		/// 1, with values a1 and b1, give CodeTexts "A,B" and CodeValues "a1,b1". An empty list
		/// gives two empty strings.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			StringBuilder texts = new StringBuilder();
			StringBuilder Values = new StringBuilder();
			foreach (var item in lstSelectedCodes.Items)
			{
				K_V kv = item as K_V;
				if (kv != null)
				{
					string text = kv.Text;
					TreeNode tn = kv.Tag as TreeNode;
					if (tn != null)
					{
						text = text.Substring(tn.Level * 2);
					}
					texts.Append(text);
					texts.Append(',');
					Values.Append(kv.Value);
					Values.Append(',');
				}
			}
			string ss = texts.ToString();
			string sv = Values.ToString();
			if (ss.EndsWith(","))
				ss = ss.Substring(0, ss.Length - 1);
			if (sv.EndsWith(","))
				sv = sv.Substring(0, sv.Length - 1);
			m_CodeTexts = ss;
			m_CodeValues = sv;
		}

		private void tvwAllCodes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node != null)
			{
				// The node is checked in code, so its children are not checked along with it.
				e.Node.Checked = true;
				sendToRight();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (tvwAllCodes.SelectedNode != null)
				{
					tvwAllCodes.SelectedNode.Checked = true;
					sendToRight();
				}
			}
			base.OnKeyDown(e);
		}
	}
}
