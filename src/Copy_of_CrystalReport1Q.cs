// The wrapper of "Copy of CrystalReport1Q.rpt", the quotation report that
// QuotationReportViewer loads and CachedCopy_of_CrystalReport1Q creates. It is CryQuotation's
// report under another file name, so it takes CryQuotation's members and names its own file.
namespace LorvaFen
{
	public class Copy_of_CrystalReport1Q : CryQuotation
	{
		public override string ResourceName
		{
			get 
			{
				return "Copy of CrystalReport1Q.rpt";
			}
			set
			{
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
			}
		}
	}
}
