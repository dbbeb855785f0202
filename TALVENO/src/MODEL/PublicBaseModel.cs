/*
 * Plain data class: each of its eight private fields is exposed one-to-one by a get/set property,
 * and no property checks or transforms a value.
 */
namespace TALVENO.MODEL
{
  public  class PublicBaseModel
  {
      /// <summary>
      /// The constructor sets nothing, so the int properties start at 0 and the string properties
      /// at null until they are assigned.
      /// </summary>
      public PublicBaseModel()
		{}
		#region Model

		private int _objid;
		/// <summary>
		/// Parentid is a plain int; nothing here ties it to the Objid of another instance.
		/// </summary>
		private int _parentid;
		private string _objname;
		private string _objjc;
		private int _objorder;
		private string _objpy;
		private string _objexplain;
		private string _memo;
		/// <summary>
		/// 系统内码
		/// </summary>
		public int Objid
		{
          get { return _objid; }
          set { _objid = value; }
		}
		/// <summary>
		/// 上级编码
		/// </summary>
		public int Parentid
		{
          get { return _parentid; }
          set { _parentid = value; }
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Objname
		{
          get { return _objname; }
          set { _objname = value; }
		}
		/// <summary>
		/// 简称
		/// </summary>
		public string Objjc
		{
          get { return _objjc; }
          set { _objjc = value; }
		}
		/// <summary>
		/// 排序码
		/// </summary>
		public int Objorder
		{
          get { return _objorder; }
          set { _objorder = value; }
		}
		/// <summary>
		/// 拼音
		/// </summary>
		public string Objpy
		{
          get { return _objpy; }
          set { _objpy = value; }
		}
		/// <summary>
		/// 其他说明
		/// </summary>
		public string Objexplain
		{
          get { return _objexplain; }
          set { _objexplain = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Memo
		{
          get { return _memo; }
          set { _memo = value; }
		}
		#endregion Model
  }
}
