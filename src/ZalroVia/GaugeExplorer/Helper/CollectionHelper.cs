/*
 * Holds file and folder paths, and lists of them, as objects a PropertyGrid can edit. FileString
 * and FolderString each wrap one path. FileCollection shows each element as its own grid row:
 * GetProperties returns one FileCollectionPropertyDescriptor per index, and each descriptor reads
 * and writes its element through the collection's indexer. The converters turn both collections
 * into their paths joined with ';' and split such text back into new collections, so descriptions
 * do not survive the trip through text. The two CollectionEditor subclasses bind the standard
 * add/remove dialog to each collection type.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZalroVia.GaugeExplorer.Helper
{
     /// <summary>
     /// The converter lets the grid show a FileString as its Path text and expand it into Path and
     /// Description rows, and SelectFileEditor is offered as its editor.
     /// </summary>
     [TypeConverter(typeof(FileStringConverter))]
     [Editor(typeof(SelectFileEditor),typeof(System.Drawing.Design.UITypeEditor))]
    public class FileString
    {
        private string m_sValue;
        private string m_sDescription;
        
        /// <summary>
        /// Repeating the editor here gives the expanded Path row the same editor as the whole
        /// object.
        /// </summary>
        [
         Editor(typeof(SelectFileEditor),typeof(System.Drawing.Design.UITypeEditor)),
         BrowsableAttribute(true),
         DescriptionAttribute("The path of the File")
        ]
        public string Path
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }

        [BrowsableAttribute(true),
         DescriptionAttribute("The description of the File")
        ]
        public string Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }

        public FileString()
        {
            m_sValue = "";
            m_sDescription = "";
        }

        /// <summary>
        /// Description stays null here, which ToString treats as empty.
        /// </summary>
        public FileString(string p_sFile)
        {
            m_sValue = p_sFile;
        }

        /// <summary>
        /// Prefers the description, then the path, then "". For example, Path "a.cfg" with
        /// Description "" shows "a.cfg", and with Description "Main" it shows "Main".
        /// FileCollectionPropertyDescriptor uses this as the row's display name.
        /// </summary>
        public override string ToString()
        {
            if (m_sDescription != null && m_sDescription.Length > 0)
                return m_sDescription;
            else
                if (m_sValue != null)
                    return m_sValue;
                else
                    return "";
        }


        public void Clear()
        {
            m_sDescription = "";
            m_sValue = "";
        }

        /// <summary>
        /// Hidden from the grid. FileOperations.FileExists calls Replace on the path, so a null
        /// Path throws instead of returning false.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Exist
        {
            get
            {
                return FileOperations.FileExists(m_sValue);
            }
        }
    }

    /// <summary>
    /// Stores FileString items in CollectionBase's untyped list behind typed members. It implements
    /// ICustomTypeDescriptor so the grid lists the elements themselves rather than the collection's
    /// own properties.
    /// </summary>
    [TypeConverter(typeof(FileCollectionConverter))]
    public class FileCollection : System.Collections.CollectionBase, ICustomTypeDescriptor
    {
        public FileCollection()
        {
        }

        public void Add(FileString adr)
        {
            this.List.Add(adr);
        }

        public bool Contains(FileString adr)
        {
            return this.List.Contains(adr);
        }

        public void Remove(FileString adr)
        {
            this.List.Remove(adr);
        }

        /// <summary>
        /// The getter returns null for an index at or past Count, and also for anything that makes
        /// List throw, such as a negative index. The setter has no such guard, so an index outside
        /// the list throws.
        /// </summary>
        public FileString this[int index] 
        {
            get { try 
                    {
                        if( index < this.Count)
                            return (FileString) this.List[index];
                        else 
                            return null;
                    } catch 
                    {
                        return null;
                    }
                
                }
            set { this.List[index] = value; }
        }

        #region ICustomTypeDescriptor impl
        /// <summary>
        /// Every member except GetProperties and GetPropertyOwner defers to TypeDescriptor with
        /// noCustomTypeDesc set to true, so the lookup reads the class's own metadata instead of
        /// calling back into this descriptor.
        /// </summary>
        public string GetClassName() {
            return TypeDescriptor.GetClassName(this, true);
        }
        
        public AttributeCollection GetAttributes() {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName() {
            return TypeDescriptor.GetComponentName(this, true);
        }
        
        public TypeConverter GetConverter() {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent() {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        
        public PropertyDescriptor GetDefaultProperty() {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        
        public object GetEditor(Type editorBaseType) {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        
        public EventDescriptorCollection GetEvents(Attribute[] attributes) {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents() {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Descriptors ignore the component passed to them and use the collection they were built
        /// with.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) {
            return this; 
        }

        /// <summary>
        /// The attribute filter is ignored, and every element is listed.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.GetProperties();
        }

         /// <summary>
         /// Builds fresh descriptors on each call, named "#0", "#1" and so on. A descriptor keeps
         /// its index, so one built before a Remove may point past the end; there its DisplayName
         /// and Description become "" and GetValue returns null.
         /// </summary>
         public PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            for (int i = 0; i < List.Count; i++)
            {
                FileCollectionPropertyDescriptor pd = new FileCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }

            return pds;
        }
        #endregion
    }

    /// <summary>
    /// Presents one element of a FileCollection, picked by a fixed index, as a grid property whose
    /// name is '#' followed by the index, such as "#2".
    /// </summary>
    public class FileCollectionPropertyDescriptor : PropertyDescriptor
    {
        private FileCollection collection = null;
        private int index = -1;
        
        public FileCollectionPropertyDescriptor(FileCollection coll, int idx) :
                  base("#" + idx.ToString(), null)
        {
            this.collection = coll;
            this.index = idx;
        }
        
        /// <summary>
        /// Returns an empty set on every call, so the row carries no category or other attributes.
        /// </summary>
        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(null);
            }
        }

        /// <summary>
        /// Paired with the empty ResetValue below, so the value can never be reset.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false; 
        }

        public override Type ComponentType
        {
            get
            {
                return this.collection.GetType();
            }
        }

        /// <summary>
        /// Uses the element's ToString, so a described file shows its description and an
        /// undescribed one shows its path; an index past the end gives "".
        /// </summary>
        public override string DisplayName
        {
            get
            {
                FileString adr = this.collection[index];
                if (adr == null)
                    return "";
                return adr.ToString();
            }
        }

        public override string Description
        {
            get
            {
                FileString adr = this.collection[index];
                if (adr == null)
                    return "";
                // A null Description or Path adds nothing to the string, since concatenation
                // treats null as empty.
                return "A File :" + System.Environment.NewLine + "Describtion: " + adr.Description + System.Environment.NewLine + "File: " + adr.Path;
            }
        }

        public override object GetValue(object component)
        {
            return this.collection[index];
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override string Name
        {
            get { return "#" + index.ToString(); }
        }

        public override Type PropertyType
        {
            // Taken from the element's runtime type, so it is always FileString in practice; an
            // element past the end is taken as a FileString too.
            get { return this.collection[index] == null ? typeof(FileString) : this.collection[index].GetType(); }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        /// <summary>
        /// A value that is not a FileString throws InvalidCastException, and null is stored as a
        /// null element. An index outside the list throws from the indexer's setter.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            this.collection[index] = (FileString) value;
        }

    }

    /// <summary>
    /// Converts a FileCollection to and from its paths joined by ';'.
    /// </summary>
    public class FileCollectionConverter : TypeConverter
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, System.Type destinationType) 
        {
          if (destinationType == typeof(FileCollection)) 
          {
            return true;
          }
          return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(
            ITypeDescriptorContext context, System.Type sourceType) 
        {
          if (sourceType == typeof(string)) 
          {
            return true;
          }
          return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Joins the Paths in order. For example, paths "a.cfg" and "b.cfg" give "a.cfg;b.cfg", and
        /// an empty collection gives "". Descriptions are left out.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, System.Type destinationType) 
        {
          if (destinationType == typeof(string) && value is FileCollection) 
          {
            FileCollection d = (FileCollection) value;
            string s="";

            for( int i =0; i< d.Count; i++)
            {
                if( i > 0) s+=";";
                s+= d[i].Path ;
            }
            return s;
          }

          return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// "" gives an empty collection; any other text gives one FileString per ';'-part, with no
        /// description. For example, "a.cfg;;b.cfg" gives three entries, the middle one with an
        /// empty path. Each call builds a new collection.
        /// </summary>
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value) 
        {
          if (value is string) 
          {
            string s = (string) value;
            try 
            {
                FileCollection adr = new FileCollection();
                if( s.Length > 0)
                {
                    string[] arSplit = s.Split(';');

                    for (int i=0; i < arSplit.Length; i++)
                    {
                        adr.Add( new FileString(arSplit[i]));
                    }
                }
              return adr;
            }
            catch 
            {
              throw new ArgumentException(
                  "Error: Can't convert value '" + s +
                  "'"); 
            }
          }
          // default
          return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Both defer to TypeConverter, which offers no list of standard values.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return base.GetStandardValues (context);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return base.GetStandardValuesExclusive (context);
        }
    }

    /// <summary>
    /// Expandable, so the grid shows a FileString's Path and Description as child rows, while its
    /// text form is the Path alone.
    /// </summary>
    public class FileStringConverter : ExpandableObjectConverter 
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, System.Type destinationType) 
        {
          if (destinationType == typeof(FileString)) 
          {
            return true;
          }
          return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(
            ITypeDescriptorContext context, System.Type sourceType) 
        {
          if (sourceType == typeof(string)) 
          {
            return true;
          }
          return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, System.Type destinationType) 
        {
          // The text is the path rather than ToString, so the value cell shows the path even when
          // a description is set.
          if (destinationType == typeof(string) && value is FileString) 
          {
            FileString adr = (FileString) value;
            return adr.Path;
          }

          return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(
            ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value) 
        {
          if (value is string) 
          {
            string s = (string) value;

            try 
            {   
              // The text becomes the Path, and Description is left null.
              return new FileString(s);
            }
            catch 
            {
              throw new ArgumentException(
                  "Error: Can't convert value '" + s +
                  "'"); 
            }
          }
          // default
          return base.ConvertFrom(context, culture, value);
        }
    }
    
    /// <summary>
    /// A folder path; the editor adds a folder-browse button.
    /// </summary>
    [Editor(typeof(BrowseFolderEditor),typeof(System.Drawing.Design.UITypeEditor))]
    public class FolderString
    {
        private string m_sValue;

        [
         Editor(typeof(BrowseFolderEditor),typeof(System.Drawing.Design.UITypeEditor)),
         BrowsableAttribute(true),
         DescriptionAttribute("The path of the Folder")
        ]
        public string Path
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }

        public FolderString()
        {
            m_sValue = "";
        }

        public FolderString(string p_sFolder)
        {
            m_sValue = p_sFolder;
        }

        public override string ToString()
        {
            return m_sValue != null ? m_sValue : "";
        }

        /// <summary>
        /// FolderExists returns false for an empty path and for any exception. A null Path
        /// therefore gives false: its Length check throws and the catch returns false.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Exist
        {
            get
            {
                return FileOperations.FolderExists(m_sValue);
            }
        }
    }

    /// <summary>
    /// Unlike FileCollection, it converts through FolderCollectionConverter, opens
    /// FolderCollectionEditor from the grid, and its indexer throws for an index out of range
    /// instead of returning null.
    /// </summary>
    [TypeConverter(typeof(FolderCollectionConverter))]
    [Editor(typeof(FolderCollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]
    public class FolderCollection : System.Collections.CollectionBase
    {
        public FolderCollection()
        {
        }

        /// <summary>
        /// Folders from their INI text, paths joined with ';'; "" gives an empty collection.
        /// </summary>
        public FolderCollection(string p_IniString)
        {
            if (p_IniString != null && p_IniString.Length > 0)
            {
                // Each ';' starts a new entry, so "c:\a;c:\b" gives two folders and "c:\a;" gives
                // a second folder with an empty path.
                foreach (string sFolder in p_IniString.Split(';'))
                {
                    this.Add(new FolderString(sFolder));
                }
            }
        }

        public void Add(FolderString p_Folder)
        {
            this.List.Add(p_Folder);
        }

        public FolderString this[int index]
        {
            get { return (FolderString) this.List[index]; }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// The paths joined with ';', as the INI file stores them.
        /// </summary>
        public string GetIniString()
        {
            // The inverse of the string constructor for paths without ';': "c:\a;c:\b" read in
            // comes back out unchanged. A null Path adds nothing.
            string s = "";
            for (int i = 0; i < this.Count; i++)
            {
                if (i > 0) s += ";";
                s += this[i].Path;
            }
            return s;
        }
    }

    /// <summary>
    /// Shows the folders in the grid as their INI text and takes them back from it.
    /// </summary>
    public class FolderCollectionConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string) && value is FolderCollection)
                return ((FolderCollection) value).GetIniString();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)
        {
            // Builds a new collection from the text instead of changing the one being edited.
            if (value is string)
                return new FolderCollection((string) value);
            return base.ConvertFrom(context, culture, value);
        }
    }

    //
    // Editor
    //
    public class FileCollectionEditor : System.ComponentModel.Design.CollectionEditor
    { 
        /// <summary>
        /// CollectionEditor takes its item type from the collection's indexer, here FileString, so
        /// items added in the dialog are FileStrings.
        /// </summary>
        public FileCollectionEditor() : base(typeof(FileCollection))
        {
        }

    }

    /// <summary>
    /// Adds and removes the folders of a FolderCollection.
    /// </summary>
    public class FolderCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        /// <summary>
        /// As with FileCollectionEditor, the FolderString indexer sets the item type. A new item
        /// made with the default constructor starts with an empty Path.
        /// </summary>
        public FolderCollectionEditor() : base(typeof(FolderCollection))
        {
        }
    }
}
