/*
 * A WinForms user control for composing and submitting SMS messages. LoadingData fills the
 * template, date/time and signature pickers from the static UserInfo state, and ModifyMessage
 * recomputes the length and segment count whenever the text or signature changes. The template
 * combo's value drives which template buttons are shown and which text is loaded. On send,
 * btn_SmsSend_Click compares the estimated cost with the balance, asks for confirmation, builds a
 * key/value parameter string and calls a server procedure, then reloads the form on success.
 * Content plus signature is held to at most 350 characters by adjusting txt_SmsText.MaxLength.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SmsProject
{
	public partial class SmsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt_SmsText;
		private System.Windows.Forms.Label lb_SmsMessage;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox cb_OrderTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox drop_Date;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox drop_Hour;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox drop_Min;
		private System.Windows.Forms.Button btn_SmsSend;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cb_Shop;
		/// <summary>
		/// Rows matching the currently selected template id, refreshed on every template lookup.
		/// </summary>
		private DataRow[] dr = null;
		/// <summary>
		/// Result set returned by the send call; table index 1 is read for the success check.
		/// </summary>
		private DataSet temp = new DataSet();
		private string errmsg = "";
		private string OrderTime = DateTime.Now.ToString();
		/// <summary>
		/// Trimmed content length plus _SmsTitle length plus signature length, as computed by
		/// ModifyMessage.
		/// </summary>
		private int _SmsRealLength = 0;
		/// <summary>
		/// Number of SMS segments the current text occupies, used for the cost estimate on send.
		/// </summary>
		private int _SmsSplit = 0;
		private string _SmsTitle = "";
		private string strParma = ""; 
		private string strTemp = "";
		private string temp_Title = "";
		/// <summary>
		/// Index of the last accepted signature, restored when a new choice would exceed 350
		/// characters.
		/// </summary>
		private int temp_ShopValue = 0;

		public SmsControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}


		/// <summary>
		///  初始化
		/// </summary>
		private void SmsControl_Load(object sender, EventArgs e)
		{
			try
			{
				// Provisional limit; LoadingData lowers it by the signature length once a
				// signature is selected.
				this.txt_SmsText.MaxLength = 350;
				//加载模版
				this.LoadingData();

				// Runs after LoadingData because the count includes the signature text that
				// LoadingData selects.
				this.ModifyMessage();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误信息");
			}
		}

		private void LoadingData()
		{
			try
			{
				UserInfo UIF = new UserInfo();

							
				UIF.GetTemplateInfo();
				this.comboBox1.DataSource = UserInfo.ModeTemplateSource;
				this.comboBox1.DisplayMember = "TemplateName";
				this.comboBox1.ValueMember = "objid";
				// Binding the DataSource above already raises SelectedIndexChanged, so
				// comboBox1_SelectedIndexChanged may run before these lines repeat its button and
				// text logic.
				this.comboBox1.SelectedValue = UserInfo.ModeDefaultID;
				UserInfo.ModeModifyID = Convert.ToInt32(this.comboBox1.SelectedValue.ToString());
				if(UserInfo.ModeModifyID == -2)
				{
					this.button1.Text = "新增模版";
					this.button1.Visible = true;
					this.button2.Visible = false;
				}
				else if(UserInfo.ModeModifyID == -1)
				{
					this.button1.Visible = false;
					this.button2.Visible = false;
				}
				else
				{
					this.button1.Text = "修改模版";
					this.button1.Visible = true;
					this.button2.Visible = true;
				}

				dr = UserInfo.ModeTemplateSource.Select(string.Format("objid={0}",this.comboBox1.SelectedValue.ToString()));
				if(dr.Length > 0)
				{
					this.txt_SmsText.Text = dr[0]["TemplateText"].ToString().Trim();
				}

				this.cb_OrderTime.Checked = false;
				DateTime datetime1 = DateTime.Now; 
				this.drop_Date.Items.Clear();
				for(int i=0;i<30;i++)
				{
					// Offers 30 consecutive days starting today, formatted yyyy-MM-dd so they can
					// be joined directly into OrderTime.
					this.drop_Date.Items.Add(Convert.ToDateTime(datetime1.AddDays(i).ToShortDateString()).ToString("yyyy-MM-dd"));
				}
				this.drop_Date.SelectedIndex = 0;			

				this.drop_Hour.Items.Clear();
				for(int i=0;i<=23;i++)
				{
					this.drop_Hour.Items.Add(i.ToString());                              
				}
				// Items are 0 to 23 in order, so the current hour doubles as the index; minutes
				// work the same way below.
				this.drop_Hour.SelectedIndex = datetime1.Hour;


				this.drop_Min.Items.Clear();
				for(int i=0;i<=59;i++)
				{
					this.drop_Min.Items.Add(i.ToString());
				}
				this.drop_Min.SelectedIndex = datetime1.Minute;

				// Works on a copy so wrapping names in 【】 does not alter the shared
				// UserInfo.ShopInfo table.
				DataTable temp1 = SmsProject.UserInfo.ShopInfo == null ? null : SmsProject.UserInfo.ShopInfo.Copy();
				if(temp1 != null)
				{
					for(int i=0;i<temp1.Rows.Count;i++)
					{
						if(temp1.Rows[i]["shopName"].ToString().Trim() != "")
						{
							temp1.Rows[i]["shopName"] ="【"+temp1.Rows[i]["shopName"].ToString().Trim()+"】"; 
						}
					}
				}
				this.cb_Shop.DataSource = temp1;
				this.cb_Shop.DisplayMember = "shopName";
				this.cb_Shop.ValueMember = "shopName";
				// If the shop table is null or empty this throws, which is rethrown and shown by
				// the Load handler.
				this.cb_Shop.SelectedIndex = 0;
				// Example: a 10-character signature leaves room for 340 content characters.
				this.txt_SmsText.MaxLength = 350 - cb_Shop.Text.Trim().Length;
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// 短信内容发生变化
		/// </summary>
		private void txt_SmsText_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.ModifyMessage();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误信息");
			}

			
		}

		/// <summary>
		/// 全选设置
		/// </summary>
		private void txt_SmsText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if ( e.Modifiers== Keys.Control && e.KeyCode == Keys.A)
				{
					((TextBox)sender).SelectAll();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误信息");
			}
		}


		/// <summary>
		/// 修改短信条数
		/// </summary>
		private void ModifyMessage()
		{
			try
			{
				this._SmsRealLength	= this.txt_SmsText.Text.Trim().Length + this._SmsTitle.Length + this.cb_Shop.Text.ToString().Trim().Length;
				// Text made up only of single quotes counts as empty, matching the quote stripping
				// done on send.
				if(this.txt_SmsText.Text.Trim().Replace("'","") == "" )
				{
					this._SmsSplit = 0;
				}
				else if(this._SmsRealLength <= 70 &&  this._SmsRealLength > 0)
				{
					this._SmsSplit = 1;
				}
				else if(this._SmsRealLength > 70)
				{
					// Over 70 characters, segments of 67 are counted with rounding up: length 150
					// gives 150/67 = 2 with remainder 16, so 3 segments; exactly 134 gives 2.
					this._SmsSplit = this._SmsRealLength / 67 ;
					if (this._SmsRealLength != 0 && this._SmsRealLength % 67 >0)
					{
						this._SmsSplit+= 1;
					}
				}
				this.lb_SmsMessage.Text = string.Format("已录入字数(内容+签名)【{0}】,占用【{1}】条短信",this._SmsRealLength,this._SmsSplit);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 发送短信
		/// </summary>		
		private void btn_SmsSend_Click(object sender, System.EventArgs e)
		{		
			try
			{
				// Estimated cost is recipients times segments times unit price divided by 100;
				// e.g. 10 phones, 2 segments, price 5 gives 1.
				decimal temp_fei = UserInfo.PhoneTotal *this._SmsSplit * UserInfo.SmsPrice /100 ; 
				decimal temp_yue = temp_fei - UserInfo.SmsBalance ;
				if(temp_yue > 0)
				{
					// Insufficient balance only changes the prompt text; the user can still
					// confirm and send.
					this.strTemp = string.Format("余额不足了：还需【{0}】元！\n\r【{1}】条短信共需【{2}】元，而当前余额为【{3}】元。\n\r",temp_yue,UserInfo.PhoneTotal *this._SmsSplit,temp_fei,UserInfo.SmsBalance);
					this.strTemp += "提醒：余额不足情况下发出的信息将自动丢失，不会保存也不会在充值后重发！\n\r";
					this.strTemp += "是否继续？";
				}
				else
				{
					strTemp = string.Format("预计发送【{0}】条短信，确认发送？",UserInfo.PhoneTotal *this._SmsSplit,((UserInfo.PhoneTotal *this._SmsSplit * UserInfo.SmsPrice / 100).ToString("0.0000")));
				}

				//显示发送的内容				
				strTemp = "短信内容：\n\r"+this.txt_SmsText.Text.Trim().Replace("'","")+this.cb_Shop.Text.ToString().Trim()+"\n\r\n\r"+strTemp;				
				// Validation runs after the prompt is built, so empty content or a missing
				// signature stops here before any dialog asking for confirmation.
				if(this.txt_SmsText.Text.Trim().Replace("'","") == "")
				{
					this.txt_SmsText.Text = this.txt_SmsText.Text.Trim().Replace("'","");
					MessageBox.Show("请填写短信内容！","提示信息");
					this.txt_SmsText.Focus();
				}
				else if(this.cb_Shop.Text.Trim().Replace("'","") == "")
				{					
					MessageBox.Show("请选择短信签名！","提示信息");
					this.cb_Shop.Focus();
				}
				else if(MessageBox.Show(this.strTemp,"提示信息",MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					MIDETORPublic.IOctrl.busy_Start("正在提交短信......");

					if(cb_OrderTime.Checked)
					{
						// Combines the picked date, hour and minute into "yyyy-MM-dd H:m:00";
						// hours and minutes are not zero-padded.
						OrderTime = string.Format("{0} {1}:{2}:00",this.drop_Date.SelectedItem.ToString(),this.drop_Hour.SelectedItem.ToString(),this.drop_Min.SelectedItem.ToString());
					}
					else
					{
						// Fixed value sent when scheduled sending is off.
						OrderTime = "1971-01-01";
					}

                    // Parameters are encoded as [##]'name','value' pairs; single quotes are
                    // removed from the content so they cannot break the quoted value.
                    this.strParma = string.Format("[##]'dbname','{0}'[##]'userid','{1}'[##]'TempName','{2}'[##]'SmsContent','{3}'[##]'ModeName','{4}'[##]'OrderTime','{5}'",UserInfo.DBName,UserInfo.MIDETORUser,UserInfo.TempName,this.txt_SmsText.Text.Trim().Replace("'", "")+cb_Shop.Text.ToString().Trim(),UserInfo.ModeName,OrderTime);
					temp = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_03",0,strParma,UserInfo.MIDETORUser,out errmsg);

					// A non-empty error message from the server is turned into an exception so the
					// outer handler stops the busy indicator and shows it.
					if(errmsg.Trim() != "")
					{
						throw new Exception(errmsg.Trim());
					}
                    try
                    {
                        // Success is judged by a non-empty OperaterId in the first row of the
                        // second table; a missing table or row lands in the catch and is reported
                        // as failure.
                        if (temp.Tables[1].Rows[0]["OperaterId"].ToString().Trim() != "")
                        {
                            MessageBox.Show("提交成功！", "提示信息");
                            // Reloading resets the template, schedule pickers and signature to
                            // their defaults.
                            this.LoadingData(); //发送后，重新加载一次
                        }
                        else
                        {
                            MessageBox.Show("发送失败！", "提示信息");
                        }
                    }
                    catch
                    {
                        MessageBox.Show("发送失败！", "提示信息");
                    }
					MIDETORPublic.IOctrl.Busy_Stop();
				}
			}
			catch(Exception ex)
			{				
				MIDETORPublic.IOctrl.Busy_Stop();
				MessageBox.Show(ex.Message,"错误信息");
			}
		}

		/// <summary>
		/// 模版设置
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			SmsTemplate sms = new SmsTemplate();
			sms.ShowDialog();
			try
			{
				// Remembers the selection before rebinding, since the template dialog may have
				// changed or removed templates.
				string a = this.comboBox1.SelectedValue.ToString();
				dr = UserInfo.ModeTemplateSource.Select(string.Format("objid ={0}",a));
				if(!(dr.Length > 0))
				{
					// Falls back to id -1 when the previously selected template no longer exists.
					a = "-1";
				}
				//下拉框
				this.comboBox1.DataSource = UserInfo.ModeTemplateSource;
				this.comboBox1.DisplayMember = "TemplateName";
				this.comboBox1.ValueMember = "objid";
				this.comboBox1.SelectedValue = Convert.ToInt32(a);
			}
			catch
			{}
		}

		/// <summary>
		/// 选择模版
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The id decides the buttons: -2 shows only the add button, -1 hides both, any
				// other id shows edit and delete.
				UserInfo.ModeModifyID = Convert.ToInt32(this.comboBox1.SelectedValue.ToString());
				if(UserInfo.ModeModifyID == -2)
				{
					this.button1.Text = "新增模版";
					this.button1.Visible = true;
					this.button2.Visible = false;
				}
				else if(UserInfo.ModeModifyID  == -1)
				{
					this.button1.Visible = false;
					this.button2.Visible = false;
				}
				else
				{
					this.button1.Text = "修改模版";
					this.button1.Visible = true;
					this.button2.Visible = true;
				}

				dr = UserInfo.ModeTemplateSource.Select(string.Format("objid={0}",this.comboBox1.SelectedValue.ToString()));
				if(dr.Length > 0)
				{
					// Truncates the template so template plus signature stays within 350; e.g. a
					// 12-character signature and a 345-character template keep the first 338
					// characters.
					if(this.cb_Shop.Text.Trim().Length+dr[0]["TemplateText"].ToString().Trim().Length > 350)
					{
						this.txt_SmsText.Text = dr[0]["TemplateText"].ToString().Trim().Substring(0,350 - this.cb_Shop.Text.Trim().Length);
					}
					else
					{
						this.txt_SmsText.Text = dr[0]["TemplateText"].ToString().Trim();
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// 删除模版
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			try
			{
				// Busy_Stop below runs whether or not the user confirms, so it must tolerate being
				// called without a matching busy_Start.
				if(MessageBox.Show("确定删除？","提示信息",MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					MIDETORPublic.IOctrl.busy_Start("正在删除模版......");
					SmsClass sc = new SmsClass();
					sc.SaveTemplate(this.comboBox1.Text.Trim(),"",-3,"");
					
					MessageBox.Show("删除成功！","提示信息");
					// Rebinding refreshes the combo from UserInfo.ModeTemplateSource after the
					// save call.
					this.comboBox1.DataSource = UserInfo.ModeTemplateSource;
					this.comboBox1.DisplayMember = "TemplateName";
					this.comboBox1.ValueMember = "objid";
				}
				

				MIDETORPublic.IOctrl.Busy_Stop();
			}
			catch(Exception ex)
			{
				MIDETORPublic.IOctrl.Busy_Stop();
				MessageBox.Show(ex.Message,"错误提示");
			}
		}

		/// <summary>
		/// 暂且处理
		/// </summary>
		private void cb_OrderTime_CheckedChanged(object sender, System.EventArgs e)
		{
			if(cb_OrderTime.Checked)
			{
				btn_SmsSend.Text = "确定";
			}
			else
			{
				btn_SmsSend.Text = "发送";
			}
		}

		/// <summary>
		/// 修改签名
		/// </summary>
		private void cb_Shop_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rejects a signature that would push content plus signature over 350 characters.
			if(cb_Shop.Text.Trim().Length+this.txt_SmsText.Text.Trim().Length > 350)
			{
				// Restoring the previous index raises this handler again; that earlier selection
				// passes the check and re-applies its MaxLength.
				MessageBox.Show("短信内容与签名总长度超长【最长支持350个字】，请重新选择或减少短信内容字符数！","提示信息");		

				//恢复原来的记录
				this.cb_Shop.SelectedIndex = this.temp_ShopValue;
			}
			else
			{
				// Only an accepted signature updates the limit, the remembered index and the
				// segment count.
				this.txt_SmsText.MaxLength = 350 - cb_Shop.Text.Trim().Length;
				this.temp_ShopValue = cb_Shop.SelectedIndex;
				this.ModifyMessage();
			}
		}
	}
}
