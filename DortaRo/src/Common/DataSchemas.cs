/*
 * Builds the empty DataTable layouts that the rest of the program fills; judging by the column
 * names, they cover orders, order lines, refunds, ratings, products, promotions, tokens, account
 * entries, service providers, addresses and logistics records. Most methods create a new table,
 * add a fixed list of named columns and return it with no rows. The order of the Add calls, not
 * the order of declaration, sets each column's ordinal, which matters wherever rows are read or
 * written by index. Three void methods work on a table the caller supplies instead:
 * SetRefundsDt(DataTable) resets it and lays out 21 columns, while FinancialDT and
 * FinancialAmountDT append columns to whatever the table already holds. The class keeps no state,
 * so calls may come in any order, and each call creates its own DataColumn objects, so tables from
 * separate calls share nothing. Every column is a string except the typed ones in
 * SetRefundsDt(DataTable) and FinancialDT's three DateTime columns and one int column.
 */
namespace DortaRo.Common
{
    using System;
    using System.Data;

    /// <summary>
    /// Holds no fields, and every member is static, so nothing carries over between calls and each
    /// method works only on the DataTable it creates or receives. Several column names recur across
    /// layouts with identical spelling, such as 订单编号 in the trade, trade item, create, modify,
    /// promotion, server list and logistics order tables, so code that moves values between these
    /// tables by name depends on that spelling staying the same.
    /// </summary>
    public class DataSchemas
    {
        /// <summary>
        /// Returns a new table named Trade with 162 string columns and no rows. The columns are
        /// declared in one order but added in another, and only the Add order sets each ordinal.
        /// The twenty columns from column85 to column104 are added first, so 整单优惠 is ordinal 0 and
        /// 订单编号 is ordinal 20. Any code that reads rows by index or writes them through ItemArray
        /// has to follow the Add order traced in the comments below.
        /// </summary>
        public static DataTable SetTradeDt()
        {
            // The name Trade becomes TableName. A DataSet cannot hold two tables with the same
            // name in the same namespace, so two tables from this method can't share one DataSet
            // unless one is renamed first.
            DataTable table = new DataTable("Trade");
            // Type.GetType("System.String") resolves to the same Type as the typeof(string) used
            // further down, so columns built either way in this file are identical string columns.
            // A DataColumn created here belongs to no table until its Add call, and a column can
            // sit in only one table at a time, which is why every call needs these fresh
            // instances.
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("买家会员名", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("买家支付宝账号", Type.GetType("System.String"));
            // Money amounts such as this one, at ordinal 23, are string columns, so a DataView
            // sort or a Select comparison on them works on text: "9.50" sorts after "10.00"
            // because '9' comes after '1'.
            DataColumn column4 = new DataColumn("买家应付货款", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("优惠金额", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("系统优惠金额", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("买家应付邮费", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("买家备注", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("买家支付积分", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("买家实际支付积分", Type.GetType("System.String"));
            DataColumn column11 = new DataColumn("返点积分", Type.GetType("System.String"));
            DataColumn column12 = new DataColumn("总金额", Type.GetType("System.String"));
            DataColumn column13 = new DataColumn("卖家支付宝账号", Type.GetType("System.String"));
            DataColumn column14 = new DataColumn("卖家手机", Type.GetType("System.String"));
            DataColumn column15 = new DataColumn("卖家姓名", Type.GetType("System.String"));
            DataColumn column16 = new DataColumn("卖家电话", Type.GetType("System.String"));
            DataColumn column17 = new DataColumn("卖家邮件地址", Type.GetType("System.String"));
            DataColumn column18 = new DataColumn("买家实际支付金额", Type.GetType("System.String"));
            // 订单状态 lands at ordinal 38 and is a separate column from 交易状态 at ordinal 4; the table
            // keeps both, and writing one leaves the other unchanged.
            DataColumn column19 = new DataColumn("订单状态", Type.GetType("System.String"));
            DataColumn column20 = new DataColumn("买家留言", Type.GetType("System.String"));
            DataColumn column21 = new DataColumn("收货人姓名", Type.GetType("System.String"));
            DataColumn column22 = new DataColumn("收货人国家", Type.GetType("System.String"));
            DataColumn column23 = new DataColumn("收货人省份", Type.GetType("System.String"));
            DataColumn column24 = new DataColumn("收货人城市", Type.GetType("System.String"));
            DataColumn column25 = new DataColumn("收货人地区", Type.GetType("System.String"));
            DataColumn column26 = new DataColumn("收货人详细地址", Type.GetType("System.String"));
            DataColumn column27 = new DataColumn("收货人邮编", Type.GetType("System.String"));
            DataColumn column28 = new DataColumn("收货地址", Type.GetType("System.String"));
            DataColumn column29 = new DataColumn("买家邮件地址", Type.GetType("System.String"));
            DataColumn column30 = new DataColumn("运送方式", Type.GetType("System.String"));
            DataColumn column31 = new DataColumn("联系电话", Type.GetType("System.String"));
            DataColumn column32 = new DataColumn("联系手机", Type.GetType("System.String"));
            // 订单创建时间 (ordinal 52) and 订单付款时间 (ordinal 53) are text as well. The table enforces no
            // date format, so it accepts any string here.
            DataColumn column33 = new DataColumn("订单创建时间", Type.GetType("System.String"));
            DataColumn column34 = new DataColumn("订单付款时间", Type.GetType("System.String"));
            DataColumn column35 = new DataColumn("宝贝标题", Type.GetType("System.String"));
            DataColumn column36 = new DataColumn("宝贝种类", Type.GetType("System.String"));
            DataColumn column37 = new DataColumn("物流单号", Type.GetType("System.String"));
            DataColumn column38 = new DataColumn("物流公司", Type.GetType("System.String"));
            DataColumn column39 = new DataColumn("订单备注", Type.GetType("System.String"));
            DataColumn column40 = new DataColumn("宝贝总数量", Type.GetType("System.String"));
            DataColumn column41 = new DataColumn("店铺名称", Type.GetType("System.String"));
            DataColumn column42 = new DataColumn("支付宝交易号", Type.GetType("System.String"));
            DataColumn column43 = new DataColumn("完成时间", Type.GetType("System.String"));
            DataColumn column44 = new DataColumn("支付佣金", Type.GetType("System.String"));
            DataColumn column45 = new DataColumn("发货时间", Type.GetType("System.String"));
            DataColumn column46 = new DataColumn("发票抬头", Type.GetType("System.String"));
            DataColumn column47 = new DataColumn("发票内容", Type.GetType("System.String"));
            DataColumn column48 = new DataColumn("是否开发票", Type.GetType("System.String"));
            DataColumn column49 = new DataColumn("币种", Type.GetType("System.String"));
            DataColumn column50 = new DataColumn("币种符号", Type.GetType("System.String"));
            DataColumn column51 = new DataColumn("修改时间", Type.GetType("System.String"));
            DataColumn column52 = new DataColumn("货到付款费用", Type.GetType("System.String"));
            DataColumn column53 = new DataColumn("货到付款状态", Type.GetType("System.String"));
            DataColumn column54 = new DataColumn("买家货到付款服务费", Type.GetType("System.String"));
            DataColumn column55 = new DataColumn("卖家货到付款服务费", Type.GetType("System.String"));
            DataColumn column56 = new DataColumn("快递代收款", Type.GetType("System.String"));
            DataColumn column57 = new DataColumn("物流序号", Type.GetType("System.String"));
            DataColumn column58 = new DataColumn("付款编号", Type.GetType("System.String"));
            DataColumn column59 = new DataColumn("订单类型", Type.GetType("System.String"));
            DataColumn column60 = new DataColumn("结帐状态", Type.GetType("System.String"));
            DataColumn column61 = new DataColumn("支付方式", Type.GetType("System.String"));
            DataColumn column62 = new DataColumn("聊天工具类型", Type.GetType("System.String"));
            DataColumn column63 = new DataColumn("生日", Type.GetType("System.String"));
            DataColumn column64 = new DataColumn("消费税", Type.GetType("System.String"));
            DataColumn column65 = new DataColumn("订单来源", Type.GetType("System.String"));
            DataColumn column66 = new DataColumn("交易备注", Type.GetType("System.String"));
            DataColumn column67 = new DataColumn("商品金额", Type.GetType("System.String"));
            DataColumn column68 = new DataColumn("交易促销详细信息", Type.GetType("System.String"));
            DataColumn column69 = new DataColumn("退款状态", Type.GetType("System.String"));
            // The variable numbers run from column69 straight to column71. Ordinals come only from
            // the Add calls, and each declared variable from column through column163 is added
            // exactly once, which gives 162 columns.
            DataColumn column71 = new DataColumn("发票类型", Type.GetType("System.String"));
            DataColumn column72 = new DataColumn("首次付款金额", Type.GetType("System.String"));
            DataColumn column73 = new DataColumn("二次付款金额", Type.GetType("System.String"));
            DataColumn column74 = new DataColumn("配送区域", Type.GetType("System.String"));
            // 校验码 is declared here as column75, but the reordered Add calls below place it at
            // ordinal 90. The TradeRate table uses the same name at its last ordinal, 13.
            DataColumn column75 = new DataColumn("校验码", Type.GetType("System.String"));
            DataColumn column76 = new DataColumn("特殊订单", Type.GetType("System.String"));
            DataColumn column77 = new DataColumn("订单审核版本号", Type.GetType("System.String"));
            DataColumn column78 = new DataColumn("采购单编号", Type.GetType("System.String"));
            DataColumn column79 = new DataColumn("入库时间", Type.GetType("System.String"));
            DataColumn column80 = new DataColumn("配送中心名称", Type.GetType("System.String"));
            DataColumn column81 = new DataColumn("分拣代码", Type.GetType("System.String"));
            DataColumn column82 = new DataColumn("配送站点名称", Type.GetType("System.String"));
            DataColumn column83 = new DataColumn("送货时间", Type.GetType("System.String"));
            DataColumn column84 = new DataColumn("是否送货前通知", Type.GetType("System.String"));
            DataColumn column85 = new DataColumn("整单优惠", Type.GetType("System.String"));
            DataColumn column86 = new DataColumn("产品总优惠", Type.GetType("System.String"));
            // These first Add calls give the two discount columns declared just above ordinals 0
            // and 1, ahead of the 69 columns declared earlier. Moving these calls would shift
            // every later ordinal by the same amount.
            table.Columns.Add(column85);
            table.Columns.Add(column86);
            // From here to column104, each column is created and added at once, so column87 gets
            // ordinal 2 and column104 gets ordinal 19.
            DataColumn column87 = new DataColumn("结算金额", Type.GetType("System.String"));
            table.Columns.Add(column87);
            DataColumn column88 = new DataColumn("经销商编码", Type.GetType("System.String"));
            table.Columns.Add(column88);
            DataColumn column89 = new DataColumn("交易状态", Type.GetType("System.String"));
            table.Columns.Add(column89);
            DataColumn column90 = new DataColumn("是否货到付款", Type.GetType("System.String"));
            table.Columns.Add(column90);
            DataColumn column91 = new DataColumn("订单优惠劵", Type.GetType("System.String"));
            table.Columns.Add(column91);
            DataColumn column92 = new DataColumn("发货单图片url", Type.GetType("System.String"));
            table.Columns.Add(column92);
            DataColumn column93 = new DataColumn("运单图片url", Type.GetType("System.String"));
            table.Columns.Add(column93);
            DataColumn column94 = new DataColumn("货到付款结算凭证号", Type.GetType("System.String"));
            table.Columns.Add(column94);
            DataColumn column95 = new DataColumn("优惠券金额", Type.GetType("System.String"));
            table.Columns.Add(column95);
            DataColumn column96 = new DataColumn("分销流水号", Type.GetType("System.String"));
            table.Columns.Add(column96);
            DataColumn column97 = new DataColumn("旗帜颜色", Type.GetType("System.String"));
            table.Columns.Add(column97);
            // The rest of this first-added block uses typeof(string): column98 takes ordinal 13
            // and column104 ordinal 19, the last ordinal before the 69 columns declared at the
            // top.
            DataColumn column98 = new DataColumn("订单促销信息", typeof(string));
            table.Columns.Add(column98);
            DataColumn column99 = new DataColumn("菜鸟审核标记", typeof(string));
            table.Columns.Add(column99);
            DataColumn column100 = new DataColumn("菜鸟强管控状态", typeof(string));
            table.Columns.Add(column100);
            DataColumn column101 = new DataColumn("时效订单标", typeof(string));
            table.Columns.Add(column101);
            DataColumn column102 = new DataColumn("是否禁发", typeof(string));
            table.Columns.Add(column102);
            DataColumn column103 = new DataColumn("jitx订单类型", typeof(string));
            table.Columns.Add(column103);
            DataColumn column104 = new DataColumn("发货考核时间", typeof(string));
            table.Columns.Add(column104);
            // The 69 columns declared first are added only now, at ordinals 20 through 88: 订单编号 at
            // 20, 买家会员名 at 21, and column69, 退款状态, at 88.
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            table.Columns.Add(column11);
            table.Columns.Add(column12);
            table.Columns.Add(column13);
            table.Columns.Add(column14);
            table.Columns.Add(column15);
            table.Columns.Add(column16);
            table.Columns.Add(column17);
            table.Columns.Add(column18);
            table.Columns.Add(column19);
            table.Columns.Add(column20);
            table.Columns.Add(column21);
            table.Columns.Add(column22);
            table.Columns.Add(column23);
            table.Columns.Add(column24);
            table.Columns.Add(column25);
            table.Columns.Add(column26);
            table.Columns.Add(column27);
            table.Columns.Add(column28);
            table.Columns.Add(column29);
            table.Columns.Add(column30);
            table.Columns.Add(column31);
            table.Columns.Add(column32);
            table.Columns.Add(column33);
            table.Columns.Add(column34);
            table.Columns.Add(column35);
            table.Columns.Add(column36);
            table.Columns.Add(column37);
            table.Columns.Add(column38);
            table.Columns.Add(column39);
            table.Columns.Add(column40);
            table.Columns.Add(column41);
            table.Columns.Add(column42);
            table.Columns.Add(column43);
            table.Columns.Add(column44);
            table.Columns.Add(column45);
            table.Columns.Add(column46);
            table.Columns.Add(column47);
            table.Columns.Add(column48);
            table.Columns.Add(column49);
            table.Columns.Add(column50);
            table.Columns.Add(column51);
            table.Columns.Add(column52);
            table.Columns.Add(column53);
            table.Columns.Add(column54);
            table.Columns.Add(column55);
            table.Columns.Add(column56);
            table.Columns.Add(column57);
            table.Columns.Add(column58);
            table.Columns.Add(column59);
            table.Columns.Add(column60);
            table.Columns.Add(column61);
            table.Columns.Add(column62);
            table.Columns.Add(column63);
            table.Columns.Add(column64);
            table.Columns.Add(column65);
            table.Columns.Add(column66);
            table.Columns.Add(column67);
            table.Columns.Add(column68);
            table.Columns.Add(column69);
            // From here the Add order departs from the numbering. column74 takes ordinal 89,
            // column75 90 and column71 91; then column80, 81, 82, 84, 83, 76, 77, 72 and 73 take
            // ordinals 92 to 100. Swapping two of these lines swaps the two columns' positions in
            // every row.
            table.Columns.Add(column74);
            table.Columns.Add(column75);
            table.Columns.Add(column71);
            table.Columns.Add(column80);
            table.Columns.Add(column81);
            table.Columns.Add(column82);
            // column84 is added before column83, so 是否送货前通知 sits at ordinal 95 and 送货时间 at 96.
            table.Columns.Add(column84);
            table.Columns.Add(column83);
            table.Columns.Add(column76);
            table.Columns.Add(column77);
            table.Columns.Add(column72);
            table.Columns.Add(column73);
            // The thirteen columns declared here are added right afterwards in their own order, at
            // ordinals 101 through 113.
            DataColumn column105 = new DataColumn("开户号码", Type.GetType("System.String"));
            DataColumn column106 = new DataColumn("手机号码所在城市的区位码", Type.GetType("System.String"));
            DataColumn column107 = new DataColumn("手机号码所在省份的区位码", Type.GetType("System.String"));
            DataColumn column108 = new DataColumn("套餐名称", Type.GetType("System.String"));
            DataColumn column109 = new DataColumn("套餐商家编码", Type.GetType("System.String"));
            DataColumn column110 = new DataColumn("合约计划商家编码", Type.GetType("System.String"));
            DataColumn column111 = new DataColumn("套餐开通规则", Type.GetType("System.String"));
            DataColumn column112 = new DataColumn("协议商家编码", Type.GetType("System.String"));
            DataColumn column113 = new DataColumn("机主名称", Type.GetType("System.String"));
            DataColumn column114 = new DataColumn("证件类型", Type.GetType("System.String"));
            DataColumn column115 = new DataColumn("证件号码", Type.GetType("System.String"));
            DataColumn column116 = new DataColumn("号码预存款", Type.GetType("System.String"));
            DataColumn column117 = new DataColumn("减免号码预存款", Type.GetType("System.String"));
            table.Columns.Add(column105);
            table.Columns.Add(column106);
            table.Columns.Add(column107);
            table.Columns.Add(column108);
            table.Columns.Add(column109);
            table.Columns.Add(column110);
            table.Columns.Add(column111);
            table.Columns.Add(column112);
            table.Columns.Add(column113);
            table.Columns.Add(column114);
            table.Columns.Add(column115);
            table.Columns.Add(column116);
            table.Columns.Add(column117);
            // column118 and column119 take ordinals 114 and 115. column78 and column79, declared
            // much earlier, are added only after them, at 116 and 117.
            DataColumn column118 = new DataColumn("平台代金券", Type.GetType("System.String"));
            DataColumn column119 = new DataColumn("平台红包", Type.GetType("System.String"));
            table.Columns.Add(column118);
            table.Columns.Add(column119);
            table.Columns.Add(column78);
            table.Columns.Add(column79);
            // Each remaining column from column120 to column163 is created and added in turn, so a
            // variable numbered N lands at ordinal N minus 2: column120 is 118, and column163, the
            // last, is 161.
            DataColumn column120 = new DataColumn("平台承担优惠", Type.GetType("System.String"));
            table.Columns.Add(column120);
            DataColumn column121 = new DataColumn("余额支付金额", Type.GetType("System.String"));
            table.Columns.Add(column121);
            DataColumn column122 = new DataColumn("是否有服务类产品", Type.GetType("System.String"));
            table.Columns.Add(column122);
            DataColumn column123 = new DataColumn("菜鸟服务类型", Type.GetType("System.String"));
            table.Columns.Add(column123);
            DataColumn column124 = new DataColumn("菜鸟配送时间", Type.GetType("System.String"));
            table.Columns.Add(column124);
            DataColumn column125 = new DataColumn("全渠道商品", Type.GetType("System.String"));
            table.Columns.Add(column125);
            DataColumn column126 = new DataColumn("抬头类型", Type.GetType("System.String"));
            table.Columns.Add(column126);
            DataColumn column127 = new DataColumn("纳税人识别号", Type.GetType("System.String"));
            table.Columns.Add(column127);
            DataColumn column128 = new DataColumn("收货人乡镇", Type.GetType("System.String"));
            table.Columns.Add(column128);
            DataColumn column129 = new DataColumn("应派送快递", Type.GetType("System.String"));
            table.Columns.Add(column129);
            DataColumn column130 = new DataColumn("预计送达时间", Type.GetType("System.String"));
            table.Columns.Add(column130);
            DataColumn column131 = new DataColumn("是否京配", Type.GetType("System.String"));
            table.Columns.Add(column131);
            DataColumn column132 = new DataColumn("单据模式", Type.GetType("System.String"));
            table.Columns.Add(column132);
            DataColumn column133 = new DataColumn("国家代码", Type.GetType("System.String"));
            table.Columns.Add(column133);
            DataColumn column134 = new DataColumn("地址2", Type.GetType("System.String"));
            table.Columns.Add(column134);
            DataColumn column135 = new DataColumn("身份证号", Type.GetType("System.String"));
            table.Columns.Add(column135);
            DataColumn column136 = new DataColumn("身份证姓名", Type.GetType("System.String"));
            table.Columns.Add(column136);
            DataColumn column137 = new DataColumn("护照ID", Type.GetType("System.String"));
            table.Columns.Add(column137);
            DataColumn column138 = new DataColumn("父订单号", Type.GetType("System.String"));
            table.Columns.Add(column138);
            DataColumn column139 = new DataColumn("外部平台流水号", Type.GetType("System.String"));
            table.Columns.Add(column139);
            DataColumn column140 = new DataColumn("物流大头笔", Type.GetType("System.String"));
            table.Columns.Add(column140);
            DataColumn column141 = new DataColumn("物流集包地", Type.GetType("System.String"));
            table.Columns.Add(column141);
            DataColumn column142 = new DataColumn("物流三段码", Type.GetType("System.String"));
            table.Columns.Add(column142);
            DataColumn column143 = new DataColumn("发票申请状态", Type.GetType("System.String"));
            table.Columns.Add(column143);
            DataColumn column144 = new DataColumn("路区", Type.GetType("System.String"));
            table.Columns.Add(column144);
            DataColumn column145 = new DataColumn("始发站", Type.GetType("System.String"));
            table.Columns.Add(column145);
            DataColumn column146 = new DataColumn("目的地", Type.GetType("System.String"));
            table.Columns.Add(column146);
            DataColumn column147 = new DataColumn("终点编码", Type.GetType("System.String"));
            table.Columns.Add(column147);
            DataColumn column148 = new DataColumn("起始编码", Type.GetType("System.String"));
            table.Columns.Add(column148);
            DataColumn column149 = new DataColumn("包裹序列", Type.GetType("System.String"));
            table.Columns.Add(column149);
            DataColumn column150 = new DataColumn("预售下沉", typeof(string));
            table.Columns.Add(column150);
            DataColumn column151 = new DataColumn("是否风控订单", typeof(string));
            table.Columns.Add(column151);
            // The twelve E-prefixed names from here to the end are taken as written. They are
            // ordinary string columns at ordinals 150 through 161, with no default value, so a new
            // row leaves them DBNull.
            DataColumn column152 = new DataColumn("EConsignee", typeof(string));
            table.Columns.Add(column152);
            DataColumn column153 = new DataColumn("EMember", typeof(string));
            table.Columns.Add(column153);
            DataColumn column154 = new DataColumn("EMobile", typeof(string));
            table.Columns.Add(column154);
            DataColumn column155 = new DataColumn("EPhone", typeof(string));
            table.Columns.Add(column155);
            DataColumn column156 = new DataColumn("EPayAccount", typeof(string));
            table.Columns.Add(column156);
            DataColumn column157 = new DataColumn("EMail", typeof(string));
            table.Columns.Add(column157);
            DataColumn column158 = new DataColumn("EDetailAddress", typeof(string));
            table.Columns.Add(column158);
            DataColumn column159 = new DataColumn("EAddress", typeof(string));
            table.Columns.Add(column159);
            DataColumn column160 = new DataColumn("EInvoiceRise", typeof(string));
            table.Columns.Add(column160);
            DataColumn column161 = new DataColumn("EDBMNumber", typeof(string));
            table.Columns.Add(column161);
            DataColumn column162 = new DataColumn("EDBPNumber", typeof(string));
            table.Columns.Add(column162);
            DataColumn column163 = new DataColumn("EDBNNumber", typeof(string));
            table.Columns.Add(column163);
            // The constructor and the Add calls give the table a schema but leave Rows empty, so
            // Rows.Count is 0 until the caller adds rows.
            return table;
        }

        /// <summary>
        /// Returns a table named ModifyTrade with nine string columns in declaration order, so each
        /// ordinal is the variable number minus one: 订单编号 is 0 and Objdatetime is 8.
        /// SetTradeCreateDt builds the same nine names in the same order and differs only in
        /// TableName, so an ItemArray taken from one table lines up position for position with the
        /// other.
        /// </summary>
        public static DataTable SetTradeModifyDt()
        {
            DataTable table = new DataTable("ModifyTrade");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("店铺编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("订单状态", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("订单创建时间", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("订单修改时间", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("订单付款时间", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("订单发货时间", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("订单退款时间", Type.GetType("System.String"));
            // Every time column here, Objdatetime included, is typed as string, so sorting or
            // filtering on these columns through a DataView compares text rather than points in
            // time.
            DataColumn column9 = new DataColumn("Objdatetime", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            return table;
        }

        /// <summary>
        /// Returns a table named PO_Trade with ten string columns. column10 is declared last but
        /// added first, so po开始时间 is ordinal 0, Po单号 is ordinal 1 and Objdatetime is ordinal 9;
        /// code that reads by index must use these positions.
        /// </summary>
        public static DataTable SetTrade_PoDt()
        {
            DataTable table = new DataTable("PO_Trade");
            // This layout spells the name Po单号, while the detail, picking and outbound layouts use
            // PO单号. DataColumnCollection's string indexer falls back to a case-insensitive match
            // when there is no exact one, so row["PO单号"] still finds this column, but a direct
            // comparison of ColumnName strings sees two different names.
            DataColumn column = new DataColumn("Po单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("合作模式编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("供应商编号", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("档期开始时间", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("档期结束时间", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("虚拟总库存", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("销售数", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("未拣货数", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("Objdatetime", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("po开始时间", Type.GetType("System.String"));
            // Adding column10 before column moves the other nine columns up by one place: column3,
            // 供应商编号, lands at ordinal 3 rather than 2, and column9 at 9.
            table.Columns.Add(column10);
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            return table;
        }

        /// <summary>
        /// Returns a table named Po_DetailedTrade with six string columns in declaration order.
        /// PO单号 is ordinal 0 and 商品条码 is ordinal 3. The sold quantity (4) and 单价 (5) are text, so
        /// any arithmetic on them needs parsing first.
        /// </summary>
        public static DataTable SetTrade_PoDetailedDt()
        {
            DataTable table = new DataTable("Po_DetailedTrade");
            DataColumn column = new DataColumn("PO单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("售卖站点", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("送货仓库", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("商品条码", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("商品售卖数量", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("单价", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            return table;
        }

        /// <summary>
        /// Returns a table named Picking_Trade with ten string columns in declaration order, so
        /// each ordinal is the variable number minus one. The four time columns at ordinals 6
        /// through 9 are text, like every other field in this layout.
        /// </summary>
        public static DataTable SetTrade_PickingDt()
        {
            DataTable table = new DataTable("Picking_Trade");
            DataColumn column = new DataColumn("PO单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("供应商编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("拣货单号", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("拣货单类别", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("拣货单标记", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("送货仓库", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("档期开始销售时间", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("档期结束销售时间", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("拣货单创建时间", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("拣货单获取时间", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            return table;
        }

        /// <summary>
        /// Returns a table named Outbound_Trade with eleven string columns in declaration order.
        /// PO单号 is 0, 出库单号 is 2, and 司机联系电话 is 9.
        /// </summary>
        public static DataTable SetTrade_OutboundDt()
        {
            DataTable table = new DataTable("Outbound_Trade");
            DataColumn column = new DataColumn("PO单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("供应商编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("出库单号", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("送货仓库", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("出库时间", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("预计到货时间", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("快递公司名称", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("出库单外部编号", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("入库编号", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("司机联系电话", Type.GetType("System.String"));
            // iserr, at ordinal 10, is a plain string column with no default value, so a new row
            // leaves it DBNull until a value is written; nothing in this layout restricts what it
            // may hold.
            DataColumn column11 = new DataColumn("iserr", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            table.Columns.Add(column11);
            return table;
        }

        /// <summary>
        /// Returns a table named Picking_DetailedTrade with six string columns in declaration
        /// order. 拣货单号 at ordinal 0 has the same name as ordinal 2 of the Picking_Trade layout, and
        /// 虚拟总库存 at ordinal 1 matches ordinal 6 of PO_Trade.
        /// </summary>
        public static DataTable SetTrade_PickingDetailedDt()
        {
            DataTable table = new DataTable("Picking_DetailedTrade");
            DataColumn column = new DataColumn("拣货单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("虚拟总库存", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("商品条码", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("货号", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("商品名称", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("尺码", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            return table;
        }

        /// <summary>
        /// Returns a table named CreateTrade with the same nine string columns, in the same order,
        /// as SetTradeModifyDt. Each method builds its own columns, so changing one layout leaves
        /// the other untouched.
        /// </summary>
        public static DataTable SetTradeCreateDt()
        {
            DataTable table = new DataTable("CreateTrade");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("店铺编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("订单状态", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("订单创建时间", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("订单修改时间", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("订单付款时间", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("订单发货时间", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("订单退款时间", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("Objdatetime", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            return table;
        }

        /// <summary>
        /// Returns a table named categoryRun with four string columns, each created and added in
        /// turn, so 类目编号 is ordinal 0 and 类目类型 is ordinal 3. The id and the parent id are both
        /// text, so a parent lookup through Select or a DataView compares strings, and "10" and
        /// "010" don't match.
        /// </summary>
        public static DataTable SetCategoryDt()
        {
            DataTable table = new DataTable("categoryRun");
            DataColumn column = new DataColumn("类目编号", Type.GetType("System.String"));
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("父类目编号", Type.GetType("System.String"));
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("类目名称", Type.GetType("System.String"));
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("类目类型", Type.GetType("System.String"));
            table.Columns.Add(column4);
            return table;
        }

        /// <summary>
        /// Returns a table named TradeItem with 39 string columns. As in SetTradeDt, the Add order
        /// sets the ordinals, not the declaration order: 分销流水号 is 0, 定制产品 1, 产品促销信息 2, 退款状态处理 3,
        /// 分摊优惠 4, itemID 5, MD5 6, and 订单编号 only 7.
        /// </summary>
        public static DataTable SetTradeItemDt()
        {
            DataTable table = new DataTable("TradeItem");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("优惠金额", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("系统优惠金额", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("买家是否评价", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("商品类目", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("手动调整金额", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("是否超卖", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("购买数量", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("商品编号", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("子订单编号", Type.GetType("System.String"));
            DataColumn column11 = new DataColumn("外部系统编号", Type.GetType("System.String"));
            DataColumn column12 = new DataColumn("主编码", Type.GetType("System.String"));
            DataColumn column13 = new DataColumn("商家编码", Type.GetType("System.String"));
            DataColumn column14 = new DataColumn("买家实付金额", Type.GetType("System.String"));
            DataColumn column15 = new DataColumn("价格", Type.GetType("System.String"));
            DataColumn column16 = new DataColumn("单价", Type.GetType("System.String"));
            DataColumn column17 = new DataColumn("退款状态", Type.GetType("System.String"));
            DataColumn column18 = new DataColumn("卖家是否评价", Type.GetType("System.String"));
            DataColumn column19 = new DataColumn("卖家类型", Type.GetType("System.String"));
            DataColumn column20 = new DataColumn("订单状态", Type.GetType("System.String"));
            DataColumn column21 = new DataColumn("标题", Type.GetType("System.String"));
            DataColumn column22 = new DataColumn("商品支付", Type.GetType("System.String"));
            DataColumn column23 = new DataColumn("商品属性", Type.GetType("System.String"));
            DataColumn column24 = new DataColumn("套餐信息", Type.GetType("System.String"));
            DataColumn column25 = new DataColumn("SKU编号", Type.GetType("System.String"));
            DataColumn column26 = new DataColumn("退款ID", Type.GetType("System.String"));
            DataColumn column27 = new DataColumn("套餐ID", Type.GetType("System.String"));
            DataColumn column28 = new DataColumn("是否服务", Type.GetType("System.String"));
            DataColumn column29 = new DataColumn("服务ID", Type.GetType("System.String"));
            DataColumn column30 = new DataColumn("itemID", Type.GetType("System.String"));
            // MD5 is only a column name here. Nothing in this layout computes or checks a hash,
            // and the column holds whatever string a caller stores at ordinal 6.
            DataColumn column31 = new DataColumn("MD5", Type.GetType("System.String"));
            DataColumn column32 = new DataColumn("分摊优惠", Type.GetType("System.String"));
            DataColumn column33 = new DataColumn("退款状态处理", Type.GetType("System.String"));
            DataColumn column34 = new DataColumn("分销流水号", Type.GetType("System.String"));
            // column34, the last declared in the block above, is added first, and column35 and
            // column36 follow it at ordinals 1 and 2.
            table.Columns.Add(column34);
            DataColumn column35 = new DataColumn("定制产品", Type.GetType("System.String"));
            table.Columns.Add(column35);
            DataColumn column36 = new DataColumn("产品促销信息", typeof(string));
            table.Columns.Add(column36);
            // column33, column32, column30 and column31 come next at ordinals 3 to 6; column30
            // comes after column32 but before column31, so itemID is 5 and MD5 is 6.
            table.Columns.Add(column33);
            table.Columns.Add(column32);
            table.Columns.Add(column30);
            table.Columns.Add(column31);
            // column through column15 then take ordinals 7 to 21; for example, 子订单编号 (column10) is
            // 16 and 价格 (column15) is 21.
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            table.Columns.Add(column11);
            table.Columns.Add(column12);
            table.Columns.Add(column13);
            table.Columns.Add(column14);
            table.Columns.Add(column15);
            // column16 is held back and added later, so column17, 退款状态, takes ordinal 22, and
            // column27, 套餐ID, takes ordinal 32.
            table.Columns.Add(column17);
            table.Columns.Add(column18);
            table.Columns.Add(column19);
            table.Columns.Add(column20);
            table.Columns.Add(column21);
            table.Columns.Add(column22);
            table.Columns.Add(column23);
            table.Columns.Add(column24);
            table.Columns.Add(column25);
            table.Columns.Add(column26);
            table.Columns.Add(column27);
            // 单价 (column16) is added after column27, at ordinal 33, and column28 and column29 then
            // take 34 and 35.
            table.Columns.Add(column16);
            table.Columns.Add(column28);
            table.Columns.Add(column29);
            // The last three columns are created and added in turn at ordinals 36, 37 and 38,
            // which brings the total to 39.
            DataColumn column37 = new DataColumn("菜鸟仓库编码", typeof(string));
            table.Columns.Add(column37);
            DataColumn column38 = new DataColumn("菜鸟仓库标识", typeof(string));
            table.Columns.Add(column38);
            DataColumn column39 = new DataColumn("平台实付分摊金额", typeof(string));
            table.Columns.Add(column39);
            return table;
        }

        /// <summary>
        /// Returns a table with seven string columns in declaration order: 订单编号 at 0, 订单商品编号 at 1,
        /// the quantity at 2 and the ship date at 3, all as text.
        /// </summary>
        public static DataTable SetFahuoItemDt()
        {
            // The parameterless constructor leaves TableName empty. Added to a DataSet, such a
            // table is given a default name like Table1, and DataTable.WriteXml refuses to
            // serialize it until a name is set. CreateAfterSalesTable and GetAddressTable also
            // return unnamed tables.
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("订单编号", typeof(string));
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("订单商品编号", typeof(string));
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("数量", typeof(string));
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("发货日期", typeof(string));
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("承运人名称", typeof(string));
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("追踪编码", typeof(string));
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("配送方式", typeof(string));
            table.Columns.Add(column7);
            return table;
        }

        /// <summary>
        /// Returns a table named ItemData with 57 string columns, each created and added right
        /// away, so each ordinal is the variable number minus one: 商品类别 is 0, 条形码 is 9, skuid is 53
        /// and 上次商品发货准备时间 is 56.
        /// </summary>
        public static DataTable SetItemDt()
        {
            DataTable table = new DataTable("ItemData");
            DataColumn column = new DataColumn("商品类别", typeof(string));
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("商品id", typeof(string));
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("商品数字id", typeof(string));
            table.Columns.Add(column3);
            // Flag columns such as 是否主产品 at ordinal 3 are strings too. The table keeps whatever
            // text a caller writes and defines no set of allowed values.
            DataColumn column4 = new DataColumn("是否主产品", typeof(string));
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("子产品存在", typeof(string));
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("商品属性", typeof(string));
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("品牌", typeof(string));
            table.Columns.Add(column7);
            DataColumn column8 = new DataColumn("分类", typeof(string));
            table.Columns.Add(column8);
            DataColumn column9 = new DataColumn("品名", typeof(string));
            table.Columns.Add(column9);
            DataColumn column10 = new DataColumn("条形码", typeof(string));
            table.Columns.Add(column10);
            DataColumn column11 = new DataColumn("规格", typeof(string));
            table.Columns.Add(column11);
            // 市场价 at ordinal 11 and the other price columns below are strings, so a DataView sort
            // on them puts "100" before "20".
            DataColumn column12 = new DataColumn("市场价", typeof(string));
            table.Columns.Add(column12);
            DataColumn column13 = new DataColumn("库存数量", typeof(string));
            table.Columns.Add(column13);
            DataColumn column14 = new DataColumn("图片地址", typeof(string));
            table.Columns.Add(column14);
            DataColumn column15 = new DataColumn("销售价格", typeof(string));
            table.Columns.Add(column15);
            DataColumn column16 = new DataColumn("产品编号", typeof(string));
            table.Columns.Add(column16);
            DataColumn column17 = new DataColumn("进货价", typeof(string));
            table.Columns.Add(column17);
            DataColumn column18 = new DataColumn("是否套装", typeof(string));
            table.Columns.Add(column18);
            DataColumn column19 = new DataColumn("厂家货号", typeof(string));
            table.Columns.Add(column19);
            DataColumn column20 = new DataColumn("产品简介", typeof(string));
            table.Columns.Add(column20);
            DataColumn column21 = new DataColumn("建议零售价格", typeof(string));
            table.Columns.Add(column21);
            DataColumn column22 = new DataColumn("等级二价格", typeof(string));
            table.Columns.Add(column22);
            DataColumn column23 = new DataColumn("等级三价格", typeof(string));
            table.Columns.Add(column23);
            DataColumn column24 = new DataColumn("等级四价格", typeof(string));
            table.Columns.Add(column24);
            DataColumn column25 = new DataColumn("等级五价格", typeof(string));
            table.Columns.Add(column25);
            DataColumn column26 = new DataColumn("等级六价格", typeof(string));
            table.Columns.Add(column26);
            // 重量 at ordinal 26, and the two dates that follow at 27 and 28, are also text, and a
            // number or date written to them is not checked for format.
            DataColumn column27 = new DataColumn("重量", typeof(string));
            table.Columns.Add(column27);
            DataColumn column28 = new DataColumn("上架日期", typeof(string));
            table.Columns.Add(column28);
            DataColumn column29 = new DataColumn("下架日期", typeof(string));
            table.Columns.Add(column29);
            DataColumn column30 = new DataColumn("产品所属", typeof(string));
            table.Columns.Add(column30);
            DataColumn column31 = new DataColumn("产品销售属性", typeof(string));
            table.Columns.Add(column31);
            DataColumn column32 = new DataColumn("单品销售属性", typeof(string));
            table.Columns.Add(column32);
            DataColumn column33 = new DataColumn("匹配", typeof(string));
            table.Columns.Add(column33);
            DataColumn column34 = new DataColumn("产品状态", typeof(string));
            table.Columns.Add(column34);
            DataColumn column35 = new DataColumn("淘宝30天销售", typeof(string));
            table.Columns.Add(column35);
            DataColumn column36 = new DataColumn("销售属性名", typeof(string));
            table.Columns.Add(column36);
            DataColumn column37 = new DataColumn("货号", typeof(string));
            table.Columns.Add(column37);
            DataColumn column38 = new DataColumn("自定义类别", typeof(string));
            table.Columns.Add(column38);
            DataColumn column39 = new DataColumn("品牌id", typeof(string));
            table.Columns.Add(column39);
            DataColumn column40 = new DataColumn("主商家编码", typeof(string));
            table.Columns.Add(column40);
            DataColumn column41 = new DataColumn("宝贝地址", typeof(string));
            table.Columns.Add(column41);
            DataColumn column42 = new DataColumn("宝贝编辑地址", typeof(string));
            table.Columns.Add(column42);
            DataColumn column43 = new DataColumn("警戒库存", typeof(string));
            table.Columns.Add(column43);
            DataColumn column44 = new DataColumn("采购次数", typeof(string));
            table.Columns.Add(column44);
            DataColumn column45 = new DataColumn("修改时间", typeof(string));
            table.Columns.Add(column45);
            // 店铺编号 (ordinal 45) and 平台类型 (ordinal 46) reuse the names found at ordinals 1 and 2 of
            // the RefundsData layout.
            DataColumn column46 = new DataColumn("店铺编号", typeof(string));
            table.Columns.Add(column46);
            DataColumn column47 = new DataColumn("平台类型", typeof(string));
            table.Columns.Add(column47);
            DataColumn column48 = new DataColumn("保修类型", typeof(string));
            table.Columns.Add(column48);
            DataColumn column49 = new DataColumn("包退类型", typeof(string));
            table.Columns.Add(column49);
            DataColumn column50 = new DataColumn("是否支持COD", typeof(string));
            table.Columns.Add(column50);
            DataColumn column51 = new DataColumn("销售属性值类", typeof(string));
            table.Columns.Add(column51);
            DataColumn column52 = new DataColumn("销售属性", typeof(string));
            table.Columns.Add(column52);
            DataColumn column53 = new DataColumn("销售属性值顺序", typeof(string));
            table.Columns.Add(column53);
            DataColumn column54 = new DataColumn("skuid", typeof(string));
            table.Columns.Add(column54);
            DataColumn column55 = new DataColumn("配送渠道", typeof(string));
            table.Columns.Add(column55);
            DataColumn column56 = new DataColumn("商品发货准备时间", typeof(string));
            table.Columns.Add(column56);
            DataColumn column57 = new DataColumn("上次商品发货准备时间", typeof(string));
            table.Columns.Add(column57);
            return table;
        }

        /// <summary>
        /// Returns a table named TradeRate with fourteen string columns. Each column is created
        /// inside its Add call, so no DataColumn variable is kept, and the ordinals follow the call
        /// order, from 交易编号 at 0 to 校验码 at 13.
        /// </summary>
        public static DataTable SetTradeRateDt()
        {
            DataTable table = new DataTable("TradeRate");
            table.Columns.Add(new DataColumn("交易编号", typeof(string)));
            table.Columns.Add(new DataColumn("子订单ID", typeof(string)));
            table.Columns.Add(new DataColumn("评价者角色", typeof(string)));
            table.Columns.Add(new DataColumn("评价者昵称", typeof(string)));
            table.Columns.Add(new DataColumn("评价结果", typeof(string)));
            table.Columns.Add(new DataColumn("评价创建时间", typeof(string)));
            table.Columns.Add(new DataColumn("被评价者昵称", typeof(string)));
            table.Columns.Add(new DataColumn("商品标题", typeof(string)));
            table.Columns.Add(new DataColumn("商品价格", typeof(string)));
            table.Columns.Add(new DataColumn("评价内容", typeof(string)));
            table.Columns.Add(new DataColumn("评价解释", typeof(string)));
            // 是否用于记分 is a string column like the rest, so any check against it compares text
            // rather than a boolean.
            table.Columns.Add(new DataColumn("是否用于记分", typeof(string)));
            table.Columns.Add(new DataColumn("商品数字ID", typeof(string)));
            table.Columns.Add(new DataColumn("校验码", typeof(string)));
            return table;
        }

        /// <summary>
        /// Refund list layout of 002's Refunds, set on the table the caller keeps: its rows and
        /// columns are dropped first, so each run starts empty. The three times are DateTime.
        /// </summary>
        public static void SetRefundsDt(DataTable table)
        {
            // Reset also drops indexes and relations, so anything the caller attached to the old
            // columns, such as a primary key or an expression column, has to be set up again after
            // this call. A null table fails here, before any column is added.
            table.Reset();
            // Add(name, type) creates each DataColumn itself, and the first seven names become
            // string columns at ordinals 0 through 6, in array order.
            foreach (string name in new[] { "退款单号", "店铺ID", "淘宝交易单号", "子订单号", "交易总金额", "买家昵称", "卖家昵称" })
                table.Columns.Add(name, typeof(string));
            // The two times sit at ordinals 7 and 8. A DateTime or DBNull can be stored directly,
            // and a string is converted on assignment; a string that can't be read as a date makes
            // the assignment throw.
            table.Columns.Add("退款申请时间", typeof(DateTime));
            table.Columns.Add("更新时间", typeof(DateTime));
            // Eleven more string columns follow, at ordinals 9 through 19.
            foreach (string name in new[] { "订单交易状态", "退款状态", "货物状态", "买家是否需要退货", "退还金额", "支付给卖家的金额", "退款原因", "退款说明", "商品标题", "提醒的类型", "是否存在超时" })
                table.Columns.Add(name, typeof(string));
            // 超时时间 closes the layout at ordinal 20, for 21 columns in all; SetRefundsItemDt keeps
            // a column with the same name as a string instead.
            table.Columns.Add("超时时间", typeof(DateTime));
        }

        /// <summary>
        /// This overload builds a separate, new table named RefundsData with twelve columns,
        /// unrelated to the layout that the other overload puts on a caller's table. Each
        /// DataColumn is given only a name, and a DataColumn created without a type defaults to
        /// string, so all twelve columns, including the two times at 8 and 9, are strings in
        /// declaration order.
        /// </summary>
        public static DataTable SetRefundsDt()
        {
            DataTable table = new DataTable("RefundsData");
            DataColumn column = new DataColumn("退款单号");
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("店铺编号");
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("平台类型");
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("外部订单编号");
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("买家会员名");
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("卖家昵称");
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("退款状态");
            table.Columns.Add(column7);
            DataColumn column8 = new DataColumn("订单状态");
            table.Columns.Add(column8);
            DataColumn column9 = new DataColumn("退款申请时间");
            table.Columns.Add(column9);
            DataColumn column10 = new DataColumn("退款更新时间");
            table.Columns.Add(column10);
            DataColumn column11 = new DataColumn("买家是否需要退货");
            table.Columns.Add(column11);
            // 验证码 is ordinal 11, the last column.
            DataColumn column12 = new DataColumn("验证码");
            table.Columns.Add(column12);
            return table;
        }

        /// <summary>
        /// Returns a table named RefundsItemData with 28 columns created without a type, and
        /// therefore strings, added in declaration order. Each ordinal is the variable number minus
        /// one: 退款单号 is 0, 商品id is 10 and 超时时间 is 27. The amounts, price and quantity are all text.
        /// </summary>
        public static DataTable SetRefundsItemDt()
        {
            DataTable table = new DataTable("RefundsItemData");
            // 退款单号 at ordinal 0 and 店铺编号 at ordinal 1 match the first two columns of both
            // RefundsData and RefundsMessageData.
            DataColumn column = new DataColumn("退款单号");
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("店铺编号");
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("支付宝交易号");
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("子订单号");
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("买家实际支付金额");
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("退款金额");
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("货物状态");
            table.Columns.Add(column7);
            DataColumn column8 = new DataColumn("支付给卖家的金额");
            table.Columns.Add(column8);
            DataColumn column9 = new DataColumn("退款原因");
            table.Columns.Add(column9);
            DataColumn column10 = new DataColumn("退款说明");
            table.Columns.Add(column10);
            DataColumn column11 = new DataColumn("商品id");
            table.Columns.Add(column11);
            DataColumn column12 = new DataColumn("标题");
            table.Columns.Add(column12);
            DataColumn column13 = new DataColumn("价格");
            table.Columns.Add(column13);
            DataColumn column14 = new DataColumn("购买数量");
            table.Columns.Add(column14);
            DataColumn column15 = new DataColumn("退货时间");
            table.Columns.Add(column15);
            DataColumn column16 = new DataColumn("物流公司名称");
            table.Columns.Add(column16);
            DataColumn column17 = new DataColumn("退货运单号");
            table.Columns.Add(column17);
            DataColumn column18 = new DataColumn("卖家收货地址");
            table.Columns.Add(column18);
            DataColumn column19 = new DataColumn("物流方式");
            table.Columns.Add(column19);
            DataColumn column20 = new DataColumn("退款阶段");
            table.Columns.Add(column20);
            DataColumn column21 = new DataColumn("退款版本号");
            table.Columns.Add(column21);
            DataColumn column22 = new DataColumn("退款约束");
            table.Columns.Add(column22);
            DataColumn column23 = new DataColumn("退款扩展属性");
            table.Columns.Add(column23);
            DataColumn column24 = new DataColumn("规格");
            table.Columns.Add(column24);
            DataColumn column25 = new DataColumn("外部商家编码");
            table.Columns.Add(column25);
            DataColumn column26 = new DataColumn("提醒的类型");
            table.Columns.Add(column26);
            DataColumn column27 = new DataColumn("是否存在超时");
            table.Columns.Add(column27);
            DataColumn column28 = new DataColumn("超时时间");
            table.Columns.Add(column28);
            return table;
        }

        /// <summary>
        /// Returns a table named RefundsMessageData with eleven string columns in declaration
        /// order, from 退款单号 at 0 to 图片链接地址 at 10; the creation time at ordinal 6 is text.
        /// </summary>
        public static DataTable SetRefundsMessageDt()
        {
            DataTable table = new DataTable("RefundsMessageData");
            DataColumn column = new DataColumn("退款单号");
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("店铺编号");
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("留言编号");
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("留言者编号");
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("留言者昵称");
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("留言内容");
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("留言创建时间");
            table.Columns.Add(column7);
            DataColumn column8 = new DataColumn("退款类型");
            table.Columns.Add(column8);
            DataColumn column9 = new DataColumn("退款阶段");
            table.Columns.Add(column9);
            DataColumn column10 = new DataColumn("留言者身份");
            table.Columns.Add(column10);
            DataColumn column11 = new DataColumn("图片链接地址");
            table.Columns.Add(column11);
            return table;
        }

        /// <summary>
        /// Returns a new table with 33 string columns in declaration order, so each ordinal is the
        /// variable number minus one: 提示 is 0, 系统退款单号 1, 订单编号 3 and 买家ID 32. Its refund numbers at
        /// ordinals 1 and 2 carry the same names as the first two columns of the item layout built
        /// next.
        /// </summary>
        public static DataTable SetPaiPaiRefundsDt()
        {
            DataTable table = new DataTable("PaiPaiRefundsData");
            // 提示 heads the table at ordinal 0, ahead of the refund numbers. It has no default
            // value, so it stays DBNull on a new row until a value is written.
            DataColumn column = new DataColumn("提示", typeof(string));
            table.Columns.Add(column);
            DataColumn column2 = new DataColumn("系统退款单号", typeof(string));
            table.Columns.Add(column2);
            DataColumn column3 = new DataColumn("外部退款单号", typeof(string));
            table.Columns.Add(column3);
            DataColumn column4 = new DataColumn("订单编号", typeof(string));
            table.Columns.Add(column4);
            DataColumn column5 = new DataColumn("外部订单编号", typeof(string));
            table.Columns.Add(column5);
            DataColumn column6 = new DataColumn("申请退款时间", typeof(string));
            table.Columns.Add(column6);
            DataColumn column7 = new DataColumn("处理状态", typeof(string));
            table.Columns.Add(column7);
            DataColumn column8 = new DataColumn("外部退款状态", typeof(string));
            table.Columns.Add(column8);
            DataColumn column9 = new DataColumn("退款总金额", typeof(string));
            table.Columns.Add(column9);
            DataColumn column10 = new DataColumn("退款原因", typeof(string));
            table.Columns.Add(column10);
            DataColumn column11 = new DataColumn("退款说明", typeof(string));
            table.Columns.Add(column11);
            DataColumn column12 = new DataColumn("退回快递单号", typeof(string));
            table.Columns.Add(column12);
            DataColumn column13 = new DataColumn("退回快递公司", typeof(string));
            table.Columns.Add(column13);
            DataColumn column14 = new DataColumn("退款提醒类型", typeof(string));
            table.Columns.Add(column14);
            DataColumn column15 = new DataColumn("是否存在超时", typeof(string));
            table.Columns.Add(column15);
            DataColumn column16 = new DataColumn("退款状态", typeof(string));
            table.Columns.Add(column16);
            DataColumn column17 = new DataColumn("退货状态", typeof(string));
            table.Columns.Add(column17);
            DataColumn column18 = new DataColumn("退款单类型", typeof(string));
            table.Columns.Add(column18);
            DataColumn column19 = new DataColumn("交易账号", typeof(string));
            table.Columns.Add(column19);
            DataColumn column20 = new DataColumn("外部订单交易状态", typeof(string));
            table.Columns.Add(column20);
            DataColumn column21 = new DataColumn("备注", typeof(string));
            table.Columns.Add(column21);
            DataColumn column22 = new DataColumn("同意退货时间", typeof(string));
            table.Columns.Add(column22);
            DataColumn column23 = new DataColumn("买家发送退货时间", typeof(string));
            table.Columns.Add(column23);
            DataColumn column24 = new DataColumn("最后更新时间", typeof(string));
            table.Columns.Add(column24);
            DataColumn column25 = new DataColumn("卖家拒绝时间", typeof(string));
            table.Columns.Add(column25);
            DataColumn column26 = new DataColumn("买家退货留言", typeof(string));
            table.Columns.Add(column26);
            DataColumn column27 = new DataColumn("卖家同意退货留言", typeof(string));
            table.Columns.Add(column27);
            DataColumn column28 = new DataColumn("卖家同步退款留言", typeof(string));
            table.Columns.Add(column28);
            DataColumn column29 = new DataColumn("退款结束时间", typeof(string));
            table.Columns.Add(column29);
            DataColumn column30 = new DataColumn("退货入库状态", typeof(string));
            table.Columns.Add(column30);
            DataColumn column31 = new DataColumn("退货到货员", typeof(string));
            table.Columns.Add(column31);
            DataColumn column32 = new DataColumn("退货到货时间", typeof(string));
            table.Columns.Add(column32);
            DataColumn column33 = new DataColumn("买家ID", typeof(string));
            table.Columns.Add(column33);
            return table;
        }

        /// <summary>
        /// Returns a new table with ten string columns, all declared first and then added in the
        /// same order, so each ordinal is the variable number minus one. 系统退款单号 and 外部退款单号 at 0 and
        /// 1 match ordinals 1 and 2 of the table above, and the quantity and amount at 7 and 8 are
        /// text.
        /// </summary>
        public static DataTable SetPaiPaiRefundsItemDt()
        {
            DataTable table = new DataTable("PaiPaiRefundsItem");
            DataColumn column = new DataColumn("系统退款单号", typeof(string));
            DataColumn column2 = new DataColumn("外部退款单号", typeof(string));
            DataColumn column3 = new DataColumn("产品明细编号", typeof(string));
            DataColumn column4 = new DataColumn("子订单号", typeof(string));
            DataColumn column5 = new DataColumn("网店品名", typeof(string));
            DataColumn column6 = new DataColumn("是否需要退货", typeof(string));
            DataColumn column7 = new DataColumn("货物状态", typeof(string));
            DataColumn column8 = new DataColumn("退货数量", typeof(string));
            DataColumn column9 = new DataColumn("退还金额", typeof(string));
            DataColumn column10 = new DataColumn("条形码", typeof(string));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            return table;
        }

        /// <summary>
        /// Appends 27 columns to the end of the caller's table without clearing it, so their
        /// ordinals start at the table's existing column count; on a table that already has 5
        /// columns, Objpy lands at 5 and AC0106 at 31. There are no checks first: a null table
        /// fails at the first Add, and a name that already exists makes Add throw
        /// DuplicateNameException at that column, leaving in place the columns added before it.
        /// </summary>
        public static void FinancialDT(DataTable refundsDT)
        {
            DataColumn column = new DataColumn("Objpy", typeof(string));
            refundsDT.Columns.Add(column);
            DataColumn column2 = new DataColumn("AM0069", typeof(string));
            refundsDT.Columns.Add(column2);
            DataColumn column3 = new DataColumn("AM0070", typeof(string));
            refundsDT.Columns.Add(column3);
            DataColumn column4 = new DataColumn("AM0071", typeof(string));
            refundsDT.Columns.Add(column4);
            DataColumn column5 = new DataColumn("Objexplain", typeof(string));
            refundsDT.Columns.Add(column5);
            DataColumn column6 = new DataColumn("AC0101", typeof(string));
            refundsDT.Columns.Add(column6);
            // AQ0026, AQ0027 and AQ0028 are DateTime columns, so a value stored in them must be a
            // DateTime, DBNull, or a string that converts to a date; anything else makes the
            // assignment throw.
            DataColumn column7 = new DataColumn("AQ0026", typeof(DateTime));
            refundsDT.Columns.Add(column7);
            DataColumn column8 = new DataColumn("AQ0027", typeof(DateTime));
            refundsDT.Columns.Add(column8);
            DataColumn column9 = new DataColumn("AQ0028", typeof(DateTime));
            refundsDT.Columns.Add(column9);
            DataColumn column10 = new DataColumn("AM0072", typeof(string));
            refundsDT.Columns.Add(column10);
            DataColumn column11 = new DataColumn("AM0073", typeof(string));
            refundsDT.Columns.Add(column11);
            DataColumn column12 = new DataColumn("AM0074", typeof(string));
            refundsDT.Columns.Add(column12);
            DataColumn column13 = new DataColumn("AM0075", typeof(string));
            refundsDT.Columns.Add(column13);
            DataColumn column14 = new DataColumn("AM0076", typeof(string));
            refundsDT.Columns.Add(column14);
            // AI0060 is the only int column. A value such as "12" converts on assignment, while an
            // empty string or "1.5" does not convert and makes the assignment throw.
            DataColumn column15 = new DataColumn("AI0060", typeof(int));
            refundsDT.Columns.Add(column15);
            // The twelve columns from EM0945 to AC0106 have the same names, in the same order, as
            // the last twelve columns that FinancialAmountDT adds.
            DataColumn column16 = new DataColumn("EM0945", typeof(string));
            refundsDT.Columns.Add(column16);
            DataColumn column17 = new DataColumn("AC0102", typeof(string));
            refundsDT.Columns.Add(column17);
            DataColumn column18 = new DataColumn("AC0104", typeof(string));
            refundsDT.Columns.Add(column18);
            DataColumn column19 = new DataColumn("AM0023", typeof(string));
            refundsDT.Columns.Add(column19);
            DataColumn column20 = new DataColumn("AC0107", typeof(string));
            refundsDT.Columns.Add(column20);
            DataColumn column21 = new DataColumn("EC0155", typeof(string));
            refundsDT.Columns.Add(column21);
            DataColumn column22 = new DataColumn("AC0103", typeof(string));
            refundsDT.Columns.Add(column22);
            DataColumn column23 = new DataColumn("EI0734", typeof(string));
            refundsDT.Columns.Add(column23);
            DataColumn column24 = new DataColumn("AM0024", typeof(string));
            refundsDT.Columns.Add(column24);
            DataColumn column25 = new DataColumn("AM0077", typeof(string));
            refundsDT.Columns.Add(column25);
            DataColumn column26 = new DataColumn("AC0105", typeof(string));
            refundsDT.Columns.Add(column26);
            DataColumn column27 = new DataColumn("AC0106", typeof(string));
            refundsDT.Columns.Add(column27);
        }

        /// <summary>
        /// Appends fourteen string columns to the end of the caller's table and behaves like
        /// FinancialDT on null or duplicate input. Every name it adds also appears in FinancialDT,
        /// so if both run on one table, whichever runs second throws DuplicateNameException at its
        /// first Add, Objpy, before it adds anything.
        /// </summary>
        public static void FinancialAmountDT(DataTable refundsDT)
        {
            // None of the DateTime or int columns from FinancialDT appear here; Objpy and
            // Objexplain take the first two new ordinals, and the rest follow in FinancialDT's
            // order.
            DataColumn column = new DataColumn("Objpy", typeof(string));
            refundsDT.Columns.Add(column);
            DataColumn column2 = new DataColumn("Objexplain", typeof(string));
            refundsDT.Columns.Add(column2);
            DataColumn column3 = new DataColumn("EM0945", typeof(string));
            refundsDT.Columns.Add(column3);
            DataColumn column4 = new DataColumn("AC0102", typeof(string));
            refundsDT.Columns.Add(column4);
            DataColumn column5 = new DataColumn("AC0104", typeof(string));
            refundsDT.Columns.Add(column5);
            DataColumn column6 = new DataColumn("AM0023", typeof(string));
            refundsDT.Columns.Add(column6);
            DataColumn column7 = new DataColumn("AC0107", typeof(string));
            refundsDT.Columns.Add(column7);
            DataColumn column8 = new DataColumn("EC0155", typeof(string));
            refundsDT.Columns.Add(column8);
            DataColumn column9 = new DataColumn("AC0103", typeof(string));
            refundsDT.Columns.Add(column9);
            DataColumn column10 = new DataColumn("EI0734", typeof(string));
            refundsDT.Columns.Add(column10);
            DataColumn column11 = new DataColumn("AM0024", typeof(string));
            refundsDT.Columns.Add(column11);
            DataColumn column12 = new DataColumn("AM0077", typeof(string));
            refundsDT.Columns.Add(column12);
            DataColumn column13 = new DataColumn("AC0105", typeof(string));
            refundsDT.Columns.Add(column13);
            DataColumn column14 = new DataColumn("AC0106", typeof(string));
            refundsDT.Columns.Add(column14);
        }

        /// <summary>
        /// Returns a table named TradeFavorabl with ten string columns in declaration order, from
        /// 订单编号 at 0 to 备注 at 9. The discount amount at 3 and the quantity at 6 are text.
        /// </summary>
        public static DataTable SetTradePromotionDt()
        {
            DataTable table = new DataTable("TradeFavorabl");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("id", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("优惠信息名称", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("优惠金额", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("满送商品名称", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("宝贝id", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("数量", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("优惠描述", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("优惠id", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("备注", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            return table;
        }

        /// <summary>
        /// Reads nothing from outside: returns a new, empty table named shopToken with five string
        /// columns in declaration order. The expiry time at ordinal 4 is text, so deciding whether
        /// a token has expired means parsing it, because a string comparison orders by character.
        /// </summary>
        public static DataTable GetFreshenToken()
        {
            DataTable table = new DataTable("shopToken");
            DataColumn column = new DataColumn("店铺编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("平台类型", Type.GetType("System.String"));
            // The refresh token and apptoken sit at ordinals 2 and 3, after the shop number and
            // platform type at 0 and 1.
            DataColumn column3 = new DataColumn("刷新令牌", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("apptoken", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("到期时间", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            return table;
        }

        /// <summary>
        /// Returns a table named PayAccount with eleven string columns in declaration order: 商家订单号
        /// 0, 账户余额 2, 支出金额 7, 收款金额 9 and 对方账号 10. Because the balance and both amounts are strings,
        /// an aggregate such as Sum in DataTable.Compute won't accept them, and totals need each
        /// value parsed first.
        /// </summary>
        public static DataTable SetPayAccountDt()
        {
            DataTable table = new DataTable("PayAccount");
            DataColumn column = new DataColumn("商家订单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("业务流水号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("账户余额", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("备注", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("交易日期", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("自己帐号", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("业务类型", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("支出金额", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("财务类型", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("收款金额", Type.GetType("System.String"));
            DataColumn column11 = new DataColumn("对方账号", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            table.Columns.Add(column11);
            return table;
        }

        /// <summary>
        /// Returns a table named TradeServerList with five string columns: 订单编号 at 0, then 安装服务商名称,
        /// 安装服务商代码, 安装服务类型 and 是否自有物流 at 1 to 4, the same four names that SetShopServerList puts at
        /// 0 to 3.
        /// </summary>
        public static DataTable SetTradeServerList()
        {
            DataTable table = new DataTable("TradeServerList");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("安装服务商名称", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("安装服务商代码", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("安装服务类型", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("是否自有物流", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            return table;
        }

        /// <summary>
        /// Returns a table named OrderJZList with five string columns: 订单编号 at 0, then the provider
        /// name and code at 1 and 2 as in TradeServerList, followed by two 是否 flag columns at 3 and
        /// 4, held as text.
        /// </summary>
        public static DataTable SetOrderJZList()
        {
            DataTable table = new DataTable("OrderJZList");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("安装服务商名称", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("安装服务商代码", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("是否家装绑定的默认安装公司", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("是否支持安装", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            return table;
        }

        /// <summary>
        /// Returns a table named ShopServerList with five string columns. It has no order number,
        /// so the provider name and code sit at ordinals 0 and 1 rather than 1 and 2, and it adds
        /// 安装服务商简称 at 4.
        /// </summary>
        public static DataTable SetShopServerList()
        {
            DataTable table = new DataTable("ShopServerList");
            DataColumn column = new DataColumn("安装服务商名称", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("安装服务商代码", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("安装服务类型", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("是否自有物流", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("安装服务商简称", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            return table;
        }

        /// <summary>
        /// Returns a table named ShopJZList with only the provider name and code, at ordinals 0 and
        /// 1, the same two names that open ShopServerList.
        /// </summary>
        public static DataTable SetShopJZList()
        {
            DataTable table = new DataTable("ShopJZList");
            DataColumn column = new DataColumn("安装服务商名称", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("安装服务商代码", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            return table;
        }

        /// <summary>
        /// Returns a table named ShopLogisticList with four string columns. SetShopLogisticList
        /// uses the same TableName and the same first three columns, so a DataSet can hold only one
        /// of the two under that name, and adding the other throws DuplicateNameException.
        /// </summary>
        public static DataTable SetLogisticList()
        {
            DataTable table = new DataTable("ShopLogisticList");
            DataColumn column = new DataColumn("物流服务商名称", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("物流服务商代码", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("物流服务类型", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("是否自有物流", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            return table;
        }

        /// <summary>
        /// Builds the same TableName and first three columns as SetLogisticList; only ordinal 3
        /// differs, 是否快递标示 here against 是否自有物流 there. A row copied by position between the two
        /// tables therefore puts one flag's value under the other's name.
        /// </summary>
        public static DataTable SetShopLogisticList()
        {
            DataTable table = new DataTable("ShopLogisticList");
            DataColumn column = new DataColumn("物流服务商名称", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("物流服务商代码", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("物流服务类型", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("是否快递标示", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            return table;
        }

        /// <summary>
        /// Returns a table named OrderPreferential with ten string columns in declaration order:
        /// the main order number at 0 and the sub-order number at 1. The discount amount at 5 and
        /// the gift quantity at 8 are text.
        /// </summary>
        public static DataTable SetOrderPreferentialDt()
        {
            DataTable table = new DataTable("OrderPreferential");
            DataColumn column = new DataColumn("交易主订单号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("交易子订单编号", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("承担优惠类型", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("优惠ID", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("优惠信息名称", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("优惠金额", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("礼品商品名称", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("礼品商品ID", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("礼品商品数量", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("优惠活动描述", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            return table;
        }

        /// <summary>
        /// Returns a new unnamed table with eight string columns: 退款单号 at 0, 是否成功 at 1, two code
        /// columns and two description columns at 2 to 5, and the request parameters and returned
        /// result at 6 and 7.
        /// </summary>
        public static DataTable CreateAfterSalesTable()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("退款单号", Type.GetType("System.String"));
            // 是否成功 is a string, so a success check compares text rather than reading a bool.
            DataColumn column2 = new DataColumn("是否成功", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("代码", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("英文描述", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("英文代码", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("描述", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("请求参数", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("返回结果", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            return table;
        }

        /// <summary>
        /// Returns a new unnamed table with sixteen string columns in declaration order: 地址库ID at
        /// 0, the province, city and district at 2 to 4, the three 是否默认 flags at 12 to 14 and 修改时间
        /// at 15. The flags are text, so a filter for the default address has to match the stored
        /// string exactly.
        /// </summary>
        public static DataTable GetAddressTable()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("地址库ID", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("联系人姓名", Type.GetType("System.String"));
            DataColumn column3 = new DataColumn("省", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("市", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("区县", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("详细街道地址", Type.GetType("System.String"));
            DataColumn column7 = new DataColumn("邮政编码", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("电话", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("手机", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("公司名称", Type.GetType("System.String"));
            DataColumn column11 = new DataColumn("备注", Type.GetType("System.String"));
            DataColumn column12 = new DataColumn("区域ID", Type.GetType("System.String"));
            DataColumn column13 = new DataColumn("是否默认发货地址", Type.GetType("System.String"));
            DataColumn column14 = new DataColumn("是否默认取货地址", Type.GetType("System.String"));
            DataColumn column15 = new DataColumn("是否默认退货地址", Type.GetType("System.String"));
            DataColumn column16 = new DataColumn("修改时间", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            table.Columns.Add(column7);
            table.Columns.Add(column8);
            table.Columns.Add(column9);
            table.Columns.Add(column10);
            table.Columns.Add(column11);
            table.Columns.Add(column12);
            table.Columns.Add(column13);
            table.Columns.Add(column14);
            table.Columns.Add(column15);
            table.Columns.Add(column16);
            return table;
        }

        /// <summary>
        /// Returns a table named logisticsOrders with six string columns in declaration order. All
        /// six names also appear in the TradeItem layout, at ordinals 7, 16, 17, 14, 36 and 37
        /// rather than 0 to 5, so values moved between the two tables have to go by name, not by
        /// index.
        /// </summary>
        public static DataTable SetLogisticsOrders()
        {
            DataTable table = new DataTable("logisticsOrders");
            DataColumn column = new DataColumn("订单编号", Type.GetType("System.String"));
            DataColumn column2 = new DataColumn("子订单编号", Type.GetType("System.String"));
            // 外部系统编号 at ordinal 2 and 购买数量 at ordinal 3 are strings, as in the TradeItem layout,
            // so the quantity stays text when copied between them.
            DataColumn column3 = new DataColumn("外部系统编号", Type.GetType("System.String"));
            DataColumn column4 = new DataColumn("购买数量", Type.GetType("System.String"));
            DataColumn column5 = new DataColumn("菜鸟仓库编码", Type.GetType("System.String"));
            DataColumn column6 = new DataColumn("菜鸟仓库标识", Type.GetType("System.String"));
            table.Columns.Add(column);
            table.Columns.Add(column2);
            table.Columns.Add(column3);
            table.Columns.Add(column4);
            table.Columns.Add(column5);
            table.Columns.Add(column6);
            return table;
        }
    }
}
