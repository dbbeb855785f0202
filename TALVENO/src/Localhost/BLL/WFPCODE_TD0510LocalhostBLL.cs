/*
 * Reads one payment record through the DAL by name and copies two decimal columns into a
 * WFPCODE_TD0510Model. The class also holds an error text behind the Err property.
 */
using System;
using System.Data;
using System.Media;
using System.Web;
using System.Windows.Forms;
using TALVENO.MODEL;
using PelnoTix.View;
using TALVENO.Helper;
using TALVENO.Localhost.DAL;
namespace TALVENO.Localhost.BLL
{
    public class WFPCODE_TD0510LocalhostBLL
    {
 

        private  WFPCODE_TD0510LocalhostDAL Dal = new WFPCODE_TD0510LocalhostDAL();
        private string err = "";
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                // Assigning the value already held returns early; the stored value is the same
                // either way.
                if (err == value)
                {
                    return;
                }
                err = value;
            }
        }

    public WFPCODE_TD0510Model SelectPayInfoOne(string objname)
      {
           WFPCODE_TD0510Model model = new WFPCODE_TD0510Model();
          DataTable dt = Dal.SelectPayInfoOne(objname);             
          // With no rows, the model keeps its default values; otherwise only the first row is
          // read.
          if (dt.Rows.Count > 0)
          {
              DataRow item = dt.Rows[0];                    
                  // Empty text, which includes DBNull, maps to 0. Any other text goes through
                  // Convert.ToDecimal and throws if it is not numeric.
                  if (string.IsNullOrEmpty(item["EM0949"].ToString()))
                      model.EM0949 = 0;
                  else
                      model.EM0949 = Convert.ToDecimal(item["EM0949"].ToString());
                  if (string.IsNullOrEmpty(item["TN0030"].ToString()))
                      model.TN0030 = 0;
                  else
                      model.TN0030 = Convert.ToDecimal(item["TN0030"].ToString());
          }
          return model;
      }
    }

}
