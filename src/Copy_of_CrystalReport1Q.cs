using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

// The wrapper of "Copy of CrystalReport1Q.rpt", the quotation report that
// QuotationReportViewer loads and CachedCopy_of_CrystalReport1Q creates; written after
// CryQuotation.cs, the wrapper of the same kind of report.
namespace LorvaFen
{
	public class Copy_of_CrystalReport1Q : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public Copy_of_CrystalReport1Q()
		{

		}

		public override string ResourceName
		{
			get 
			{
				return "Copy of CrystalReport1Q.rpt";
			}
			set
			{
				//do nothing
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
				//do nothing
			}
		}

		public override string FullResourceName
		{
			get 
			{
				return "LorvaFen.Copy of CrystalReport1Q.rpt";
			}
			set
			{
				// do nothing
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}
	}
}
