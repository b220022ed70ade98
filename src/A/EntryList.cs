/*
 * Exposes an initially empty QH list through a getter that returns the same list by reference.
 */
namespace A
{
    using System.Collections.Generic;

    public class EntryList
    {
        protected List<QH> entries = new List<QH>();

        public List<QH> Entries
        {
            get { return this.entries; }
        }
    }
}
