/*
 * Hosts the order-placer panel: a lookup of order-placer (distributor) rows and a lookup of the
 * warehouses available to the current main account, with each selection written into the order
 * model handed to InitializeLoad. The constructor starts a background loop that checks the
 * auto-update settings once a minute, runs the realtime update when the configured interval has
 * passed, then posts the new time and count to the labels on the UI thread. Three buttons open the
 * data-source loading, settings and data-initialisation dialogs; the loading and initialisation
 * paths then rebind the warehouses and raise MyupdateInfo. InitializeLoad must run before any edit
 * handler fires, because the handlers use modelt0404 without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TALVENO.Helper;
using TALVENO.MODEL;
using TALVENO.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TALVENO.Localhost.BLL;
using PelnoTix.View;
using System.Threading;
using TALVENO.Server.BLL;
using System.IO;

namespace PelnoTix.UserControls {
    /// <summary>
    /// 用户控件 - 下单者下拉框
    /// </summary>
    public class OrderEntryPeopleUserControl : UserControl {

        /// <summary>
        /// 用于自动更新时回调刷新界面
        /// </summary>
        public delegate void MyUpdateInfo();
        /// <summary>
        /// 多帐号情况下切换主控帐号时的回调
        /// </summary>
        /// <param name="_bool">判断是否允许加入购物车</param>
        public delegate void OperaChanged(bool _bool);
        /// <summary>
        /// Carries one string from the worker thread to the label setters through BeginInvoke.
        /// </summary>
        private delegate void myDelegate(string info);
        /// <summary>
        /// 子控件更改事件
        /// </summary>
        public event MyUpdateInfo MyupdateInfo;
        /// <summary>
        /// 多帐号情况下切换主控帐号时的事件
        /// </summary>
        public event OperaChanged Operachanged;

        private IContainer components = null;
        // 列表数据实体
        private TALVENO.MODEL.WFPUSER_T0404Model modelt0404;
        private GroupControl groupControl1;
        /// <summary>
        /// 余额
        /// </summary>
        public string sBalance = "0.00";
        private TALVENO.Controls.C_GridLookUpEdit Ddl_xdz;
        /// <summary>
        /// 主帐号
        /// </summary>
        public static string zendazo_cMainAccount = "";
        private TextEdit Txt_fxsdj;
        private LabelControl Lbl_xdz;
        private TextEdit Txt_fxsjf;
        private MemoEdit Txt_fxsbz;
        private TextEdit Txt_fxssj;
        private LabelControl Lbl_fxslx;
        private TextEdit Txt_fxslx;
        private LabelControl Lbl_fxskxc;
        private LabelControl Lbl_fxsdj;
        private LabelControl Lbl_fxssj;
        private LabelControl Lbl_fxsjf;
        private LabelControl Lbl_memo;
        // 可选仓数据源
        DataTable Ddl_kxcmodel40 = new DataTable();
        private TALVENO.Controls.C_GridLookUpEdit Ddl_kxc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView c_GridLookUpEdit1View;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private LabelControl labelControl24;
        private LabelControl labelControl21;
        private LabelControl labelControl22;
        private LabelControl labelControl20;
        private LabelControl labelControl2;
        private TextBox txtName;
        private Label label1;
        private TextBox txtYwy;
        private LabelControl Lbl_shrywy;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtYwy = new System.Windows.Forms.TextBox();
            this.Lbl_shrywy = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.Ddl_kxc = new TALVENO.Controls.C_GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Ddl_xdz = new TALVENO.Controls.C_GridLookUpEdit();
            this.c_GridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Txt_fxsdj = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_xdz = new DevExpress.XtraEditors.LabelControl();
            this.Txt_fxsjf = new DevExpress.XtraEditors.TextEdit();
            this.Txt_fxsbz = new DevExpress.XtraEditors.MemoEdit();
            this.Txt_fxssj = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_memo = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_fxslx = new DevExpress.XtraEditors.LabelControl();
            this.Txt_fxslx = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_fxskxc = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_fxsdj = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_fxssj = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_fxsjf = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_kxc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_xdz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsjf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsbz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxssj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxslx.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtName);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.txtYwy);
            this.groupControl1.Controls.Add(this.Lbl_shrywy);
            this.groupControl1.Controls.Add(this.labelControl24);
            this.groupControl1.Controls.Add(this.labelControl21);
            this.groupControl1.Controls.Add(this.labelControl22);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.simpleButton4);
            this.groupControl1.Controls.Add(this.simpleButton3);
            this.groupControl1.Controls.Add(this.simpleButton1);
            this.groupControl1.Controls.Add(this.Ddl_kxc);
            this.groupControl1.Controls.Add(this.Ddl_xdz);
            this.groupControl1.Controls.Add(this.Txt_fxsdj);
            this.groupControl1.Controls.Add(this.Lbl_xdz);
            this.groupControl1.Controls.Add(this.Txt_fxsjf);
            this.groupControl1.Controls.Add(this.Txt_fxsbz);
            this.groupControl1.Controls.Add(this.Txt_fxssj);
            this.groupControl1.Controls.Add(this.Lbl_memo);
            this.groupControl1.Controls.Add(this.Lbl_fxslx);
            this.groupControl1.Controls.Add(this.Txt_fxslx);
            this.groupControl1.Controls.Add(this.Lbl_fxskxc);
            this.groupControl1.Controls.Add(this.Lbl_fxsdj);
            this.groupControl1.Controls.Add(this.Lbl_fxssj);
            this.groupControl1.Controls.Add(this.Lbl_fxsjf);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1130, 60);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "下单人信息";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(343, 51);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(100, 21);
            this.txtName.TabIndex = 43;
            this.txtName.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(282, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 42;
            this.label1.Text = "业务员姓名";
            this.label1.Visible = false;
            // 
            // txtYwy
            // 
            this.txtYwy.Location = new System.Drawing.Point(200, 31);
            this.txtYwy.Name = "txtYwy";
            this.txtYwy.Size = new System.Drawing.Size(113, 21);
            this.txtYwy.TabIndex = 41;
            // 
            // Lbl_shrywy
            // 
            this.Lbl_shrywy.Location = new System.Drawing.Point(162, 34);
            this.Lbl_shrywy.Name = "Lbl_shrywy";
            this.Lbl_shrywy.Size = new System.Drawing.Size(36, 14);
            this.Lbl_shrywy.TabIndex = 40;
            this.Lbl_shrywy.Text = "业务员";
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelControl24.Location = new System.Drawing.Point(866, 76);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(84, 14);
            this.labelControl24.TabIndex = 39;
            this.labelControl24.Text = "累计更新大小：";
            this.labelControl24.Visible = false;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelControl21.Location = new System.Drawing.Point(903, 44);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(7, 14);
            this.labelControl21.TabIndex = 38;
            this.labelControl21.Text = "0";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelControl22.Location = new System.Drawing.Point(822, 43);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(84, 14);
            this.labelControl22.TabIndex = 37;
            this.labelControl22.Text = "累计更新次数：";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelControl20.Location = new System.Drawing.Point(903, 26);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(118, 14);
            this.labelControl20.TabIndex = 36;
            this.labelControl20.Text = "2012-06-21 14:56:11";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelControl2.Location = new System.Drawing.Point(822, 25);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 35;
            this.labelControl2.Text = "上次更新时间：";
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(608, 29);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 23);
            this.simpleButton4.TabIndex = 32;
            this.simpleButton4.Text = "更新设置";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(689, 29);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 23);
            this.simpleButton3.TabIndex = 31;
            this.simpleButton3.Text = "初始化数据";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(527, 29);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 30;
            this.simpleButton1.Text = "更新数据源";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // Ddl_kxc
            // 
            this.Ddl_kxc.DataSource = null;
            this.Ddl_kxc.DisplayMember = null;
            this.Ddl_kxc.EditValue = "";
            this.Ddl_kxc.Isdefault = true;
            this.Ddl_kxc.Location = new System.Drawing.Point(368, 31);
            this.Ddl_kxc.Name = "Ddl_kxc";
            this.Ddl_kxc.Properties.AutoComplete = false;
            this.Ddl_kxc.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.Ddl_kxc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Ddl_kxc.Properties.NullText = "";
            this.Ddl_kxc.Properties.View = this.gridView1;
            this.Ddl_kxc.Serchfield = null;
            this.Ddl_kxc.Size = new System.Drawing.Size(100, 21);
            this.Ddl_kxc.TabIndex = 4;
            this.Ddl_kxc.EditValueChanged += new System.EventHandler(this.Ddl_kxc_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Ddl_xdz
            // 
            this.Ddl_xdz.DataSource = null;
            this.Ddl_xdz.DisplayMember = null;
            this.Ddl_xdz.EditValue = "";
            this.Ddl_xdz.Enabled = false;
            this.Ddl_xdz.Isdefault = true;
            this.Ddl_xdz.Location = new System.Drawing.Point(52, 31);
            this.Ddl_xdz.Name = "Ddl_xdz";
            this.Ddl_xdz.Properties.AutoComplete = false;
            this.Ddl_xdz.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.Ddl_xdz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Ddl_xdz.Properties.View = this.c_GridLookUpEdit1View;
            this.Ddl_xdz.Serchfield = null;
            this.Ddl_xdz.Size = new System.Drawing.Size(100, 21);
            this.Ddl_xdz.TabIndex = 3;
            this.Ddl_xdz.EditValueChanged += new System.EventHandler(this.Txt_fxsbz_TextChanged);
            // 
            // c_GridLookUpEdit1View
            // 
            this.c_GridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.c_GridLookUpEdit1View.Name = "c_GridLookUpEdit1View";
            this.c_GridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.c_GridLookUpEdit1View.OptionsView.ShowAutoFilterRow = true;
            this.c_GridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // Txt_fxsdj
            // 
            this.Txt_fxsdj.Enabled = false;
            this.Txt_fxsdj.Location = new System.Drawing.Point(417, 63);
            this.Txt_fxsdj.Name = "Txt_fxsdj";
            this.Txt_fxsdj.Size = new System.Drawing.Size(40, 21);
            this.Txt_fxsdj.TabIndex = 0;
            this.Txt_fxsdj.Visible = false;
            // 
            // Lbl_xdz
            // 
            this.Lbl_xdz.Location = new System.Drawing.Point(10, 34);
            this.Lbl_xdz.Name = "Lbl_xdz";
            this.Lbl_xdz.Size = new System.Drawing.Size(36, 14);
            this.Lbl_xdz.TabIndex = 0;
            this.Lbl_xdz.Text = "下单者";
            // 
            // Txt_fxsjf
            // 
            this.Txt_fxsjf.Enabled = false;
            this.Txt_fxsjf.Location = new System.Drawing.Point(664, 63);
            this.Txt_fxsjf.Name = "Txt_fxsjf";
            this.Txt_fxsjf.Size = new System.Drawing.Size(35, 21);
            this.Txt_fxsjf.TabIndex = 0;
            this.Txt_fxsjf.Visible = false;
            // 
            // Txt_fxsbz
            // 
            this.Txt_fxsbz.EditValue = "";
            this.Txt_fxsbz.Location = new System.Drawing.Point(210, 59);
            this.Txt_fxsbz.Name = "Txt_fxsbz";
            this.Txt_fxsbz.Size = new System.Drawing.Size(113, 29);
            this.Txt_fxsbz.TabIndex = 0;
            this.Txt_fxsbz.Visible = false;
            this.Txt_fxsbz.TextChanged += new System.EventHandler(this.Txt_fxsbz_TextChanged);
            // 
            // Txt_fxssj
            // 
            this.Txt_fxssj.Enabled = false;
            this.Txt_fxssj.Location = new System.Drawing.Point(496, 62);
            this.Txt_fxssj.Name = "Txt_fxssj";
            this.Txt_fxssj.Size = new System.Drawing.Size(40, 21);
            this.Txt_fxssj.TabIndex = 0;
            this.Txt_fxssj.Visible = false;
            // 
            // Lbl_memo
            // 
            this.Lbl_memo.Location = new System.Drawing.Point(188, 69);
            this.Lbl_memo.Name = "Lbl_memo";
            this.Lbl_memo.Size = new System.Drawing.Size(24, 14);
            this.Lbl_memo.TabIndex = 0;
            this.Lbl_memo.Text = "备注";
            this.Lbl_memo.Visible = false;
            // 
            // Lbl_fxslx
            // 
            this.Lbl_fxslx.Location = new System.Drawing.Point(546, 66);
            this.Lbl_fxslx.Name = "Lbl_fxslx";
            this.Lbl_fxslx.Size = new System.Drawing.Size(24, 14);
            this.Lbl_fxslx.TabIndex = 0;
            this.Lbl_fxslx.Text = "类型";
            this.Lbl_fxslx.Visible = false;
            // 
            // Txt_fxslx
            // 
            this.Txt_fxslx.Enabled = false;
            this.Txt_fxslx.Location = new System.Drawing.Point(577, 63);
            this.Txt_fxslx.Name = "Txt_fxslx";
            this.Txt_fxslx.Size = new System.Drawing.Size(51, 21);
            this.Txt_fxslx.TabIndex = 0;
            this.Txt_fxslx.Visible = false;
            // 
            // Lbl_fxskxc
            // 
            this.Lbl_fxskxc.Location = new System.Drawing.Point(326, 34);
            this.Lbl_fxskxc.Name = "Lbl_fxskxc";
            this.Lbl_fxskxc.Size = new System.Drawing.Size(36, 14);
            this.Lbl_fxskxc.TabIndex = 0;
            this.Lbl_fxskxc.Text = "可选仓";
            // 
            // Lbl_fxsdj
            // 
            this.Lbl_fxsdj.Location = new System.Drawing.Point(351, 66);
            this.Lbl_fxsdj.Name = "Lbl_fxsdj";
            this.Lbl_fxsdj.Size = new System.Drawing.Size(60, 14);
            this.Lbl_fxsdj.TabIndex = 0;
            this.Lbl_fxsdj.Text = "分销商等级";
            this.Lbl_fxsdj.Visible = false;
            // 
            // Lbl_fxssj
            // 
            this.Lbl_fxssj.Location = new System.Drawing.Point(465, 65);
            this.Lbl_fxssj.Name = "Lbl_fxssj";
            this.Lbl_fxssj.Size = new System.Drawing.Size(24, 14);
            this.Lbl_fxssj.TabIndex = 0;
            this.Lbl_fxssj.Text = "手机";
            this.Lbl_fxssj.Visible = false;
            // 
            // Lbl_fxsjf
            // 
            this.Lbl_fxsjf.Location = new System.Drawing.Point(633, 66);
            this.Lbl_fxsjf.Name = "Lbl_fxsjf";
            this.Lbl_fxsjf.Size = new System.Drawing.Size(24, 14);
            this.Lbl_fxsjf.TabIndex = 0;
            this.Lbl_fxsjf.Text = "积分";
            this.Lbl_fxsjf.Visible = false;
            // 
            // OrderEntryPeopleUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "OrderEntryPeopleUserControl";
            this.Size = new System.Drawing.Size(1130, 60);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_kxc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_xdz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsjf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsbz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxssj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxslx.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public OrderEntryPeopleUserControl() {
            InitializeComponent();
            //控件加载后开线程从数据库更新
            Thread th = new Thread(new ThreadStart(delegate() { UpdateData(); })) { IsBackground = true };
            // The thread is a background thread, so its endless loop does not keep the process
            // alive after the last foreground thread ends.
            th.Start();
             
            labelControl21.Text = Config.UpdateDateCount.ToString();
            // The time label reads as not updated until the first update is recorded.
            labelControl20.Text = "未更新";
        }

        /// <summary>
        /// 自动更新数据
        /// </summary>
        public void UpdateData() {
           
            // Never exits; each pass checks the settings, optionally updates, then sleeps.
            while (true) {
                // Example: last update at 10:00 and now 10:07 gives 7 whole minutes, so an
                // AutoUpdateNum of 5 triggers an update and one of 10 does not.
                TimeSpan timeSpan = DateTime.Now.Subtract(Config.LastUpdatedTime);
                int timeSpanMinute = (int)timeSpan.TotalMinutes;

                if (Config.isAutoUpdate && timeSpanMinute >= Config.AutoUpdateNum) {
                    UpdatedinRealtime Update = new UpdatedinRealtime();
                    string sData = "";
                    Update.Update(ref sData);
                    // Update reports errors through sData; an empty string means no error. Even
                    // after an error the update is still recorded below.
                    if (sData != "") {
                        MessageBox.Show(sData, "后台自动更新错误");
                    }

                    RecordIsUpdated();
                }
                // Sleeping 60000 ms makes one minute the finest resolution of the interval check.
                Thread.Sleep(60000);
            }

        }

        /// <summary>
        /// UI传值线程
        /// </summary>
        public void RecordIsUpdated() {
            // Any exception is swallowed, for example the one BeginInvoke throws before the
            // control's window handle exists.
            try {
                // Resetting the timestamp restarts the interval that UpdateData measures.
                Config.LastUpdatedTime = DateTime.Now;


                mydelegate = new myDelegate(SetLastUpdatedTimeLable);
                // BeginInvoke queues the label change on the UI thread and returns without
                // waiting.
                this.BeginInvoke(mydelegate, Config.LastUpdatedTime.ToString());

                mydelegate = new myDelegate(SetUpdateDateCount);
                // Example: a count of 3 becomes 4 and the label shows "4次".
                Config.UpdateDateCount = Convert.ToInt32(Config.UpdateDateCount.ToString()) + 1;
                this.BeginInvoke(mydelegate, Config.UpdateDateCount + "次");
            } catch {
            }
        }

        /// <summary>
        /// 加载下单者数据
        /// </summary>
        public void InitializeLoad(TALVENO.MODEL.WFPUSER_T0404Model modelt0404) {
            try {

                // Keeps the caller's model; the edit handlers below write into this same object.
                this.modelt0404 = modelt0404;
                    WFPUSER_T0102LocalhostBLL wfpuser_t0102bll = new WFPUSER_T0102LocalhostBLL();
                    DataTable modelt0102 = wfpuser_t0102bll.SelectOperatorDistributorInfo();
                // Takes the first row's "主帐号" when that column exists, otherwise its "分销商名称". With
                // no rows or neither column, the static value keeps whatever it held before.
                if (modelt0102 != null && modelt0102.Rows.Count > 0 && modelt0102.Columns.Contains("主帐号")) {//更新后将主帐号存储在edb_cMainAccount中
                    zendazo_cMainAccount = modelt0102.Rows[0]["主帐号"].ToString();
                }
                else if(modelt0102 != null && modelt0102.Rows.Count > 0 && modelt0102.Columns.Contains("分销商名称")){
                    zendazo_cMainAccount = modelt0102.Rows[0]["分销商名称"].ToString();
                }
                Ddl_xdz.DataSource = modelt0102;
                
                // This must follow the account lookup, because the warehouse query filters by
                // zendazo_cMainAccount.
                BindWareInfo();
                try {
                    Ddl_xdz.DisplayMember = "分销商名称";
                    // Inner try blocks keep a failure here from skipping the later display and
                    // salesperson steps.
                    Ddl_xdz.Text = TALVENO.Helper.ZendazoPublic.loginuser.ToLower();
                }catch {}
                try {
                    Ddl_kxc.DisplayMember = "仓库名称";
                } catch (Exception ex) {

                }
                txtYwy.Text = TALVENO.Helper.ZendazoPublic.loginuser;
            }
            catch (Exception ex) {
            }
        }

        /// <summary>
        /// Queries the warehouses for the current main account and rebinds Ddl_kxc, hiding the code
        /// columns from view.
        /// </summary>
        public void BindWareInfo() {
            try {
                //绑定仓库
                WFPUSER_T0401LocalhostBLL wfpuser_t0401bll = new WFPUSER_T0401LocalhostBLL();
                DataTable model = wfpuser_t0401bll.SelectOperatorWarehouseInfo(zendazo_cMainAccount);
                // Clearing the old source and the hidden-column list first keeps repeated calls
                // from adding the same hidden names twice.
                if (Ddl_kxc.DataSource != null) {
                    Ddl_kxc.DataSource.Clear();
                    Ddl_kxc.hidenColumns.Clear();
                }
                Ddl_kxc.DataSource = model;
                // These hidden columns are still read through SelectRow in
                // Ddl_kxc_EditValueChanged.
                Ddl_kxc.hidenColumns.Add("仓库编号");
                Ddl_kxc.hidenColumns.Add("仓库省市编号");
                Ddl_kxc.hidenColumns.Add("objid");
            } catch (Exception) {
            }
        }

        /// <summary>
        /// 根据更改的值执行去并且对应的订单也需要更新过来
        /// </summary>
        public void RefreshXDZ() {
            modelt0404.EC0139 = Ddl_xdz.Text;
        }

        private void Ddl_xdz_EditValueChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Acts only when the chosen warehouse code differs from the stored AC0016, so reselecting
        /// the same warehouse neither rewrites the model nor raises Operachanged.
        /// </summary>
        private void Ddl_kxc_EditValueChanged(object sender, EventArgs e) {
            
            if (Ddl_kxc.SelectRow != null) {
                if (!modelt0404.AC0016.Equals(Ddl_kxc.SelectRow["仓库编号"].ToString())) {
                    modelt0404.AC0016 = Ddl_kxc.SelectRow["仓库编号"].ToString();
                    modelt0404.AD0005 = Ddl_kxc.SelectRow["仓库省市编号"].ToString();
                    // Reports true only when both the order-placer text and the warehouse text are
                    // non-empty.
                    if (Operachanged != null) Operachanged(!string.IsNullOrEmpty(Ddl_xdz.Text) && !string.IsNullOrEmpty(Ddl_kxc.Text));
                    modelt0404.EC0139 = Ddl_xdz.Text;
                }
            }

        }
        
        /// <summary>
        /// Wired to both the memo's TextChanged and Ddl_xdz's EditValueChanged; it copies the memo
        /// text, the order-placer text and, when a row is selected, its "分销商级别".
        /// </summary>
        private void Txt_fxsbz_TextChanged(object sender, EventArgs e) {
            modelt0404.AC0551 = Txt_fxsbz.Text;
            modelt0404.EC0139 = Ddl_xdz.Text;
            if (Ddl_xdz.SelectRow != null) {
                modelt0404.AD0502 = Ddl_xdz.SelectRow["分销商级别"].ToString();
            }
            
        }

        /// <summary>
        /// 初始化本地的订单数据
        /// isload 是否直接加载 true 不检测数据完整 false 检测初始化的数据完整性 只会检测一次就退出 不可能一直检测
        /// </summary>
        private bool InitializeServerDb(bool isload) {
            // Returns true when the local order database is usable or has just been loaded, and
            // false when loading raised an error.
            bool isdone = true;
            long dataLength = 0;
            string dbpath = TALVENO.Helper.ZendazoPublic.GetDataPath();
            string str = midetor.Server.WFPWS_DataSource.DBSwitch.Replace(".", "").Replace("'", "");
            string str2 = str.Split(',')[1];
            string dbName = midetor.Server.WFPWS_DataSource.getServerUrl().Split('.')[0].Replace("http://", "") + "_" + str2 + "_order.db";
             
            // When isload is false, an existing file larger than 200 × 1000 = 200000 bytes counts
            // as complete, and the method returns without showing the loading form. Its size is
            // stored in Config.OldDataSize.
            if (!isload) {
                if (System.IO.File.Exists(dbpath + dbName)) {
                    System.IO.FileInfo fi = new System.IO.FileInfo(dbpath + dbName);//取当前路径   
                    dataLength = fi.Length;//计算文件长度
                    Config.OldDataSize = dataLength;
                    
                    if (dataLength > 200 * 1000)
                        return isdone;
                }
            }

            OrderEntryLodingAidForm oela = new OrderEntryLodingAidForm();
            // ShowDialog blocks until the loading form closes, so the update is recorded only
            // afterwards.
            oela.ShowDialog();
            try {
                isdone = true;
                RecordIsUpdated();

                }catch {
                   
                    MessageBox.Show("系统必备组件加载完成，需要重新进入订单客户端程序才能使用");
                    isdone = false;
                }
            return isdone;
        
        }

        private myDelegate mydelegate = null;
        
        private void SetLastUpdatedTimeLable(string info) {
            labelControl20.Text =  info.Trim();
        }
        private void SetUpdateDateCount(string info) {
            labelControl21.Text =  info.Trim();
            
        }
        
        private void simpleButton1_Click(object sender, EventArgs e) {
            // Passes true, so the size check is skipped and the loading form always appears. On
            // false the control disposes itself instead of rebinding.
            bool isdone = InitializeServerDb(true);
            if (isdone) {
                BindWareInfo();
                if (MyupdateInfo != null) {
                    MyupdateInfo();
                }
            }
            else {
                Dispose();

            }
        }

        #region SimpleButton控件事件
        private void simpleButton4_Click(object sender, EventArgs e) {
            UpdateSettingsAidForm uda = new UpdateSettingsAidForm();
            // Modal; nothing is rebound after the settings dialog closes.
            uda .ShowDialog();

        }

        private void simpleButton3_Click(object sender, EventArgs e) {
            UpdateDataAidForm uda = new UpdateDataAidForm();
            uda.ShowDialog();
            // Runs after the initialisation dialog closes, so the warehouse list reflects the
            // reloaded data before listeners refresh.
            BindWareInfo();
                if (MyupdateInfo != null) {
                    MyupdateInfo();
                }
        }

        #endregion


    }
}
