// Stand-ins for DevExpress.XtraReports.Parameters Parameter and ParameterCollection (DevExpress
// reporting, a commercial library that cannot be had here, and its report renderer cannot run
// here). Plain stand-ins, not the real DevExpress code: the parameters a report template declares.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public Parameter()
        {
            Visible = true;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>Whether the real viewer would ask the user for it; only kept here.</summary>
        public bool Visible { get; set; }
    }

    public class ParameterCollection
    {
        internal readonly List<Parameter> mItems = new List<Parameter>();

        /// <summary>The parameter of that name, or null when the template declares none.</summary>
        public Parameter this[string name]
        {
            get { return mItems.Find(p => p.Name == name); }
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        internal void Add(Parameter pParameter)
        {
            mItems.Add(pParameter);
        }
    }
}
