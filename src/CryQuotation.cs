/*
 * Provides a typed wrapper for the quotation Crystal report embedded in the assembly, plus a
 * component that lets the Crystal viewer create and cache instances of it. CryQuotation tells the
 * engine which embedded .rpt to load and exposes its first five sections by position.
 * CachedCryQuotation implements ICachedReport. It reports that the report may be cached with the
 * default timeout, and it builds a fresh CryQuotation whenever the cache needs one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Security.Policy;
using System.ComponentModel.Design;


namespace LorvaFen 
{
	public class CryQuotation : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CryQuotation()
		{

		}

		/// <summary>
		/// The setter ignores assignments, so the report always resolves to the same embedded file.
		/// </summary>
		public override string ResourceName
		{
			get 
			{
				return "CryQuotation.rpt";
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

		/// <summary>
		/// Namespace-qualified name of the embedded resource, which the engine uses to find the
		/// .rpt inside the assembly.
		/// </summary>
		public override string FullResourceName
		{
			get 
			{
				return "LorvaFen.CryQuotation.rpt";
			}
			set
			{
				// do nothing
			}
		}


		/// <summary>
		/// Section1 to Section5 read the report definition's sections 0 to 4. Reading one beyond
		/// the report's section count fails on the collection index.
		/// </summary>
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

	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")] 
	public class CachedCryQuotation : System.ComponentModel.Component, ICachedReport
	{
		public CachedCryQuotation()
		{   
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{ 
			get 
			{
				return true; 
			}
			set
			{
				// do nothing
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{	
			get
			{
				return false;
			}
			set 
			{
				// do nothing
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{ 
			get 
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Called when a new report instance is needed; it copies this component's Site onto the
		/// new CryQuotation before returning it.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			CryQuotation report = new CryQuotation();
			report.Site = this.Site;
			return report;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
