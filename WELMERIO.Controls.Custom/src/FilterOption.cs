/*
 * Carries one filter string as event data, set once at construction and exposed read-only through
 * an object-typed property.
 */
using System;

namespace WELMERIO.Controls.Custom
{
    public class FilterOption : EventArgs
    {
        private string filterOption;

        public FilterOption(string filterOption)
        {
            this.filterOption = filterOption;
        }

        public object Filter
        {
            get { return this.filterOption; }
        }
    }
}
