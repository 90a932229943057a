/*
 * Wraps a Crystal Reports report, compiled into the assembly, as a typed ReportClass. ResourceName
 * and FullResourceName tell the base class which embedded .rpt to load, and their setters ignore
 * any value. The section properties return ReportDefinition.Sections by fixed index 0 to 6, so
 * they follow the section order in the .rpt layout.
 */
namespace LorvaFen
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    

    /// <summary>
    /// Create an instance, set its data source, then hand it to a viewer; the empty constructor
    /// leaves loading to ReportClass.
    /// </summary>
    public class InwardAccRpt : ReportClass
    {
        public InwardAccRpt()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                // Short name of the embedded report file.
                return "InwardAccRpt.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // The embedded resource name is the project namespace plus the file name; a
                // renamed or moved .rpt would no longer match.
                return "LorvaFen.InwardAccRpt.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// These attributes hide each section property from the designer's property grid and from
        /// designer code serialization.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Index 0 is the first section in the layout; every property below takes the next
                // index.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                // Index 2 is a group header, so the report's groups sit between sections 1 and 3.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // The group footer at index 4 closes the group opened at index 2.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 6 is the last of the seven sections these properties expose.
                return this.ReportDefinition.Sections[6];
            }
        }
    }
}
