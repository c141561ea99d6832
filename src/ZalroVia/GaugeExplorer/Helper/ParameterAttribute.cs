/*
 * Attribute that holds one string, set at construction and changeable later through Parameter.
 */
using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// AttributeTargets.All lets it mark any code element, and AllowMultiple keeps its default of
    /// false, so each element can carry only one.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ParameterAttribute : System.Attribute
    {
        private string parameter;

        public ParameterAttribute(string parameter)
        {
            this.parameter = parameter;
        }

        public virtual string Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }
    }
}
