using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// The BrowseFolderEditor is an implementation of a
    /// property custom editor. This editor allows a BrowseFolder
    /// dialog to be accesed through the PropertyGrid.
    /// </summary>
    public class BrowseFolderEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context)
        {
            // A modal browse button is offered only when an actual instance is being edited;
            // otherwise the base style applies.
            if( context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }
  
        /// <summary>
        /// Reassigned on every EditValue call, so it always refers to the current provider's
        /// service.
        /// </summary>
        private IWindowsFormsEditorService _Service = null;

        public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        { 
            // retrieves the editor service from the service provider
            _Service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
 
            // makes sure editor service is present
            if( _Service != null)
            {
                // creates an instance of the custom property browse dialog

                UIFolderString dlgFolder = new UIFolderString();

                FolderString cpb = null;
                // The edited property may be a FolderString or a plain string; both are handled.
                // PropertyDescriptor is assumed non-null.
                if( context.PropertyDescriptor.PropertyType == typeof(FolderString))
                {
                    if (value != null)
                    {
                        // set existing property value for editing
                        
                        cpb = (FolderString)value;
                        dlgFolder.FolderPath = cpb.Path;
                    }
                    else
                        cpb = new FolderString();
                }
                else
                    dlgFolder.FolderPath = (string) value;

                // shows custom browse dialog, disposed once it is read
                using (dlgFolder)
                if(_Service.ShowDialog(dlgFolder) == DialogResult.OK)
                {
                    if (context.PropertyDescriptor.PropertyType == typeof(FolderString))
                    {
                        // The existing FolderString instance is changed in place and returned.
                        cpb.Path = dlgFolder.FolderPath;

                        // returns new value of the object
                        return cpb;
                    }
                    else
                        return dlgFolder.FolderPath;
                }
            }
            // On cancel, or with no editor service, the base editor handles the value.
            return base.EditValue(context, provider, value);
        }
    }
}
