/*
 * Event data for a search grid view that carries either a requested row operation or a search text
 * with its column name, depending on which constructor is used.
 */
using System;

namespace WELMERIO.Controls.Custom
{
    public class SearchGridViewEvent : EventArgs
    {
        private Operation m_operationMode;
        private string m_searchText;
        private string m_searchColumnName;

        public enum Operation
        {
            Edit,
            Delete,
            None
        }
        /// <summary>
        /// Leaves the search text and column name null.
        /// </summary>
        public SearchGridViewEvent(Operation opertaion)
        {
            m_operationMode = opertaion;
        }

        /// <summary>
        /// OperationType stays at its default, Edit, because Edit is the enum's zero value.
        /// </summary>
        public SearchGridViewEvent(string searchText, string searchColName)
        {
            this.m_searchText = searchText;
            m_searchColumnName = searchColName;
        }


        public Operation OperationType
        {
            get
            {
                return m_operationMode;
            }
            set
            {
                m_operationMode = value;
            }
        }

        public string SearchText
        {
            get { return m_searchText; }
            set { m_searchText = value; }
        }

        public string SearchColumnHeader
        {
            get { return m_searchColumnName; }
        }
    }
}
