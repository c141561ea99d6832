using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// Summary description for SelectFileEditor.
	/// </summary>
	public class SelectFileEditor : System.Drawing.Design.UITypeEditor
	{
		// Displays the UI for value selection.
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Return the editing style of Modal
			if( context != null && context.Instance != null)
			{
				// Modal shows the "..." button, which calls EditValue.
				return UITypeEditorEditStyle.Modal; 
			} 
			return base.GetEditStyle(context);
		}
		private IWindowsFormsEditorService _Service = null;

		// Displays the dialog.
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Return the value if the value isn't of type FileString that this editor can deal with.
			_Service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (_Service != null)
			{
				OpenFileDialog ed = new OpenFileDialog();

				// Use an instance of FileString as the value.
				FileString aFile = null;
				// Throws when context or its PropertyDescriptor is null. GetEditStyle only returns
				// Modal when context and its Instance are set.
				if (context.PropertyDescriptor.PropertyType == typeof(FileString) )
				{
					// Initialize a FileString object with the current value if the value is not empty.
					if (value != null)
					{
						aFile = (FileString)value;
						// The directory comes from the stored path. With RestoreDirectory set, the
						// working directory is put back after the dialog closes.
						ed.InitialDirectory = aFile.Path;
					}
					else
					{
						aFile = new FileString();
					}
				}
				else
				{
					// Any other property type must hold a string, or this cast throws.
					string l_String = (string)value;
					if (l_String != null && l_String.Length > 0)
					{
						ed.InitialDirectory = l_String;
					}
				}
				foreach (Attribute attr in context.PropertyDescriptor.Attributes)
				{
					// The filter comes from the first ParameterAttribute found, in the form
					// "desc|pattern". Without one, the dialog has no filter.
					if (attr.GetType() == typeof(ParameterAttribute))
					{
						string l_Filter = ((ParameterAttribute)attr).Parameter;
						ed.Filter = l_Filter;
						ed.FilterIndex = 1;
						break;
					}
				}
				ed.RestoreDirectory = true;
				if (ed.ShowDialog() == DialogResult.OK)
				{
					// Create a new FileString and return it to store in the PropertyGrid.
					if (context.PropertyDescriptor.PropertyType == typeof(FileString))
					{
						// The same FileString instance is changed in place and then returned.
						aFile.Path = ed.FileName;
						return aFile;
					}
					else
					{
						return ed.FileName;
					}
				}
			}
			// If not OK is pressed, then return the value directly.
			return base.EditValue(context, provider, value);
		}
	}
}
