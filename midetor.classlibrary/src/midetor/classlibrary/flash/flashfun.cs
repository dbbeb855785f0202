/*
 * Builds the root "chart" element of an XML chart definition from a DataTable whose first row
 * holds the settings. getAttribute reads one setting with a fallback. The node overload stamps
 * fixed attributes plus underscore-prefixed columns onto a caller's node. The file overload writes
 * a bare chart file, reloads it, sets attributes and saves it back. Only row zero is ever read.
 */
using System;
 
using System.Data;
 
using System.IO; 
using System.Text; 
 
using System.Xml; 
using System.Xml.Schema; 
using System.Windows.Forms; 
namespace midetor.classlibrary.flash
{
	/// <summary>
	/// flashfun 的摘要说明。
	/// </summary>
	internal class flashfun
	{
		/// <summary>
		/// Returns row 0's value for column atname as a string, or defvalue when the table is null,
		/// lacks that column or has no rows; e.g. caption "Sales" in row 0 gives "Sales", an empty
		/// table gives "".
		/// </summary>
		internal static string getAttribute(string atname, string defvalue, System.Data.DataTable mydttag)
		{
			if (mydttag!=null && mydttag.Columns.Contains(atname) && mydttag.Rows.Count>0) 
			{
                return mydttag.Rows[0][atname].ToString();
			}
			return defvalue;
		}
		/// <summary>
		/// root must be an XmlElement or each cast throws; every attribute comes from row 0 or its
		/// default.
		/// </summary>
		internal static void CreateXml(System.Data.DataTable mydttag ,ref System .Xml.XmlNode root)
		{
				((XmlElement)root).SetAttribute ("palette",getAttribute("palette","1",mydttag)  );
				((XmlElement)root).SetAttribute ("caption", getAttribute("caption", "", mydttag)  );  
				((XmlElement)root).SetAttribute ("shownames", getAttribute("shownames", "1", mydttag)  );  
				((XmlElement)root).SetAttribute ("showvalues", getAttribute("showvalues", "0", mydttag)  );  
				((XmlElement)root).SetAttribute ("numberPrefix",  getAttribute("numberPrefix", "", mydttag) );
				((XmlElement)root).SetAttribute ("numberSuffix",  getAttribute("numberSuffix", "", mydttag) );
				((XmlElement)root).SetAttribute ("showSum",  getAttribute("showSum", "1", mydttag) );
				((XmlElement)root).SetAttribute ("decimals",  getAttribute("decimals", "0", mydttag) );
				((XmlElement)root).SetAttribute ("overlapBars",  getAttribute("overlapBars", "0", mydttag) );
				((XmlElement)root).SetAttribute ("showShadow",  getAttribute("showShadow", "1", mydttag) );
				((XmlElement)root).SetAttribute ("formatNumberScale",  getAttribute("formatNumberScale", "0", mydttag) );
				((XmlElement)root).SetAttribute ("thousandSeparator",  getAttribute("thousandSeparator", ",", mydttag) );
				((XmlElement)root).SetAttribute ("divLineDecimalPrecision",  getAttribute("divLineDecimalPrecision", "2", mydttag) );
				((XmlElement)root).SetAttribute ("limitsDecimalPrecision",  getAttribute("limitsDecimalPrecision", "2", mydttag) );
				((XmlElement)root).SetAttribute ("formatNumber",  getAttribute("formatNumber", "0", mydttag) );
				// Runs after the fixed attributes, so a column "_caption" replaces the caption
				// just set, because SetAttribute overwrites an existing attribute.
				if (mydttag!=null &&  mydttag.Rows.Count >0)
				{
					for(int i =0;i <mydttag.Columns .Count;i++)
					{
						string colname = mydttag.Columns[i].ColumnName;
						// Column "_bgColor" becomes attribute "bgColor" holding row 0's value.
						if(colname.Substring(0,1) =="_")
						{
							((XmlElement)root).SetAttribute(colname.Substring(1,colname.Length-1),    mydttag.Rows[0][colname].ToString());
						} 
					}
				}
		}
		internal static void CreateXml(string  xmlfile,System.Data.DataTable mydttag )
		{ 
			XmlDocument  xmldoc = new  XmlDocument()  ; 
			FileInfo myfilep = new System.IO.FileInfo(xmlfile);
			// If the folder is missing, nothing is written and the caller gets no signal.
			if (myfilep.Directory.Exists ==false ) { return;}

			// Replaces any existing file at this path; WriteEndDocument closes the open chart
			// element, leaving an empty root.
			XmlTextWriter myxmlwr = new XmlTextWriter(xmlfile, Encoding.UTF8); 
			myxmlwr.WriteStartDocument(); 
			myxmlwr.WriteStartElement("chart");
			myxmlwr.WriteEndDocument();
 
			myxmlwr.Close();
			// Reloads the skeleton so the root can be edited through the DOM.
			xmldoc.Load(xmlfile);
			XmlElement  root = (XmlElement)xmldoc.SelectSingleNode("chart");
			root.SetAttribute ("palette",getAttribute("palette","1",mydttag)  );
				root.SetAttribute ("caption", getAttribute("caption", "", mydttag)  );  
				root.SetAttribute ("shownames", getAttribute("shownames", "1", mydttag)  );  
				root.SetAttribute ("showvalues", getAttribute("showvalues", "0", mydttag)  );  
				root.SetAttribute ("numberPrefix",  getAttribute("numberPrefix", "", mydttag) );
				root.SetAttribute ("numberSuffix",  getAttribute("numberSuffix", "", mydttag) );
				root.SetAttribute ("showSum",  getAttribute("showSum", "1", mydttag) );
				root.SetAttribute ("decimals",  getAttribute("decimals", "0", mydttag) );
				root.SetAttribute ("overlapBars",  getAttribute("overlapBars", "0", mydttag) );
				root.SetAttribute ("showShadow",  getAttribute("showShadow", "1", mydttag) );
				root.SetAttribute ("formatNumberScale",  getAttribute("formatNumberScale", "0", mydttag) );
				root.SetAttribute ("formatNumber",  getAttribute("formatNumber", "0", mydttag) );
			xmldoc.CreateElement("categories");
			// Overwrites the skeleton with the root and its attributes.
			xmldoc.Save(xmlfile);				
			return;
					 
		}
	}
}
