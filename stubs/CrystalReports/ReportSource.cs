// Stand-in for SAP Crystal Reports, a report renderer that is not rebuilt here.
// The report caching interface that the Cached* wrapper classes implement; nothing here
// caches anything.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        // An arbitrary stand-in value; no cache reads it.
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
    }
}
