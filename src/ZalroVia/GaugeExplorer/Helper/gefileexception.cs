using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Exception to distinguish file exceptions from others
    /// </summary>
    public class GEFileException : GEException
    {
        /// <summary>
        /// Info is "" through the base parameterless constructor.
        /// </summary>
        public GEFileException()
        {
        }

        public GEFileException(string p_Info)
            : base(p_Info)
        {
            
        }
    }
}
