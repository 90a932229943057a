/*
 * Gives the Crystal Reports cache a factory for AnnualCreditorsCrystalReport. The cache policy
 * properties return constants, and CreateReport builds a fresh report whenever the cache asks for
 * one.
 */
namespace LorvaFen
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.Drawing;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(ExportOptions), @"report.bmp")]
    public class CachedAnnualCreditorsCrystalReport : Component, ICachedReport
    {
        public CachedAnnualCreditorsCrystalReport()
        {
        }
        /// <summary>
        /// Reported as cacheable. Like the two policy properties below, its setter ignores its
        /// value, so these settings cannot change at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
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
        /// Creates a new report and gives it this component's Site, so a report made by a
        /// designer-sited component shares that site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            AnnualCreditorsCrystalReport report = new AnnualCreditorsCrystalReport();
            report.Site = base.Site;
            return report;
        }

        /// <summary>
        /// No custom cache key is built; every request gets null here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
