using System;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Immutable progress description. The Is*Set flags tell the receiver which of Min, Max and
    /// Value it should apply. Values are not checked, so Min may exceed Max and Value may lie
    /// outside the range.
    /// </summary>
    public class GuiProgressBarSettings
    {
        private int m_iMin;

        private int m_iMax;

        private int m_iValue;

        private bool m_bMin;

        private bool m_bMax;

        private bool m_bValue;

        /// <summary>
        /// Property for the Minimum set value
        /// </summary>
        public int Min
        {
            get
            {
                return this.m_iMin;
            }
        }

        /// <summary>
        /// Property for the Maximum set value
        /// </summary>
        public int Max
        {
            get
            {
                return this.m_iMax;
            }
        }

        /// <summary>
        /// Property for the Current Progress value
        /// </summary>
        public int Value
        {
            get
            {
                return this.m_iValue;
            }
        }

        /// <summary>
        /// Property for the Progress settings value
        /// </summary>
        public bool IsMinSet
        {
            get
            {
                return this.m_bMin;
            }
        }

        /// <summary>
        /// Property for the Progress settings value
        /// </summary>
        public bool IsMaxSet
        {
            get
            {
                return this.m_bMax;
            }
        }

        /// <summary>
        /// Property for the Progress settings value
        /// </summary>
        public bool IsValueSet
        {
            get
            {
                return this.m_bValue;
            }
        }

        /// <summary>
        /// Defaults to a full 0..100 range at 0, with every part flagged as set.
        /// </summary>
        public GuiProgressBarSettings()
        {
            this.m_iMin = 0;

            this.m_iMax = 100;

            this.m_iValue = 0;

            this.m_bMin = true;

            this.m_bMax = true;

            this.m_bValue = true;

        }

        /// <summary>
        /// Constructor with minimum, maximum and value
        /// </summary>
        /// <param name="p_iMin"></param>
        /// <param name="p_iMax"></param>
        /// <param name="p_iValue"></param>
        public GuiProgressBarSettings(int p_iMin, int p_iMax, int p_iValue)
        {
            this.m_iMin = p_iMin;

            this.m_iMax = p_iMax;

            this.m_iValue = p_iValue;

            this.m_bMin = true;

            this.m_bMax = true;

            this.m_bValue = true;

        }

        /// <summary>
        /// Constructor with minimum and maximum
        /// </summary>
        /// <param name="p_iMin"></param>
        /// <param name="p_iMax"></param>
        public GuiProgressBarSettings(int p_iMin, int p_iMax)
        {
            this.m_iMin = p_iMin;

            this.m_iMax = p_iMax;

            // Value mirrors Min only so the field is not left undefined. IsValueSet is false, so
            // the receiver should keep its current value.
            this.m_iValue = p_iMin;

            this.m_bMin = true;

            this.m_bMax = true;

            this.m_bValue = false;

        }

        /// <summary>
        /// Constructor with the current value only
        /// </summary>
        /// <param name="p_iValue"></param>
        public GuiProgressBarSettings(int p_iValue)
        {
            // Min and Max copy the value but are flagged unset, so only Value should be applied.
            // For example, (42) means "move to 42" and keeps the current range.
            this.m_iMin = p_iValue;

            this.m_iMax = p_iValue;

            this.m_iValue = p_iValue;

            this.m_bMin = false;

            this.m_bMax = false;

            this.m_bValue = true;

        }
    }
}
