using System;

using System.ComponentModel;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Base class to sort the properites in the property grid fro some classes.
    /// To sort the properties inherit this class, initialize the SortOrder array 
    /// with your desired properties.
    /// </summary>
    public abstract class BaseSorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Property names in the order the grid should show them; derived classes fill this in
        /// their constructor.
        /// </summary>
        protected string[] SortOrder;

        /// <summary>
        /// This method in needed to sort the properties in the PropertyGrid
        /// </summary>
        /// <returns>Boolean indicating if sort should occur.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // IndicativeSorter sort field with attributes
            return true;
        }

        /// <summary>
        /// This method in needed to sort the properties in the PropertyGrid
        /// </summary>
        /// <returns>Boolean indicating if sort should occur.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
            object value, Attribute[] attributes)
        {
            // IndicativeSorter sort properties with a specific order
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, attributes);
            // Properties named in SortOrder come first, in that order.
            return props.Sort(SortOrder);
        }
    }

    /// <summary>
    /// This class is needed to disable the sorting of the propery grid property list.
    /// </summary>
    public class NoSorter : BaseSorter
    {
        public NoSorter()
        {
            // With null there are no names to place first.
            this.SortOrder = null;
            
        }
    }
}
