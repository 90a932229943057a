// Stand-in for SAP Crystal Reports, a report renderer that is not rebuilt here.
// It holds only the members LorvaFen's code uses. No .rpt file is read: a report is its
// file name, the texts set on its text objects and the data handed to it, which
// CrystalDecisions.Web.CrystalReportViewer shows as plain HTML.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace CrystalDecisions.CrystalReports.Engine
{
    // A Component, so that it carries the Site the Cached* wrappers pass on.
    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly List<DataTable> tables = new List<DataTable>();

        // The path given to Load; the file itself is not opened.
        public string FileName { get; private set; }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        // The tables handed over by SetDataSource, in their order.
        internal IList<DataTable> Tables
        {
            get { return tables; }
        }

        internal string ReportName
        {
            get { return FileName == null ? "" : Path.GetFileName(FileName); }
        }

        public void Load(string filename)
        {
            FileName = filename;
        }

        public void SetDataSource(DataSet dataSet)
        {
            tables.Clear();
            foreach (DataTable table in dataSet.Tables)
                tables.Add(table);
        }

        public void SetDataSource(DataTable dataTable)
        {
            tables.Clear();
            tables.Add(dataTable);
        }

        // Lets go of the loaded report and its data.
        public void Close()
        {
            FileName = null;
            tables.Clear();
        }
    }

    // Base of the generated report wrappers; they override these three properties.
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly ReportObjects reportObjects = new ReportObjects();
        private readonly Sections sections = new Sections();

        public ReportObjects ReportObjects
        {
            get { return reportObjects; }
        }

        public Sections Sections
        {
            get { return sections; }
        }
    }

    // The report's text objects by name; one is made the first time its name is asked for.
    public class ReportObjects
    {
        private readonly List<TextObject> items = new List<TextObject>();

        public TextObject this[string name]
        {
            get
            {
                foreach (TextObject item in items)
                    if (item.Name == name)
                        return item;
                TextObject made = new TextObject(name);
                items.Add(made);
                return made;
            }
        }

        internal IList<TextObject> Items
        {
            get { return items; }
        }
    }

    public class TextObject
    {
        internal TextObject(string name)
        {
            Name = name;
            Text = "";
        }

        public string Name { get; private set; }
        public string Text { get; set; }
    }

    // The report's sections by index; one is made the first time its index is asked for.
    public class Sections
    {
        private readonly List<Section> items = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (items.Count <= index)
                    items.Add(new Section());
                return items[index];
            }
        }
    }

    // Nothing of a section is used beyond its existence.
    public class Section
    {
        internal Section()
        {
        }
    }
}
