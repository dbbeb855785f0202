/*
 * Holds two decimal values on top of the shared base model, both starting at zero.
 */
namespace TALVENO.MODEL
{
    public class WFPCODE_TD0510Model : PublicBaseModel
    {
        public WFPCODE_TD0510Model()
		{			
		}
		#region Model
		private decimal _em0949=0;
		private decimal _tn0030=0;
		public decimal EM0949
		{
			// Assigning the current value returns early without rewriting the field.
			set{ if(_em0949==value) return; _em0949=value;}
            get{return _em0949;}
		}
		public decimal TN0030
		{
			set{ if(_tn0030==value) return; _tn0030=value;}
            get{return _tn0030;}
		}
		#endregion Model
    }
}
