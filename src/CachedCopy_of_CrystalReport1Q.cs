/*
 * Offers a report class to Crystal Reports' caching as an ICachedReport component. Its three
 * properties return fixed values and ignore assignments, and CreateReport builds the report
 * instance on demand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace LorvaFen
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedCopy_of_CrystalReport1Q : Component, ICachedReport
	{

		public CachedCopy_of_CrystalReport1Q()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool IsCacheable 
		{
			get
			{
				return true;
			}
			// Assignments are discarded, so the component always reports itself as cacheable.
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set 
			{
			}
		}

		/// <summary>
		/// Each call returns a new report object that shares this component's Site, placing it in
		/// the same container.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			Copy_of_CrystalReport1Q rpt = new Copy_of_CrystalReport1Q();
			rpt.Site = Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
