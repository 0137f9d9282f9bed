/*
 * Top-level report object that pairs a ReportData with a ReportSettings, each created with the
 * report and replaceable through its property. CellFormatConverter lets a property grid expand it
 * into these two properties, and Content visibility serializes their contents.
 */
using System;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;


namespace UniverseReport
{
  [TypeConverterAttribute(typeof(CellFormatConverter))]
  [Serializable]
  public class Report 
  {
    private ReportData reportData = new ReportData();
    private ReportSettings reportSetting = new ReportSettings();

    public Report()
    {

    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public UniverseReport.ReportData Data
    {
      get
      {
        return reportData;
      }
      set
      {
        reportData = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public UniverseReport.ReportSettings Settings
    {
      get
      {
        return reportSetting;
      }
      set
      {
        reportSetting = value;
      }
    }
  }
}
