/*
 * Builds the caption shown for each entry in the designer's collection editor. It tries the string
 * default property of CollectionType first, then the value's type converter text, then the type
 * name.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace DrabeTra.CheckItemBox.Design
{
	internal class ItemCollectionEditor : CollectionEditor
	{
		public ItemCollectionEditor(Type type) : base(type)
		{
		}

		protected override string GetDisplayText(object value)
		{
			// A null entry shows an empty caption.
			if(value == null)
			{
				return string.Empty;
			}

			PropertyDescriptor prop = TypeDescriptor.GetDefaultProperty(CollectionType);

			if (prop != null && prop.PropertyType == typeof(string))
			{
				string text = (string) prop.GetValue(value);
				if (text != null && text.Length > 0)
				{
					return text;
				}
			}

			string s = TypeDescriptor.GetConverter(value).ConvertToString(value);
			// When the converter gives null or an empty string, the value's type name is used
			// instead.
			if (s == null || s.Length == 0)
			{
				return value.GetType().Name;
			}
			return s;
		}

	}
}
