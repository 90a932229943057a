/*
 * Wraps an embedded Crystal Reports layout as a typed report class. The engine finds the layout
 * through the two resource-name properties, and five section properties expose the layout's first
 * five sections by position. CachedAnnualCreditorsCrystalReport creates instances of it.
 */
namespace LorvaFen
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Security.Permissions;

    public class AnnualCreditorsCrystalReport : ReportClass
    {
        public AnnualCreditorsCrystalReport()
        {
        }
        /// <summary>
        /// Fixed name of the report layout; the setter discards any assigned value, so the name
        /// cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "AnnualCreditorsCrystalReport.rpt";
            }
            set
            {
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
            }
        }
        /// <summary>
        /// Namespace-qualified manifest resource name for the same layout; its setter also ignores
        /// its value.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"LorvaFen.AnnualCreditorsCrystalReport.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 to Section5 read indices 0 to 4 of the loaded definition, so they assume the
        /// layout has at least five sections. The attributes hide them from the designer's property
        /// grid and from generated serialization code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
