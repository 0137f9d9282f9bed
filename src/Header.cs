/*
 * The heading of a report: the company name, drawn first in the sub-header font, and the report
 * title under it in the header font, both centred across the page.
 */
using System;
using System.ComponentModel;

namespace UniverseReport
{
	[Serializable]
	public class Header
	{
		private string companyName = string.Empty;
		private string reportTitle = string.Empty;

		public Header()
		{
		}

		[DefaultValue("")]
		public string CompanyName
		{
			get{ return companyName;}
			set{ companyName = value;}
		}

		[DefaultValue("")]
		public string ReportTitle
		{
			get{ return reportTitle;}
			set{ reportTitle = value;}
		}
	}
}
