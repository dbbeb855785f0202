/*
 * Represents one entry of a CheckItemBox, holding its text, value, checked state and selected
 * state, and copies itself through Clone and through ISerializable. The Selected and Checked
 * setters first ask the owning box through ItemSelecting or ItemChecking and drop the change when
 * it returns false. Accepted changes are then reported through ItemChanged or ItemChecked. While
 * Owner is null, as on a new, cloned or deserialized item, the setters just store the value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace DrabeTra.CheckItemBox.CheckItemsBox
{
	[Serializable]
	[TypeConverter(typeof(CloneableConverter))]
	[DesignTimeVisible(false)] 
	[ToolboxItem(false)] 
	[DefaultProperty("Text")] 
	public class CheckItem:ICloneable,ISerializable
	{		
		/// <summary>
		/// Selected is not written by Serialize; only Clone carries it over.
		/// </summary>
		private bool m_Selected;
		/// <summary>
		/// 检查项是否被选中
		/// </summary>
		public bool Selected
		{
			get
			{
				return m_Selected;
			}
			set
			{
				// An equal value returns at once, so the owner is neither asked nor notified.
				if(m_Selected != value)
				{
					if(m_Owner != null && !m_Owner.ItemSelecting(this))
					{
						return;
					}

					m_Selected = value;

					if(m_Owner != null)
					{
						m_Owner.ItemChanged(this, ChangeType.Change);
					}
				}
			}
		}

		private bool m_Checked;
		private bool m_AllowChecked;
		private string m_Text;

		/// <summary>
		/// 检查项名称
		/// </summary>
		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				if(m_Text != value)
				{
					m_Text = value;

					if(m_Owner != null)
					{
						m_Owner.ItemChanged(this, ChangeType.Change);
					}
				}
			}
		}
		private string m_Value;

		/// <summary>
		/// 检查项的值
		/// </summary>
		public string Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				if(m_Value != value)
				{
					m_Value = value;
					if(m_Owner != null)
					{
						m_Owner.ItemChanged(this, ChangeType.Change);
					}
				}
			}
		}

		/// <summary>
		/// 检查项是否选中
		/// </summary>
		public bool Checked
		{
			get
			{
				return m_Checked;
			}
			set
			{
				if(m_Checked != value)
				{
					if(m_Owner != null && !m_Owner.ItemChecking(this))
					{
						return;
					}
                    // internalSetCheck stores the value only while AllowChecked is true, but
                    // ItemChecked is raised afterwards either way.
                    internalSetCheck(value);
                    if(m_Owner!=null)
                        m_Owner.ItemChecked(this);
				}
			}
		}
        private CheckItemBox m_Owner;

        public CheckItemBox Owner
        {
            get
            {
                return m_Owner;
            }
            internal set
            {
                m_Owner = value;
            }
        }
		/// <summary>
		/// Sets the check state without the owner's veto or notification, still honouring
		/// AllowChecked.
		/// </summary>
		internal void internalSetCheck(bool value)
		{
			if(m_AllowChecked)
				m_Checked = value;
		}

		public bool AllowChecked
		{
			get
			{
				return m_AllowChecked;
			}
			set
			{
				if(m_AllowChecked != value)
				{
					m_AllowChecked = value;
					if(m_Owner != null)
					{
						m_Owner.ItemChanged(this, ChangeType.Change);
					}
				}
			}
		}


		/// <summary>
		/// 构造函数
		/// </summary>
		public CheckItem()
		{
			m_Value = null;
			m_Text = null; 
			m_Checked = false;
			m_AllowChecked = false;
		}
				
		/// <summary>
		/// 构造函数
		/// </summary>
		public CheckItem(string value, string text, bool checkValue, bool allowChecked)
		{
			m_Value = value;
			m_Text = text;
			// The check state is set directly here, so checkValue true sticks even when
			// allowChecked is false.
			m_Checked = checkValue;
			m_AllowChecked = allowChecked;
		}		

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		protected CheckItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info,context);
		}

		/// <summary>
		/// 获取当前实例的字符串表达式
		/// </summary>
		public override string ToString()
		{
			// Returns null when Text was never set.
			return m_Text;
		}

		#endregion


		#region 序列化


		/// <summary>
		/// 反序列化 
		/// </summary>
		protected void Deserialize(SerializationInfo info, StreamingContext context)
		{
			// Walks the stored entries by name, so a missing entry leaves its field at the default
			// C# value, and unknown names are ignored.
			SerializationInfoEnumerator e = info.GetEnumerator();		

			while (e.MoveNext())
			{
				switch (e.Name)
				{
					case "Value":
						m_Value = info.GetString("Value");
						break;
					case "Text" :
						m_Text = info.GetString("Text");
						break;
					case "Checked" :
						m_Checked = info.GetBoolean("Checked");
						break;
					case "AllowChecked":
						m_AllowChecked = info.GetBoolean("AllowChecked");
						break;

				}//switch
			}//while
		}

		/// <summary>
		/// 将对象数据序列到所提供系列化信息对象
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		[SecurityPermission(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void Serialize(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Value", m_Value);
			info.AddValue("Text", m_Text);
			info.AddValue("Checked", m_Checked);
			info.AddValue("AllowChecked", m_AllowChecked);
		}


		/// <summary>
		/// The formatter calls this, and it forwards to Serialize so that subclasses can add
		/// entries by overriding Serialize.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialize(info, context);
		}  
		#endregion


		#region ICloneable 成员

		/// <summary>
		/// 克隆对象
		/// </summary>
		public  object Clone()
		{
			// The copy gets no Owner, so changes to it notify no box.
			CheckItem newValue = new CheckItem(m_Value, m_Text, m_Checked, m_AllowChecked);
			newValue.m_Selected = this.m_Selected;
			return newValue;
		}

		#endregion
	}
	
}
