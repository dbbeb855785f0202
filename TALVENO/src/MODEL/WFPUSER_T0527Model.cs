/*
 * Holds one record's values as get/set properties over private backing fields, and derives from
 * PublicBaseModel. Every setter stores its argument unchanged and every getter returns the stored
 * field, so there is no validation, no shared state and no required call order. Strings start as
 * an empty string or null, nullable ints as 0, nullable bools as false or null, and the two
 * DateTime? fields as null, so a read on a new instance depends on each initializer.
 */
using System;
namespace TALVENO.MODEL 
{
	/// <summary>
    /// WFPUSER_T0527
	/// </summary>
    public class WFPUSER_T0527Model : PublicBaseModel
	{
        #region Model
        /// <summary>
        /// Fields up to _tc0009 start as "", 0 or false, so new models never give null for them.
        /// The fields after that start as null.
        /// </summary>
        private string _tc0027 = "";
		private string _ac2508 = "";
		private string _ec0141 = "";
		private string _ec0514 = "";
		private string _ec0516 = "";
		private string _tc0034 = "";
		private string _ec0142 = "";
		private string _ed1000 = "";
		private string _tc0028 = "";
		private string _key1 = "";
		private string _key2 = "";
		private string _key3 = "";
		private string _key4 = "";
		private string _tc0061 = "";
		/// <summary>
		/// Although it is nullable, it starts at 0, so a new model reports 0 rather than null, and
		/// only an explicit null assignment clears it.
		/// </summary>
		private int? _ti0012 = 0;
		private int? _ti0032 = 0;
		private bool? _enable = false;
		private string _ad0554 = "";
		private string _ac0016 = "";
		private string _td0006 = "";
		private string _td0554 = "";
		private int? _ti0033 = 0;
		private bool? _tb0002 = false;
		/// <summary>
		/// Has no initializer, so TD1005 is null on a new model even though the fields around it
		/// start as false or empty.
		/// </summary>
		private DateTime? _td1005;
		private bool? _tb0003 = false;
		private bool? _tb0004 = false;
		private bool? _tb0006 = false;
		private bool? _ab0010 = false;
		private bool? _tb0008 = false;
		private string _ac0555 = "";
		private string _ac0556 = "";
		private string _ac0557 = "";
		/// <summary>
		/// Unlike the neighbouring string fields _ac0555 to _ac0559, this one is an int? and starts
		/// at 0.
		/// </summary>
		private int? _ac0558 = 0;
		private string _ac0559 = "";
		private bool? _tb0009 = false;
		/// <summary>
		/// From here on the fields have no initializer, so their properties return null until they
		/// are set.
		/// </summary>
		private string _td0410;
		private string _key5;
		/// <summary>
		/// _tb0038, _tb0036 and _tb0037 start as null, while _tb0002 to _tb0009 start as false, so
		/// code that tests these flags must handle three states.
		/// </summary>
		private bool? _tb0038;
		private bool? _tb0036;
		private bool? _tb0037;
		private string _tc0297;
		private string _tc0335;
		/// <summary>
		/// Kept as a plain string: the setter stores it and the getter returns it exactly as given.
		/// </summary>
		private string _pwd;
		private string _ec0133;
		private string _tc0102;
		private DateTime? _tq0023;
		private string _tc0372;
        /// <summary>
        /// rowver is an int here but a long in WFPUSER_T0401Model, so values cannot be moved
        /// between the two without a cast.
        /// </summary>
        private int _rowver;
		/// <summary>
		/// Empty, so every starting value comes from the field initializers, and _rowver starts at
		/// 0 as an int's default.
		/// </summary>
		public WFPUSER_T0527Model()
		{}
		#region Model
		public string TC0027
		{
			set{ _tc0027=value;}
			get{return _tc0027;}
		}
		public string AC2508
		{
			set{ _ac2508=value;}
			get{return _ac2508;}
		}
		public string EC0141
		{
			set{ _ec0141=value;}
			get{return _ec0141;}
		}
		public string EC0514
		{
			set{ _ec0514=value;}
			get{return _ec0514;}
		}
		public string EC0516
		{
			set{ _ec0516=value;}
			get{return _ec0516;}
		}
		public string TC0034
		{
			set{ _tc0034=value;}
			get{return _tc0034;}
		}
		public string EC0142
		{
			set{ _ec0142=value;}
			get{return _ec0142;}
		}
		public string ED1000
		{
			set{ _ed1000=value;}
			get{return _ed1000;}
		}
		public string TC0028
		{
			set{ _tc0028=value;}
			get{return _tc0028;}
		}
		/// <summary>
		/// Key1 to Key4 start as an empty string, but Key5 starts as null.
		/// </summary>
		public string Key1
		{
			set{ _key1=value;}
			get{return _key1;}
		}
		public string Key2
		{
			set{ _key2=value;}
			get{return _key2;}
		}
		public string Key3
		{
			set{ _key3=value;}
			get{return _key3;}
		}
		public string Key4
		{
			set{ _key4=value;}
			get{return _key4;}
		}
		public string TC0061
		{
			set{ _tc0061=value;}
			get{return _tc0061;}
		}
		public int? TI0012
		{
			set{ _ti0012=value;}
			get{return _ti0012;}
		}
		public int? TI0032
		{
			set{ _ti0032=value;}
			get{return _ti0032;}
		}
		/// <summary>
		/// Setting null replaces the false start value, and nothing turns it back into false.
		/// </summary>
		public bool? enable
		{
			set{ _enable=value;}
			get{return _enable;}
		}
		public string ad0554
		{
			set{ _ad0554=value;}
			get{return _ad0554;}
		}
		public string AC0016
		{
			set{ _ac0016=value;}
			get{return _ac0016;}
		}
		public string TD0006
		{
			set{ _td0006=value;}
			get{return _td0006;}
		}
		public string TD0554
		{
			set{ _td0554=value;}
			get{return _td0554;}
		}
		public int? TI0033
		{
			set{ _ti0033=value;}
			get{return _ti0033;}
		}
		public bool? TB0002
		{
			set{ _tb0002=value;}
			get{return _tb0002;}
		}
		/// <summary>
		/// This property and TQ0023 are both DateTime? and both return null on a new model.
		/// </summary>
		public DateTime? TD1005
		{
			set{ _td1005=value;}
			get{return _td1005;}
		}
		public bool? TB0003
		{
			set{ _tb0003=value;}
			get{return _tb0003;}
		}
		public bool? TB0004
		{
			set{ _tb0004=value;}
			get{return _tb0004;}
		}
		public bool? TB0006
		{
			set{ _tb0006=value;}
			get{return _tb0006;}
		}
		public bool? AB0010
		{
			set{ _ab0010=value;}
			get{return _ab0010;}
		}
		public bool? TB0008
		{
			set{ _tb0008=value;}
			get{return _tb0008;}
		}
		public string AC0555
		{
			set{ _ac0555=value;}
			get{return _ac0555;}
		}
		public string AC0556
		{
			set{ _ac0556=value;}
			get{return _ac0556;}
		}
		public string AC0557
		{
			set{ _ac0557=value;}
			get{return _ac0557;}
		}
		public int? AC0558
		{
			set{ _ac0558=value;}
			get{return _ac0558;}
		}
		public string AC0559
		{
			set{ _ac0559=value;}
			get{return _ac0559;}
		}
		public bool? TB0009
		{
			set{ _tb0009=value;}
			get{return _tb0009;}
		}
		public string TD0410
		{
			set{ _td0410=value;}
			get{return _td0410;}
		}
		public string Key5
		{
			set{ _key5=value;}
			get{return _key5;}
		}
		public bool? TB0038
		{
			set{ _tb0038=value;}
			get{return _tb0038;}
		}
		public bool? TB0036
		{
			set{ _tb0036=value;}
			get{return _tb0036;}
		}
		public bool? TB0037
		{
			set{ _tb0037=value;}
			get{return _tb0037;}
		}
		public string TC0297
		{
			set{ _tc0297=value;}
			get{return _tc0297;}
		}
		public string TC0335
		{
			set{ _tc0335=value;}
			get{return _tc0335;}
		}
		public string PWD
		{
			set{ _pwd=value;}
			get{return _pwd;}
		}
		public string EC0133
		{
			set{ _ec0133=value;}
			get{return _ec0133;}
		}
		public string TC0102
		{
			set{ _tc0102=value;}
			get{return _tc0102;}
		}
		public DateTime? TQ0023
		{
			set{ _tq0023=value;}
			get{return _tq0023;}
		}
		public string TC0372
		{
			set{ _tc0372=value;}
			get{return _tc0372;}
		}
		/// <summary>
		/// Row version value. Keep its type in line with the column it is read from.
		/// </summary>
		public int rowver
		{
			// Stores any int, including negatives, with no comparison to the value held before.
			set{ _rowver=value;}
			get{return _rowver;}
		}
		#endregion Model
        #endregion Model

	}
}
