/*
 * Holds a list of type-to-string pairs exposed as StudentItems. The list is null until it is
 * assigned, and the setter keeps the reference it is given.
 */
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Models
{
    public class MainViewModel
    {
        public MainViewModel() { }

        private IList<KeyValuePair<Type, string>> _StudentItems;

        public IList<KeyValuePair<Type, string>> StudentItems
        {
            get { return _StudentItems; }
            set { _StudentItems = value; }
        }
    }
}
